/*
 * Computes gain circles from each stored set of two-port S-parameters and constant-VSWR circles
 * from each stored VSWR value, then draws them on the Smith chart. The screen methods draw every
 * shape twice: once on the paint event's Graphics and once on the gImage Graphics. The printer
 * methods draw once, on the print page, and are gated by flags in SmithGlobals.PrinterArray.
 * Shapes are placed around the Graphics origin, so the caller's coordinate setup decides where the
 * chart centre falls. Each gain entry picks one of three formula sets by GainType, which yields a
 * centre (nAlpha, nBeta) and a radius nRadGain in reflection-coefficient units; these are then
 * scaled to pixels.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using PrintDialog = System.Windows.Forms.PrintDialog;
using Smith_Chart; 

namespace SmithChart
{
    public partial class SmithChart
    {
        /// <summary>
        /// Walks CArrayList.Gain in list order and, for each entry, computes a centre and radius,
        /// draws an X marker at the centre and a full circle around it, then adds a "G&lt;n&gt;"
        /// label. Pens are chosen from the Highlight and Marked flags and
        /// SmithGlobals.SSelectedCircleTomark.
        /// </summary>
        internal void DrawGainCircles(PaintEventArgs e, Graphics gImage)
        {
            // Receives a text measurement later in the loop; q_space is the 200-unit layout width
            // passed to MeasureString.
            var oRealsize = new SizeF();
            var q_space = 200;
          
            // These are declared outside the loop, so their values carry over between entries. An
            // entry whose GainType is not 1, 2 or 3 reuses the previous entry's centre and radius,
            // or zeros for the first entry.
            var nAlpha = 0.0;
            var nBeta = 0.0;
            var nRadGain = 0.0;
            double mu, K;

            // The control's size is read once and used only to scale the label font.
            var iW = Width;
            var iH = Height;
            var fZoom = 1f;
            // fZoom is fixed at 1, so iRadius is just iRadius1 truncated to an int. It scales the
            // circle centres; the circle sizes and label positions use Radius instead.
            var iRadius = (int)(iRadius1);
            iRadius = (int)(iRadius * fZoom);

            // A 1-based counter for the "G" labels. It is incremented for every list entry,
            // visible or not.
            var iGain = 0;
            foreach (Gain gain in CArrayList.Gain)
            {

                // Rebuilds the four complex S-parameters from the real and imaginary parts stored
                // on the entry.
                var S11 = new CComplex(gain.S11re, gain.S11im);
                var S12 = new CComplex(gain.S12re, gain.S12im);
                var S21 = new CComplex(gain.S21re, gain.S21im);
                var S22 = new CComplex(gain.S22re, gain.S22im);


                // GainType 1 uses a bilateral formula whose centre is built around S11. GainType 3
                // below is its mirror, with S11 and S22 swapped.
                if (gain.GainType == 1)
                {
                    // K = (1 − |S11|² − |S22|² + |Δ|²) / (2·|S12·S21|), where Δ is the value from
                    // CComplex.det. In double arithmetic a zero |S12·S21| gives an infinite or NaN
                    // K instead of throwing.
                    K =
                        (1 - Math.Pow(CComplex.Abs(S11), 2) - Math.Pow(CComplex.Abs(S22), 2) +
                         Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2))
                        / (2 * CComplex.Abs(S12 * S21));

                    // Converts the target P from decibels to a linear ratio and normalises it by
                    // |S21|². For example, P = 3 gives 10^0.3 ≈ 1.995, and with |S21| = 2 that
                    // makes mu ≈ 0.499.
                    mu = Math.Pow(10, (gain.P / 10d)) / Math.Pow(CComplex.Abs(S21), 2);

                    // Radius = √(1 − 2K·mu·|S12S21| + mu²·|S12S21|²) divided by (1 + mu·(|S11|² −
                    // |Δ|²)). When the expression under the root is negative, Math.Sqrt returns
                    // NaN.
                    nRadGain = Math.Sqrt(1 - 2 * K * mu * CComplex.Abs(S12 * S21) + Math.Pow(mu, 2) *
                                         Math.Pow(CComplex.Abs(S12 * S21), 2)) /
                               (1 + mu * (Math.Pow(CComplex.Abs(S11), 2) -
                                          Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)));

                    // The centre is a complex value with the same denominator as the radius, so
                    // both share the same sign and scale.
                    var x2 = mu *
                             (S11 - CComplex.Conj(S22) * CComplex.det(S11, S12, S21, S22)) /
                             (1 + mu * (Math.Pow(CComplex.Abs(S11), 2) -
                                        Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)));

                    // The real part becomes the horizontal offset and the imaginary part the
                    // vertical offset of the centre. Here the imaginary part is used as it is,
                    // with no sign change.
                    nAlpha = CComplex.real(x2);
                    nBeta = CComplex.imaginary(x2);
                }
                else if (gain.GainType == 3)
                {
                    // Same K and mu as GainType 1, but the radius denominator uses |S22|² and the
                    // centre uses S22 − conj(S11)·Δ.
                    K =
                        (1 - Math.Pow(CComplex.Abs(S11), 2) - Math.Pow(CComplex.Abs(S22), 2) +
                         Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2))
                        / (2 * CComplex.Abs(S12 * S21));

                    mu = Math.Pow(10, (gain.P / 10d)) / Math.Pow(CComplex.Abs(S21), 2);

                    nRadGain = Math.Sqrt(1 - 2 * K * mu * CComplex.Abs(S12 * S21) + Math.Pow(mu, 2) *
                                         Math.Pow(CComplex.Abs(S12 * S21), 2)) /
                               (1 + mu * (Math.Pow(CComplex.Abs(S22), 2) -
                                          Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)));

                    var x2 = mu *
                             (S22 - CComplex.Conj(S11) * CComplex.det(S11, S12, S21, S22)) /
                             (1 + mu * (Math.Pow(CComplex.Abs(S22), 2) -
                                        Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)));

                    nAlpha = CComplex.real(x2);
                    nBeta = CComplex.imaginary(x2);
                }

                else if (gain.GainType == 2)
                {
                    // GainType 2 uses a formula that ignores S12. Typ 1 builds the circle from
                    // S11, and any other Typ builds it from S22.
                    if (gain.Typ == 1)
                    {
                        // gain1 = 1/(1 − |S11|²). A |S11| of exactly 1 divides by zero, and |S11|
                        // above 1 makes gain1 negative.
                        var gain1 = 1 / (1 - Math.Pow(CComplex.cabs(S11), 2));
                        var Go = (Math.Pow(10,
                                      Convert.ToDouble(gain.P, NumberFormatInfo.InvariantInfo) / 10)) *
                                 (1 - Math.Pow(CComplex.Abs(S22), 2)) / (gain1 * Math.Pow(CComplex.Abs(S21), 2));

                        // Continuing the example: √(1 − 0.141) · 0.75 / (0.25·(0.141 − 1) + 1) ≈
                        // 0.695/0.785 ≈ 0.885. A Go above 1 makes Math.Sqrt return NaN.
                        nRadGain = Math.Sqrt(1 - Go) * (1 - Math.Pow(CComplex.Abs(S11), 2)) /
                                   (Math.Pow(CComplex.Abs(S11), 2) * (Go - 1) + 1);

                        // The centre lies along conj(S11). In the example its magnitude is
                        // 0.141·0.5/0.785 ≈ 0.09.
                        var x2 = Go * CComplex.Conj(S11) /
                                 (Math.Pow(CComplex.Abs(S11), 2) * (Go - 1) + 1);
                        nAlpha = CComplex.real(x2);
                        // Unlike GainType 1 and 3, the imaginary part is negated here before it is
                        // used as the vertical offset.
                        nBeta = -CComplex.imaginary(x2);
                    }
                    else
                    {
                        // Mirror of the Typ 1 branch: S22 supplies gain1, the radius and the
                        // centre, and (1 − |S11|²) enters Go.
                        var gain1 = 1 / (1 - Math.Pow(CComplex.cabs(S22), 2));
                        var Go = (Math.Pow(10,
                                      Convert.ToDouble(gain.P, NumberFormatInfo.InvariantInfo) / 10)) *
                                 (1 - Math.Pow(CComplex.Abs(S11), 2)) / (gain1 * Math.Pow(CComplex.Abs(S21), 2));

                        nRadGain = Math.Sqrt(1 - Go) * (1 - Math.Pow(CComplex.Abs(S22), 2)) /
                                   (Math.Pow(CComplex.Abs(S22), 2) * (Go - 1) + 1);

                        var x2 = Go * CComplex.Conj(S22) /
                                 (Math.Pow(CComplex.Abs(S22), 2) * (Go - 1) + 1);
                        nAlpha = CComplex.real(x2);
                        nBeta = -CComplex.imaginary(x2);
                    }
                }
                // Hidden entries get no marker; they still advance the label counter below.
                if (gain.Visible)
                {
                    if (gain.Highlight == true)
                    {
                        // A highlighted entry's marker uses the configured width plus 2.
                        var widen = new Pen(Settings.Default.ColorGainCircles,
                            Settings.Default.WidthGainCircles + 2);
                        // The marker is an X: two diagonals across a 6×6 pixel square centred on
                        // the truncated pixel centre. The same two strokes are repeated on gImage.
                        e.Graphics.DrawLine(widen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) + 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) - 3);
                        e.Graphics.DrawLine(widen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) - 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) + 3);

                        gImage.DrawLine(widen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) + 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) - 3);
                        gImage.DrawLine(widen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) - 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) + 3);
                        // The pen is disposed once both targets have been drawn.
                        widen.Dispose();
                    }
                    else
                    {
                        var sickPen = new Pen(Settings.Default.ColorGainCircles,
                            Settings.Default.WidthGainCircles);
                        e.Graphics.DrawLine(sickPen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) + 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) - 3);
                        e.Graphics.DrawLine(sickPen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) - 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) + 3);

                        gImage.DrawLine(sickPen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) + 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) - 3);
                        gImage.DrawLine(sickPen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) - 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) + 3);
                        sickPen.Dispose();
                    }
                }

                // While a circle is selected for marking, the Marked flag reverses the Highlight
                // emphasis. Marked and highlighted entries draw thin, and marked but not
                // highlighted entries draw wide.
                if (SmithGlobals.SSelectedCircleTomark != null)
                {
                    if (gain.Visible)
                    {
                        if (gain.Marked == true)
                        {
                            if (gain.Highlight == true)
                            {
                                // The arc's bounding box is centred on (iRadius·nAlpha,
                                // iRadius·nBeta) with half-size Radius·nRadGain. A 0–360° sweep
                                // closes it into a full circle.
                                e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);

                                gImage.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                            }
                            else
                            {
                                e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles + 2),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);

                                gImage.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles + 2),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                            }
                        }
                        else
                        {
                            // Unmarked entries follow the plain rule: highlighted means configured
                            // width plus 2, otherwise the configured width.
                            if (gain.Highlight == true)
                            {
                                e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles + 2),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);

                                gImage.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles + 2),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                            }
                            else
                            {
                                e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);

                                gImage.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                            }
                        }
                    }
                }
                else
                {
                    // With no selection, only Highlight decides the width, with the same widths as
                    // the unmarked case.
                    if (gain.Visible)
                    {
                        if (gain.Highlight == true)
                        {
                            e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                    Settings.Default.WidthGainCircles + 2),
                                (float)(iRadius * nAlpha - Radius * nRadGain),
                                (float)(iRadius * nBeta - Radius * nRadGain),
                                (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);

                            gImage.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                    Settings.Default.WidthGainCircles + 2),
                                (float)(iRadius * nAlpha - Radius * nRadGain),
                                (float)(iRadius * nBeta - Radius * nRadGain),
                                (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                        }
                        else
                        {
                            e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                    Settings.Default.WidthGainCircles),
                                (float)(iRadius * nAlpha - Radius * nRadGain),
                                (float)(iRadius * nBeta - Radius * nRadGain),
                                (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);

                            gImage.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                    Settings.Default.WidthGainCircles),
                                (float)(iRadius * nAlpha - Radius * nRadGain),
                                (float)(iRadius * nBeta - Radius * nRadGain),
                                (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                        }
                    }
                }

                // A new brush and font are created for every entry and are not reused across
                // iterations.
                var aBrush = new SolidBrush(Settings.Default.ColorGainCircles);
                iGain++;
                // The label is "G" followed by the invariant-culture counter, so the third list
                // entry is "G3" even if earlier entries are hidden.
                var numbering = "G" + iGain.ToString(CultureInfo.InvariantCulture);
                // The font size is the smaller control dimension divided by 80 with integer
                // division, never below 1. For example, 800×600 gives 600/80 = 7 points, and
                // anything under 80 pixels gives 1.
                var drawFont = new Font("Arial", Math.Max(Math.Min(iW, iH) / 80, 1));
                oRealsize = e.Graphics.MeasureString(
                    String.Format(CultureInfo.CurrentCulture, "1{0}", CArrayList.Noise.Count),
                    drawFont, q_space);
                oRealsize.Width += 5;


                // Labels are only produced for visible entries.
                if (gain.Visible)
                {
                    // The screen copy honours the circle-label setting, while the gImage copy
                    // below is drawn whenever the entry is visible.
                    if (CSettings.GetCirclesLabels())
                    {
                        // The label starts at the centre's x and is offset by one circle radius in
                        // y. Both use Radius, not iRadius.
                        e.Graphics.DrawString(numbering, drawFont, aBrush, (int)(Radius * nAlpha),
                            (int)(Radius * (nBeta + nRadGain)));
                    }


                    gImage.DrawString(numbering, drawFont, aBrush, (int)(Radius * nAlpha),
                        (int)(Radius * (nBeta + nRadGain)));
                }
            }
        }
        /// <summary>
        /// Printer counterpart of DrawGainCircles. It uses the same formulas, pen rules and
        /// numbering, but draws only on the page's Graphics, and its labels are further gated by
        /// SmithGlobals.PrinterArray[12].
        /// </summary>
        internal void DrawGainCirclesToPrinter(PrintPageEventArgs e)
        {
            var oRealsize = new SizeF();
            var q_space = 200;

            var nAlpha = 0.0;
            var nBeta = 0.0;
            var nRadGain = 0.0;
            double mu, K;

            var fZoom = 1f;
            // As on screen, fZoom of 1 leaves iRadius equal to iRadius1.
            var iRadius = iRadius1;
            iRadius = (int)(iRadius * fZoom);

            var iGain = 0;
            foreach (Gain gain in CArrayList.Gain)
            {

                var S11 = new CComplex(gain.S11re, gain.S11im);
                var S12 = new CComplex(gain.S12re, gain.S12im);
                var S21 = new CComplex(gain.S21re, gain.S21im);
                var S22 = new CComplex(gain.S22re, gain.S22im);


                // The GainType and Typ branches below match the screen method's formulas exactly.
                // A formula change needs to be made in both places to keep print and display
                // consistent.
                if (gain.GainType == 1)
                {
                    K =
                        (1 - Math.Pow(CComplex.Abs(S11), 2) - Math.Pow(CComplex.Abs(S22), 2) +
                         Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2))
                        / (2 * CComplex.Abs(S12 * S21));

                    mu = Math.Pow(10, (gain.P / 10d)) / Math.Pow(CComplex.Abs(S21), 2);

                    nRadGain = Math.Sqrt(1 - 2 * K * mu * CComplex.Abs(S12 * S21) + Math.Pow(mu, 2) *
                                         Math.Pow(CComplex.Abs(S12 * S21), 2)) /
                               (1 + mu * (Math.Pow(CComplex.Abs(S11), 2) -
                                          Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)));

                    var x2 = mu *
                             (S11 - CComplex.Conj(S22) * CComplex.det(S11, S12, S21, S22)) /
                             (1 + mu * (Math.Pow(CComplex.Abs(S11), 2) -
                                        Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)));

                    nAlpha = CComplex.real(x2);
                    nBeta = CComplex.imaginary(x2);
                }
                else if (gain.GainType == 3)
                {
                    K =
                        (1 - Math.Pow(CComplex.Abs(S11), 2) - Math.Pow(CComplex.Abs(S22), 2) +
                         Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2))
                        / (2 * CComplex.Abs(S12 * S21));

                    mu = Math.Pow(10, (gain.P / 10d)) / Math.Pow(CComplex.Abs(S21), 2);

                    nRadGain = Math.Sqrt(1 - 2 * K * mu * CComplex.Abs(S12 * S21) + Math.Pow(mu, 2) *
                                         Math.Pow(CComplex.Abs(S12 * S21), 2)) /
                               (1 + mu * (Math.Pow(CComplex.Abs(S22), 2) -
                                          Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)));

                    var x2 = mu *
                             (S22 - CComplex.Conj(S11) * CComplex.det(S11, S12, S21, S22)) /
                             (1 + mu * (Math.Pow(CComplex.Abs(S22), 2) -
                                        Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)));

                    nAlpha = CComplex.real(x2);
                    nBeta = CComplex.imaginary(x2);
                }

                else if (gain.GainType == 2)
                {
                    if (gain.Typ == 1)
                    {
                        var gain1 = 1 / (1 - Math.Pow(CComplex.cabs(S11), 2));
                        var Go = (Math.Pow(10,
                                      Convert.ToDouble(gain.P, NumberFormatInfo.InvariantInfo) / 10)) *
                                 (1 - Math.Pow(CComplex.Abs(S22), 2)) / (gain1 * Math.Pow(CComplex.Abs(S21), 2));

                        nRadGain = Math.Sqrt(1 - Go) * (1 - Math.Pow(CComplex.Abs(S11), 2)) /
                                   (Math.Pow(CComplex.Abs(S11), 2) * (Go - 1) + 1);

                        var x2 = Go * CComplex.Conj(S11) /
                                 (Math.Pow(CComplex.Abs(S11), 2) * (Go - 1) + 1);
                        nAlpha = CComplex.real(x2);
                        nBeta = -CComplex.imaginary(x2);
                    }
                    else
                    {
                        var gain1 = 1 / (1 - Math.Pow(CComplex.cabs(S22), 2));
                        var Go = (Math.Pow(10,
                                      Convert.ToDouble(gain.P, NumberFormatInfo.InvariantInfo) / 10)) *
                                 (1 - Math.Pow(CComplex.Abs(S11), 2)) / (gain1 * Math.Pow(CComplex.Abs(S21), 2));

                        nRadGain = Math.Sqrt(1 - Go) * (1 - Math.Pow(CComplex.Abs(S22), 2)) /
                                   (Math.Pow(CComplex.Abs(S22), 2) * (Go - 1) + 1);

                        var x2 = Go * CComplex.Conj(S22) /
                                 (Math.Pow(CComplex.Abs(S22), 2) * (Go - 1) + 1);
                        nAlpha = CComplex.real(x2);
                        nBeta = -CComplex.imaginary(x2);
                    }
                }
                // The X marker follows the same rules as on screen, with configured width plus 2
                // when highlighted.
                if (gain.Visible)
                {
                    if (gain.Highlight == true)
                    {
                        var widen = new Pen(Settings.Default.ColorGainCircles,
                            Settings.Default.WidthGainCircles + 2);
                        e.Graphics.DrawLine(widen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) + 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) - 3);
                        e.Graphics.DrawLine(widen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) - 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) + 3);
                    }
                    else
                    {
                        var sickPen = new Pen(Settings.Default.ColorGainCircles,
                            Settings.Default.WidthGainCircles);
                        e.Graphics.DrawLine(sickPen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) + 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) - 3);
                        e.Graphics.DrawLine(sickPen, (int)(iRadius * nAlpha) - 3, (int)(iRadius * nBeta) - 3,
                            (int)(iRadius * nAlpha) + 3, (int)(iRadius * nBeta) + 3);
                    }
                }

                // Same width selection as the screen method: Marked reverses Highlight only while
                // SmithGlobals.SSelectedCircleTomark is set.
                if (SmithGlobals.SSelectedCircleTomark != null)
                {
                    if (gain.Visible)
                    {
                        if (gain.Marked == true)
                        {
                            if (gain.Highlight == true)
                            {
                                e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                            }
                            else
                            {
                                e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles + 2),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                            }
                        }
                        else
                        {
                            if (gain.Highlight == true)
                            {
                                e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles + 2),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                            }
                            else
                            {
                                e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                        Settings.Default.WidthGainCircles),
                                    (float)(iRadius * nAlpha - Radius * nRadGain),
                                    (float)(iRadius * nBeta - Radius * nRadGain),
                                    (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                            }
                        }
                    }
                }
                else
                {
                    if (gain.Visible)
                    {
                        if (gain.Highlight == true)
                        {
                            e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                    Settings.Default.WidthGainCircles + 2),
                                (float)(iRadius * nAlpha - Radius * nRadGain),
                                (float)(iRadius * nBeta - Radius * nRadGain),
                                (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                        }
                        else
                        {
                            e.Graphics.DrawArc(new Pen(Settings.Default.ColorGainCircles,
                                    Settings.Default.WidthGainCircles),
                                (float)(iRadius * nAlpha - Radius * nRadGain),
                                (float)(iRadius * nBeta - Radius * nRadGain),
                                (float)(2 * Radius * nRadGain), (float)(2 * Radius * nRadGain), 0, 360);
                        }
                    }
                }

                // The counter increments for every entry, so printed labels carry the same numbers
                // as on screen.
                var aBrush = new SolidBrush(Settings.Default.ColorGainCircles);
                iGain++;
                var numbering = "G" + iGain.ToString(CultureInfo.InvariantCulture);
                // The font is scaled from the control's Width and Height, not from the page size.
                var drawFont = new Font("Arial", Math.Max(Math.Min(Width, Height) / 80, 1));
                oRealsize = e.Graphics.MeasureString(
                    String.Format(CultureInfo.CurrentCulture, "1{0}", CArrayList.Noise.Count),
                    drawFont, q_space);
                oRealsize.Width += 5;


                // A printed label needs all three: a visible entry, the circle-label setting on,
                // and print flag 12 set.
                if (gain.Visible && CSettings.GetCirclesLabels() && SmithGlobals.PrinterArray[12])
                {
                    e.Graphics.DrawString(numbering, drawFont, aBrush, (int)(Radius * nAlpha),
                        (int)(Radius * (nBeta + nRadGain)));
                }
            }
        }

        /// <summary>
        /// For each value in CArrayList.VSWR, draws a circle centred on the origin on both the
        /// paint Graphics and gImage, then a "VSWR =" label near its top. The circle radius comes
        /// from iRadius1, while the label height comes from radiusSmith.
        /// </summary>
        internal void DrawConstantVswrCircles(PaintEventArgs e, double radiusSmith, Graphics gImage)
        {
            var v_rectangle = new Rectangle();
            var q_space = 200;
            var oRealsize = new SizeF();

            // draw vswr circles
            // draw vswr data to circles
            foreach (var vswrText in CArrayList.VSWR)
            {
                // Each value is parsed with the invariant culture and mapped to |(1 − s)/(1 + s)|,
                // then scaled by iRadius1 and truncated to an int. For example, s = 3 gives 0.5, a
                // half-radius circle. Because of the absolute value, s = 0.5 and s = 2 both give
                // 1/3 and draw the same circle.
                float vswrStepSize =
                    (int)(iRadius1 * Math.Abs((1 - Convert.ToDouble(vswrText.ToString(),
                          NumberFormatInfo.InvariantInfo)) /
                                              (1 + Convert.ToDouble(vswrText.ToString(),
                                                   NumberFormatInfo.InvariantInfo))));
                // VSWR 1, or any ratio that truncates to 0 pixels, is drawn as a 1-pixel circle so
                // it still shows.
                if (vswrStepSize == 0) vswrStepSize = 1;

                // A box from −r to +r on both axes makes the circle concentric with the Graphics
                // origin.
                e.Graphics.DrawArc(new Pen(Settings.Default.ColorVSWRCircles,
                        Settings.Default.WidthVSWRCircles),
                    -vswrStepSize, -vswrStepSize, 2f * vswrStepSize, 2f * vswrStepSize, 0, 360);

                // The same circle is drawn on gImage.
                gImage.DrawArc(new Pen(Settings.Default.ColorVSWRCircles,
                        Settings.Default.WidthVSWRCircles),
                    -vswrStepSize, -vswrStepSize, 2f * vswrStepSize, 2f * vswrStepSize, 0, 360);

                // A font and brush are made per value and disposed at the end of each iteration.
                var drawFont = new Font("Arial", Math.Max(Math.Min(Width, Height) / 80, 1));
                var stringbrush = new SolidBrush(Settings.Default.ColorVSWRCircles);


                // Only the screen label and the white backing boxes depend on the circle-label
                // setting.
                if (CSettings.GetCirclesLabels())
                {
                    // The text is measured to size a white backing box. The extra 5 units of width
                    // give a margin past the text.
                    oRealsize = e.Graphics.MeasureString(
                        String.Format(CultureInfo.CurrentCulture, "VSWR ={0}", vswrText),
                        drawFont, q_space);
                    oRealsize.Width += 5;
                    // The box starts at x = −10 and y = −(radiusSmith·ratio + font height/2), with
                    // the height halved in integer division. For example, radiusSmith = 200, VSWR
                    // 2 and a font height of 11 give −(66.67 + 5), truncated to −71.
                    v_rectangle = new Rectangle(-10,
                        (int)(-(radiusSmith * Math.Abs((1 -
                                                        Convert.ToDouble(vswrText.ToString(),
                                                            NumberFormatInfo.InvariantInfo)) /
                                                       (1 + Convert.ToDouble(
                                                            vswrText.ToString(),
                                                            NumberFormatInfo.InvariantInfo))) + drawFont.Height / 2)),
                        (int)Math.Floor(oRealsize.Width),
                        (int)Math.Floor(oRealsize.Height));

                    // The white fill sits under the text on both targets, so the circle line does
                    // not run through the label.
                    e.Graphics.FillRectangle(Brushes.White, v_rectangle);
                    gImage.FillRectangle(Brushes.White, v_rectangle);
                    // The text is drawn at the same point as the box's top-left corner.
                    e.Graphics.DrawString("VSWR =" + vswrText, drawFont, stringbrush, -10,
                        (int)(-(radiusSmith * Math.Abs((1 -
                                                        Convert.ToDouble(vswrText.ToString(),
                                                            NumberFormatInfo.InvariantInfo)) /
                                                       (1 + Convert.ToDouble(
                                                            vswrText.ToString(),
                                                            NumberFormatInfo.InvariantInfo))) + drawFont.Height / 2)));
                }

                // gImage gets the label on every pass, even with circle labels turned off. In that
                // case it has no white backing box.
                gImage.DrawString("VSWR =" + vswrText, drawFont, stringbrush, -10, (int)(-(radiusSmith *
                                                                                           Math.Abs((1 -
                                                                                                     Convert
                                                                                                        .ToDouble(
                                                                                                            vswrText
                                                                                                               .ToString(),
                                                                                                            NumberFormatInfo
                                                                                                                .InvariantInfo
                                                                                                        )) /
                                                                                                    (1 + Convert
                                                                                                         .ToDouble(
                                                                                                             vswrText
                                                                                                                .ToString(),
                                                                                                             NumberFormatInfo
                                                                                                                 .InvariantInfo
                                                                                                         ))) +
                                                                                       drawFont.Height / 2)));

                stringbrush.Dispose();
                drawFont.Dispose();
            }
        }

        /// <summary>
        /// Printer counterpart of DrawConstantVswrCircles. It draws only on the page, only when
        /// print flag 8 is set, and handles labels in two stages: bLabeling decides whether they
        /// are prepared, and the label setting plus print flag 12 decide whether they are drawn.
        /// </summary>
        internal void DrawConstantVswrCirclesToPrinter(PrintPageEventArgs e, double radiusSmith, bool bLabeling)
        {
            // With flag 8 clear, nothing is printed for VSWR, labels included.
            if (SmithGlobals.PrinterArray[8])
            {
                var v_rectangle = new Rectangle();
                var q_space = 200;
                var oRealsize = new SizeF();

                // draw vswr circles
                // draw vswr data to circles
                foreach (var vswrText in CArrayList.VSWR)
                {
                    // Same radius mapping as on screen: |(1 − s)/(1 + s)| times iRadius1,
                    // truncated.
                    float vswrStepSize =
                        (int)(iRadius1 * Math.Abs((1 - Convert.ToDouble(vswrText.ToString(),
                              NumberFormatInfo.InvariantInfo)) /
                                                  (1 + Convert.ToDouble(vswrText.ToString(),
                                                       NumberFormatInfo.InvariantInfo))));
                    // A ratio that truncates to 0 pixels still prints as a 1-pixel circle.
                    if (vswrStepSize == 0) vswrStepSize = 1;

                    e.Graphics.DrawArc(new Pen(Settings.Default.ColorVSWRCircles,
                            Settings.Default.WidthVSWRCircles),
                        -vswrStepSize, -vswrStepSize, 2f * vswrStepSize, 2f * vswrStepSize, 0, 360);

                    
                    // When bLabeling is false, the label setting and flag 12 are never consulted.
                    if (bLabeling)
                    {
                        var drawFont = new Font("Arial", Math.Max(Math.Min(Width, Height) / 80, 1));
                        var stringbrush = new SolidBrush(Settings.Default.ColorVSWRCircles);


                        oRealsize = e.Graphics.MeasureString(
                            String.Format(CultureInfo.CurrentCulture, "VSWR ={0}", vswrText),
                            drawFont, q_space);
                        oRealsize.Width += 5;
                        // The box is positioned exactly as on screen, with x = −10 and its top
                        // half a font height above the circle's top at radiusSmith scale.
                        v_rectangle = new Rectangle(-10,
                            (int)(-(radiusSmith * Math.Abs((1 -
                                                            Convert.ToDouble(vswrText.ToString(),
                                                                NumberFormatInfo.InvariantInfo)) /
                                                           (1 + Convert.ToDouble(
                                                                vswrText.ToString(),
                                                                NumberFormatInfo.InvariantInfo))) +
                                   drawFont.Height / 2)),
                            (int)Math.Floor(oRealsize.Width),
                            (int)Math.Floor(oRealsize.Height));

                        // Both the circle-label setting and print flag 12 are needed before the
                        // backing box and text reach the page.
                        if (CSettings.GetCirclesLabels() && SmithGlobals.PrinterArray[12])
                        {
                            e.Graphics.FillRectangle(Brushes.White, v_rectangle);
                            e.Graphics.DrawString("VSWR =" + vswrText, drawFont, stringbrush, -10,
                                (int)(-(radiusSmith * Math.Abs((1 -
                                                                Convert.ToDouble(vswrText.ToString(),
                                                                    NumberFormatInfo.InvariantInfo)) /
                                                               (1 + Convert.ToDouble(
                                                                    vswrText.ToString(),
                                                                    NumberFormatInfo.InvariantInfo))) +
                                       drawFont.Height / 2)));
                        }
                    }
                }
            }
        }
    }
}
