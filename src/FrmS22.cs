/*
 * Draws the S22 reflection trace on a Smith chart, for screen painting and for printing. On each
 * paint the form sizes the chart to its client area and lets the shared SmithChart draw the grid.
 * It then plots every sample in SPlotFile.SPara as connected line segments, both onto the screen
 * and onto an offscreen bitmap that can be handed to the clipboard. The print path mirrors this
 * through the chart's printer drawing. The form cancels ordinary close requests and records its
 * position while in normal state.
 */
#region using directives

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Resources;
using System.ComponentModel;
using DevComponents.DotNetBar;

#endregion

namespace SmithChart
{
    /// <summary>
    /// Description of S22.
    /// </summary>
    public class FrmS22 : Form 
    {
        /// <summary>
        /// Class-style bit OR'ed into CreateParams so the window class is registered without the
        /// close command.
        /// </summary>
        private const int CPNocloseButton = 0x200;
        private IContainer components;
        /// <summary>
        /// Holds the first sample of the last drawn trace; both plot methods overwrite it on each
        /// call.
        /// </summary>
        SPara spara = new SPara();
        private SmithChart SC = new SmithChart();
        
        public FrmS22()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// The sender is ignored; Refresh repaints synchronously, so the trace reflects current
        /// data before this returns.
        /// </summary>
        public void UpdateView(Object sender)
        {
            Refresh();
        }

        void S22_Paint(object sender, PaintEventArgs e)
        {
            // The chart is square, so the smaller client side limits it, less 60 pixels of margin;
            // e.g. the initial 382x411 client gives 322, radius 161.
            int wmax = Math.Min(ClientSize.Width, ClientSize.Height);
            
            // One extra tenth of height is allocated so the caption drawn at y = Height/2, after
            // centring the origin, still lands inside the bitmap.
            Bitmap bitmap = new Bitmap(Width, Height + (Height/10));
            Graphics gImaging = Graphics.FromImage(bitmap);
			
            gImaging.TranslateTransform(Width / 2, Height / 2);
            gImaging.Clear(Color.White);

            gImaging.DrawString("S22 Window", SmithGlobals.Font, Brushes.Coral, -(int)(Width * 0.05),(int)(Height/2));

            wmax -= 60;
            
            SC.Draw(e, gImaging, wmax, wmax, 22, ClientSize.Width, ClientSize.Height,
                     CSettings.GetSPlotZPlaneOnOff(), CSettings.GetSPlotYPlaneOnOff(),
                     CSettings.GetLabelingSplot());

            // DrawSDataSmith reads SPara[0] unconditionally, so it must only run on a non-empty
            // list.
            if (SPlotFile.SPara.Count > 0)
                DrawSDataSmith(e, gImaging, 8, wmax / 2, 0, 0);

            // When the shared flag equals 12 the finished bitmap goes to the clipboard, and the
            // flag is reset to 0 so the copy happens on this paint only.
            if (SmithGlobals.ICopyToClipboard == 12)
            {
            	Clipboard.SetImage(bitmap);
            	SmithGlobals.ICopyToClipboard = 0;
            }
            gImaging.Dispose();
            bitmap.Dispose();
            
        }

        protected override CreateParams CreateParams 
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CPNocloseButton;
                return cp;
            }
        }

        internal void PrintDocument(Object sender, PrintPageEventArgs e)
        {
            // The height passed to the chart grows by 10 plus two font lines; with a 15-pixel font
            // that is 40.
            int deltaY = 10;
        	e.Graphics.DrawString("S22", SmithGlobals.Font, Brushes.Coral, 
        	                      (int)(e.MarginBounds.Width * 0.6),(int)(e.MarginBounds.Height * 0.05));

            deltaY += SmithGlobals.Font.Height;
            deltaY += SmithGlobals.Font.Height;
			
            int wmax = Math.Min(e.MarginBounds.Width, e.MarginBounds.Height);
            Bitmap bitmap = new Bitmap(e.MarginBounds.Width, e.MarginBounds.Height + (e.MarginBounds.Height / 10));
            Graphics gImaging = Graphics.FromImage(bitmap);

            wmax -= 60;
            
            SC.DrawToPrinter(e, wmax, wmax, 22, e.MarginBounds.Width, e.MarginBounds.Height + deltaY,
                		 CSettings.GetLabelingSplot());

            if (SPlotFile.SPara.Count > 0)
                DrawSDataSmithToPrinter(e, gImaging, 8, wmax / 2, 0, 0);
        }
    
        /// <summary>
        /// Marks one point with a full circle of the given radius, only when S22 data exists: green
        /// with a 2-pixel pen for the selected point, otherwise thin red. It draws on screen and
        /// bitmap alike and always returns 0.
        /// </summary>
        static int Cyrcle(PaintEventArgs e, Graphics gImaging, int iCenterX, int iCenterY, int iRadius,
                          int markedPoint)
        {
            if (SPara.S22Exist)
            {
                if (markedPoint == 1)
                {
                    Pen pen = new Pen(Color.Green, 2);
                    e.Graphics.DrawArc(pen, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    gImaging.DrawArc(pen, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    pen.Dispose();
                }
                else
                {
                    e.Graphics.DrawArc(Pens.Red, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0,
                                       360);
                    gImaging.DrawArc(Pens.Red, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Printer counterpart of Cyrcle, drawing on the page graphics only.
        /// </summary>
        static int CyrcleToPrinter(PrintPageEventArgs e, int iCenterX, int iCenterY, int iRadius, int markedPoint)
        {
            if (SPara.S22Exist)
            {
                if (markedPoint == 1)
                {
                    Pen pen = new Pen(Color.Green, 2);
                    e.Graphics.DrawArc(pen, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    pen.Dispose();
                }
                else
                {
                    e.Graphics.DrawArc(Pens.Red, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0,
                                       360);
                }
            }
            return 0;
        }

        /// <summary>
        /// Maps each reflection coefficient onto pixels by scaling with the chart radius. Imaginary
        /// parts are negated so positive values plot upward. With radius 161, S22 = 0.5 + 0.2j
        /// gives (80, -32). Only typ 8 draws anything.
        /// </summary>
        private void DrawSDataSmith(PaintEventArgs e, Graphics gImaging, int typ, int iRadius, int iOffsetX, int iOffsetY)
        {
            int actX1, actY1, actX2, actY2;
            int iCount = 0;

            if (typ == 8)
            {
                spara = (SPara) SPlotFile.SPara[0];
                actX1 = (int) (iRadius*(float)spara.S22Real + iOffsetX);
                actY1 = (int) (-iRadius*(float)spara.S22Imag + iOffsetY);
                Cyrcle(e, gImaging, actX1, actY1, 2, 0);
                if (SPlotFile.SPara.Count > 0)
                {
                    // The first pass connects sample 0 to itself, so segments start at the first
                    // sample; each later pass joins the previous point to the current one.
                    for (int i = 1; i <= SPlotFile.SPara.Count; i++)
                    {
                        SPara m = (SPara) SPlotFile.SPara[i - 1];
                        actX2 = (int) (iRadius*m.S22Real + iOffsetX);
                        actY2 = (int) (-iRadius*m.S22Imag + iOffsetY);
                        e.Graphics.DrawLine(Pens.Black, actX1, actY1, actX2, actY2);
                        gImaging.DrawLine(Pens.Black, actX1, actY1, actX2, actY2);
                        
                        // iCount matches the zero-based sample index, so the globally selected
                        // sample gets the larger green marker instead of the optional small red
                        // one.
                        if (iCount == SmithGlobals.SelectedDataForSplots)
                            Cyrcle(e, gImaging, actX2, actY2, 5, 1);
                        else if (CSettings.GetDataPointCirclesSPlotOnOff())
                            Cyrcle(e, gImaging, actX2, actY2, 2, 0);

                        actX1 = actX2;
                        actY1 = actY2;
                        iCount++;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same traversal as DrawSDataSmith, but markers go to the printer page; here the selected
        /// sample keeps radius 2.
        /// </summary>
        private void DrawSDataSmithToPrinter(PrintPageEventArgs e, Graphics gImaging, int typ, int iRadius, int iOffsetX,
                                             int iOffsetY)
        {
            int actX1, actY1, actX2, actY2;
            int iCount = 0;

            if (typ == 8)
            {
                spara = (SPara) SPlotFile.SPara[0];
                actX1 = (int) (iRadius*(float)spara.S22Real + iOffsetX);
                actY1 = (int) (-iRadius*(float)spara.S22Imag + iOffsetY);
                CyrcleToPrinter(e, actX1, actY1, 2, 0);
                if (SPlotFile.SPara.Count > 0)
                {
                    for (int i = 1; i <= SPlotFile.SPara.Count; i++)
                    {
                        SPara m = (SPara) SPlotFile.SPara[i - 1];
                        actX2 = (int) (iRadius*(float)m.S22Real + iOffsetX);
                        actY2 = (int) (-iRadius*(float)m.S22Imag + iOffsetY);
                        e.Graphics.DrawLine(Pens.Black, actX1, actY1, actX2, actY2);
                        gImaging.DrawLine(Pens.Black, actX1, actY1, actX2, actY2);
                        
                        if (iCount == SmithGlobals.SelectedDataForSplots)
                            CyrcleToPrinter(e, actX2, actY2, 2, 1);
						else if (CSettings.GetDataPointCirclesSPlotOnOff())
                            CyrcleToPrinter(e, actX2, actY2, 2, 0);
                        
						actX1 = actX2;
                        actY1 = actY2;
                        iCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Places the window a third of the parent's width across and halfway down, and sizes it to
        /// one third by one half of the parent; Parent must be set.
        /// </summary>
        public void S22WindowReinitPosition()
        {
            Location = new Point(Parent.Width / 3, Parent.Height / 2);
            Width = Parent.Width / 3;
            Height = Parent.Height / 2;
        }
        
        /// <summary>
        /// Applies the same layout as S22WindowReinitPosition when the form first loads.
        /// </summary>
        void S22Window_Load(object sender, EventArgs e)
        {
        	Location = new Point(Parent.Width / 3, Parent.Height / 2);
            Width = Parent.Width / 3;
            Height = Parent.Height / 2;
        }
        

        /// <summary>
        /// The chart scales with the client size, so any resize needs a full repaint.
        /// </summary>
        void S22Window_SizeChanged(object sender, EventArgs e)
        {
        	Invalidate();
        }

        void S22Window_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window can only be closed by application exit or the main window's close; any
            // other close, including the user's, is cancelled, so the form object lives for the
            // whole session.
            if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.MdiFormClosing)
                e.Cancel = true;
        }

        #region Resizing and Reposioning windows

        /// <summary>
        /// Position is stored only in normal state, so minimized or maximized placements do not
        /// overwrite the saved coordinates.
        /// </summary>
        private void FrmS22_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                Smith_Chart.Settings.Default.S22WindowPositionX = Location.X;
                Smith_Chart.Settings.Default.S22WindowPositionY = Location.Y;
            }
        }

        #endregion Resizing and Reposioning windows


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Font is bound to the global setting with OnPropertyChanged, so font changes reach
        /// this window at once. Manual start position lets the Load handler's layout apply.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmS22));
            SuspendLayout();
            AccessibleRole = AccessibleRole.None;
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(382, 411);
            DataBindings.Add(new Binding("Font", Smith_Chart.Settings.Default, "FontGlobal", true,DataSourceUpdateMode.OnPropertyChanged));
            DoubleBuffered = true;
            Font = Smith_Chart.Settings.Default.FontGlobal;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Location = new Point(20, 20);
            Name = "FrmS22";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "S22";
            TopMost = true;
            FormClosing += new FormClosingEventHandler(S22Window_FormClosing);
            Load += new EventHandler(S22Window_Load);
            SizeChanged += new EventHandler(S22Window_SizeChanged);
            Paint += new PaintEventHandler(S22_Paint);
            Resize += new EventHandler(FrmS22_Resize);
            ResumeLayout(false);
        }
    }
}
