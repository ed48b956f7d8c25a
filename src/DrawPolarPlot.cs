/*
 * Draws a polar grid: an outer circle, horizontal, vertical and two diagonal lines through the
 * centre, inner rings in 0.3 steps of a 1.2 full scale, and optional value labels. Draw paints to
 * the paint event's Graphics and also to a second Graphics, gImage, with the same coordinates;
 * DrawToPrinter lays out the same grid on a printer page only. Both first move the origin to the
 * plot centre, which is why the ring helpers receive a centre of 0,0. Colour and line width come
 * from the application settings, and labels appear only when CSettings.GetLabelingSplot returns
 * true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

namespace SmithChart {
    /// <summary>
    /// Zeichnet das Polardiagramm auf den Bildschirm oder den Drucker.
    /// </summary>
    class DrawPolarPlot {

        /// <summary>
        /// Label rectangle used by Draw; DrawToPrinter uses its own local rectangle instead.
        /// </summary>
        private System.Drawing.Rectangle drawRect;

        public void Draw(PaintEventArgs e, Graphics gImage, int iOffsetX, int iOffsetY) {

            // The offset parameters carry the drawing width and height; they are saved here and
            // reset to 0, which then serves as the centre after the translation below.
            int iDimX = iOffsetX;
            int iDimY = iOffsetY;
            iOffsetX = 0;
            iOffsetY = 0;

            float iSmallCyrcle;
            int iRadius;
            double dRadialScale = 1.2;
            int iCenterX = 0;
            int iCenterY = 0;
            float fSubDivision = 0.3F;

            // The radius leaves a 20-pixel margin inside the smaller half-dimension, e.g. 400 by
            // 300 gives min(200,150)-20 = 130; very small areas would give 0 or less, so the value
            // is clamped and then raised to 1.
            iRadius = Math.Max(Math.Min((int)iDimX / 2, (int)iDimY / 2) - 20, 0);

            if (iRadius == 0)
                iRadius = 1;

            // Only e.Graphics is translated here; gImage receives the same centre-relative
            // coordinates unchanged.
            e.Graphics.TranslateTransform((float)(iDimX / 2), (float)(iDimY / 2)); // lowerLeft

            Pen penPolar = new Pen(Smith_Chart.Settings.Default.ColorPolarDiagrammLines, Smith_Chart.Settings.Default.WidthPolarDiagrammLines);
            e.Graphics.DrawArc(penPolar, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
            gImage.DrawArc(penPolar, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);

            e.Graphics.DrawLine(penPolar, -iRadius, 0, iRadius, 0);
            gImage.DrawLine(penPolar, -iRadius, 0, iRadius, 0);

            e.Graphics.DrawLine(penPolar, 0, -iRadius, 0, iRadius);
            // Diagonals at 45 degrees: sin(pi/4) is about 0.707, so with radius 130 each end sits
            // about 92 pixels along both axes, on the outer circle.
            e.Graphics.DrawLine(penPolar, (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)));
            e.Graphics.DrawLine(penPolar, (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(-iRadius * Math.Sin(Math.PI / 4)));

            gImage.DrawLine(penPolar, 0, -iRadius, 0, iRadius);
            gImage.DrawLine(penPolar, (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)));
            gImage.DrawLine(penPolar, (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(-iRadius * Math.Sin(Math.PI / 4)));

            penPolar.Dispose();

            int iWidth = Convert.ToInt32(200);   // Größe für Beschriftungsbreite berechnen.
            System.Drawing.SizeF stringSize = new SizeF();
            // The font size is a fiftieth of the smaller dimension, computed with integer
            // division, with a minimum of 1 point; 400 by 300 gives 6.
            System.Drawing.Font Schrift = new System.Drawing.Font("Arial", (float)(Math.Max(Math.Min((int)iDimX, (int)iDimY) / 50, 1)));
            System.Drawing.SolidBrush brushPolar = new System.Drawing.SolidBrush(Smith_Chart.Settings.Default.ColorPolarDiagrammLines);

            iSmallCyrcle = fSubDivision;

            // With the float step 0.3 the loop draws rings at 0.3, 0.6 and 0.9 of full scale; the
            // fourth sum rounds to just above the double 1.2, so the loop ends there. Radius 130
            // gives rings of 32, 65 and 97 pixels.
            while (iSmallCyrcle < dRadialScale) {
                Cyrcle(e, gImage, iOffsetX, iOffsetY, (int)(iRadius / dRadialScale * iSmallCyrcle));
                if (CSettings.GetLabelingSplot()) {
                    stringSize = e.Graphics.MeasureString(iSmallCyrcle.ToString(CultureInfo.CurrentCulture), Schrift, iWidth);
                    stringSize.Width += 5.0F;
                    // The label's left edge sits where the ring crosses the positive horizontal
                    // axis; the white fill behind it covers the grid line so the text stays
                    // readable.
                    drawRect = new Rectangle((int)(iOffsetX + iRadius / dRadialScale * iSmallCyrcle), iOffsetY, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                    e.Graphics.FillRectangle(Brushes.White, drawRect);
                    gImage.FillRectangle(Brushes.White, drawRect);
                    e.Graphics.DrawString(iSmallCyrcle.ToString(CultureInfo.CurrentCulture), Schrift, brushPolar, drawRect);
                    gImage.DrawString(iSmallCyrcle.ToString(CultureInfo.CurrentCulture), Schrift, brushPolar, drawRect);
                }
                iSmallCyrcle += fSubDivision;
            }

            // After the loop iSmallCyrcle is about 1.2, so this rectangle lands on the outer
            // circle, and the text shown is dRadialScale itself rather than the accumulated float.
            if (CSettings.GetLabelingSplot()) {
                stringSize = e.Graphics.MeasureString(iSmallCyrcle.ToString(CultureInfo.CurrentCulture), Schrift, iWidth);
                stringSize.Width += 5.0F;
                drawRect = new Rectangle((int)(iOffsetX + iRadius / dRadialScale * iSmallCyrcle), iOffsetY, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                e.Graphics.FillRectangle(Brushes.White, drawRect);
                // The outer label reaches gImage only when SmithGlobals.ICopyToClipboard equals
                // 11; otherwise only the screen shows it.
                if (SmithGlobals.ICopyToClipboard == 11) {
                    gImage.FillRectangle(Brushes.White, drawRect);
                }

                e.Graphics.DrawString(dRadialScale.ToString(CultureInfo.CurrentCulture), Schrift, brushPolar, drawRect);
                if (SmithGlobals.ICopyToClipboard == 11) {
                    gImage.DrawString(dRadialScale.ToString(CultureInfo.CurrentCulture), Schrift, brushPolar, drawRect);
                }
            }
            // The brush and font are created on each call and released here; pens are disposed
            // right after their last use.
            brushPolar.Dispose();
            Schrift.Dispose();
        }

        /// <summary>
        /// Printer variant of Draw with the same layout and label rules, but the centre comes from
        /// the page's MarginBounds and only the page Graphics is drawn on.
        /// </summary>
        public void DrawToPrinter(PrintPageEventArgs e, int iOffsetX, int iOffsetY) {
            int iDimX = iOffsetX;
            int iDimY = iOffsetY;
            iOffsetX = 0;
            iOffsetY = 0;

            float iSmallCyrcle;
            int iRadius;
            double dRadialScale = 1.2;
            int iCenterX = 0;
            int iCenterY = 0;
            float fSubDivision = 0.3F;

            iRadius = Math.Max(Math.Min((int)iDimX / 2, (int)iDimY / 2) - 20, 0);

            if (iRadius == 0)
                iRadius = 1;

            // Centres the plot inside the printable margins; the radius still comes from the
            // passed dimensions, not from the margin size.
            e.Graphics.TranslateTransform(e.MarginBounds.X + (e.MarginBounds.Width / 2), (float)(e.MarginBounds.Y + (e.MarginBounds.Height / 2)));

            Pen penPolar = new Pen(Smith_Chart.Settings.Default.ColorPolarDiagrammLines, Smith_Chart.Settings.Default.WidthPolarDiagrammLines);
            e.Graphics.DrawArc(penPolar, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);

            e.Graphics.DrawLine(penPolar, -iRadius, 0, iRadius, 0);
            e.Graphics.DrawLine(penPolar, 0, -iRadius, 0, iRadius);
            e.Graphics.DrawLine(penPolar, (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)));
            e.Graphics.DrawLine(penPolar, (float)(-iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(iRadius * Math.Sin(Math.PI / 4)), (float)(-iRadius * Math.Sin(Math.PI / 4)));

            penPolar.Dispose();

            System.Drawing.Rectangle drawRect = new Rectangle();
            int iWidth = Convert.ToInt32(200);   // Größe für Beschriftungsbreite berechnen.
            System.Drawing.SizeF stringSize = new SizeF();
            System.Drawing.Font Schrift = new System.Drawing.Font("Arial", (float)(Math.Max(Math.Min((int)iDimX, (int)iDimY) / 50, 1)));
            System.Drawing.SolidBrush brushPolar = new System.Drawing.SolidBrush(Smith_Chart.Settings.Default.ColorPolarDiagrammLines);

            iSmallCyrcle = fSubDivision;

            while (iSmallCyrcle < dRadialScale) {
                CyrcleToPrinter(e, iOffsetX, iOffsetY, (int)((float)iRadius / dRadialScale * iSmallCyrcle));
                if (CSettings.GetLabelingSplot()) {
                    stringSize = e.Graphics.MeasureString(iSmallCyrcle.ToString(CultureInfo.CurrentCulture), Schrift, iWidth);
                    stringSize.Width += 5.0F;
                    drawRect = new Rectangle((int)(iOffsetX + Math.Floor(iRadius / dRadialScale * iSmallCyrcle)), iOffsetY, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                    e.Graphics.FillRectangle(Brushes.White, drawRect);
                    e.Graphics.DrawString(iSmallCyrcle.ToString(CultureInfo.CurrentCulture), Schrift, brushPolar, drawRect);
                }
                iSmallCyrcle += fSubDivision;
            }

            if (CSettings.GetLabelingSplot()) {
                stringSize = e.Graphics.MeasureString(iSmallCyrcle.ToString(CultureInfo.CurrentCulture), Schrift, iWidth);
                stringSize.Width += 5.0F;
                drawRect = new Rectangle((int)(iOffsetX + iRadius / dRadialScale * iSmallCyrcle), iOffsetY, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                e.Graphics.FillRectangle(Brushes.White, drawRect);
                e.Graphics.DrawString(dRadialScale.ToString(CultureInfo.CurrentCulture), Schrift, brushPolar, drawRect);
            }
            brushPolar.Dispose();
        }

        /// <summary>
        /// Draws one ring of the given radius around the centre on both targets; a radius of 0 is
        /// raised to 1 so the bounding rectangle never collapses.
        /// </summary>
        public void Cyrcle(PaintEventArgs e, Graphics gImage, int iCenterX, int iCenterY, int iRadius) {
            if (iRadius == 0)
                iRadius = 1;

            Pen penPolar = new Pen(Smith_Chart.Settings.Default.ColorPolarDiagrammLines, Smith_Chart.Settings.Default.WidthPolarDiagrammLines);
            e.Graphics.DrawArc(penPolar, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
            gImage.DrawArc(penPolar, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
            penPolar.Dispose();
        }

        /// <summary>
        /// Same as Cyrcle, but drawn on the printer page alone.
        /// </summary>
        public void CyrcleToPrinter(PrintPageEventArgs e, int iCenterX, int iCenterY, int iRadius) {
            if (iRadius == 0)
                iRadius = 1;

            Pen penPolar = new Pen(Smith_Chart.Settings.Default.ColorPolarDiagrammLines, Smith_Chart.Settings.Default.WidthPolarDiagrammLines);

            e.Graphics.DrawArc(penPolar, iCenterX - iRadius, iCenterY - iRadius, 2 * iRadius, 2 * iRadius, 0, 360);
            penPolar.Dispose();
        }
    } // class DrawPolarPlot

    /// <summary>How a polar plot shows its data.</summary>
    public enum TypLinPolar
    {
        dbPolar = 1
    }
} // namespace
