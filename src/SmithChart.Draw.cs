/*
 * Paints the Smith chart grid onto two surfaces at once: the paint surface from the PaintEventArgs
 * and a second Graphics, gImage, which receives the same lines and labels. Draw first sets the
 * shared centre, radius and size fields from the requested width. It then draws the horizontal
 * axis and the outer circle, followed by the impedance family (resistance circles and reactance
 * arcs) and the admittance family (conductance circles and susceptance arcs), each switched on by
 * its own flag and each built from the same six grid values. The outer circle's path also serves
 * as a clip region that keeps the arcs inside the chart unless the expanded setting is on. Labels
 * appear only when bLabeling is set: iWindow 0 scales them by Element.Z0, while 11 and 22 use a
 * fixed 50.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Smith_Chart;
using System.Globalization;

namespace SmithChart
{
    public partial class SmithChart
    {
        /// <summary>
        /// Treats x as the chart width: half of it becomes iMiddleX and the base radius, so before
        /// zoom the outer circle spans the full width. iOffsetX and iOffsetY are read once, as the
        /// translation and font-size basis, and are then forced to zero. iWindow selects the label
        /// style: 0 gives Z0-scaled labels and the reference circles, and 11 or 22 give fixed-50
        /// labels. Any other value draws the grid with plain circles and no labels. As side effects
        /// the method writes iMiddleX, iMiddleY, iRadius1, Width and Height.
        /// </summary>
        internal void Draw(PaintEventArgs e, Graphics gImage, int x, int y, int iWindow, int iOffsetX, int iOffsetY, bool zPlaneOnOff, bool yPlaneOnOff, bool bLabeling)
        {
            //Anpassung der Schriftgröße auf Seitenverhätlnis


            int fonttest1;
            int fonttest2;
            // fonttest1 and fonttest2 keep the incoming offsets. They drive both the translation
            // of the paint surface and the font size of every label below; for example, offsets
            // 800 and 600 give a font base of min(800, 600) = 600.
            fonttest1 = iOffsetX;
            fonttest2 = iOffsetY;
            // With both offsets now zero, every "+ iOffsetX" and "iOffsetY +" in the label
            // rectangles below adds nothing, so labels are placed purely in chart coordinates
            // around the origin.
            iOffsetX = 0;
            iOffsetY = 0;
            Font drawFont;
            // Width limit passed to the MeasureString overloads that accept one; text wider than
            // 200 units is measured as if wrapped at that width.
            int iStringWidth = 200;
            SizeF stringSize = new SizeF();
            double dLength;
            // Single rectangle reused by every label: it holds the white backing box and, where a
            // rectangle overload is used, the text layout box.
            Rectangle Testrect = new Rectangle();
            // Brushes shared by the reactance labels (zBrush) and the conductance labels (yBrush)
            // for the whole call. Resistance and susceptance labels create their own brush per
            // value instead.
            SolidBrush zBrush = new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane);
            SolidBrush yBrush = new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane);
            // Integer halves of the requested size, so an odd size loses a pixel: x = 601 gives
            // iMiddleX = 300.
            iMiddleX = (x) / 2;
            iMiddleY = (y) / 2;
            // Vertical offset applied only to gImage's resistance circles; it stays 0 throughout
            // this method.
            int yExtra = 0;
            iRadius1 = iMiddleX;
            Width = x;
            Height = y;
            // Zoom scales the radius and truncates toward zero. iMiddleX 300 with a zoom factor of
            // 1.5 gives iRadius1 = 450, and 0.333 gives 99 (99.9 truncated). Every grid circle
            // below that is sized by iRadius1 follows this zoomed value.
            iRadius1 = (int)(iRadius1 * SmithGlobals.FZoomfactor);

            // Six normalised grid values. z_array drives the resistance circles, the reactance
            // arcs and their labels; Y_Array the conductance circles and labels; Z_array the upper
            // susceptance arcs; YArray the lower susceptance arcs and their labels. Label branches
            // below compare elements with these same literals using ==, which matches exactly
            // because each element was created from that literal.
            double[] z_array = { 0.2, 0.5, 1, 2, 4, 10 };
            double[] Y_Array = { 0.2, 0.5, 1, 2, 4, 10 };

            double[] Z_array = { 0.2, 0.5, 1, 2, 4, 10 };
            double[] YArray = { 0.2, 0.5, 1, 2, 4, 10 };


            // Moves the paint surface's origin by half the incoming offsets, so the chart centre
            // lands at (fonttest1/2, fonttest2/2); offsets 800 and 600 put it at (400, 300). Only
            // e.Graphics is translated, so gImage draws relative to whatever transform it already
            // carries.
            e.Graphics.TranslateTransform(fonttest1 / 2, fonttest2 / 2);
            // libgdiplus intersects the paint's clip with a path as a bitmap of the path's bounds
            // and refuses one past 256 KB (a chart zoomed past 2x): drop that clip here, as the
            // first ResetClip below does.
            e.Graphics.ResetClip();
            // Horizontal axis through the centre, from the left to the right edge of the outer
            // circle. The line y = 0 is the real axis, and positive y points down, as in GDI+
            // coordinates.
            e.Graphics.DrawLine(Pens.Red, -iRadius1, 0, iRadius1, 0);
            gImage.DrawLine(Pens.Red, -iRadius1, 0, iRadius1, 0);

            GraphicsPath DrawBigCyrcle = new GraphicsPath();
            // A zero radius (x of 0 or 1, or a small zoom) is raised to 1, so the outer circle's
            // bounding rectangle is at least 2 by 2. The axis line above was already drawn with
            // the unguarded value.
            if (iRadius1 == 0)
            {
                iRadius1 = 1;
            }
            // Full 360-degree circle centred at the origin with radius iRadius1. Besides being
            // drawn, this path becomes the clip region for every arc family below, so it must be
            // built before them.
            DrawBigCyrcle.AddArc(-iRadius1, -iRadius1, iRadius1 + iRadius1, iRadius1 + iRadius1, 0, 360);

            // The paint surface uses the configured outer-circle colour and width, while gImage
            // always gets a one-pixel black pen.
            e.Graphics.DrawPath(new Pen(Smith_Chart.Settings.Default.ColorGamma1Circle, Smith_Chart.Settings.Default.WidthGamma1Circle), DrawBigCyrcle);
            gImage.DrawPath(new Pen(Color.Black), DrawBigCyrcle);





            // The impedance family is drawn in three passes: first the resistance circles with
            // their labels, then the lower reactance arcs with their labels, and finally both
            // upper and lower reactance arcs with one pen per value.
            if (zPlaneOnOff == true)
            {
                for (int i = 0; i < 6; i++)
                {
                    // Index 2 holds the value 1, the resistance circle through the chart centre.
                    // On iWindow 0 it is drawn as the reference circle with its own colour and
                    // doubled width; in every other case it falls through to the plain grid pen.
                    if (i == 2 && iWindow == 0)
                    {

                        // Passes the circle centre x = R·r/(r+1), a y of 0 and the radius R/(r+1),
                        // each rounded by Convert.ToInt32 (to nearest, ties to even) rather than
                        // truncated. For r = 1 and R = 300 this gives centre 150 and radius 150,
                        // so the circle runs from the chart centre to its right edge.
                        Cyrcle(e, gImage, new Pen(Smith_Chart.Settings.Default.ColorReferenceZCircle, 2 * Smith_Chart.Settings.Default.WidthReferenceZCircle), Convert.ToInt32(((double)iRadius1 * z_array[i]) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo), 0, Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo));

                    }
                    else
                    {
                        // Bounding box of the resistance circle: left = centre − radius, top =
                        // −radius, width and height = 2·radius + 1. For r = 0.2 and R = 300 the
                        // centre is 50 and the radius 250, giving a 501 by 501 box at (−200,
                        // −250). Because centre + radius equals R for every r, each circle reaches
                        // the right end of the axis.
                        e.Graphics.DrawArc(new Pen(Settings.Default.ColorZPlane, Settings.Default.WidthZPlane), Convert.ToInt32(((double)iRadius1 * z_array[i]) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo) - Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo), 0 - Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo), 2 * Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo) + 1, 2 * Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo) + 1, 0, 360);
                        // Same box for gImage; yExtra is 0 here, so the top matches the paint
                        // surface's.
                        gImage.DrawArc(new Pen(Settings.Default.ColorZPlane, Settings.Default.WidthZPlane), Convert.ToInt32(((double)iRadius1 * z_array[i]) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo) - Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo), -yExtra - Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo), 2 * Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo) + 1, 2 * Convert.ToInt32((iRadius1) / (z_array[i] + 1), NumberFormatInfo.InvariantInfo) + 1, 0, 360);
                    }

                    // The brush is created per resistance value and disposed at the end of this
                    // block, whichever iWindow branch ran.
                    if (bLabeling == true)
                    {
                        SolidBrush sbrZPlane = new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane);

                        // Z0-scaled labels are placed at the lowest point of each resistance
                        // circle, each on a white box.
                        if (iWindow == 0)
                        {
                            // Font size is an integer division clamped to at least 1 point. A base
                            // of 600 gives 600 / 80 = 7 points, and any base below 80 gives 1.
                            drawFont = new Font("Arial", (float)Math.Max(Math.Min(fonttest1, fonttest2) / 80, 1));
                            int drawFontHeight = drawFont.Height;



                            // The range tests read the DefaultZ0 setting, while the printed value
                            // is z × Element.Z0, so the branch choice and the number can come from
                            // different values. Below 500 the gImage text gets no suffix; from 500
                            // on it gets "k".
                            if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                            {


                                // Screen text in every range is the plain product with one decimal
                                // and no suffix; for example, r = 2 with Element.Z0 = 50 passes
                                // 100.
                                string buffer = SmithMath.FloatToString((float)(z_array[i] * Element.Z0), 1, "");
                                stringSize = e.Graphics.MeasureString(buffer, drawFont);
                                // Left edge at the circle's centre x, R·r/(r+1), and vertical
                                // centre at R/(r+1), the circle's lowest point below the axis; the
                                // (int) casts truncate. For r = 1 and Radius 300 the box starts at
                                // (150, 150 − h/2), where h is the font height. Width is the
                                // measured width rounded up, height the measured height rounded
                                // down.
                                Testrect = new Rectangle((int)((float)Radius * (z_array[i] / (z_array[i] + 1))) + iOffsetX,
                                                                            iOffsetY + (int)((float)Radius / (z_array[i] + 1)) - drawFontHeight / 2,
                                                                            (int)Math.Ceiling(stringSize.Width),
                                                                            (int)Math.Floor(stringSize.Height));
                                // The white backing is filled before the text so that the text
                                // sits on top and the grid line through that point does not show
                                // through it.
                                e.Graphics.FillRectangle(Brushes.White, Testrect);
                                gImage.FillRectangle(Brushes.White, Testrect);
                                e.Graphics.DrawString(buffer, drawFont, sbrZPlane, Testrect);
                                // gImage text comes from a different formatting helper than the
                                // screen text, so the two surfaces can show different strings for
                                // the same circle.
                                gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, sbrZPlane, Testrect);
                            }
                            else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                            {
                                string buffer = SmithMath.FloatToString((float)(z_array[i] * Element.Z0), 1, "");
                                stringSize = e.Graphics.MeasureString(buffer, drawFont);
                                // Same placement and drawing as the branch above; only the
                                // DefaultZ0 range differs.
                                Testrect = new Rectangle((int)((float)Radius * (z_array[i] / (z_array[i] + 1))) + iOffsetX,
                                                                            iOffsetY + (int)((float)Radius / (z_array[i] + 1)) - drawFontHeight / 2,
                                                                            (int)Math.Ceiling(stringSize.Width),
                                                                            (int)Math.Floor(stringSize.Height));
                                e.Graphics.FillRectangle(Brushes.White, Testrect);
                                gImage.FillRectangle(Brushes.White, Testrect);
                                e.Graphics.DrawString(buffer, drawFont, sbrZPlane, Testrect);
                                gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, sbrZPlane, Testrect);
                            }
                            else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                            {
                                string buffer = SmithMath.FloatToString((float)(z_array[i] * Element.Z0), 1, "");
                                stringSize = e.Graphics.MeasureString(buffer, drawFont);
                                Testrect = new Rectangle((int)((float)Radius * (z_array[i] / (z_array[i] + 1))) + iOffsetX,
                                                                            iOffsetY + (int)((float)Radius / (z_array[i] + 1)) - drawFontHeight / 2,
                                                                            (int)Math.Ceiling(stringSize.Width),
                                                                            (int)Math.Floor(stringSize.Height));
                                e.Graphics.FillRectangle(Brushes.White, Testrect);
                                gImage.FillRectangle(Brushes.White, Testrect);
                                e.Graphics.DrawString(buffer, drawFont, sbrZPlane, Testrect);
                                // From DefaultZ0 500 on, the gImage call asks the helper for a "k"
                                // suffix; the screen text still has none.
                                gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "k"), drawFont, sbrZPlane, Testrect);

                            }
                            else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                            {
                                string buffer = SmithMath.FloatToString((float)(z_array[i] * Element.Z0), 1, "");
                                stringSize = e.Graphics.MeasureString(buffer, drawFont);
                                Testrect = new Rectangle((int)((float)Radius * (z_array[i] / (z_array[i] + 1))) + iOffsetX,
                                                                            iOffsetY + (int)((float)Radius / (z_array[i] + 1)) - drawFontHeight / 2,
                                                                            (int)Math.Ceiling(stringSize.Width),
                                                                            (int)Math.Floor(stringSize.Height));
                                e.Graphics.FillRectangle(Brushes.White, Testrect);
                                gImage.FillRectangle(Brushes.White, Testrect);
                                e.Graphics.DrawString(buffer, drawFont, sbrZPlane, Testrect);
                                gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "k"), drawFont, sbrZPlane, Testrect);

                            }
                        }
                        // iWindow 11 and 22 label with a fixed 50 instead of Element.Z0 and ignore
                        // DefaultZ0. With iWindow 0 this test is false, so only one label style
                        // draws per circle.
                        if (iWindow == 11 || iWindow == 22)
                        {
                            // The divisor 70 instead of 80 makes these labels larger: a base of
                            // 700 gives 10 points here against 8 in the iWindow 0 branch.
                            drawFont = new Font("Arial", (float)Math.Max(Math.Min(fonttest1, fonttest2) / 70, 1));
                            int drawFontHeight = drawFont.Height;

                            // Anpassung der Schriftgröße an die Bildauflösung





                            stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(z_array[i] * 50, 0, ""), drawFont, iStringWidth);
                            // The measured text is r × 50 with no decimals, such as 25 for r =
                            // 0.5. Five units of padding widen the white box past the text, and
                            // the width is then floored rather than rounded up.
                            stringSize.Width = stringSize.Width + 5;

                            Testrect = new Rectangle((int)((float)Radius * (z_array[i] / (z_array[i] + 1))) + iOffsetX,
                                                                          iOffsetY + (int)((float)Radius / (z_array[i] + 1)) - drawFontHeight / 2,
                                                                          (int)Math.Floor(stringSize.Width),
                                                                          (int)Math.Floor(stringSize.Height));
                            e.Graphics.FillRectangle(Brushes.White, Testrect);
                            gImage.FillRectangle(Brushes.White, Testrect);
                            // Printed with the current culture's default number format, so an
                            // integral product such as 25 prints plainly and a fractional one uses
                            // that culture's decimal separator.
                            e.Graphics.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, sbrZPlane, Testrect);
                            gImage.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, sbrZPlane, Testrect);


                        }
                        // Disposed inside the label block after both iWindow branches, so it is
                        // released on every pass that created it.
                        sbrZPlane.Dispose();
                    }
                }


                // Reactance pass: for each value x it draws the circle tangent to the axis at
                // (Radius, 0) on the lower side, clipped to the chart. When labeling is on, it
                // also labels the point where that circle meets the outer circle.
                for (int i = 0; i < 6; i++)
                {
                    // The reactance circle's radius is L = Radius / x. With Radius 300 this gives
                    // 1500 for x = 0.2, 300 for x = 1 and 30 for x = 10. No grid value is 0, so
                    // the division stays finite.
                    dLength = Radius / (z_array[i]);
                    // dX and dY locate the crossing of the reactance circle with the outer circle.
                    // With L = Radius / x, dX = −Radius(L² − Radius²)/(L² + Radius²) reduces to
                    // Radius(x² − 1)/(x² + 1). For Radius 300, x = 2 gives dX = 180 and dY = 240,
                    // and x = 1 gives dX = 0 and dY = 300.
                    double dX = -((Radius * ((dLength * dLength) - (Radius * Radius))) / ((dLength * dLength) + (Radius * Radius)));
                    double dY = (float)Math.Sqrt(Radius * Radius - dX * dX);

                    // Unless the expanded setting is on, each arc is clipped to the outer circle.
                    // The new clip is intersected with the current one, which equals the outer
                    // circle only because the clip was reset beforehand. It is reset again right
                    // after the two arcs so that later labels and circles are not cut off.
                    if (CSettings.GetSmithChartExpanded() == false)
                    {
                        // Smithgrafik überlappungsfrei doch noch durchquerbar
                        e.Graphics.SetClip(new Region(DrawBigCyrcle), CombineMode.Intersect);
                        gImage.SetClip(new Region(DrawBigCyrcle), CombineMode.Intersect);
                        // Bounding box left = Radius − L, top = 0, size 2L. This is a circle
                        // centred at (Radius, L), below the axis in GDI+ coordinates, touching the
                        // axis at the chart's right end; for x = 1 and Radius 300 it is centred at
                        // (300, 300).
                        e.Graphics.DrawArc(new Pen(Settings.Default.ColorZPlane, Settings.Default.WidthZPlane), (float)(Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(new Pen(Settings.Default.ColorZPlane, Settings.Default.WidthZPlane), (float)(Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        e.Graphics.ResetClip();
                        gImage.ResetClip();
                    }
                    else
                    {
                        // Smithgrafik überdeckt die Tabelle und Diagramme
                        e.Graphics.DrawArc(new Pen(Settings.Default.ColorZPlane, Settings.Default.WidthZPlane), (float)(Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        // In expanded mode the full circles are drawn unclipped, so the large
                        // circles for small x reach well beyond the outer circle.
                        gImage.DrawArc(new Pen(Settings.Default.ColorZPlane, Settings.Default.WidthZPlane), (float)(Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                    }


                    if (bLabeling == true)
                    {
                        // Recomputes L and the crossing for the label. This time dY is negated, so
                        // the label goes to the upper crossing (y < 0 lies above the axis).
                        dLength = Radius / (z_array[i]);

                        dX = -((Radius * ((dLength * dLength) - (Radius * Radius))) / ((dLength * dLength) + (Radius * Radius)));
                        // For x = 0.2 and Radius 300: L = 1500, dX ≈ −276.9 and dY ≈ −115.4, a
                        // point on the upper left part of the rim.
                        dY = -(float)Math.Sqrt(Radius * Radius - dX * dX);

                        if (iWindow == 0)
                        {
                            // Same font rule as the resistance labels: base / 80 points, at least
                            // 1.
                            drawFont = new Font("Arial", (float)Math.Max(Math.Min(fonttest1, fonttest2) / 80, 1));
                            int drawFontHeight = drawFont.Height;

                            // Anpassung der Schriftgröße an die Bildauflösung




                            stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(z_array[i] * Element.Z0, 0, ""), drawFont, iStringWidth);

                            // Ten units of padding on the measured text, which is x × Element.Z0
                            // with no decimals. This widened width drives the horizontal shifts in
                            // the branches below.
                            stringSize.Width += 10;
                            // A box centred horizontally on the crossing, pushed outward by 8 % of
                            // dX and down by a fifth of the font height. The DrawString calls
                            // below position their text by a point rather than by this box.
                            Testrect = new Rectangle(
                                (int)dX + iOffsetX - (int)stringSize.Width / 2 + (int)(dX * 0.08),
                                (int)dY + iOffsetY - drawFontHeight / 2 + (int)(drawFontHeight * 0.2),
                                -5 + (int)Math.Floor(stringSize.Width),
                                (int)Math.Floor(stringSize.Height));






                            // Values 0.2 and 0.5 meet the rim left of centre, where dX is
                            // negative. There dX / |dX| is −1, so the text moves left by four
                            // fifths of the padded width and ends left of the rim. Vertically
                            // every label uses 1.05 × dY, five percent further from the axis than
                            // the crossing, truncated to int.
                            if (z_array[i] == 0.2)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    // For x = 0.2, Radius 300 and a padded width of 50: x =
                                    // (int)−276.9 − 40 = −316 and y = (int)−121.2 = −121.
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    // From DefaultZ0 500 on, "k" is appended to the formatted
                                    // value on both surfaces.
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    // For DefaultZ0 of 10000 and above, the shift grows to six
                                    // fifths of the padded width, moving the text further left
                                    // than in the lower ranges.
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 6))), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 6))), (int)(dY * 1.05));
                                }
                            }
                            if (z_array[i] == 0.5)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 6))), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 6))), (int)(dY * 1.05));
                                }
                            }
                            // x = 1 meets the rim straight above the centre, where dX is 0, so dX
                            // / |dX| would be 0 / 0. This case therefore uses a fixed shift of one
                            // third of the padded width to the left, computed with integer
                            // division.
                            if (z_array[i] == 1)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));

                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                                }
                            }
                            // Values 2, 4 and 10 meet the rim right of centre. The text starts at
                            // the crossing plus one percent of dX; with Radius 300 and x = 2 that
                            // is 180 + 1.8 = 181.8.
                            if (z_array[i] == 2)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                            }
                            if (z_array[i] == 4)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                            }
                            if (z_array[i] == 10)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, ""), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                    gImage.DrawString(SmithMath.FormatToStringCurrentPoint(z_array[i] * Element.Z0, 1, "") + "k", drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                }
                            }
                        }
                        // Fixed-50 variant of the reactance labels: base / 70 font, text x × 50 in
                        // the current culture, and the same per-value placement rules as the
                        // iWindow 0 branch.
                        if (iWindow == 11 || iWindow == 22)
                        {
                            drawFont = new Font("Arial", (float)Math.Max(Math.Min(fonttest1, fonttest2) / 70, 1));
                            int drawFontHeight = drawFont.Height;

                            // Anpassung der Schriftgröße an die Bildauflösung




                            stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(z_array[i] * 50, 0, ""), drawFont, iStringWidth);
                            stringSize.Width += 10;

                            Testrect = new Rectangle(
                            (int)dX + iOffsetX - (int)stringSize.Width / 2 + (int)(dX * 0.08),
                               (int)dY + iOffsetY - drawFontHeight / 2 + (int)(drawFontHeight * 0.2),
                               -5 + (int)Math.Floor(stringSize.Width),
                               (int)Math.Floor(stringSize.Height));


                            if (z_array[i] == 0.2)
                            {
                                // Same leftward shift as the Z0-scaled labels, four fifths of the
                                // padded width, because dX is negative for 0.2 and 0.5.
                                e.Graphics.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                gImage.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                            }
                            if (z_array[i] == 0.5)
                            {
                                e.Graphics.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                                gImage.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, ((int)dX + (float)((dX / Math.Abs(dX)) * ((stringSize.Width / 5) * 4))), (int)(dY * 1.05));
                            }
                            if (z_array[i] == 1)
                            {
                                // dX is 0 here as well, hence the fixed one-third shift instead of
                                // the sign expression.
                                e.Graphics.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                                gImage.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, ((int)dX - ((int)stringSize.Width / 3)), (int)(dY * 1.05));
                            }
                            if (z_array[i] == 2)
                            {
                                e.Graphics.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                gImage.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                            }
                            if (z_array[i] == 4)
                            {
                                e.Graphics.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                gImage.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                            }
                            if (z_array[i] == 10)
                            {
                                e.Graphics.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                                gImage.DrawString(String.Format(CultureInfo.CurrentCulture, "{0}", z_array[i] * 50), drawFont, zBrush, (int)dX + (float)((dX * 1) / 100), (int)(dY * 1.05));
                            }

                        }
                    }
                }


                // The third pass draws each reactance circle twice with one pen: once centred at
                // (Radius, L) below the axis, and once mirrored to (Radius, −L) above it, giving
                // the arcs for both signs of reactance.
                for (int i = 0; i < 6; i++)
                {
                    dLength = Radius / (z_array[i]);
                    // One pen per value serves all four DrawArc calls and is disposed at the end
                    // of the iteration.
                    Pen pZ = new Pen(Smith_Chart.Settings.Default.ColorZPlane, Smith_Chart.Settings.Default.WidthZPlane);

                    if (CSettings.GetSmithChartExpanded() == false)
                    {
                        // Smithgrafik überlappungsfrei doch noch durchquerbar
                        e.Graphics.SetClip(new Region(DrawBigCyrcle), CombineMode.Intersect);
                        gImage.SetClip(new Region(DrawBigCyrcle), CombineMode.Intersect);
                        e.Graphics.DrawArc(pZ, (float)(Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(pZ, (float)(Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        // A top of −2L puts the centre at (Radius, −L); for x = 1 and Radius 300
                        // the box spans y from −600 to 0.
                        e.Graphics.DrawArc(pZ, (float)(Radius - (dLength)), (float)(-2 * dLength), (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(pZ, (float)(Radius - (dLength)), (float)(-2 * dLength), (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        e.Graphics.ResetClip();
                        gImage.ResetClip();
                    }
                    else
                    {
                        // Smithgrafik überdeckt die Tabelle und Diagramme
                        e.Graphics.DrawArc(pZ, (float)(Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(pZ, (float)(Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        e.Graphics.DrawArc(pZ, (float)(Radius - (dLength)), (float)(-2 * dLength), (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(pZ, (float)(Radius - (dLength)), (float)(-2 * dLength), (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                    }

                    pZ.Dispose();
                }

            }
            // The admittance family mirrors the impedance family left to right. It draws
            // conductance circles with labels, then upper susceptance arcs, then lower susceptance
            // arcs with labels.
            if (yPlaneOnOff == true)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (i == 2 && iWindow == 0)
                    {

                        // The centre x is negated, −R·g/(g+1), so each conductance circle touches
                        // the left end of the axis; g = 1 with R = 300 gives centre −150 and
                        // radius 150. On iWindow 0 this circle gets the reference-Y colour at
                        // twice the configured width.
                        Cyrcle(e, gImage, new Pen(Smith_Chart.Settings.Default.ColorReferenceYCircle, 2 * Smith_Chart.Settings.Default.WidthReferenceYCircle), Convert.ToInt32(((double)-iRadius1 * Y_Array[i]) / (Y_Array[i] + 1), NumberFormatInfo.InvariantInfo), 0, Convert.ToInt32((iRadius1) / (Y_Array[i] + 1), NumberFormatInfo.InvariantInfo));

                    }
                    else
                    {

                        // All other conductance circles, and g = 1 outside iWindow 0, use the
                        // plain Y-plane pen. Both branches go through Cyrcle, whereas the
                        // non-reference resistance circles call DrawArc directly.
                        Cyrcle(e, gImage, new Pen(Smith_Chart.Settings.Default.ColorYPlane, Smith_Chart.Settings.Default.WidthYPlane), Convert.ToInt32(((double)-iRadius1 * Y_Array[i]) / (Y_Array[i] + 1), NumberFormatInfo.InvariantInfo), 0, Convert.ToInt32((iRadius1) / (Y_Array[i] + 1), NumberFormatInfo.InvariantInfo));

                    }



                    // Labels go at the top point of each conductance circle, the mirror of the
                    // resistance labels at the bottom point.
                    if (bLabeling == true)
                    {
                        if (iWindow == 0)
                        {
                            // Base / 80 font, at least 1 point, the same rule as the iWindow 0
                            // impedance labels.
                            drawFont = new Font("Arial", (float)Math.Max(Math.Min(fonttest1, fonttest2) / 80, 1));
                            int drawFontHeight = drawFont.Height;


                            // Anpassung der Schriftgröße an die Bildauflösung





                            stringSize = e.Graphics.MeasureString(Convert.ToString(Y_Array[i] / (Element.Z0), CultureInfo.CurrentCulture), drawFont, iStringWidth);
                            // The measured text is g / Element.Z0 in the current culture, which
                            // can differ from the string actually drawn. Fifteen units of padding
                            // widen the box past the measured width.
                            stringSize.Width = stringSize.Width + 15;

                            // Left edge at the circle's centre x, −Radius·g/(g+1), and vertical
                            // centre at −Radius/(g+1), the circle's top point above the axis. For
                            // g = 1 and Radius 300 the box starts at (−150, −150 − h/2).
                            Testrect = new Rectangle((int)((float)-Radius * (Y_Array[i] / (Y_Array[i] + 1))) + iOffsetX, iOffsetY - (int)((float)Radius / (Y_Array[i] + 1)) - drawFontHeight / 2, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));



                            // The white backing is filled before the text, as for the resistance
                            // labels, so the grid line through that point does not show through.
                            e.Graphics.FillRectangle(Brushes.White, Testrect);
                            gImage.FillRectangle(Brushes.White, Testrect);



                            // The outer and inner tests cover the same ranges, so within each
                            // outer branch only the matching inner branch can run. The net result
                            // is one scaling per DefaultZ0 range, as laid out in this first outer
                            // branch.
                            if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    // DefaultZ0 below 20: the bare value g / Element.Z0 with two
                                    // decimals and no suffix; g = 1 with Element.Z0 = 10 passes
                                    // 0.1.
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(Y_Array[i] / Element.Z0, 2, ""), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(Y_Array[i] / Element.Z0, 2, ""), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    // DefaultZ0 from 20 up to 10000: the value times 1000 with one
                                    // decimal and an "m" suffix; g = 1 with Element.Z0 = 50 passes
                                    // 20.
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    // DefaultZ0 of 10000 and above: the value times 1 000 000 with
                                    // a "u" suffix; g = 1 with Element.Z0 = 20000 passes 50.
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000000, 1, "u"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000000, 1, "u"), drawFont, yBrush, Testrect);
                                }

                            }
                            else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(Y_Array[i] / Element.Z0, 2, ""), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(Y_Array[i] / Element.Z0, 2, ""), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000000, 1, "u"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000000, 1, "u"), drawFont, yBrush, Testrect);
                                }
                            }

                            else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(Y_Array[i] / Element.Z0, 2, ""), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(Y_Array[i] / Element.Z0, 2, ""), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000000, 1, "u"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000000, 1, "u"), drawFont, yBrush, Testrect);
                                }
                            }
                            else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                            {
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(Y_Array[i] / Element.Z0, 2, ""), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(Y_Array[i] / Element.Z0, 2, ""), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000, 1, "m"), drawFont, yBrush, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000000, 1, "u"), drawFont, yBrush, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((Y_Array[i] / Element.Z0) * 1000000, 1, "u"), drawFont, yBrush, Testrect);
                                }
                            }
                        }
                        // Fixed-50 variant: the helper receives g / 50 with one decimal requested
                        // (0.02 for g = 1), and DefaultZ0 is not consulted.
                        if (iWindow == 11 || iWindow == 22)
                        {
                            // Unlike the other fixed-50 labels, which use base / 70, this one
                            // keeps the base / 80 font size.
                            drawFont = new Font("Arial", (float)Math.Max(Math.Min(fonttest1, fonttest2) / 80, 1));
                            int drawFontHeight = drawFont.Height;

                            // Anpassung der Schriftgröße an die Bildauflösung





                            stringSize = e.Graphics.MeasureString(Convert.ToString(Y_Array[i] / 50, CultureInfo.CurrentCulture), drawFont, iStringWidth);
                            // Eighteen units of padding on the measured width. The box sits at the
                            // conductance circle's top point, as in the iWindow 0 branch.
                            stringSize.Width = stringSize.Width + 18;
                            Testrect = new Rectangle((int)((float)-Radius * (Y_Array[i] / (Y_Array[i] + 1))) + iOffsetX, iOffsetY - (int)((float)Radius / (Y_Array[i] + 1)) - drawFontHeight / 2, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));



                            e.Graphics.FillRectangle(Brushes.White, Testrect);
                            gImage.FillRectangle(Brushes.White, Testrect);

                            e.Graphics.DrawString(SmithMath.FloatToString(Y_Array[i] / 50, 1, ""), drawFont, yBrush, Testrect);
                            gImage.DrawString(SmithMath.FloatToString(Y_Array[i] / 50, 1, ""), drawFont, yBrush, Testrect);

                        }
                    }
                }

                // Upper susceptance pass: for each b, a circle of radius iRadius1 / b that touches
                // the left end of the axis and is centred above it at (−iRadius1, −L). This pass
                // is sized by iRadius1, while the lower pass uses Radius for its centre and
                // crossing.
                for (int i = 0; i < 6; i++)
                {


                    // iRadius1 is an int but the element is a double, so the division is floating
                    // point: 300 / 0.2 = 1500 and 300 / 10 = 30.
                    dLength = iRadius1 / (Z_array[i]);
                    dLength = iRadius1 / (Z_array[i]);
                    // Same clip rule as the impedance arcs: intersect with the outer circle, draw,
                    // then reset.
                    if (CSettings.GetSmithChartExpanded() == false)
                    {
                        // Smithgrafik überlappungsfrei doch noch durchquerbar
                        e.Graphics.SetClip(new Region(DrawBigCyrcle), CombineMode.Intersect);
                        gImage.SetClip(new Region(DrawBigCyrcle), CombineMode.Intersect);
                        // Box left = −iRadius1 − L, top = −2L, size 2L. For b = 1 and iRadius1 300
                        // it spans x and y from −600 to 0, with centre (−300, −300).
                        e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorYPlane, Smith_Chart.Settings.Default.WidthYPlane), (float)(-iRadius1 - (dLength)), (float)(-2 * dLength), (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorYPlane, Smith_Chart.Settings.Default.WidthYPlane), (float)(-iRadius1 - (dLength)), (float)(-2 * dLength), (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        e.Graphics.ResetClip();
                        gImage.ResetClip();
                    }
                    else
                    {
                        // Smithgrafik überdeckt die Tabelle und Diagramme
                        e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorYPlane, Smith_Chart.Settings.Default.WidthYPlane), (float)(-iRadius1 - (dLength)), (float)(-2 * dLength), (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorYPlane, Smith_Chart.Settings.Default.WidthYPlane), (float)(-iRadius1 - (dLength)), (float)(-2 * dLength), (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                    }
                }

                // Lower susceptance pass: arcs centred at (−Radius, L) below the axis, each
                // optionally labelled where it crosses the outer circle.
                for (int i = 0; i < 6; i++)
                {
                    // dX is the x of the crossing. When Radius equals iRadius1, the formula with L
                    // = iRadius1 / b reduces to Radius(1 − b²)/(1 + b²). For 300 and b = 2: L =
                    // 150, dX = −180 and dY = −240. For b = 0.2: dX ≈ 276.9, on the right side.
                    dLength = iRadius1 / (YArray[i]);

                    // Umrechnung der realen und imaginären Komponente in Kartesische Koordinaten
                    double dX = Radius * ((dLength * dLength - Radius * Radius) / (dLength * dLength + Radius * Radius));

                    // dY is the negative root, the upper crossing. The labels below use −dY, which
                    // places them on the lower arc drawn in this pass.
                    double dY = -Math.Sqrt((double)Radius * (double)Radius - (double)dX * (double)dX);

                    // One pen per value, disposed right after the arc and before the labels.
                    Pen pY = new Pen(Smith_Chart.Settings.Default.ColorYPlane, Smith_Chart.Settings.Default.WidthYPlane);
                    if (CSettings.GetSmithChartExpanded() == false)
                    {
                        // Smithgrafik überlappungsfrei doch noch durchquerbar
                        e.Graphics.SetClip(new Region(DrawBigCyrcle), CombineMode.Intersect);
                        gImage.SetClip(new Region(DrawBigCyrcle), CombineMode.Intersect);
                        // Box left = −Radius − L, top 0, size 2L. This gives centre (−Radius, L),
                        // a circle touching the axis at the chart's left end from below.
                        e.Graphics.DrawArc(pY, (float)(-Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(pY, (float)(-Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        e.Graphics.ResetClip();
                        gImage.ResetClip();
                    }
                    else
                    {
                        // Smithgrafik überdeckt die Tabelle und Diagramme
                        e.Graphics.DrawArc(pY, (float)(-Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                        gImage.DrawArc(pY, (float)(-Radius - (dLength)), -0, (float)(2 * dLength), (float)(2 * dLength), 0, 360);
                    }
                    pY.Dispose();



                    if (bLabeling == true)
                    {
                        // Brush created per susceptance value for its label, released when this
                        // label block ends.
                        SolidBrush SMPlane = new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane);

                        if (iWindow == 0)
                        {
                            // Base / 80 font, at least 1 point. Each index then gets its own
                            // offset from the crossing (dX, −dY).
                            drawFont = new Font("Arial", (float)Math.Max(Math.Min(fonttest1, fonttest2) / 80, 1));
                            int drawFontHeight = drawFont.Height;

                            // Anpassung der Schriftgröße an die Bildauflösung



                            if (i == 0)
                            {
                                // b = 0.2 meets the rim far to the right (dX ≈ 277 for Radius
                                // 300). The box starts a fifth of its padded width right of dX and
                                // a third of the font height above −dY; the padding here is 25
                                // instead of 15.
                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / Element.Z0, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 25;
                                Testrect = new Rectangle((int)dX + (int)(stringSize.Width * 0.2), -(int)dY - drawFontHeight / 3, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                }
                            }
                            if (i == 1)
                            {
                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / Element.Z0, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                // b = 0.5 uses the same horizontal rule as b = 0.2, but sits a
                                // third of the font height below −dY instead of above it.
                                Testrect = new Rectangle((int)dX + (int)(stringSize.Width * 0.2), -(int)dY + drawFontHeight / 3, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                }
                            }
                            if (i == 2)
                            {

                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / Element.Z0, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                // b = 1 meets the rim at dX = 0 when Radius equals iRadius1. The
                                // box starts 30 % of its width left of that point and half the
                                // font height below it.
                                Testrect = new Rectangle((int)dX - (int)(stringSize.Width * 0.3), -(int)dY + drawFontHeight / 2, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                }
                            }

                            if (i == 3)
                            {

                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / Element.Z0, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                // b = 2 sits left of centre. The box starts 80 % of its width left
                                // of dX and a quarter of the font height below −dY, so the text
                                // ends just right of the crossing; b = 4 below uses the same
                                // offsets.
                                Testrect = new Rectangle((int)dX - (int)(stringSize.Width * 0.8), -(int)dY + drawFontHeight / 4, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                }
                            }

                            if (i == 4)
                            {

                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / Element.Z0, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                Testrect = new Rectangle((int)dX - (int)(stringSize.Width * 0.8), -(int)dY + drawFontHeight / 4, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                }
                            }

                            if (i == 5)
                            {

                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / Element.Z0, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                // b = 10 lies close to the left end of the axis. It uses the same
                                // 80 % left shift but is raised by 40 % of the font height instead
                                // of lowered.
                                Testrect = new Rectangle((int)dX - (int)(stringSize.Width * 0.8), -(int)dY - (int)(drawFontHeight * 0.4), (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart(YArray[i] / Element.Z0, 2, ""), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000, 1, "m"), drawFont, SMPlane, Testrect);
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                    gImage.DrawString(SmithMath.FormatToStringLabelsSmithChart((YArray[i] / Element.Z0) * 1000000, 1, "u"), drawFont, SMPlane, Testrect);
                                }
                                SMPlane.Dispose();
                            }
                        }


                        // Fixed-50 variant of the susceptance labels: text b / 50 with one
                        // decimal, font base / 70, and the same per-index offsets as the iWindow 0
                        // branch, except that b = 0.2 gets 15 units of padding rather than 25.
                        if (iWindow == 11 || iWindow == 22)
                        {
                            drawFont = new Font("Arial", (float)Math.Max(Math.Min(fonttest1, fonttest2) / 70, 1));
                            int drawFontHeight = drawFont.Height;

                            if (i == 0)
                            {
                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / 50, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                Testrect = new Rectangle((int)dX + (int)(stringSize.Width * 0.2), -(int)dY - drawFontHeight / 3, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                e.Graphics.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                                gImage.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                            }
                            if (i == 1)
                            {
                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / 50, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                Testrect = new Rectangle((int)dX + (int)(stringSize.Width * 0.2), -(int)dY + drawFontHeight / 3, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                e.Graphics.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                                gImage.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                            }
                            if (i == 2)
                            {

                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / 50, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                Testrect = new Rectangle((int)dX - (int)(stringSize.Width * 0.3), -(int)dY + drawFontHeight / 2, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                e.Graphics.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                                gImage.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                            }

                            if (i == 3)
                            {

                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / 50, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                Testrect = new Rectangle((int)dX - (int)(stringSize.Width * 0.8), -(int)dY + drawFontHeight / 4, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                e.Graphics.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                                gImage.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                            }

                            if (i == 4)
                            {

                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / 50, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                Testrect = new Rectangle((int)dX - (int)(stringSize.Width * 0.8), -(int)dY + drawFontHeight / 4, (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                e.Graphics.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                                gImage.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                            }

                            if (i == 5)
                            {

                                stringSize = e.Graphics.MeasureString(SmithMath.FloatToString(YArray[i] / 50, 0, ""), drawFont);
                                stringSize.Width = stringSize.Width + 15;
                                Testrect = new Rectangle((int)dX - (int)(stringSize.Width * 0.8), -(int)dY - (int)(drawFontHeight * 0.4), (int)Math.Floor(stringSize.Width), (int)Math.Floor(stringSize.Height));
                                e.Graphics.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                                gImage.DrawString(SmithMath.FloatToString(YArray[i] / 50, 1, ""), drawFont, SMPlane, Testrect);
                            }
                        }
                        // Releases the per-value brush after whichever label branch ran.
                        SMPlane.Dispose();
                    }
                }

            }
            // The two shared label brushes created at the top are released only here, after every
            // pass has finished with them.
            zBrush.Dispose();
            yBrush.Dispose();
        }
    }
}
