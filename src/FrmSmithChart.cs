/*
 * Draws and prints a Smith chart, and turns mouse positions on it back into impedance values. On
 * each paint the chart is sized to the client area and drawn first. The sweep points, components,
 * data points and the Q, VSWR, noise, stability and gain circles held in CArrayList are then
 * layered over it, followed by a preview arc for the element in ActualPart.ActualElement.
 * PrintDocument sends the same layers to a printer page, most of them switched by
 * SmithGlobals.PrinterArray flags. The static SmithGlobals holds the zoom mode, chart offsets,
 * one-shot clipboard and print requests, and the Iflag cursor-jump request, all shared with the
 * rest of the program. ParameterOut maps a mouse point back to R, X, G, B, angle and magnitude and
 * pushes them out through SetParameterValueCallback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace SmithChart
{
   	public partial class FrmSmithChart : Form
   	{
        const int CPNocloseButton = 0x200;  //disable close button
      	
        /// <summary>
        /// ParameterOut invokes SetParameterValueCallback directly, so the owner must assign it
        /// before mouse events reach that method.
        /// </summary>
        public SetParameterValueDelegate SetParameterValueCallback;
        public  SendDataPointToOverviewDelegate SendDataPointToOverviewCallback;
        public  SendTempComponentInfoToSchematic SendDataToSchematic;
        public SendInfoToTuneWindow SendDataToTuneWindow;
		
        /// <summary>
        /// The flag is ORed into the base form's class style rather than replacing it, so every
        /// style the base requests stays in effect.
        /// </summary>
        protected override CreateParams CreateParams {
            get {
                CreateParams param = base.CreateParams;
                param.ClassStyle = param.ClassStyle | CPNocloseButton;
                return param;
            }
        }
        
		/// <summary>
		/// RaiseUpdateEvent passes this form as the argument; Notify's null check skips the call
		/// when nothing has subscribed.
		/// </summary>
		public event UpdateHandler UpdateEvent;
        public void RaiseUpdateEvent()
		{
			Notify();
		}
		private void Notify() 
		{
			if(UpdateEvent != null)
				UpdateEvent(this);   // raise event
		}
		/// <summary>
		/// Refresh invalidates and repaints at once, so SmithChart_Paint reruns against the current
		/// CArrayList contents.
		/// </summary>
		public void UpdateView(Object sender)
		{
		        Refresh();
		}

		
		private FormMain mdiParent;
		private System.Collections.Generic.List<MyGraphicObject> _graphicObjects = new System.Collections.Generic.List<MyGraphicObject>();
		
		private System.Drawing.Point p;
		private float OldPointfU;
		private float OldPointfV;
		/// <summary>
		/// Zoom rectangle in client pixels. It is drawn dashed as it stands while IZoomMode is 2,
		/// and scaled by FZoomfactor while IZoomMode is 3.
		/// </summary>
		private System.Drawing.Rectangle ZoomWindow;

		private int iOldNumDP;
		/// <summary>
		/// Holds the start point's chart-relative pixel position, stored whenever a preview jumps
		/// the cursor; being static, it is shared by all instances of this form.
		/// </summary>
		private static Int32 iMouseX;
        private static Int32 iMouseY;
        private static long xCordinate;
        private static long yCordinate;
		
		private System.Drawing.Point _ptStart;
		private C objSimpleDelegate = new C();
		/// <summary>
		/// Draws the grid and the circle layers; its Radius and MiddleX/MiddleY are read after
		/// drawing to place everything else.
		/// </summary>
		private SmithChart SC = new SmithChart();
		/// <summary>
		/// The pen is kept for the form's lifetime; Paint sets its dash pattern each time before
		/// drawing zoom rectangles with it.
		/// </summary>
		Pen redPen = new Pen(Color.Red, 1);
		
		private const int MFByposition = 0x00000400;
		
		private System.Drawing.Rectangle rect1;
		
		private int iOldMousePosX;
        private int iOldMousePosY;
		
		private System.Drawing.Drawing2D.GraphicsPath MyCircle;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		
		/// <summary>
		/// Double buffering is enabled only in this constructor; the FormMain overload keeps its
		/// owner in mdiParent instead.
		/// </summary>
		public FrmSmithChart()
		{
			this.DoubleBuffered = true;
			InitializeComponent();
		}
		public FrmSmithChart(FormMain m1)
		{
			InitializeComponent();
			mdiParent = m1;
		}
		/// <summary>
		/// PrintPage handler. The chart is fitted into the page margins and its centre is offset by
		/// the page size plus MoveSmithChart, mirroring the screen layout. Data points print
		/// whenever any exist; other layers also need their PrinterArray flag (6 components, 7 Q, 8
		/// VSWR, 9 stability, 10 gain, 11 noise, 13 sweep).
		/// </summary>
		internal void PrintDocument(object sender, PrintPageEventArgs e)
		{
			Bitmap bitmap = new Bitmap(Width, Height);
			Graphics g = Graphics.FromImage(bitmap);

			// The smaller margin side keeps the chart round; for example, margins of 650 by 900
			// give a diameter of 650.
			int diameter = Math.Min(e.MarginBounds.Width, e.MarginBounds.Height);
						SC.DrawToPrinter(e, diameter, diameter, 0, e.PageBounds.Width + SmithGlobals.MoveSmithChart.X, e.PageBounds.Height + SmithGlobals.MoveSmithChart.Y, CSettings.GetLabeling());
			if (CArrayList.Components.Count > 0 && SmithGlobals.PrinterArray[6]) {
				DrawElementsToPrinter(e, g);
			}
			
			if (CArrayList.Datapoint.Count > 0) {
				// SC.Radius is read after DrawToPrinter, so data points are scaled to the chart
				// just drawn.
				DrawDataPointsToPrinter(Convert.ToInt32(SC.Radius, NumberFormatInfo.InvariantInfo), e);
			}
			
			if (CArrayList.Q.Count > 0 && SmithGlobals.PrinterArray[7]) {
				SC.DrawConstantQCirclesToPrinter(e, SC.Radius);
			}
			
			if (CArrayList.VSWR.Count > 0 && SmithGlobals.PrinterArray[8]) {
				SC.DrawConstantVswrCirclesToPrinter(e, SC.Radius, CSettings.GetLabeling());
			}
			
			if (CArrayList.Noise.Count > 0 && SmithGlobals.PrinterArray[11]) {
				SC.DrawNoiseCyrcleToPrinter(e);
			}
			
			if (CArrayList.Stability.Count > 0 && SmithGlobals.PrinterArray[9]) {
				SC.DrawStabilityCyrcleToPrinter(e);
			}
			
			if (CArrayList.Gain.Count > 0 && SmithGlobals.PrinterArray[10]) {
				SC.DrawGainCirclesToPrinter(e);
			}
			
			// The sweep layer prints if either sweep list has entries, and only when flag 13 is
			// set.
			if (CArrayList.SweepDatapoint.Count > 0 || CArrayList.SweepElement.Count > 0) {
				if (SmithGlobals.PrinterArray[13]) {
					DrawSweepToPrinter(e, Convert.ToInt32(SC.Radius, NumberFormatInfo.InvariantInfo));
				}
			}
			
			// The request is cleared after serving it, so a single clipboard copy is made per
			// request.
			if (SmithGlobals.ICopyToClipboard == 1) {
				Clipboard.SetImage(bitmap);
				SmithGlobals.ICopyToClipboard = 0;
			}
			float[] dashValues = { 5, 2, 15, 4 };
			Pen zoomPen = new Pen(Color.Red, 1);
			zoomPen.DashPattern = dashValues;
			if (SmithGlobals.IZoomMode == 2) {
				e.Graphics.DrawRectangle(zoomPen, ZoomWindow);
			}

			if (SmithGlobals.IZoomMode == 3) {
				Rectangle virtualZoomWindow = new Rectangle(0, 0, 0, 0);
				virtualZoomWindow.X = (int)(ZoomWindow.X * SmithGlobals.FZoomfactor);
				virtualZoomWindow.Y = (int)(ZoomWindow.Y * SmithGlobals.FZoomfactor);
				virtualZoomWindow.Width = (int)(ZoomWindow.Width * SmithGlobals.FZoomfactor);
				virtualZoomWindow.Height = (int)(ZoomWindow.Height * SmithGlobals.FZoomfactor);
			}
			// Clearing Print here keeps a print request from being served again by a later paint.
			if (SmithGlobals.Print == 1) {
				SmithGlobals.Print = 0;
			}
			// A new pen is created on every call, so it is released here.
			zoomPen.Dispose();
		}

		/// <summary>
		/// Rebuilds the whole view on each paint; later layers are drawn over earlier ones, so this
		/// order sets what stays visible. Drawing goes both to e.Graphics and to the off-screen
		/// bitmap g, which SC and the layer methods receive together.
		/// </summary>
		private void SmithChart_Paint(object sender, PaintEventArgs e)
		{
			// Set text of dialog : Title
			if (CFile.BSmithChartFileOpen == false) {
				// With no chart file open the window title is a placeholder; otherwise it shows
				// the file name.
				Text = string.Format(CultureInfo.CurrentCulture, "<unnamed>");
			}
			else {
				Text = string.Format(CultureInfo.CurrentCulture, "{0}", CFile.CSmithChartFile);
			}

			// SmithGlobals.RadiusSmithChart is used for Quicktune- Marker mode to set the stepwidth depending on the diameter of the SC
			SmithGlobals.RadiusSmithChart = SC.Radius;

			// The bitmap's origin is moved to the form centre, so chart-relative coordinates land
			// in its middle; it backs the clipboard copy and is disposed at the end.
			Bitmap mainBitmap = new Bitmap(Width, Height);
			Graphics g = Graphics.FromImage(mainBitmap);
			g.TranslateTransform(Width / 2, Height / 2);
			g.Clear(Color.White);

			// 60 pixels are kept as a margin; for example, a client area of 800 by 600 gives a
			// diameter of 540.
			int diameter = Math.Min(ClientSize.Width, ClientSize.Height) - 60;
			// MoveValue shifts only the screen drawing sideways; ParameterOut subtracts the same
			// amount to map the mouse back onto the chart.
			e.Graphics.TranslateTransform(SmithGlobals.MoveValue, 0);
			//Erzeuge Smithdiagramm
			SC.Draw(e, g, diameter, diameter, 0, ClientSize.Width + SmithGlobals.MoveSmithChart.X, ClientSize.Height + SmithGlobals.MoveSmithChart.Y, CSettings.GetZPlaneOnOff(), CSettings.GetYPlaneOnOff(), CSettings.GetLabeling());

			if (CArrayList.SweepDatapoint.Count > 0) {
				DrawSweepDatapoints(e, Convert.ToInt32(SC.Radius, NumberFormatInfo.InvariantInfo), g);
			}
			if (CArrayList.Components.Count > 0) {
				DrawElements(e, g);
			}
			if (CArrayList.Datapoint.Count > 0) {
				DrawDataPoints(g, Convert.ToInt32(SC.Radius, NumberFormatInfo.InvariantInfo), e);
			}
			
			if (CArrayList.Q.Count > 0) {
				SC.DrawConstantQCircles(e, SC.Radius, g);
			}
			
			if (CArrayList.VSWR.Count > 0) {
				SC.DrawConstantVswrCircles(e, SC.Radius, g);
			}
			
			// Draw Noise Cyrcle
			if (CArrayList.Noise.Count > 0) {
				SC.DrawNoiseCyrcle(e, g);
			}
			
			// Draw Stability Cyrcle
			if (CArrayList.Stability.Count > 0) {
				SC.DrawStabilityCyrcle(e, g);
			}

			// Draw Gain Circles
			if (CArrayList.Gain.Count > 0) {
				SC.DrawGainCircles(e, g);
			}

			// For copy to clipboard of the SC; a copy, since Mono's clipboard keeps the image itself
			// and mainBitmap is disposed at the end of Paint.
			if (SmithGlobals.ICopyToClipboard == 1) {
				Clipboard.SetImage(new Bitmap(mainBitmap));
				SmithGlobals.ICopyToClipboard = 0;
			}

			// Dash pattern of 5 on, 2 off, 15 on, 4 off, used for both zoom rectangles.
			float[] dashValues = { 5, 2, 15, 4 };
            redPen.DashPattern = dashValues;
		
			// draw zoom window
			if (SmithGlobals.IZoomMode == 2) {
				e.Graphics.DrawRectangle(redPen, ZoomWindow);
			}
			
			// Zooming SC
			if (SmithGlobals.IZoomMode == 3) {
				System.Drawing.Rectangle virtualZoomWindow = new Rectangle(0, 0, 0, 0);
				// For example, ZoomWindow (100, 80, 200, 150) with FZoomfactor 2 becomes (200,
				// 160, 400, 300).
				virtualZoomWindow.X = (int)(ZoomWindow.X * SmithGlobals.FZoomfactor);
				virtualZoomWindow.Y = (int)(ZoomWindow.Y * SmithGlobals.FZoomfactor);
				virtualZoomWindow.Width = (int)(ZoomWindow.Width * SmithGlobals.FZoomfactor);
				virtualZoomWindow.Height = (int)(ZoomWindow.Height * SmithGlobals.FZoomfactor);
				e.Graphics.DrawRectangle(redPen, virtualZoomWindow);
			}
			
			// Everything from here to the closing brace before the Print check runs only while
			// TempCyrcle.Exist is true, including every element preview below.
			if (TempCyrcle.Exist == true) {
					// The start impedance comes from the data point picked by
					// FindStartDatapointNumber; the components block below runs afterwards, so
					// when components exist the last one's end impedance wins.
					if (CArrayList.Datapoint.Count > 0) {
				//set the cursor at the startposition it has when the mouseclick is released
				Datapoint tmpdatapoint = (Datapoint) CArrayList.Datapoint[GlobalFunctions.FindStartDatapointNumber()];
				ActualPart.BeginR = (float) tmpdatapoint.R;
				ActualPart.BeginX = (float) tmpdatapoint.X;
		
			}
			if (CArrayList.Components.Count > 0) {
				Element tmpcomponent = (Element) CArrayList.Components[CArrayList.Components.Count - 1];
				ActualPart.BeginR = (float) tmpcomponent.Rend;
				ActualPart.BeginX = (float) tmpcomponent.Xend;
			}
			
			// Constant-resistance circle through the start point, centred on the horizontal axis
			// at Radius·r/(r+1) with radius Radius/(r+1), where r = BeginR/Z0. With Radius 270, Z0
			// 50 and BeginR 50, r is 1, giving centre 135 and radius 135. The arc runs from the
			// start point to the right edge.
			if (ActualPart.ActualElement == 2) {
				ActualPart.MiddleX = (int) (SC.Radius * (ActualPart.BeginR / Element.Z0) / ((ActualPart.BeginR / (Element.Z0)) + 1));
				ActualPart.MiddleY = 0;
				ActualPart.Radius2 = (int) ((SC.Radius) / ((ActualPart.BeginR / (Element.Z0)) + 1));
				ActualPart.BeginXPixels = (int) (SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				ActualPart.BeginYPixels = (int) (SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				
				// Iflag is a one-shot request. The cursor jumps to the start point once, using the
				// client centre plus half of MoveSmithChart with y flipped, and clearing the flag
				// stops later paints from grabbing the cursor again.
				if (SmithGlobals.Iflag == 1) {
					point2.X = ActualPart.BeginXPixels + (ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2);
					point2.Y = ClientSize.Height / 2 - ActualPart.BeginYPixels + SmithGlobals.MoveSmithChart.Y / 2;
					point2.X = point2.X + 3; //correction value to put cursor exctly at the end of the cyrcle
					point2.Y = point2.Y - 3;
					
					iMouseX = ActualPart.BeginXPixels;
					iMouseY = ActualPart.BeginYPixels;
					
					Cursor.Position = PointToScreen(point2);
					SmithGlobals.Iflag = 0;
				}

				ActualPart.ActualElement = 2;
				CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, ActualPart.BeginXPixels, ActualPart.BeginYPixels, (int) SC.Radius, 0, 0, 0, g);
			}
			
			
			
			// Constant-conductance circle centred on the negative axis at -Radius·g/(g+1) with
			// radius Radius/(g+1), where g = G_·Z0. With g = 1 and Radius 270, the centre is -135
			// and the radius 135. The arc runs from the left edge to the start point.
			if (ActualPart.ActualElement == 3) {
				ActualPart.MiddleX = (int) (-1 * (((float) SC.Radius) * (SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) / ((SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) + 1)));
				ActualPart.MiddleY = 0;
				ActualPart.Radius2 = (int) (((float) SC.Radius) / ((SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) + 1));
				ActualPart.BeginXPixels = (int) (SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				ActualPart.BeginYPixels = (int) (SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
	
				if (SmithGlobals.Iflag == 1) {
					point2.X = ActualPart.BeginXPixels + (ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2);
					point2.Y = ClientSize.Height / 2 - ActualPart.BeginYPixels + SmithGlobals.MoveSmithChart.Y / 2;
					point2.X = point2.X + 3; //correction value to put cursor exctly at the end of the cyrcle
					point2.Y = point2.Y - 3;
					
					iMouseX = ActualPart.BeginXPixels;
					iMouseY = ActualPart.BeginYPixels;
					
					Cursor.Position = PointToScreen(point2);
					SmithGlobals.Iflag = 0;
				}
				ActualPart.ActualElement = 3;
				CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, (int) (-SC.Radius), 0, ActualPart.BeginXPixels, ActualPart.BeginYPixels, 0, 0, g);
			}
			
			// Same circle as case 3, but the arc runs from the start point to the left edge, and
			// the cursor correction is 5 pixels instead of 3.
			if (ActualPart.ActualElement == 5) {
				ActualPart.MiddleX = (int) (-1 * (((float) SC.Radius) * (SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) / ((SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) + 1)));
				ActualPart.MiddleY = 0;
				ActualPart.Radius2 = (int) (((float) SC.Radius) / ((SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) + 1));
				ActualPart.BeginXPixels = (int) (SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				ActualPart.BeginYPixels = (int) (SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
	
				Point tmpCoursorPoint = new Point();
				if (SmithGlobals.Iflag == 1) {
					tmpCoursorPoint.X = ActualPart.BeginXPixels + (ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2);
					tmpCoursorPoint.Y = ClientSize.Height / 2 - ActualPart.BeginYPixels + SmithGlobals.MoveSmithChart.Y / 2;
					tmpCoursorPoint.X = tmpCoursorPoint.X + 5; //correction value to put cursor exctly at the end of the cyrcle
					tmpCoursorPoint.Y = tmpCoursorPoint.Y - 5;
					Cursor.Position = PointToScreen(tmpCoursorPoint);
					iMouseX = ActualPart.BeginXPixels;
					iMouseY = ActualPart.BeginYPixels;
					SmithGlobals.Iflag = 0;
				}
				TempCyrcle.Exist = true;
				
				CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, ActualPart.BeginXPixels, ActualPart.BeginYPixels, (int) (-SC.Radius), 0, 0, 0, g);
			}
			
			// Same resistance circle as case 2, but the arc ends at (Radius, BeginYPixels) instead
			// of at the axis.
			if (ActualPart.ActualElement == 4) {
				ActualPart.MiddleX = (int) (((float) SC.Radius) * (ActualPart.BeginR / (Element.Z0)) / ((ActualPart.BeginR / (Element.Z0)) + 1));
				ActualPart.MiddleY = 0;
				ActualPart.Radius2 = (int) (((float) SC.Radius) / ((ActualPart.BeginR / (Element.Z0)) + 1));
				ActualPart.BeginXPixels = (int) (SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				ActualPart.BeginYPixels = (int) (SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
	
				Point tmpCoursorPoint = new Point();
				if (SmithGlobals.Iflag == 1) {
					tmpCoursorPoint.X = ActualPart.BeginXPixels + (ClientSize.Width / 2 + SmithGlobals.MoveSmithChart.X / 2);
					tmpCoursorPoint.Y = ClientSize.Height / 2 - ActualPart.BeginYPixels + SmithGlobals.MoveSmithChart.Y / 2;
					tmpCoursorPoint.X = tmpCoursorPoint.X + 5; //correction value to put cursor exctly at the end of the cyrcle
					tmpCoursorPoint.Y = tmpCoursorPoint.Y - 5;
					
					SmithGlobals.Iflag = 0;
					Cursor.Position = PointToScreen(tmpCoursorPoint);
					iMouseX = ActualPart.BeginXPixels;
					iMouseY = ActualPart.BeginYPixels;
				}
				ActualPart.ActualElement = 4;
				CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, ActualPart.BeginXPixels, ActualPart.BeginYPixels, (int) SC.Radius, ActualPart.BeginYPixels, 0, 0, g);
			}
			
			// Circle centred at (-Radius, -Radius/(B_·Z0)). It is recomputed only when the start
			// point lies more than 3 pixels off the horizontal axis; otherwise the previous
			// MiddleY and Radius2 stay. A zero B_ uses int.MaxValue as an effectively infinite
			// circle.
			if (ActualPart.ActualElement == 7) {
				ActualPart.MiddleX = (int) -SC.Radius;
				ActualPart.BeginXPixels = (int) (SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				ActualPart.BeginYPixels = (int) (SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				if (Math.Abs(ActualPart.BeginYPixels) > 3) {
					if (SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) == 0) {
						ActualPart.MiddleY = -int.MaxValue;
						ActualPart.Radius2 = int.MaxValue;
					}
					else {
						ActualPart.MiddleY = (int) -(SC.Radius / (SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0));
						ActualPart.Radius2 = Math.Abs((int) ((SC.Radius / (SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0))));
					}
				}
				
				TempCyrcle.Exist = true;
				Point tmpCoursorPoint = new Point();
				// Unlike cases 2 to 5, this cursor position ignores MoveSmithChart.
				if (SmithGlobals.Iflag == 1) {
					tmpCoursorPoint.X = ActualPart.BeginXPixels + ClientSize.Width / 2;
					tmpCoursorPoint.Y = ClientSize.Height / 2 - ActualPart.BeginYPixels;
					SmithGlobals.Iflag = 0;
					iMouseX = ActualPart.BeginXPixels;
					iMouseY = ActualPart.BeginYPixels;
					Cursor.Position = PointToScreen(tmpCoursorPoint);
				}
				ActualPart.ActualElement = 7;
				// The sign of BeginX picks the arc's direction, so the arc always runs between the
				// left edge and the start point.
				if (ActualPart.BeginX > 0) {
					CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, (int) (-SC.Radius), 0, ActualPart.BeginXPixels, ActualPart.BeginYPixels, 0, 0, g);
				}
				else {
					CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, ActualPart.BeginXPixels, ActualPart.BeginYPixels, -(int) SC.Radius, 0, 0, 0, g);
				}
			}
			
			// Circle centred at (Radius, Radius·Z0/BeginX). With Radius 270, Z0 50 and BeginX 50,
			// the centre is (270, 270) and the radius 270. As in case 7, it is recomputed only
			// more than 3 pixels off the axis, and a zero BeginX gives int.MaxValue.
			if (ActualPart.ActualElement == 6) {
				ActualPart.BeginXPixels = (int) (SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				ActualPart.BeginYPixels = (int) (SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				if (Math.Abs(ActualPart.BeginYPixels) > 3) {
					ActualPart.MiddleX = (int) (SC.Radius);
					if (ActualPart.BeginX == 0) {
						ActualPart.MiddleY = int.MaxValue;
						ActualPart.Radius2 = int.MaxValue;
					}
					else {
						ActualPart.MiddleY = (int)(SC.Radius * Element.Z0 / ActualPart.BeginX);
						ActualPart.Radius2 = Math.Abs((int)(SC.Radius * Element.Z0 / ActualPart.BeginX));
					}
				}
				TempCyrcle.Exist = true;
				ActualPart.ActualElement = 6;
				Point tmpCoursorPoint = new Point();
				if (SmithGlobals.Iflag == 1) {
					tmpCoursorPoint.X = ActualPart.BeginXPixels + ClientSize.Width / 2;
					tmpCoursorPoint.Y = ClientSize.Height / 2 - ActualPart.BeginYPixels;
					SmithGlobals.Iflag = 0;
					iMouseX = ActualPart.BeginXPixels;
					iMouseY = ActualPart.BeginYPixels;
					Cursor.Position = PointToScreen(tmpCoursorPoint);
				}
				TempCyrcle.Exist = true;
				ActualPart.ActualElement = 6;
				// The sign of BeginX orders the end points, so the arc always runs between the
				// start point and the right edge.
				if (ActualPart.BeginX > 0) {
					CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, ActualPart.BeginXPixels, ActualPart.BeginYPixels, (int)SC.Radius, 0, 0, 0, g);
				}
				else {
					CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, (int)SC.Radius, 0, ActualPart.BeginXPixels, ActualPart.BeginYPixels, 0, 0, g);
				}
			}
			
			// The circle through both ends of the horizontal axis and the start point. F2 is X/R.
			// Very large values, which can happen when F2 is small, are limited to the int range.
			if (ActualPart.ActualElement == 20) { //Z0
				// F2 stays 0 when |BeginX| is at most 0.01, leaving the previous geometry
				// untouched. Example: with Radius 270, BeginR 50 and BeginX 50, F2 is 1, MiddleY
				// is -270 and Radius2 is 270·√2, truncated to 381.
				double F2 = 0;
				if (Math.Abs(ActualPart.BeginX) > 0.01) {

						if (ActualPart.BeginR == 0) {
							F2 = float.MaxValue;
						}
						else {
							F2 = ActualPart.BeginX / ActualPart.BeginR;
						}

						ActualPart.MiddleX = 0;
						if (F2 == 0) {
							ActualPart.MiddleY = int.MaxValue;
						}
						else {
							ActualPart.MiddleY = (int)Math.Max(Math.Min(SC.Radius / -F2, int.MaxValue), -int.MaxValue);
						}
						if (F2 == 0) {
							ActualPart.Radius2 = int.MaxValue;
						}
						else {
							ActualPart.Radius2 = (int)Math.Min(Math.Abs(SC.Radius * Math.Sqrt(F2 * F2 + 1) / F2), int.MaxValue);
						}

				}
				// The short cast truncates to the range -32768 to 32767, which holds any on-chart
				// pixel position.
				ActualPart.BeginXPixels = (short)(SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
                ActualPart.BeginYPixels = (short)(SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				if (Math.Abs(F2) > 0.03 && Math.Abs(ActualPart.BeginX) > 0.01) {
				TempCyrcle.Exist = true;
				}
				Point tmpCoursorPoint = new Point();
				// This point is built from SC's centre; when Iflag is 1 it is replaced by one
				// based on the client centre before the cursor moves.
				tmpCoursorPoint.X = (short)ActualPart.BeginXPixels + SC.MiddleX;
				tmpCoursorPoint.Y = SC.MiddleY - (short)ActualPart.BeginYPixels;
				
				if (SmithGlobals.Iflag == 1) {
					tmpCoursorPoint.X = ActualPart.BeginXPixels + ClientSize.Width / 2;
					tmpCoursorPoint.Y = ClientSize.Height / 2 - ActualPart.BeginYPixels;
					iMouseX = ActualPart.BeginXPixels;
					iMouseY = ActualPart.BeginYPixels;
					Cursor.Position = PointToScreen(tmpCoursorPoint);
					SmithGlobals.Iflag = 0;
				}
				// This arc spans the full horizontal axis from one edge to the other; the sign of
				// BeginX picks which half of the circle is drawn.
				if (ActualPart.BeginX > 0) {
					
					CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, (int)(SC.Radius), 0, (int)(-SC.Radius), 0, 0, 0, g);
				}
				else {
					CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, (int) (-SC.Radius), 0, (int) SC.Radius, 0, 0, 0, g);
				}
			}
			// Circle centred on the horizontal axis, built from the line impedance LineImp, the
			// system Z0 and the start impedance, with x as the shared denominator. Example: Z0 and
			// LineImp 50, BeginR 100, BeginX 0 give x = 1125000, MiddleX 0 and radius
			// √(125000/1125000) = 1/3 of Radius, i.e. 90 when Radius is 270. When x is 0,
			// int.MaxValue is used.
			if (ActualPart.ActualElement == 8) { //LDIR
				double x;
				double Z0quadrat = ActualPart.LineImp * ActualPart.LineImp;
				double Rquadrat = ActualPart.BeginR * ActualPart.BeginR;
				double Xquadrat = ActualPart.BeginX * ActualPart.BeginX;
				x = ((Z0quadrat * ActualPart.BeginR) + (Z0quadrat * (Element.Z0)) + (ActualPart.BeginR * (Element.Z0) * (Element.Z0)) + ((Element.Z0) * Xquadrat) + ((Element.Z0) * Rquadrat));
				if (x == 0) {
				
					ActualPart.MiddleX = int.MaxValue;
				}
				else {
					ActualPart.MiddleX = (int)(SC.Radius * ((Z0quadrat - (Element.Z0) * (Element.Z0)) * ActualPart.BeginR / x));
				}
				if (x == 0) {
				
					ActualPart.Radius2 = int.MaxValue;
				}
				else {
					ActualPart.Radius2 = (int)(SC.Radius * Math.Sqrt(((-ActualPart.BeginR * (Element.Z0) * (Element.Z0)) + (Element.Z0) * Rquadrat + (Element.Z0) * Xquadrat + Z0quadrat * (Element.Z0) - Z0quadrat * ActualPart.BeginR) / x + Math.Pow(((Z0quadrat - (Element.Z0) * (Element.Z0)) * ActualPart.BeginR / x), 2)));
				}
				ActualPart.MiddleY = 0;
				ActualPart.BeginXPixels = (int)(SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				ActualPart.BeginYPixels = (int)(SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				
				
				// This preview is drawn only while Alpha is 0.
				if (ActualPart.Alpha == 0) {
				TempCyrcle.Exist = true;
				Point tmpCoursorPoint = new Point();
				if (SmithGlobals.Iflag == 1) {
					tmpCoursorPoint.X = ActualPart.BeginXPixels + SC.MiddleX;
					tmpCoursorPoint.Y = SC.MiddleY - ActualPart.BeginYPixels;
					SmithGlobals.Iflag = 0;
					Cursor.Position = PointToScreen(tmpCoursorPoint);
				}
				ActualPart.ActualElement = 8;
				
				CyrcleSegmentOffset(
					0, e,
					ActualPart.MiddleX, ActualPart.MiddleY,
					ActualPart.Radius2,
					
					ActualPart.BeginXPixels, ActualPart.BeginYPixels,
					ActualPart.BeginXPixels + ActualPart.Radius2,
					ActualPart.BeginYPixels + ActualPart.Radius2, 0, 0, g);
				}
			}
			
			
			
			// Cases 30 and 9 use the same conductance-circle geometry as cases 3 and 5.
			if (ActualPart.ActualElement == 30 || ActualPart.ActualElement == 9) {
				ActualPart.MiddleX = (int) (-1 * (((float) SC.Radius) * (SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) / ((SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) + 1)));
				ActualPart.MiddleY = 0;
				ActualPart.Radius2 = (int) (((float) SC.Radius) / ((SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) * Element.Z0) + 1));
				ActualPart.BeginXPixels = (int) (SC.Radius * SmithMath.U((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				ActualPart.BeginYPixels = (int) (SC.Radius * SmithMath.V((ActualPart.BeginR / (Element.Z0)), (ActualPart.BeginX / (Element.Z0))));
				TempCyrcle.Exist = true;
				Point tmpCoursorPoint = new Point();
				if (SmithGlobals.Iflag == 1) {
					tmpCoursorPoint.X = ActualPart.BeginXPixels + SC.MiddleX;
					tmpCoursorPoint.Y = SC.MiddleY - ActualPart.BeginYPixels;
					SmithGlobals.Iflag = 0;
					Cursor.Position = PointToScreen(tmpCoursorPoint);
				}
				
				CyrcleSegmentOffset(0, e, ActualPart.MiddleX, ActualPart.MiddleY, ActualPart.Radius2, 0, 0, 0, 0, 0, 0, g);
			}
		}
			// This check is outside the TempCyrcle block, so it runs on every paint; it captures
			// the form into BBitmapSmithChart over the clip rectangle once and clears the request
			// first.
			if (SmithGlobals.Print == 1) {
				SmithGlobals.Print = 0;
				DrawToBitmap(SmithGlobals.BBitmapSmithChart, e.ClipRectangle) ;
			}
			// mainBitmap is created anew on every paint, so it is released here; the clipboard was
			// given its own copy.
			mainBitmap.Dispose();
		}
		
		/// <summary>
		/// Invalidating on resize reruns Paint, which recomputes the diameter from the new client
		/// size.
		/// </summary>
		private void SmithChart_SizeChanged(object sender, EventArgs e)
		{
		      	Invalidate();
		}
      
		/// <summary>
		/// Only external file drops are accepted, with the copy effect; any other data is refused.
		/// </summary>
		private void Form_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// is an external file being dragged in?
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			} else {
				e.Effect = DragDropEffects.None;
			}
			
			
		}
		
		/// <summary>
		/// The drag and mouse-wheel handlers are attached here at load time.
		/// </summary>
		private void SmithChart_Load(object sender, EventArgs e)
		{
			AllowDrop = true;
			DragEnter += new DragEventHandler(Form_DragEnter);
			MouseWheel += new MouseEventHandler(SmithChart_MouseWheel);
      	}
	
      	/// <summary>
      	/// Reverses the paint offsets: the client centre, half of MoveSmithChart and MoveValue are
      	/// subtracted, and the result is divided by the radius. Points outside the chart circle are
      	/// ignored.
      	/// </summary>
      	private void ParameterOut(MouseEventArgs e)
      	{
      		double x;
			double y;
			double radius = SC.Radius;
			x = e.X - this.ClientRectangle.Width / 2 - SmithGlobals.MoveSmithChart.X / 2 - SmithGlobals.MoveValue;
			y = e.Y - this.ClientRectangle.Height / 2 - SmithGlobals.MoveSmithChart.Y / 2;
			if (Math.Sqrt(x * x + y * y) < radius) {
				
				double R =  SmithMath.R(x / radius, y / radius) * Element.Z0;
				// Screen y grows downward, so the reactance and the angle are negated to match the
				// chart's upward imaginary axis.
				double X = -SmithMath.X(x / radius, y / radius) * Element.Z0;
				double G =  SmithMath.G(x / radius, y / radius) / Element.Z0;
				double B =  SmithMath.B(x / radius, y / radius) / Element.Z0;
				// Example: a point 135 pixels above the centre gives atan2(-135, 0) = -90°, so Phi
				// is 90; with a radius of 270 the Amplitude is 0.5.
				double Phi = -Math.Atan2(y, x) / Math.PI * 180;
				double Amplitude = Math.Sqrt(x * x + y * y) / radius;
				SetParameterValueCallback(R, X, G, B, Phi, Amplitude);
				objSimpleDelegate.Callback();
			}
      	}
  }
}
