/*
 * Draws a Smith chart grid onto a printed page during a page-print event. The method derives a
 * chart radius from the page width and the zoom factor, moves the drawing origin to the centre of
 * the page margins, and draws the outer circle along with a red horizontal axis. When
 * SmithGlobals.PrinterArray[4] is set, it then draws the impedance grid: resistance circles plus
 * reactance arcs above and below the axis. When PrinterArray[5] is set, it draws the mirrored
 * admittance grid in the same way. Each grid is optionally labelled, with style chosen by iWindow
 * and units chosen by Smith_Chart.Settings.Default.DefaultZ0. Arcs are clipped to the outer circle
 * unless the chart is set to expanded.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

using SD = System.Drawing;

namespace SmithChart
{
	#region Class SmithChart

	/// <summary>
	/// Smith chart class.
	/// </summary>
    public partial class SmithChart
    {
        /// <summary>
        /// Draws the whole chart onto e.Graphics for one printed page. x and y give the drawing
        /// size, and the radius comes from half of x. iWindow selects the label style: 0 gives
        /// labels scaled by Element.Z0, while 11 and 22 give labels based on a fixed 50; any other
        /// value draws the grid with no text. The offset parameters only size the fonts. bLabeling
        /// switches all text on or off. The method writes the class-level fields iMiddleX,
        /// iMiddleY, iRadius1, Width and Height.
        /// </summary>
        internal void DrawToPrinter(PrintPageEventArgs e, int x, int y, int iWindow, int iOffsetX, int iOffsetY, bool bLabeling)
        {
            // Keeps the caller's offsets, because the parameters are zeroed just below. From here
            // on, these copies serve only as the base for font sizes, as min(iTempOffsetX,
            // iTempOffsetY) divided by 80 or 70.
            int iTempOffsetX = iOffsetX;
            int iTempOffsetY = iOffsetY;

            // After this, iOffsetX and iOffsetY stay 0 for the rest of the method. Every label
            // coordinate that adds them is therefore measured purely from the translated origin at
            // the margin centre.
            iOffsetX = 0;
            iOffsetY = 0;
            Font Font;
            SolidBrush sbrBrush;

            // Layout width limit passed to MeasureString for most labels. Text wider than 200
            // units is wrapped, so the measured height can then cover more than one line.
            int MaxWidth = 200;
            SizeF MaxSize;
            MaxSize = new SizeF();

            // Scratch radius of the current reactance or susceptance circle. It is reassigned at
            // the top of every loop pass that uses it.
            double Radius_temp;

            // Reused label rectangle. Each labelled grid line overwrites it before use, so no
            // value carries over between labels.
            Rectangle r;
            r = new Rectangle();

            // The midpoints are stored in class fields. For example, a page of x = 800, y = 1000
            // gives iMiddleX = 400 and iMiddleY = 500.
            iMiddleX = x / 2;
            iMiddleY = y / 2;

            // Vertical centre used for the resistance circles. At 0 it puts every circle centre on
            // the horizontal axis through the translated origin.
            int iStartx = 0;

            // The chart radius starts as half the page width, so the unzoomed chart spans the full
            // width x.
            iRadius1 = iMiddleX;

            // These class-level size fields are overwritten on every print call, and this method
            // does not read them again.
            Width = x;
            Height = y;
            // Applies the global zoom, and the int cast truncates. For example, iMiddleX = 400
            // with FZoomfactor = 0.85 gives 340; a factor of 1.0 leaves 400.
            iRadius1 = (int)(iRadius1 * SmithGlobals.FZoomfactor);

            // Nothing at all is drawn, not even the transform, when the scaled radius is 0 or
            // negative. That happens for x below 2 or a zoom factor that rounds the radius down to
            // 0.
            if (iRadius1 > 0)
            {

                // aZ and aY are assigned the same array instance as aZuml, so all three names read
                // the same six grid values. aZl is a separate array with equal contents.
                double[] aZuml = { 0.2, 0.5, 1, 2, 4, 10 };
                double[] aZ = aZuml;
                double[] aZl = { 0.2, 0.5, 1, 2, 4, 10 };
                double[] aY = aZuml;

                // Moves the origin to the centre of the printable margin rectangle. Every later
                // coordinate is relative to that point: positive x to the right, positive y
                // downward. For example, margins at X = 100 with Width = 650 put the origin at x =
                // 425; Height / 2 uses integer division.
                e.Graphics.TranslateTransform(e.MarginBounds.X + e.MarginBounds.Width / 2,
                    (float)(e.MarginBounds.Y + e.MarginBounds.Height / 2));

                // Red horizontal axis across the full chart diameter, from -iRadius1 to +iRadius1
                // through the origin.
                e.Graphics.DrawLine(System.Drawing.Pens.Red, -iRadius1, 0, iRadius1, 0);

                // define SmithChart bag
                GraphicsPath Smith_Chart_Path = new GraphicsPath();
                if (iRadius1 == 0)
                    iRadius1 = 1;
                // A full 360° arc in the square from -iRadius1 to +iRadius1 gives the outer chart
                // circle. This path is drawn below and reused as the clip region for every arc, so
                // it must be built before any clipped drawing.
                Smith_Chart_Path.AddArc(-iRadius1, -iRadius1, iRadius1 + iRadius1, iRadius1 + iRadius1, 0, 360);
                // Outer circle pen, with colour and width taken from the application settings.
                Pen Penx = new Pen(Smith_Chart.Settings.Default.ColorGamma1Circle,
                    (float)Smith_Chart.Settings.Default.WidthGamma1Circle);
                e.Graphics.DrawPath(Penx, Smith_Chart_Path);

                // The pen is released right after use. Every later pen is created again from the
                // settings.
                Penx.Dispose();

                // Flag 4 of SmithGlobals.PrinterArray gates the entire impedance part: resistance
                // circles, reactance arcs and their labels.
                if (SmithGlobals.PrinterArray[4])
                {
                    // Constant-resistance circles for the six values in aZ. For value r the circle
                    // centre is at iRadius1·r/(r+1) on the axis and its radius is iRadius1/(r+1).
                    // So every circle touches the right end of the axis at +iRadius1. With
                    // iRadius1 = 400 and r = 1, the centre is at 200 with radius 200.
                    for (int i = 0; i < 6; i++)
                    {
                        // Index 2 is the value 1. In window style 0 that circle is drawn as the
                        // reference circle in its own colour. For any other iWindow it falls
                        // through to the normal grid pen.
                        if (i == 2 && iWindow == 0)
                        {
                            // The reference pen is twice the configured width so the reference
                            // circle stands out from the grid.
                            Pen PenReferenceZCircle = new Pen(Smith_Chart.Settings.Default.ColorReferenceZCircle,
                                (float)(2 * Smith_Chart.Settings.Default.WidthReferenceZCircle));
                            // Reference circle (Z0)
                            CyrcleToPrinter(e, PenReferenceZCircle, Convert.ToInt32(iRadius1 * aZ[i] / (aZ[i] + 1), System.Globalization.CultureInfo.InvariantCulture),
                                0, Convert.ToInt32(iRadius1 / (aZ[i] + 1), System.Globalization.CultureInfo.InvariantCulture));
                            // A new pen is created and disposed on every pass that takes this
                            // branch.
                            PenReferenceZCircle.Dispose();

                        }
                        else
                        {
                            // Pen for an ordinary resistance circle, using the ZPlane colour and
                            // width from settings.
                            Pen PenxY = new Pen(Smith_Chart.Settings.Default.ColorZPlane,
                                (float)Smith_Chart.Settings.Default.WidthZPlane);
                            // The bounding box is centre minus radius on x and iStartx minus
                            // radius on y, with both sides 2·radius + 1. With iRadius1 = 400 and r
                            // = 0.2, the centre rounds to 67 and the radius to 333, giving the box
                            // (-266, -333, 667, 667). Its right edge then lands at 401, not 400.
                            e.Graphics.DrawArc(PenxY,
                                Convert.ToInt32(iRadius1 * aZ[i] / (aZ[i] + 1), System.Globalization.CultureInfo.InvariantCulture) -
                                Convert.ToInt32(iRadius1 / (aZ[i] + 1), System.Globalization.CultureInfo.InvariantCulture),
                                iStartx - Convert.ToInt32(iRadius1 / (aZ[i] + 1), System.Globalization.CultureInfo.InvariantCulture),
                                2 * Convert.ToInt32(iRadius1 / (aZ[i] + 1), System.Globalization.CultureInfo.InvariantCulture) + 1,
                                2 * Convert.ToInt32(iRadius1 / (aZ[i] + 1), System.Globalization.CultureInfo.InvariantCulture) + 1, 0, 360);
                            PenxY.Dispose();
                        }

                        // All text for the resistance circles is skipped when bLabeling is false;
                        // the circles themselves are still drawn.
                        if (bLabeling)
                        {
                            // Gitterborder
                            if (iWindow == 0)
                            {
                                // Font size in points is min(offset x, offset y) / 80 with integer
                                // division, floored at 1. For example, offsets of 850 and 1100
                                // give 10 points, and offsets below 80 give 1 point.
                                Font = new System.Drawing.Font("Arial", System.Math.Max((System.Math.Min(iTempOffsetX, iTempOffsetY) / 80), 1));
                                // The font's line height centres each label vertically on its
                                // anchor point.
                                int iFontHeight = Font.Height;
                                // Four DefaultZ0 bands choose the label padding and suffix: below
                                // 20, 20 up to 500, 500 up to 10000, and 10000 or more. The band
                                // comes from the settings, while the printed value is aZuml[i]
                                // times Element.Z0. With Element.Z0 = 50 the six labels are 10,
                                // 25, 50, 100, 200 and 500.
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    switch (i)
                                    {
                                        // r = 0.2. With Radius = 400 the label box's left edge is
                                        // at (int)66.67 = 66, and its middle sits at (int)333.33 =
                                        // 333. That is the lowest point of this circle.
                                        case 0:

                                            // The box width is measured from the FloatToString
                                            // form of the value, while the text actually drawn
                                            // comes from FormatToStringCurrentPoint. The padding
                                            // added next covers the difference.
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            // In the band below 20, every resistance label gets 5
                                            // units of extra width.
                                            MaxSize.Width = MaxSize.Width + 5;

                                            // Left edge at the circle centre x, vertical middle at
                                            // the circle's bottom point (centre y 0 plus its
                                            // radius), both computed from Radius with truncating
                                            // casts. iOffsetX and iOffsetY are 0 here.
                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            // The white fill blanks the grid lines under the label
                                            // so the text stays readable on print. It must come
                                            // before DrawString, or it would cover the text.
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            // The label is laid out inside the rectangle r in the
                                            // ZPlane colour. A new SolidBrush is created for each
                                            // label.
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        // r = 0.5. With Radius = 400 the box starts at x =
                                        // (int)133.3 = 133, and its middle is at y = (int)266.7 =
                                        // 266.
                                        case 1:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 5;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        // r = 1. With Radius = 400 the box starts at x = 200, and
                                        // its middle is at y = 200, the bottom of the
                                        // unit-resistance circle.
                                        case 2:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 5;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        // r = 2. With Radius = 400 the box starts at x =
                                        // (int)266.7 = 266, and its middle is at y = (int)133.3 =
                                        // 133.
                                        case 3:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 5;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        // r = 4. With Radius = 400 the box starts at x = 320, and
                                        // its middle is at y = 80.
                                        case 4:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 5;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);

                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        // r = 10. With Radius = 400 the box starts at x =
                                        // (int)363.6 = 363, and its middle is at y = (int)36.4 =
                                        // 36, close to the right end of the axis.
                                        case 5:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 5;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;
                                    }
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                    Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    // Band from 20 up to but not including 500. Placement and text
                                    // match the band below 20; only the padding differs, at 10 for
                                    // the first three values and 15 for 2, 4 and 10.
                                    switch (i)
                                    {
                                        case 0:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            // Padding 10 for r = 0.2. The extra width is part of
                                            // the white box, so it also widens the blanked area.
                                            MaxSize.Width = MaxSize.Width + 10;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 1:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 10;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 2:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 10;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 3:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            // From r = 2 on, this band uses 15 units of padding
                                            // instead of 10.
                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 4:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 5:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;
                                    }
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                    Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    // Band from 500 up to but not including 10000. The same boxes
                                    // are used, and a "k" is appended after the
                                    // FormatToStringCurrentPoint text; no division by 1000 happens
                                    // in this method. Padding is 10, 10, 8, 15, 15 and 15 for the
                                    // six values.
                                    switch (i)
                                    {
                                        case 0:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 10;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            // The "k" is concatenated after formatting, so the box
                                            // measured above did not include it and relies on the
                                            // padding for the extra character.
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 1:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 10;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 2:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            // The value 1 gets only 8 units of padding in this
                                            // band, less than its neighbours.
                                            MaxSize.Width = MaxSize.Width + 8;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 3:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 4:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 5:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;
                                    }
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    // Band for DefaultZ0 of 10000 and above. It also appends "k",
                                    // with padding 15 for the first three values and 20 for the
                                    // last three.
                                    switch (i)
                                    {
                                        case 0:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 1:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 2:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 15;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 3:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            // From r = 2 on, the widest padding in this method, 20
                                            // units, is used.
                                            MaxSize.Width = MaxSize.Width + 20;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 4:

                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 20;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;

                                        case 5:
                                            MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                                Font, MaxWidth);

                                            MaxSize.Width = MaxSize.Width + 20;

                                            r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                                (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                            e.Graphics.FillRectangle(Brushes.White, r);
                                            e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                                , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane), r);
                                            break;
                                    }
                                }

                            }


                            // Labels for window styles 11 and 22 use the fixed multiplier 50 in
                            // place of Element.Z0 and ignore the DefaultZ0 bands. The values are
                            // 10, 25, 50, 100, 200 and 500.
                            if (iWindow == 11 || iWindow == 22)
                            {
                                // This style uses a divisor of 70, so its font comes out larger
                                // than the /80 style 0 font for the same offsets. For example, 700
                                // gives 10 points here against 8 points in style 0.
                                Font = new System.Drawing.Font("Arial", System.Math.Max((System.Math.Min(iTempOffsetX, iTempOffsetY) / 70), 1));

                                int iFontHeight = Font.Height;

                                // The width is measured from the FloatToString form of value·50,
                                // then padded by 5 below.
                                MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * 50.0f, 0, ""),
                                    Font, MaxWidth);

                                MaxSize.Width = MaxSize.Width + 5;

                                // Same anchor as style 0: left edge at the circle centre x,
                                // vertical middle on the circle's bottom point.
                                r = new Rectangle((int)(Radius * aZ[i] / (aZ[i] + 1)) + (int)iOffsetX,
                                    (int)iOffsetY + (int)(Radius / (aZ[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                e.Graphics.FillRectangle(Brushes.White, r);
                                // The value is printed with the current culture's default number
                                // format, so the decimal separator follows the printing machine's
                                // locale.
                                e.Graphics.DrawString(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", aZuml[i] * 50.0f)
                                    , Font, new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane),
                                    r);

                                // The /70 font made in this branch is disposed here, at the end of
                                // each pass.
                                Font.Dispose();
                            }
                        }
                    }

                    // Constant-reactance arcs, first below the axis. For value x the circle has
                    // radius Radius/x and its centre sits Radius/x below the right end of the
                    // axis. The matching upper circles are drawn in the borders loop further down.
                    for (int i = 0; i < 6; i++)
                    {
                        // The circle radius is Radius / x. For example, Radius = 400 with x = 2
                        // gives 200, and with x = 0.2 it gives 2000.
                        Radius_temp = Radius / aZ[i];
                        // The x coordinate where this reactance circle meets the outer circle,
                        // which works out to Radius·(x²−1)/(x²+1). With Radius = 400 and x = 2:
                        // −(400·(40000−160000)/200000) = 240. With x = 1 the result is 0.
                        double aY_temp = -((Radius * (Radius_temp * Radius_temp - Radius * Radius)) / (Radius_temp * Radius_temp + Radius * Radius));
                        // Height of that meeting point above or below the axis, Radius·2x/(x²+1).
                        // With Radius = 400 and x = 2: √(160000−57600) = 320.
                        double Y_temp = (float)System.Math.Sqrt(Radius * Radius - aY_temp * aY_temp);
                        // When the chart is not expanded, the arcs are clipped to the outer
                        // circle. When it is expanded, the full circles are drawn and may reach
                        // beyond it.
                        if (!CSettings.GetSmithChartExpanded())
                        {
                            // A region is built from the outer circle path for clipping. It is
                            // created and disposed on each pass.
                            Region RegionSmithChart = new System.Drawing.Region(Smith_Chart_Path);
                            Pen PenzPlane = new Pen(Smith_Chart.Settings.Default.ColorZPlane,
                                (float)Smith_Chart.Settings.Default.WidthZPlane);
                            // Intersect combines the outer circle with whatever clip the Graphics
                            // already has, so the arc is limited to both.
                            e.Graphics.SetClip(RegionSmithChart, System.Drawing.Drawing2D.CombineMode.Intersect);
                            // The box (Radius − Rt, 0, 2Rt, 2Rt) puts the centre at (Radius, Rt),
                            // below the axis, because y grows downward. With Radius = 400 and x =
                            // 1 the box is (0, 0, 800, 800), and the circle passes through (0,
                            // 400) and (400, 0).
                            e.Graphics.DrawArc(PenzPlane,
                                (float)(Radius - Radius_temp),
                                0,
                                (float)(2.0f * Radius_temp),
                                (float)(2.0f * Radius_temp), 0.0f, 360.0f);
                            // The clip must be reset before labels are drawn, or text outside the
                            // chart circle would be cut off. ResetClip clears every clip,
                            // including any set before this method ran.
                            e.Graphics.ResetClip();
                            PenzPlane.Dispose();
                            RegionSmithChart.Dispose();
                        }
                        else
                        {
                            // In expanded mode the same circle is drawn with no clip at all.
                            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorZPlane,
                                (float)Smith_Chart.Settings.Default.WidthZPlane),
                                (float)(Radius - Radius_temp),
                                0,
                                (float)(2.0f * Radius_temp),
                                (float)(2.0f * Radius_temp), 0.0f, 360.0f);
                        }

                        // Reactance labels sit at the meeting points above the axis, just outside
                        // the outer circle.
                        if (bLabeling)
                        {
                            Radius_temp = Radius / aZ[i];
                            aY_temp = -((Radius * (Radius_temp * Radius_temp - Radius * Radius)) / (Radius_temp * Radius_temp + Radius * Radius));
                            // The sign is flipped so the label anchor lies above the axis, in
                            // negative y. With Radius = 400 and x = 2 the anchor is (240, −320).
                            Y_temp = -(float)System.Math.Sqrt(Radius * Radius - aY_temp * aY_temp);

                            // Style 0 reactance labels are scaled by Element.Z0, like the
                            // resistance labels, and use the same four DefaultZ0 bands for the "k"
                            // suffix.
                            if (iWindow == 0)
                            {
                                // Same /80 font sizing as the style 0 resistance labels, floored
                                // at 1 point.
                                Font = new System.Drawing.Font("Arial", System.Math.Max((System.Math.Min(iTempOffsetX, iTempOffsetY) / 80), 1));

                                int iFontHeight = Font.Height;

                                // The measured width, plus 10, sets how far the labels for 0.2 and
                                // 0.5 are pushed sideways.
                                MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * Element.Z0, 0, ""),
                                    Font, MaxWidth);

                                MaxSize.Width = MaxSize.Width + 10;

                                r = new Rectangle((int)aY_temp + iOffsetX - (int)(MaxSize.Width) / 2 + (int)(aY_temp * 0.08), (int)Y_temp + (int)iOffsetY - (int)(iFontHeight / 2) + (int)(iFontHeight * 0.2), -5 + (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                // One brush serves all six reactance labels in this pass and is
                                // disposed at the end of it.
                                SolidBrush sbrZPlane = new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane);

                                // For 0.2 the anchor is at x = −369.2 and y = −153.8 with Radius =
                                // 400. The sign of aY_temp, here −1, moves the text left by 4/5 of
                                // the padded width, and y·1.05 lifts it to (int)−161.5 = −161.
                                if (aZuml[i] == 0.2)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        // The point overload of DrawString places the text's
                                        // top-left corner at the given point, so the text hangs
                                        // down and to the right from there.
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 4.0f)),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 4.0f)),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 4.0f)),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        // For DefaultZ0 of 10000 and above, the sideways shift
                                        // grows to 6/5 of the width, making room for the appended
                                        // "k".
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 6.0f)),
                                            (int)(Y_temp * 1.05));
                                    }
                                }

                                // For 0.5 with Radius = 400 the anchor is (−240, −320). The text
                                // moves left by 4/5 of the width, and y·1.05 gives −336.
                                if (aZuml[i] == 0.5f)
                                {

                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 4.0f)),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 4.0f)),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 4.0f)),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 6.0f)),
                                            (int)(Y_temp * 1.05));
                                    }
                                }

                                // For 1 the meeting point is (0, −Radius). The sign factor used
                                // for 0.2 and 0.5 would be 0/0 here because aY_temp is 0, so this
                                // case uses a plain offset instead.
                                if (aZuml[i] == 1.0f)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        // The text is moved left by a third of the padded width so
                                        // that it sits roughly centred over the top of the chart.
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp - (int)(MaxSize.Width / 3),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp - (int)(MaxSize.Width / 3),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp - (int)(MaxSize.Width / 3),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp - (int)(MaxSize.Width / 3),
                                            (int)(Y_temp * 1.05));
                                    }
                                }

                                // For 2, 4 and 10 the meeting point is right of centre. A 1% step
                                // outward in x, plus 5% in y, keeps the text just off the circle.
                                // With Radius = 400 and x = 2 the text is placed at about (242,
                                // −336).
                                if (aZuml[i] == 2.0f)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                }

                                if (aZuml[i] == 4.0f)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                }

                                if (aZuml[i] == 10.0f)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "")
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringCurrentPoint(aZuml[i] * Element.Z0, 1, "") + "k"
                                            , Font,
                                            sbrZPlane,
                                            (int)aY_temp + (float)(aY_temp * 0.01),
                                            (int)(Y_temp * 1.05));
                                    }
                                }

                                // Font and brush are released at the end of each style 0 pass, so
                                // the next value creates fresh ones.
                                Font.Dispose();
                                sbrZPlane.Dispose();
                            }

                            // Style 11 or 22 reactance labels: the value·50 text with the larger
                            // /70 font and no DefaultZ0 bands.
                            if (iWindow == 11 || iWindow == 22)
                            {
                                Font = new System.Drawing.Font("Arial", System.Math.Max((System.Math.Min(iTempOffsetX, iTempOffsetY) / 70), 1));

                                int iFontHeight = Font.Height;

                                MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZuml[i] * 50, 0, ""),
                                    Font, MaxWidth);

                                // The padding of 10 only affects the sideways shift for 0.2 and
                                // 0.5, because these labels are drawn at a point, not inside r.
                                MaxSize.Width = MaxSize.Width + 10;

                                r = new Rectangle((int)aY_temp + iOffsetX - (int)(MaxSize.Width) / 2 + (int)(aY_temp * 0.08), (int)Y_temp + (int)iOffsetY - (int)(iFontHeight / 2) + (int)(iFontHeight * 0.2), -5 + (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                SolidBrush sbrZPlane = new SolidBrush(Smith_Chart.Settings.Default.ColorZPlane);

                                // Same placement as style 0 for 0.2: moved outward by 4/5 of the
                                // padded width, y·1.05.
                                if (aZuml[i] == 0.2)
                                {
                                    e.Graphics.DrawString(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", aZuml[i] * 50.0f)
                                        , Font,
                                        sbrZPlane,
                                        (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 4.0f)),
                                        (int)(Y_temp * 1.05));
                                }

                                if (aZuml[i] == 0.5f)
                                {
                                    e.Graphics.DrawString(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", aZuml[i] * 50.0f)
                                        , Font,
                                        sbrZPlane,
                                        (int)aY_temp + (float)(aY_temp / System.Math.Abs(aY_temp) * (MaxSize.Width / 5.0f * 4.0f)),
                                        (int)(Y_temp * 1.05));
                                }

                                if (aZuml[i] == 1.0f)
                                {

                                    // For 1 this style lifts the label further, to y·1.1. With
                                    // Radius = 400 that is −440 instead of −420.
                                    e.Graphics.DrawString(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", aZuml[i] * 50.0f)
                                        , Font,
                                        sbrZPlane,
                                        (int)aY_temp - (int)(MaxSize.Width / 3),
                                        (int)(Y_temp * 1.1));
                                }

                                if (aZuml[i] == 2.0f)
                                {

                                    // For 2, 4 and 10 the text is moved outward by 1% in x and 5%
                                    // in y, as in style 0.
                                    e.Graphics.DrawString(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", aZuml[i] * 50.0f)
                                        , Font,
                                        sbrZPlane,
                                        (int)aY_temp + (float)(aY_temp * 0.01),
                                        (int)(Y_temp * 1.05));
                                }

                                if (aZuml[i] == 4.0f)
                                {
                                    e.Graphics.DrawString(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", aZuml[i] * 50.0f)
                                        , Font,
                                        sbrZPlane,
                                        (int)aY_temp + (float)(aY_temp * 0.01),
                                        (int)(Y_temp * 1.05));
                                }

                                if (aZuml[i] == 10.0f)
                                {
                                    e.Graphics.DrawString(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", aZuml[i] * 50.0f)
                                        , Font,
                                        sbrZPlane,
                                        (int)aY_temp + (float)(aY_temp * 0.01),
                                        (int)(Y_temp * 1.05));
                                }

                                // The /70 font and its brush are disposed once per pass.
                                Font.Dispose();
                                sbrZPlane.Dispose();

                            }


                        }
                    }

                    #region Borders
                    // Draws, for each reactance value, the circle centred at (Radius, Rt) below
                    // the axis and its mirror centred at (Radius, −Rt) above it. That completes
                    // the reactance grid on both sides.
                    for (int i = 0; i < 6; i++)
                    {
                        // The radius Radius / x is recomputed here, because Radius_temp held the
                        // last value from the previous loop.
                        Radius_temp = Radius / aZ[i];

                        // The clip rule matches the lower arcs: keep only what lies inside the
                        // outer circle unless the chart is expanded.
                        if (!CSettings.GetSmithChartExpanded())
                        {
                            Pen PenzPlane = new Pen(Smith_Chart.Settings.Default.ColorZPlane,
                                (float)Smith_Chart.Settings.Default.WidthZPlane);
                            Region RegionSmithChart = new System.Drawing.Region(Smith_Chart_Path);
                            e.Graphics.SetClip(RegionSmithChart, System.Drawing.Drawing2D.CombineMode.Intersect);
                            e.Graphics.DrawArc(PenzPlane,
                                (float)(Radius - Radius_temp), 0,
                                (float)(2.0f * Radius_temp), (float)(2.0f * Radius_temp), 0f, 360.0f);
                            // A y of −2Rt puts the centre Rt above the axis. With Radius = 400 and
                            // x = 1 the box is (0, −800, 800, 800), centred at (400, −400).
                            e.Graphics.DrawArc(PenzPlane,
                                (float)(Radius - Radius_temp), (float)(-2.0f * Radius_temp),
                                (float)(2.0f * Radius_temp), (float)(2.0f * Radius_temp), 0.0f, 360.0f);
                            PenzPlane.Dispose();
                            // The pen is disposed before the clip is reset; the order of these two
                            // calls does not affect the drawing.
                            e.Graphics.ResetClip();
                            RegionSmithChart.Dispose();
                        }
                        else
                        {
                            // In expanded mode both circles of each pair are drawn whole with a
                            // single pen.
                            Pen PenzPlane = new Pen(Smith_Chart.Settings.Default.ColorZPlane,
                                (float)Smith_Chart.Settings.Default.WidthZPlane);
                            e.Graphics.DrawArc(PenzPlane, (float)(Radius - Radius_temp), 0, (float)(2.0f * Radius_temp), (float)(2.0f * Radius_temp), 0f, 360.0f);
                            e.Graphics.DrawArc(PenzPlane, (float)(Radius - Radius_temp), (float)(-2.0f * Radius_temp), (float)(2.0f * Radius_temp), (float)(2.0f * Radius_temp), 0.0f, 360.0f);
                            PenzPlane.Dispose();
                        }
                    }
                    #endregion

                }


                #region Admittance (Y)
                // Admittance (Y) -begin

                if (SmithGlobals.PrinterArray[5])
                {
                    // Admittance circles mirror the resistance circles across the vertical axis.
                    // For value g the centre is at −iRadius1·g/(g+1) and the radius is
                    // iRadius1/(g+1). Every one of them passes through the left end of the axis,
                    // −iRadius1.
                    for (int i = 0; i < 6; i++)
                    {
                        // As with impedance, the value 1 in style 0 is drawn as the reference
                        // circle; every other case uses the YPlane pen.
                        if (i == 2 && iWindow == 0)
                        {
                            Pen PenReferenceYCircle = new Pen(Smith_Chart.Settings.Default.ColorReferenceYCircle,
                                (float)(2 * Smith_Chart.Settings.Default.WidthReferenceYCircle));
                            // With iRadius1 = 400 and g = 1 the circle is centred at (−200, 0)
                            // with radius 200, running from −400 to the origin.
                            CyrcleToPrinter(e, PenReferenceYCircle, Convert.ToInt32(-iRadius1 * aY[i] / (aY[i] + 1),
                                System.Globalization.CultureInfo.InvariantCulture), 0, Convert.ToInt32(iRadius1 / (aY[i] + 1),
                                System.Globalization.CultureInfo.InvariantCulture));
                            PenReferenceYCircle.Dispose();
                        }
                        else
                        {
                            Pen PenYPlane = new Pen(Smith_Chart.Settings.Default.ColorYPlane,
                                (float)Smith_Chart.Settings.Default.WidthYPlane);
                            // Ordinary admittance circle, using the same centre and radius
                            // rounding as the reference circle.
                            CyrcleToPrinter(e, PenYPlane, Convert.ToInt32(-iRadius1 * aY[i] / (aY[i] + 1),
                                System.Globalization.CultureInfo.InvariantCulture), 0, Convert.ToInt32(iRadius1 / (aY[i] + 1),
                                System.Globalization.CultureInfo.InvariantCulture));
                            PenYPlane.Dispose();
                        }

                        // Conductance labels sit on the top point of each mirrored circle,
                        // opposite the resistance labels, which sit on the bottom of theirs.
                        if (bLabeling)
                        {
                            if (iWindow == 0)
                            {
                                // Same /80 font rule as the impedance style 0 labels.
                                Font = new System.Drawing.Font("Arial", System.Math.Max((System.Math.Min(iTempOffsetX, iTempOffsetY) / 80), 1));

                                int iFontHeight = Font.Height;

                                // The width is measured from the plain g / Element.Z0 number in
                                // the current culture, not from the formatted text that is drawn,
                                // so 15 units of padding are added.
                                MaxSize = e.Graphics.MeasureString((aY[i] / Element.Z0).ToString(System.Globalization.CultureInfo.CurrentCulture),
                                    Font, MaxWidth);

                                MaxSize.Width = MaxSize.Width + 15;

                                // Left edge at the circle centre x, vertical middle at its top
                                // point. With Radius = 400 and g = 1 this is x = −200 and middle y
                                // = −200.
                                r = new Rectangle((int)(-Radius * aY[i] / (aY[i] + 1)) + (int)iOffsetX,
                                    (int)iOffsetY - (int)(Radius / (aY[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                // The white fill hides grid lines behind the label before the text
                                // is drawn.
                                e.Graphics.FillRectangle(Brushes.White, r);

                                // The outer and inner chains test the same four DefaultZ0 bands,
                                // so within each outer branch only the inner branch for that same
                                // band can run.
                                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        // Below 20 the label is g / Element.Z0 with no scaling.
                                        // With Element.Z0 = 10 and g = 1 the label value is 0.1.
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aY[i] / Element.Z0, 2, "")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        // From 20 to below 10000 the value is scaled by 1000 and
                                        // marked "m". With Element.Z0 = 50 the six labels become
                                        // 4, 10, 20, 40, 80 and 200 m.
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        // From 10000 up the value is scaled by 10⁶ and marked "u".
                                        // With Element.Z0 = 20000 and g = 1 that is 50 u.
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                    Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aY[i] / Element.Z0, 2, "")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                    Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aY[i] / Element.Z0, 2, "")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }
                                }
                                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                {
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aY[i] / Element.Z0, 2, "")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }

                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aY[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font,
                                            new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);
                                    }
                                }

                                // The /80 font for the style 0 conductance labels is disposed once
                                // per pass.
                                Font.Dispose();
                            }

                            // Styles 11 and 22 label conductance as g / 50 with no unit suffix.
                            // Unlike the other labels in those styles, this font uses the /80
                            // divisor.
                            if (iWindow == 11 || iWindow == 22)
                            {
                                Font = new System.Drawing.Font("Arial", System.Math.Max((System.Math.Min(iTempOffsetX, iTempOffsetY) / 80), 1));

                                int iFontHeight = Font.Height;

                                // The width is measured on the raw quotient in the current
                                // culture. For g = 0.2 that is 0.004.
                                MaxSize = e.Graphics.MeasureString(
                                    (aY[i] / 50.0f).ToString(System.Globalization.CultureInfo.CurrentCulture),
                                    Font, MaxWidth);

                                // The largest padding in the method, 28 units, is used here.
                                MaxSize.Width = MaxSize.Width + 28;

                                // Same top-of-circle anchor as in style 0.
                                r = new Rectangle((int)(-Radius * aY[i] / (aY[i] + 1)) + (int)iOffsetX,
                                    (int)iOffsetY - (int)(Radius / (aY[i] + 1)) - iFontHeight / 2, (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                e.Graphics.FillRectangle(Brushes.White, r);
                                // The drawn text comes from FloatToString on g / 50, inside the
                                // white box laid down just before.
                                e.Graphics.DrawString(SmithMath.FloatToString((aY[i] / 50.0f), 1, "")
                                    , Font,
                                    new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane), r);

                                Font.Dispose();
                            }
                        }
                    }

                    // Susceptance arcs above the axis. Each circle has radius iRadius1 / b and is
                    // centred at (−iRadius1, −Rt), so it touches the axis at the left end of the
                    // chart.
                    for (int i = 0; i < 6; i++)
                    {
                        Radius_temp = iRadius1 / aZ[i];

                        // This assignment is the radius the drawing below uses, because it
                        // replaces the value set on the line before.
                        Radius_temp = iRadius1 / aY[i];

                        if (!CSettings.GetSmithChartExpanded())
                        {
                            // The clip comes from the outer circle path, so only the part of each
                            // arc inside the chart is printed.
                            e.Graphics.SetClip(new System.Drawing.Region(Smith_Chart_Path), System.Drawing.Drawing2D.CombineMode.Intersect);
                            // With iRadius1 = 400 and b = 1 the box is (−800, −800, 800, 800). The
                            // circle is centred at (−400, −400) and passes through (−400, 0) and
                            // (0, −400).
                            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorYPlane,
                                (float)Smith_Chart.Settings.Default.WidthYPlane),
                                (float)(-iRadius1 - Radius_temp),
                                (float)(-2.0f * Radius_temp), (float)(2.0f * Radius_temp), (float)(2.0f * Radius_temp), 0f, 360f);
                            // The clip is cleared so the next pass and later drawing are not
                            // limited by this region.
                            e.Graphics.ResetClip();
                        }
                        else
                        {
                            // Expanded mode draws the full susceptance circle, which may extend
                            // past the outer circle.
                            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorYPlane,
                                (float)Smith_Chart.Settings.Default.WidthYPlane),
                                (float)(-iRadius1 - Radius_temp),
                                (float)(-2.0f * Radius_temp), (float)(2.0f * Radius_temp), (float)(2.0f * Radius_temp), 0f, 360f);
                        }
                    }

                    // Lower susceptance arcs, centred at (−Radius, Rt), with their labels at the
                    // points where they meet the outer circle below the axis.
                    for (int i = 0; i < 6; i++)
                    {
                        Radius_temp = iRadius1 / aY[i];
                        // The x of that meeting point, Radius·(Rt²−Radius²)/(Rt²+Radius²). This is
                        // the mirror of the reactance case: with Radius = iRadius1 = 400 and b = 2
                        // it gives −240, and b = 0.2 gives about 369.
                        double X_temp =
                                    Radius * (Radius_temp * Radius_temp - Radius * Radius) /
                                    (Radius_temp * Radius_temp + Radius * Radius);
                        // The y is kept negative here and negated when placing labels, so the
                        // labels land below the axis. For b = 2 that is +320.
                        double Y_temp = -System.Math.Sqrt(Radius * Radius - X_temp * X_temp);


                        if (!CSettings.GetSmithChartExpanded())
                        {
                            e.Graphics.SetClip(new System.Drawing.Region(Smith_Chart_Path), System.Drawing.Drawing2D.CombineMode.Intersect);
                            // A y of 0 puts the centre Rt below the axis, the counterpart of the
                            // upper arcs drawn in the previous loop.
                            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorYPlane,
                                (float)Smith_Chart.Settings.Default.WidthYPlane), (float)(-Radius - Radius_temp), 0.0f,
                                (float)(2.0f * Radius_temp), (float)(2.0f * Radius_temp), 0.0f, 360.0f);
                            e.Graphics.ResetClip();
                        }
                        else
                        {
                            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorYPlane,
                                (float)Smith_Chart.Settings.Default.WidthYPlane), (float)(-Radius - Radius_temp), 0.0f,
                                (float)(2.0f * Radius_temp), (float)(2.0f * Radius_temp), 0.0f, 360.0f);
                        }

                        #region Labeling
                        // Each of the six susceptance values gets its own hand-set offset from the
                        // meeting point so the labels do not overlap the arcs.
                        if (bLabeling)
                        {
                            // Labeling
                            if (iWindow == 0)
                            {
                                // Font for the style 0 susceptance labels, sized by the /80 rule.
                                Font = new System.Drawing.Font("Arial", System.Math.Max((System.Math.Min(iTempOffsetX, iTempOffsetY) / 80), 1));


                                // Brush shared by the six label branches of one pass.
                                sbrBrush = new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane);

                                int iFontHeight = Font.Height;

                                // For the value 0.2 with Radius = 400 the meeting point is about
                                // (369, 154). The text moves right by 20% of the padded width and
                                // up by a third of the font height.
                                if (i == 0)
                                {
                                    // This MeasureString overload has no width limit, so the
                                    // measured string is never wrapped.
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / Element.Z0, 0, ""),
                                        Font);
                                    // Only this first value gets 25 units of padding; the others
                                    // get 15.
                                    MaxSize.Width = MaxSize.Width + 25;

                                    // The label is placed relative to the meeting point, not to
                                    // the circle centre.
                                    r = new Rectangle((int)(X_temp) + (int)(MaxSize.Width * 0.2),
                                        (int)(-Y_temp) - (int)(iFontHeight / 3),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                    // Same units as the conductance labels: plain below 20, ×1000
                                    // with "m" from 20 to below 10000, ×10⁶ with "u" above that.
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aZl[i] / Element.Z0, 2, "")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font, sbrBrush, r);
                                    }
                                }

                                // For 0.5 the text moves right by 20% of the width and down by a
                                // third of the font height.
                                if (i == 1)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / Element.Z0, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    // With Radius = 400 and b = 0.5 the meeting point is (240,
                                    // 320), so the box starts a little right of x = 240.
                                    r = new Rectangle((int)(X_temp) + (int)(MaxSize.Width * 0.2),
                                        (int)(-Y_temp) + (int)(iFontHeight / 3),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aZl[i] / Element.Z0, 2, "")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font, sbrBrush, r);
                                    }
                                }

                                // For 1 the meeting point is the bottom of the chart, (0, Radius).
                                // The text moves left by 30% of the width and down by half the
                                // font height.
                                if (i == 2)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / Element.Z0, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    r = new Rectangle((int)(X_temp) - (int)(MaxSize.Width * 0.3),
                                        (int)(-Y_temp) + (int)(iFontHeight / 2),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aZl[i] / Element.Z0, 2, "")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font, sbrBrush, r);
                                    }
                                }

                                // For 2 the meeting point is left of centre, about (−240, 320).
                                // The text moves left by 80% of the width and down by a quarter of
                                // the font height, which puts it outside the chart.
                                if (i == 3)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / Element.Z0, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    r = new Rectangle((int)(X_temp) - (int)(MaxSize.Width * 0.8),
                                        (int)(-Y_temp) + (int)(iFontHeight / 4),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aZl[i] / Element.Z0, 2, "")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font, sbrBrush, r);
                                    }
                                }

                                // For 4 the offsets are the same as for 2. With Radius = 400 the
                                // meeting point is about (−353, 188).
                                if (i == 4)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / Element.Z0, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    r = new Rectangle((int)(X_temp) - (int)(MaxSize.Width * 0.8),
                                        (int)(-Y_temp) + (int)(iFontHeight / 4),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aZl[i] / Element.Z0, 2, "")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font, sbrBrush, r);
                                    }
                                }

                                // For 10 the meeting point is near the left end of the axis. The
                                // text moves left by 80% of the width and up by 40% of the font
                                // height.
                                if (i == 5)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / Element.Z0, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    r = new Rectangle((int)(X_temp) - (int)(MaxSize.Width * 0.8),
                                        (int)(-Y_temp) - (int)(iFontHeight * 0.4),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));
                                    if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart(aZl[i] / Element.Z0, 2, "")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 500)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 &&
                                        Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e3, 1, "m")
                                            , Font, sbrBrush, r);
                                    }
                                    else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                                    {
                                        e.Graphics.DrawString(SmithMath.FormatToStringLabelsSmithChart((aZl[i] / Element.Z0) * 1e6, 1, "u")
                                            , Font, sbrBrush, r);
                                    }
                                }

                                // The font and brush for this pass are disposed after the six
                                // index checks.
                                Font.Dispose();
                                sbrBrush.Dispose();
                            }

                            // Labeling
                            if (iWindow == 11 || iWindow == 22)
                            {
                                // Styles 11 and 22 use the larger /70 font for susceptance labels,
                                // unlike the /80 font for their conductance labels.
                                Font = new System.Drawing.Font("Arial", System.Math.Max((System.Math.Min(iTempOffsetX, iTempOffsetY) / 70), 1));


                                sbrBrush = new SolidBrush(Smith_Chart.Settings.Default.ColorYPlane);

                                int iFontHeight = Font.Height;

                                // Styles 11 and 22 print b / 50 with FloatToString and no unit
                                // bands. For example, 0.2 / 50 gives 0.004.
                                if (i == 0)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / 50.0f, 0, ""),
                                        Font);

                                    // Every value in this style gets 15 units of padding,
                                    // including the first, which gets 25 in style 0.
                                    MaxSize.Width = MaxSize.Width + 15;

                                    // These offsets repeat the style 0 placements index by index;
                                    // only the text and font differ.
                                    r = new Rectangle((int)(X_temp) + (int)(MaxSize.Width * 0.2),
                                        (int)(-Y_temp) - (int)(iFontHeight / 3),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                    // The label is laid out inside the rectangle r with the YPlane
                                    // brush.
                                    e.Graphics.DrawString(SmithMath.FloatToString(aZl[i] / 50.0f, 1, ""), Font, sbrBrush, r);
                                }

                                if (i == 1)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / 50.0f, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    r = new Rectangle((int)(X_temp) + (int)(MaxSize.Width * 0.2),
                                        (int)(-Y_temp) + (int)(iFontHeight / 3),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                    e.Graphics.DrawString(SmithMath.FloatToString(aZl[i] / 50.0f, 1, ""), Font, sbrBrush, r);
                                }

                                if (i == 2)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / 50.0f, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    // For the value 1 the text moves left by 30% of the width and
                                    // down by half the font height, as in style 0.
                                    r = new Rectangle((int)(X_temp) - (int)(MaxSize.Width * 0.3),
                                        (int)(-Y_temp) + (int)(iFontHeight / 2),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                    e.Graphics.DrawString(SmithMath.FloatToString(aZl[i] / 50.0f, 1, ""), Font, sbrBrush, r);
                                }

                                if (i == 3)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / 50.0f, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    // For 2 and 4 the text moves left by 80% of the width and down
                                    // by a quarter of the font height.
                                    r = new Rectangle((int)(X_temp) - (int)(MaxSize.Width * 0.8),
                                        (int)(-Y_temp) + (int)(iFontHeight / 4),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                    e.Graphics.DrawString(SmithMath.FloatToString(aZl[i] / 50.0f, 1, ""), Font, sbrBrush, r);
                                }

                                if (i == 4)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / 50.0f, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    r = new Rectangle((int)(X_temp) - (int)(MaxSize.Width * 0.8),
                                        (int)(-Y_temp) + (int)(iFontHeight / 4),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                    e.Graphics.DrawString(SmithMath.FloatToString(aZl[i] / 50.0f, 1, ""), Font, sbrBrush, r);
                                }

                                if (i == 5)
                                {
                                    MaxSize = e.Graphics.MeasureString(SmithMath.FloatToString(aZl[i] / 50.0f, 0, ""),
                                        Font);

                                    MaxSize.Width = MaxSize.Width + 15;

                                    // For 10 the text moves left by 80% of the width and up by 40%
                                    // of the font height.
                                    r = new Rectangle((int)(X_temp) - (int)(MaxSize.Width * 0.8),
                                        (int)(-Y_temp) - (int)(iFontHeight * 0.4),
                                        (int)System.Math.Floor(MaxSize.Width), (int)System.Math.Floor(MaxSize.Height));

                                    e.Graphics.DrawString(SmithMath.FloatToString(aZl[i] / 50.0f, 1, ""), Font, sbrBrush, r);
                                }

                                // Releases this pass's font and brush before the next susceptance
                                // value.
                                Font.Dispose();
                                sbrBrush.Dispose();
                            }
                        }
                        #endregion Labeling
                    }
                }
                #endregion Admittance (Y) - end
            }
        }
    }
	#endregion  // Class SmithChart
}
