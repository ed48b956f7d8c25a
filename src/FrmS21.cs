/*
 * Shows the S21 value of the loaded measurement records as a polar trace in an always-on-top
 * window at the parent's lower left, and prints the same trace. Painting and printing both draw
 * the grid through DrawPolarPlot, find the largest S21 magnitude in SPlotFile.SPara, and pass 1.2
 * times it as the scale to the trace drawer. The trace drawer maps each record to a point and
 * links consecutive points. When the shared ICopyToClipboard flag is 11, every shape is also drawn
 * into a bitmap kept in a field. That bitmap goes to the clipboard after the paint, and the flag
 * is cleared. A close by the user is cancelled, and the position is saved to settings.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace SmithChart
{
    public partial class FrmS21 : Form
    {
        /// <summary>
        /// Scale maximum from the last draw, rebuilt from the data on every paint or print.
        /// </summary>
        double fMax = 1;
        /// <summary>
        /// This bit is ORed into the window class style in CreateParams below.
        /// </summary>
        const int CPNocloseButton = 0x200;
        /// <summary>
        /// After a draw this holds record 0. The loops shadow it with a local of the same name.
        /// </summary>
        SPara spara = new SPara();
        /// <summary>
        /// Starts as a small placeholder bitmap, so the first paint has an object to dispose before
        /// it makes the real one.
        /// </summary>
        Bitmap bmp = new Bitmap(2, 2);
        public FrmS21()
        {
            InitializeComponent();
        }
        // Update the Display
        public void UpdateView(object sender)
        {
            // Refresh repaints at once from the current SPara list. The sender argument is not
            // used.
            Refresh();
        }
        // Position the window s21 Display
        public void S21WindowReinitPosition()
        {
            // Parent must be set. The window goes to the left edge at half the parent height and
            // is a third as wide and half as high as the parent. For example, an 1200x800 parent
            // gives location (0,400) and size 400x400.
            Location = new Point(0, (Parent.Height / 2));
            Width = Parent.Width / 3;
            Height = Parent.Height / 2;
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // Starting from the base parameters keeps every other window setting and adds only
                // the class style bit.
                CreateParams MyCp = base.CreateParams;
                MyCp.ClassStyle = MyCp.ClassStyle | CPNocloseButton;
                return MyCp;
            }
        }
        private void S21Window_Load(object sender, EventArgs e)
        {
            // Repeats the placement from S21WindowReinitPosition, so Parent must already be set
            // when the form loads.
            Location = new Point(0, (Parent.Height / 2));
            Width = Parent.Width / 3;
            Height = Parent.Height / 2;
        }
        internal void PrintDocument(object sender, PrintPageEventArgs e)
        {
            // The title goes at 60% of the margin width and 5% of the margin height.
            e.Graphics.DrawString("S21", SmithGlobals.Font, Brushes.Coral, (int)(e.MarginBounds.Width * .6), (int)(e.MarginBounds.Height * .05));

            // The smaller margin side; half of it is the printed plot radius.
            int R = Math.Min(e.MarginBounds.Width, e.MarginBounds.Height);

            DrawPolarPlot Window = new DrawPolarPlot();
            // The grid is printed before the trace so the trace lies on top.
            Window.DrawToPrinter(e, e.MarginBounds.Width, e.MarginBounds.Height);
            // The trace drawer reads record 0 unchecked, so it runs only when records exist.
            if (SPlotFile.SPara.Count > 0)
            {
                //find max 
                spara = (SPara)SPlotFile.SPara[0];
                fMax = spara.S21Mag;
                // Index 0 is compared with itself. The loop leaves the largest S21Mag in fMax.
                for (int i = 0; i < SPlotFile.SPara.Count; i++)
                {
                    SPara spara = (SPara)SPlotFile.SPara[i];
                    fMax = Math.Max(spara.S21Mag, fMax);
                }
            // also fMax muss für alle Messungen gleich sein
                DrawSDataPolarToPrinter(e, (int)TypLinPolar.dbPolar, R / 2, fMax * 1.2f, 0, 0);
            }
        }
        private void frmS21Window_Paint(object sender, PaintEventArgs e)
        {
            // Half the smaller client side minus 20 px, floored at 0. For a 382x411 client: 191 -
            // 20 = 171.
            int R = Math.Max((Math.Min(ClientSize.Width / 2, ClientSize.Height / 2) - 20), 0);

            // The previous bitmap is freed before a new one sized to the current form replaces it.
            bmp.Dispose();
            // One tenth taller than the form. After the translate, the caption drawn at y =
            // Height/2 falls at bitmap row Height, inside the extra strip.
            bmp = new Bitmap(Width, Height + (Height / 10));    //Smith chart double buffering
            Graphics gImage = Graphics.FromImage(bmp);
            // The origin shift, white background and caption are applied to the bitmap only when a
            // copy was requested with flag 11.
            if (SmithGlobals.ICopyToClipboard == 11)
            {
                gImage.TranslateTransform((float)Width / 2, (float)Height / 2);
                gImage.Clear(Color.White);
                gImage.DrawString("S21 Window", SmithGlobals.Font, Brushes.Coral, (-(int)(Width * .05)), (Height / 2));
            }
            DrawPolarPlot Window = new DrawPolarPlot();
            // The grid goes on both surfaces before the trace.
            Window.Draw(e, gImage, ClientSize.Width, ClientSize.Height);
            if (SPlotFile.SPara.Count > 0)
            {
                //find max 
                spara = (SPara)SPlotFile.SPara[0];
                fMax = spara.S21Mag;
                for (int i = 0; i < SPlotFile.SPara.Count; i++)
                {
                    SPara spara = (SPara)SPlotFile.SPara[i];
                    // Each magnitude is cast to float before being compared with the running
                    // maximum.
                    fMax = Math.Max((float)spara.S21Mag, fMax);
                }
                // also fMax muss für alle Messungen gleich sein
                DrawSDataPolar(e, gImage, (int)TypLinPolar.dbPolar, R, fMax * 1.2f, 0, 0);
            }

            // The bitmap is copied only after the full trace is in it. Resetting the flag stops
            // later paints from copying again.
            if (SmithGlobals.ICopyToClipboard == 11)
            {
                Clipboard.SetImage(bmp);
                SmithGlobals.ICopyToClipboard = 0;
            }
            // Only the Graphics is released here. The bitmap stays in the field until the next
            // paint replaces it.
            gImage.Dispose();
        }

        // Draw a circle
        int Cyrcle(PaintEventArgs e, Graphics gImage, int iCenterX, int iCenterY, int iRadius, int markedPoint)
        {
            // With no S21 data flagged, nothing is drawn and 0 is returned.
            if (SPara.S21Exist)
            {
                // A markedPoint of 1 draws with the 2-px green pen; any other value uses the thin
                // red stock pen.
                if (markedPoint == 1)
                {
                    Pen pMarker = new Pen(Color.Green, 2.0f);
                    // The bounding square is 2*iRadius wide and centred on the point, swept
                    // through 360 degrees.
                    e.Graphics.DrawArc(pMarker, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    if(SmithGlobals.ICopyToClipboard == 11)
                    {
                        gImage.DrawArc(pMarker, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    }
                    // The pen created here is disposed here. Pens.Red is a shared stock pen and is
                    // left alone.
                    pMarker.Dispose();
                }
                else
                {
                    e.Graphics.DrawArc(Pens.Red, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    if (SmithGlobals.ICopyToClipboard == 11)
                    {
                        gImage.DrawArc(Pens.Red, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    }
                }
            }
            return 0;
        }
        // Draw a circle
        static int CyrcleToPrinter(System.Drawing.Printing.PrintPageEventArgs e, int iCenterX, int iCenterY, int iRadius, int markedPoint)
        {
            // Same rule as Cyrcle, without the bitmap copy.
            if (SPara.S21Exist)
            {
                if (markedPoint == 1)
                {
                    Pen pMarker = new Pen(Color.Green, 2.0f);
                    e.Graphics.DrawArc(pMarker, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    pMarker.Dispose();
                }
                else
                {
                    e.Graphics.DrawArc(Pens.Red, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                }
            }
            return 0;
        }
        /// <summary>
        /// Maps each record to x = iRadius*mag*cos(ang)/fMax and y = -iRadius*mag*sin(ang)/fMax. Y
        /// is negated because screen y grows downward, and the angle is in radians. Example:
        /// iRadius 171, mag 0.3, angle 0, fMax 0.6 gives x = (int)85.5 = 85, y = 0.
        /// </summary>
        private void DrawSDataPolar(PaintEventArgs e, Graphics gImage, int typ, int iRadius, double fMax, int iOffsetX, int iOffsetY)
        {            //S21 polar in db
            int iXAct, iYAct, iXNext, iYNext;
            int markedPoint = 0;
            SPara spara = new SPara();
            if (typ == (int)TypLinPolar.dbPolar)
            {
                // Record 0 is read unguarded; the paint handler checks Count first.
                spara = (SPara)SPlotFile.SPara[0];
                iXAct = (int)((iRadius * spara.S21Mag * Math.Cos(spara.S21Ang) / fMax) + iOffsetX);
                iYAct = (int)((-iRadius * spara.S21Mag * Math.Sin(spara.S21Ang) / fMax) + iOffsetY);
                Cyrcle(e, gImage, iXAct, iYAct, 2, 0);
                // alle weiteren Punkte von S21 einzeichnen und verbinden
                for (int i = 0; i < SPlotFile.SPara.Count; i++)
                {
                    SPara spara2 = (SPara)SPlotFile.SPara[i];
                    iXNext = (int)(iRadius * spara2.S21Mag * Math.Cos(spara2.S21Ang) / fMax + iOffsetX);
                    iYNext = (int)(-iRadius * spara2.S21Mag * Math.Sin(spara2.S21Ang) / fMax + iOffsetY);
                    e.Graphics.DrawLine(Pens.Black, iXAct, iYAct, iXNext, iYNext);  //between the points
                    if(SmithGlobals.ICopyToClipboard == 11)
                    {
                        gImage.DrawLine(Pens.Black, iXAct, iYAct, iXNext, iYNext);
                    }
                    // Auswahl dargestellter Punkt
                    if (markedPoint == SmithGlobals.SelectedDataForSplots)
                    {
                        // The selected record gets a radius-5 green marker. Other records get a
                        // radius-2 red dot only when the data-point circle setting is on.
                        Cyrcle(e, gImage, iXNext, iYNext, 5, 1);
                    }
                    else if (CSettings.GetDataPointCirclesSPlotOnOff())
                    {
                        Cyrcle(e, gImage, iXNext, iYNext, 2, 0);
                    }
                    // The next segment starts at this point.
                    iXAct = iXNext;
                    iYAct = iYNext;
                    markedPoint ++;
                }
            }
        }
        private void DrawSDataPolarToPrinter(System.Drawing.Printing.PrintPageEventArgs e, int typ, int iRadius, double fMax, int iOffsetX, int iOffsetY)
        {            //S21 polar in db
            int iXAct, iYAct, iXNext, iYNext;
            int markedPoint = 0;
            SPara spara = new SPara();
            if (typ == (int)TypLinPolar.dbPolar)
            {
                // Record 0 is read unguarded; PrintDocument checks Count first.
                spara = (SPara)SPlotFile.SPara[0];
                iXAct = (int)((iRadius * spara.S21Mag * Math.Cos(spara.S21Ang) / fMax) + iOffsetX);
                iYAct = (int)((-iRadius * spara.S21Mag * Math.Sin(spara.S21Ang) / fMax) + iOffsetY);
                CyrcleToPrinter(e, iXAct, iYAct, 2, 0);
                // alle weiteren Punkte von S21 einzeichnen und verbinden
                for (int i = 0; i < SPlotFile.SPara.Count; i++)
                {
                    SPara spara2 = (SPara)SPlotFile.SPara[i];
                    iXNext = (int)(iRadius * spara2.S21Mag * Math.Cos(spara2.S21Ang) / fMax + iOffsetX);
                    iYNext = (int)(-iRadius * spara2.S21Mag * Math.Sin(spara2.S21Ang) / fMax + iOffsetY);
                    e.Graphics.DrawLine(Pens.Black, iXAct, iYAct, iXNext, iYNext);  //between the points
                    // Auswahl dargestellter Punkt
                    if (markedPoint == SmithGlobals.SelectedDataForSplots)
                    {
                        // On paper the selected record stays radius 2 and differs only in pen
                        // colour and width.
                        CyrcleToPrinter(e, iXNext, iYNext, 2, 1);
                    }
                    else if (CSettings.GetDataPointCirclesSPlotOnOff())
                    {
                        CyrcleToPrinter(e, iXNext, iYNext, 2, 0);
                    }
                    iXAct = iXNext;
                    iYAct = iYNext;
                    markedPoint++;
                }
            }
        }

        private void S21Window_SizeChanged(object sender, EventArgs e)
        {
            // A repaint recomputes the radius and bitmap size from the new form size.
            this.Invalidate();
        }

        private void S21Window_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an application exit or the main window's close closes the window; the user
            // close is cancelled so the form instance stays alive and is shown again later.
            if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
        }

        private void FrmS21_Resize(object sender, EventArgs e)
        {
            // Store window position
            if(WindowState == FormWindowState.Normal)
            {
                // Only the Normal state is saved, so minimized or maximized positions never
                // replace the stored ones.
                Smith_Chart.Settings.Default.S21WindowPositionX = Location.X;
                Smith_Chart.Settings.Default.S21WindowPositionY = Location.Y;
            }
           
        }
    }
}
