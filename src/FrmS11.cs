using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;


namespace SmithChart {
	/// <summary>
	/// Summary for FrmS11.
	/// </summary>
	public class FrmS11 : System.Windows.Forms.Form
	{


		/// <summary>
		/// This chart instance belongs to this window only.
		/// </summary>
		SmithChart SC = new SmithChart();
		private SPara spara = new SPara();
		private System.ComponentModel.Container components = null;

		public FrmS11()
		{
			//
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// Win32 CS_NOCLOSE class style, which disables the window's close button. SxxWindowClosing
		/// also cancels any close that is not an application exit or the main window's close.
		/// </summary>
		private const int CPNocloseButton = 0x200;
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ClassStyle = cp.ClassStyle | CPNocloseButton; ;
				return cp;
			}
		}

		public void UpdateView(Object sender)
		{
			Refresh();			// Repaint()
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmS11));
			this.SuspendLayout();
			// 
			// S11Window
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = Smith_Chart.Settings.Default.S11ClientRectangle;
			this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::Smith_Chart.Settings.Default, "S11Location", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("ClientSize", global::Smith_Chart.Settings.Default, "S11ClientRectangle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DoubleBuffered = true;
			this.Font = global::Smith_Chart.Settings.Default.FontGlobal;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = global::Smith_Chart.Settings.Default.S11Location;
			this.Name = "FrmS11";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "S11";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SxxWindowClosing);
			this.Load += new System.EventHandler(this.S11Window_Load);
			this.SizeChanged += new System.EventHandler(this.S11Window_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.S11_Paint);
			this.Resize += new System.EventHandler(this.FrmS11_Resize);
			this.ResumeLayout(false);

		}


		#endregion

		private void S11Window_Load(object sender, System.EventArgs e)
		{
			// Every load resets the position. Because Location is bound to the settings with
			// OnPropertyChanged, (0,0) is written back to S11Location.
			S11WindowReinitPosition();
		}

		/// <summary>
		/// Resets the S11-window to 1/3 of the width and 1/2 of the height
		/// of the basewindow, placed in the top left corner.
		/// </summary>
		public void S11WindowReinitPosition()
		{
			// Parent must be set, since it is null on a top-level form. For example, a 900x600
			// parent gives 300x300.
			this.Location = new Point(0,0);
			this.Width = (this.Parent.Width / 3);
			this.Height = (this.Parent.Height / 2);
		}
		/// <summary>
		/// This method draws all components on the printer object
		/// for  printing
		/// </summary>
		internal void PrintDocument(object sender, PrintPageEventArgs e)
		{
			e.Graphics.DrawString("S11", SmithGlobals.Font, Brushes.Coral,  (int)(e.MarginBounds.Width * 0.6), (int)(e.MarginBounds.Height * 0.05));
			// Chart side is the smaller margin dimension minus 60. For example, 650x900 margins
			// give 590, and the data radius is 295.
			int iLengthY = (int)Math.Min( e.MarginBounds.Width, e.MarginBounds.Height)-60;

			// Only e.Graphics reaches the page. Drawing into gImage goes to this off-screen
			// bitmap, which is discarded.
			Bitmap	curBitmap = new Bitmap(e.MarginBounds.Width, e.MarginBounds.Height + e.MarginBounds.Height / 10);
			Graphics gImage = Graphics.FromImage(curBitmap);
			
			SC.DrawToPrinter(e, iLengthY, iLengthY, 11, e.MarginBounds.Width, e.MarginBounds.Height, CSettings.GetLabelingSplot());
			// DrawSDataSmithToPrinter reads element 0 without a check, so it is called only when
			// data exists.
			if (SPlotFile.SPara.Count > 0)
			{ 
				DrawSDataSmithToPrinter(e, gImage, 1, iLengthY / 2, 0,0); 
			}
			curBitmap.Dispose();
			gImage.Dispose();
		}

		/// <summary>
		/// Repaint result smith chart only.
		/// </summary>
		private void S11_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int iLengthY = Math.Min(this.ClientSize.Width, this.ClientSize.Height)-60;
			// The bitmap is 10% taller than the window. With the origin at the center, the label
			// at y = Height/2 lands in that extra strip. For example, Height 400 gives a 440
			// bitmap and the label at 400.
			Bitmap b = new Bitmap(this.Width, this.Height + this.Height / 10);
			Graphics gImage = Graphics.FromImage(b);
			gImage.TranslateTransform(this.Width / 2, this.Height / 2);
			gImage.Clear(Color.White);
			gImage.DrawString("S11 Window", SmithGlobals.Font, Brushes.Coral,  -(int)(this.Width * 0.05), this.Height / 2);
			SC.Draw(e, gImage, iLengthY, iLengthY, 11, this.ClientSize.Width, this.ClientSize.Height, CSettings.GetSPlotZPlaneOnOff(), CSettings.GetSPlotYPlaneOnOff(), CSettings.GetLabelingSplot());
			if(SPlotFile.SPara.Count > 0)
			{ 
				DrawSDataSmith(e, gImage, 1, iLengthY / 2, 0,0); 
			}
			// The value 9 marks a pending copy request. It is reset after one copy so later
			// repaints do not touch the clipboard.
			if (SmithGlobals.ICopyToClipboard == 9)
			{
				Clipboard.SetImage(b);
				SmithGlobals.ICopyToClipboard = 0;
			}
			gImage.Dispose();
			b.Dispose();

		}

		/// <summary>
		/// draws one dataset circle on the printer.
		/// </summary>
		/// <param name="e">PrintPageEventArgs</param>
		/// <param name="gImage">Graphics</param>
		/// <param name="iCenterX">int</param>
		/// <param name="iCenterY">int</param>
		/// <param name="iRadius">int</param>
		/// <param name="markedPoint">int</param>
		private int CyrcleToPrinter(PrintPageEventArgs e, Graphics gImage, int iCenterX,int iCenterY, int iRadius, int markedPoint)
		{
			if (SPara.S11Exist)
			{
				Pen greenPen = new Pen(Color.Green, 2);

				// Selected points are drawn with the 2-pixel green pen, all others in red.
				if (markedPoint == 1)	//draw a green circle9i.e. as selected
				{
					e.Graphics.DrawArc(greenPen, iCenterX-iRadius,iCenterY-iRadius,2*iRadius,2*iRadius,0,360);
					gImage.DrawArc(greenPen, iCenterX-iRadius,iCenterY-iRadius,2*iRadius,2*iRadius,0,360);
				}
				else					//draw a red circle
				{
					// Pens.Red is a shared system pen, so only greenPen, created per call, is
					// disposed.
					e.Graphics.DrawArc(Pens.Red, iCenterX-iRadius,iCenterY-iRadius,2*iRadius,2*iRadius,0,360);
					gImage.DrawArc(Pens.Red, iCenterX-iRadius,iCenterY-iRadius,2*iRadius,2*iRadius,0,360);
				}
				greenPen.Dispose();
			}
			return 0;
		}
		/// <summary>
		/// draws one dataset circle on the screen.
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		/// <param name="gImage">Graphics</param>
		/// <param name="iCenterX">int</param>
		/// <param name="iCenterY">int</param>
		/// <param name="iRadius">int</param>
		/// <param name="markedPoint">int</param>
		private int Cyrcle(PaintEventArgs e, Graphics gImage, int iCenterX,int iCenterY, int iRadius, int markedPoint)
		{
			if (SPara.S11Exist)
			{
				Pen greenPen = new Pen(Color.Green, 2);
				Pen redPen = new Pen(Color.Red, 2);

				if (markedPoint == 1)	//draw a green circle9i.e. as selected
				{
					e.Graphics.DrawArc(greenPen, iCenterX-iRadius,iCenterY-iRadius,2*iRadius,2*iRadius,0,360);
					gImage.DrawArc(greenPen, iCenterX-iRadius,iCenterY-iRadius,2*iRadius,2*iRadius,0,360);
				}
				else					//draw a red circle
				{
					e.Graphics.DrawArc(redPen, iCenterX-iRadius,iCenterY-iRadius,2*iRadius,2*iRadius,0,360);
					gImage.DrawArc(redPen, iCenterX-iRadius,iCenterY-iRadius,2*iRadius,2*iRadius,0,360);
				}
				greenPen.Dispose();
				redPen.Dispose();
			}
			return 0;
		}

		/// <summary>Repaint the window when its size changes.</summary>
		private void S11Window_SizeChanged(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}
		/// <summary>
		/// draws the datapoints from the datapoint list(s) onto the printer.
		/// </summary>
		/// <param name="e">PrintPageEventArgs</param>
		/// <param name="gImage">Graphics</param>
		/// <param name="ityp">int</param>
		/// <param name="iRadius">int</param>
		/// <param name="iOffsetX">int</param>
		/// <param name="iOffsetY">int</param>
		private void DrawSDataSmithToPrinter(PrintPageEventArgs e, Graphics gImage, int ityp, int iRadius, int iOffsetX, int iOffsetY)
		{
			int		iPrevious_X, iPrevious_Y, iX, iY;
			int		index = 0; 

			if (ityp == 1)										// plot all S11
			{
				// Element 0 is read before Count is checked. The loop then starts from this same
				// point, so its first segment has zero length.
				spara = (SPara) SPlotFile.SPara[0];
				iPrevious_X = (int) (iRadius * spara.S11Real + iOffsetX);
				// Y is negated because screen Y grows downward and positive imaginary parts plot
				// upward. For example, radius 295 and S11 = 0.5 - j0.2 give (147, 59).
				iPrevious_Y = (int) (-iRadius * spara.S11Imag + iOffsetY);
				CyrcleToPrinter(e, gImage, iPrevious_X, iPrevious_Y, 2, 0);

				if(SPlotFile.SPara.Count > 0)
				{
					foreach ( SPara isum in SPlotFile.SPara)
					{
						iX = (int) (iRadius * isum.S11Real + iOffsetX);
						iY = (int) (-iRadius * isum.S11Imag + iOffsetY);
						// Lines go only to the page here, while the screen version also draws them
						// into gImage.
						e.Graphics.DrawLine(Pens.Black, iPrevious_X, iPrevious_Y, iX, iY);
						if (index == SmithGlobals.SelectedDataForSplots)
						{
							// Selected points print with radius 2, but on screen they are drawn
							// with radius 5.
							CyrcleToPrinter(e, gImage, iX, iY, 2, 1);
						}
						else if (CSettings.GetDataPointCirclesSPlotOnOff())
						{
							CyrcleToPrinter(e, gImage, iX, iY, 2, 0);
						}
						iPrevious_X=iX; 
						iPrevious_Y=iY;
						index++;
					}
				}
			}
		}
		/// <summary>
		/// draws the datapoints from the datapoint list(s) onto the screen.
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		/// <param name="gImage">Graphics</param>
		/// <param name="typ">int</param>
		/// <param name="iRadius">int</param>
		/// <param name="iOffsetX">int</param>
		/// <param name="iOffsetY">int</param>
		private void DrawSDataSmith(PaintEventArgs e, Graphics gImage, int typ, int iRadius, int iOffsetX, int iOffsetY)
		{
			int		iPrevious_X, iPrevious_Y, iX, iY;
			int		index = 0; 

			if (typ == 1)										// plot all S11
			{
				spara = (SPara) SPlotFile.SPara[0];
				iPrevious_X = (int) (iRadius * spara.S11Real + iOffsetX);
				iPrevious_Y = (int) (-iRadius * spara.S11Imag + iOffsetY);
				Cyrcle(e, gImage, iPrevious_X, iPrevious_Y, 2, 0);

				if(SPlotFile.SPara.Count > 0)
				{
					foreach ( SPara isum in SPlotFile.SPara)
					{
						iX = (int) (iRadius * isum.S11Real + iOffsetX);
						iY = (int) (-iRadius * isum.S11Imag + iOffsetY);
						e.Graphics.DrawLine(Pens.Black, iPrevious_X, iPrevious_Y, iX, iY);
						gImage.DrawLine(Pens.Black, iPrevious_X, iPrevious_Y, iX, iY);
						if (index == SmithGlobals.SelectedDataForSplots)
						{
							Cyrcle(e, gImage, iX, iY, 5, 1);
						}
						else if (CSettings.GetDataPointCirclesSPlotOnOff())
						{
							Cyrcle(e, gImage, iX, iY, 2, 0);
						}
						iPrevious_X=iX; 
						iPrevious_Y=iY;
						index++;
					}
				}
			}
		}

		private void SxxWindowClosing(object sender, FormClosingEventArgs e)
		{

			// Only an application exit or the main window's close closes this window. Other closes
			// are cancelled, so the instance stays alive.
			if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.MdiFormClosing)
			{
				e.Cancel = true;
			}
		}

		private void FrmS11_Resize(object sender, EventArgs e)
		{
			// The position is stored only in Normal state, so minimized or maximized coordinates
			// are never saved.
			if(this.WindowState == FormWindowState.Normal)
			{
				Smith_Chart.Settings.Default.S11WindowPositionX = this.Location.X;
				Smith_Chart.Settings.Default.S11WindowPositionY = this.Location.Y;
			}
		}
	}
}
