/*
 * Shows the S12 value of the loaded measurement records as a polar trace in an always-on-top
 * window, and prints the same trace. The paint and print paths work the same way: draw the polar
 * grid through DrawPolarPlot, find the largest S12 magnitude in SPlotFile.SPara, then pass 1.2
 * times it as the scale to the trace drawer, which turns each record into a point and joins
 * consecutive points. On screen, each shape also goes into an off-screen bitmap when the shared
 * ICopyToClipboard flag is 10. That bitmap is then copied to the clipboard and the flag is reset.
 * A close by the user is cancelled, and the window position is saved to settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SmithChart
{
    public partial class FrmS12 : Form

    {
        /// <summary>
        /// Scale maximum from the last draw. Each paint or print rebuilds it from the data, so the
        /// initial 1 is only a placeholder until then.
        /// </summary>
        double fMax = 1;
        /// <summary>
        /// This bit is ORed into the window class style in CreateParams below.
        /// </summary>
        const int CPNocloseButton = 0x200;
        /// <summary>
        /// After a draw this holds record 0. The loops declare their own local with the same name,
        /// which shadows this field.
        /// </summary>
        SPara spara = new SPara();

        public FrmS12()
        {
            InitializeComponent();
        }
        // Position the window s12 Display
        public void S12WindowReinitPosition()
        {
            // Parent must be set before this runs. The window goes to the top edge at one third of
            // the parent width and is a third as wide and half as high as the parent. For example,
            // a 1200x800 parent gives location (400,0) and size 400x400.
            Location = new Point((Parent.Width / 3), 0);
            Width = Parent.Width / 3;
            Height = Parent.Height / 2;
        }
        // Update the Display
        public void UpdateView(object sender)
        {
            // Refresh repaints at once, so the plot reads the current SPara list. The sender
            // argument is not used.
            Refresh();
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

        private void S12Window_Load(object sender, EventArgs e)
        {
            // Positioning depends on Parent, so the form must already be placed in its parent when
            // it loads.
            S12WindowReinitPosition();
        }
        internal void PrintDocument(object sender, PrintPageEventArgs e)
        {
            // The title goes at 60% of the margin width and 5% of the margin height.
            e.Graphics.DrawString("S12", SmithGlobals.Font, Brushes.Coral, (int)(e.MarginBounds.Width * .6), (int)(e.MarginBounds.Height * .05));

            // The smaller margin side. Half of it becomes the plot radius passed to the trace
            // drawer.
            int R = Math.Min(e.MarginBounds.Width, e.MarginBounds.Height);
            DrawPolarPlot Window = new DrawPolarPlot();
            // The grid is printed first so the trace lies on top of it.
            Window.DrawToPrinter(e, e.MarginBounds.Width, e.MarginBounds.Height);
            // The trace drawer reads record 0 without checking, so it runs only when at least one
            // record exists.
            if (SPlotFile.SPara.Count > 0)
            {
                //find max 
                spara = (SPara)SPlotFile.SPara[0];
                fMax = spara.S12Mag;
                // The scan starts at index 0, so record 0 is compared with itself. The result is
                // the largest S12Mag, and each value is cast to float before the comparison.
                for (int i = 0; i < SPlotFile.SPara.Count; i++)
                {
                    SPara spara = (SPara)SPlotFile.SPara[i];
                    fMax = Math.Max((float)spara.S12Mag, fMax);
                }
                // also fMax muss für alle Messungen gleich sein
                DrawSDataPolarToPrinter(e, (int)TypLinPolar.dbPolar, R / 2, fMax * 1.2f, 0, 0);
            }
        }
        private void frmS12Window_Paint(object sender, PaintEventArgs e)
        {
            // Radius is half the smaller client side minus a 20 px margin, never below 0. For
            // client size 382x411: min(191, 205) - 20 = 171.
            int R = Math.Max((Math.Min(ClientSize.Width / 2, ClientSize.Height / 2) - 20), 0);

            // The bitmap is a tenth taller than the form. After the translate below, the caption
            // drawn at y = Height/2 lands at bitmap row Height, inside that extra strip.
            Bitmap bmp = new Bitmap(Width, Height + (Height / 10));    //Smith chart double buffering
            Graphics gImage = Graphics.FromImage(bmp);
            {
                // Moves the origin to the form centre, but only in the bitmap's Graphics.
                gImage.TranslateTransform((float)Width / 2, (float)Height / 2);
                gImage.Clear(Color.White);
                gImage.DrawString("S12 Window", SmithGlobals.Font, Brushes.Coral, (-(int)(Width * .05)), (Height / 2));
            }
            DrawPolarPlot Window = new DrawPolarPlot();
            // The grid is drawn on both surfaces before the trace.
            Window.Draw(e, gImage, ClientSize.Width, ClientSize.Height);
            if (SPlotFile.SPara.Count > 0)
            {
                //find max 
                spara = (SPara)SPlotFile.SPara[0];
                fMax = spara.S12Mag;
                for (int i = 0; i < SPlotFile.SPara.Count; i++)
                {
                    SPara spara = (SPara)SPlotFile.SPara[i];
                    fMax = Math.Max((float)spara.S12Mag, fMax);
                }
                // also fMax muss für alle Messungen gleich sein
                DrawSDataPolar(e, gImage, (int)TypLinPolar.dbPolar, R, fMax * 1.2, 0, 0);
            }

            // The clipboard receives the bitmap only after the whole trace has been drawn into
            // gImage. Resetting the flag makes the copy happen once.
            if (SmithGlobals.ICopyToClipboard == 10)
            {
                Clipboard.SetImage(bmp);
                SmithGlobals.ICopyToClipboard = 0;
            }
            // Both objects are created on every paint and released here.
            gImage.Dispose();
            bmp.Dispose();
        }

        // Draw a circle
        static int Cyrcle(PaintEventArgs e, Graphics gImage, int iCenterX, int iCenterY, int iRadius, int markedPoint)
        {
            // When S12Exist is false nothing is drawn, but the method still returns 0.
            if (SPara.S12Exist)
            {
                // A markedPoint of 1 chooses the green 2-px marker pen; any other value draws with
                // the thin red stock pen.
                if (markedPoint == 1)
                {
                    Pen pMarker = new Pen(Color.Green, 2.0f);
                    // The bounding square is 2*iRadius wide and centred on the point. The
                    // 360-degree sweep draws a full circle.
                    e.Graphics.DrawArc(pMarker, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    if (SmithGlobals.ICopyToClipboard == 10)
                    {
                        gImage.DrawArc(pMarker, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    }
                    // Only the pen made here is disposed. Pens.Red is a shared stock pen.
                    pMarker.Dispose();
                }
                else
                {
                    e.Graphics.DrawArc(Pens.Red, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
                    if (SmithGlobals.ICopyToClipboard == 10)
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
            // Same rule as Cyrcle, drawing only to the page.
            if (SPara.S12Exist)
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
        /// Each record maps to x = iRadius*mag*cos(ang)/fMax and y = -iRadius*mag*sin(ang)/fMax. Y
        /// is negated because screen y grows downward, and Math.Cos/Sin read the angle as radians.
        /// Example: iRadius 171, mag 0.5, angle 0, fMax 0.6 gives x = (int)142.5 = 142, y = 0.
        /// </summary>
        static private void DrawSDataPolar(PaintEventArgs e, Graphics gImage, int typ, int iRadius, double fMax, int iOffsetX, int iOffsetY)
        {
            int iXAct, iYAct, iXNext, iYNext;
            int markedPoint = 0;
            SPara spara = new SPara();
            //zeichne ersten S Punkt
            if (typ == (int)TypLinPolar.dbPolar)
            {   // S12 polar in db
                // Record 0 is read unguarded; both callers check Count first.
                spara = (SPara)SPlotFile.SPara[0];
                iXAct = (int)(iRadius * spara.S12Mag * Math.Cos(spara.S12Ang) / fMax) + iOffsetX;
                iYAct = (int)(-iRadius * spara.S12Mag * Math.Sin(spara.S12Ang) / fMax) + iOffsetY;
                // The first point gets a small red dot.
                Cyrcle(e, gImage, iXAct, iYAct, 2, 0);
                // alle weiteren Punkte von S12 einzeichnen und verbinden
                foreach (SPara spara2 in SPlotFile.SPara)
                {
                    // The foreach starts again at record 0. So the first segment has zero length,
                    // and markedPoint always equals the record index.
                    iXNext = (int)(iRadius * spara2.S12Mag * Math.Cos(spara2.S12Ang) / fMax + iOffsetX);
                    iYNext = (int)(-iRadius * spara2.S12Mag * Math.Sin(spara2.S12Ang) / fMax + iOffsetY);
                    e.Graphics.DrawLine(Pens.Black, iXAct, iYAct, iXNext, iYNext);  //between the points
                    if (SmithGlobals.ICopyToClipboard == 10)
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
                    // The next segment starts where this one ended.
                    iXAct = iXNext;
                    iYAct = iYNext;
                    markedPoint++;
                }
            }
        }
        static private void DrawSDataPolarToPrinter(System.Drawing.Printing.PrintPageEventArgs e, int typ, int iRadius, double fMax, int iOffsetX, int iOffsetY)
        {
            int iXAct, iYAct, iXNext, iYNext;
            int markedPoint = 0;
            SPara spara = new SPara();
            //zeichne ersten S Punkt
            if (typ == (int)TypLinPolar.dbPolar)
            {   // S12 polar in db
                // Record 0 is read unguarded; PrintDocument checks Count first.
                spara = (SPara)SPlotFile.SPara[0];
                iXAct = (int)(iRadius * spara.S12Mag * Math.Cos(spara.S12Ang) / fMax) + iOffsetX;
                iYAct = (int)(-iRadius * spara.S12Mag * Math.Sin(spara.S12Ang) / fMax) + iOffsetY;
                CyrcleToPrinter(e, iXAct, iYAct, 2, 0);
                // alle weiteren Punkte von S12 einzeichnen und verbinden
                foreach (SPara spara2 in SPlotFile.SPara)
                {
                    iXNext = (int)(iRadius * spara2.S12Mag * Math.Cos(spara2.S12Ang) / fMax + iOffsetX);
                    iYNext = (int)(-iRadius * spara2.S12Mag * Math.Sin(spara2.S12Ang) / fMax + iOffsetY);
                    e.Graphics.DrawLine(Pens.Black, iXAct, iYAct, iXNext, iYNext);  //between the points
                    // Auswahl dargestellter Punkt
                    if (markedPoint == SmithGlobals.SelectedDataForSplots)
                    {
                        // On paper the selected record keeps radius 2 and differs from other
                        // points only in pen colour and width.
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

        private void S12Window_SizeChanged(object sender, EventArgs e)
        {
            // Invalidate queues a repaint, which recomputes the radius from the new client size.
            this.Invalidate();
        }

        private void S12Window_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an application exit or the main window's close closes the window; the user
            // close is cancelled so the form instance stays alive and is shown again later.
            if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
            }
        }

        private void FrmS12_Resize(object sender, EventArgs e)
        {
            // Store window position
            if (WindowState == FormWindowState.Normal)
            {
                // Saves the position only in the Normal state, so minimized or maximized
                // placements never overwrite it.
                Smith_Chart.Settings.Default.S12WindowPositionX = Location.X;
                Smith_Chart.Settings.Default.S12WindowPositionY = Location.Y;
            }
        }
    }
}
