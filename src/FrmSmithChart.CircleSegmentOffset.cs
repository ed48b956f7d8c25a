/*
 * Draws Smith chart arcs and sweep markers onto two surfaces at once: a device surface and the
 * Graphics passed as gImage, so every stroke lands in both places. Callers pass chart coordinates
 * to the two offset wrappers. These shift the points by an origin and flip the y axis before
 * handing off to the printer or screen arc routine. The printer routine turns the begin and end
 * points into GDI+ start and sweep angles. It then runs at most one branch: one picked by
 * component code, or, for code 0 while TempCyrcle.Exist is set, one picked by
 * ActualPart.ActualElement, each with its own sweep rule and pen. DrawSweepDatapoints reads
 * CArrayList.SweepDatapoint twice, first for circles and labels and then for a connecting
 * polyline, and leaves the last polyline point in OldPointfU and OldPointfV.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmithChart
{
public

    partial class FrmSmithChart : Form
{
    /// <summary>Arc kinds drawn on the printer; the values are the element codes the screen drawing tests.</summary>
    enum Component { err = 0, Serie = 2, Parallel = 3, shuntR = 4, phiTrans = 5, refLine = 6, TransInEl = 7, transVSWR = 8, NoiseImpInterpol = 9, transLineInShuntStub = 20, modRet = 30 }

    /// <summary>The element being placed, as ActualPart.ActualElement holds it.</summary>
    enum ElementProp { Series = 2, Parallel = 3, ShuntR = 4, phi = 5, ZRef = 6, Theta = 7, Rho = 8, RefImpedance = 9, TransStubLine = 20, S3PToRn = 30 }

    /// <summary>
    /// Works in device pixels with y pointing down, so angles follow GDI+: degrees are measured
    /// clockwise from the positive x axis, and a positive sweep runs clockwise on the page. The
    /// bounding square is anchored at center minus radius and is 2·|iRadius|+1 wide. iRadius must
    /// be nonzero, because every coordinate offset is divided by it.
    /// </summary>
    private static void CyrcleSegmentToPrinter(int component, System.Drawing.Printing.PrintPageEventArgs e, int iCenterX, int iCenterY, int iBeginX, int iBeginY, int iEndX, int iEndY, int iRadius,
        Graphics gImage)
    {
        double actualAngle;
        // Start angle of the begin point, in (−180, 180]. Dividing both Atan2 arguments by a
        // positive radius leaves the result unchanged. Example: a begin point 10 px right of and
        // 10 px below the center gives 45.
        actualAngle = Math.Atan2((iBeginY - iCenterY) / (double)iRadius, (iBeginX - iCenterX) / (double)iRadius) / Math.PI * 180;
        double endAngle;
        endAngle = Math.Atan2((iEndY - iCenterY) / (double)iRadius, (iEndX - iCenterX) / (double)iRadius) / Math.PI * 180;
        double sweepAngle;
        // Signed shortest turn from begin to end. The numerator is r²·sin(θb−θe) and the
        // denominator r²·cos(θb−θe), so Atan2 yields θb−θe, and dividing by −π flips it to θe−θb
        // in degrees, wrapped into (−180, 180]. Example: begin at 0° and end at 90° give +90, a
        // quarter turn clockwise.
        sweepAngle = Math.Atan2((iBeginY - iCenterY) / (double)iRadius * (iEndX - iCenterX) / (double)iRadius - (iBeginX - iCenterX) / (double)iRadius * (iEndY - iCenterY) / (double)iRadius,
                           (iBeginX - iCenterX) / (double)iRadius * (iEndX - iCenterX) / (double)iRadius + (iBeginY - iCenterY) / (double)iRadius * (iEndY - iCenterY) / (double)iRadius) / -Math.PI * 180;

        // The temporary Series arc ignores the end point: its sweep always finishes at angle 0
        // (−360 is the same direction) and runs counterclockwise. Example: a start of −30 gives a
        // sweep of −330, and a start of 45 gives −45.
        if (TempCyrcle.Exist && (component == (int)Component.err) && (ActualPart.ActualElement == (int)ElementProp.Series))
        {
            if (actualAngle < 0)
            {
                sweepAngle = -360 - actualAngle;
            }
            else
            {
                sweepAngle = -actualAngle;
            }

            Pen tpen11 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines);
            // Each branch draws the identical arc on the print page and on gImage, so both outputs
            // carry the same geometry.
            e.Graphics.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            tpen11.Dispose();
        }

        // The committed Series arc keeps the real end point but forces a counterclockwise
        // (non-positive) sweep. A positive shortest turn is replaced by its complement, so +90
        // becomes −270. Zero and negative sweeps pass through unchanged.
        if (component == (int)Component.Serie)
        {
            if (sweepAngle > 0)
            {
                sweepAngle = -360 + sweepAngle;
            }
            Pen e11 = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
            e.Graphics.DrawArc(e11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(e11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            e11.Dispose();
        }

        // Temporary Parallel arc: when the end angle is negative (end above the x axis), the raw
        // difference endAngle − actualAngle replaces the wrapped shortest turn. Example: start 150
        // and end −150 give −300 instead of the shortest +60. For an end at or below the axis, the
        // shortest turn is kept.
        if (TempCyrcle.Exist && (component == (int)Component.err) && (ActualPart.ActualElement == (int)ElementProp.Parallel))
        {
            if (endAngle < 0)
            {
                sweepAngle = -actualAngle + endAngle;
            }
            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines), iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle, (float)sweepAngle);
            gImage.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines), iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle, (float)sweepAngle);
        }

        // The committed Parallel arc uses the same forced-negative rule as Series: +40 becomes
        // −320.
        if (component == (int)Component.Parallel)
        {
            if (sweepAngle > 0)
            {
                sweepAngle = -360 + sweepAngle;
            }
            Pen e12 = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
            e.Graphics.DrawArc(e12, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);

            gImage.DrawArc(e12, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            e12.Dispose();
        }

        // The temporary ShuntR arc runs clockwise from the begin point to angle 0 and ignores the
        // end point. Example: a start of −30 gives +30, and a start of 45 gives +315, ending at
        // 360.
        if (TempCyrcle.Exist && component == (int)Component.err && (ActualPart.ActualElement == (int)ElementProp.ShuntR))
        {
            if (actualAngle < 0)
            {
                sweepAngle = -actualAngle;
            }
            else
            {
                sweepAngle = 360 - actualAngle;
            }
            Pen tpen11 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines);
            e.Graphics.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            tpen11.Dispose();
        }

        // The committed ShuntR arc uses the forced-negative sweep rule, as Series does.
        if (component == (int)Component.shuntR)
        {
            if (sweepAngle > 0)
            {
                sweepAngle = -360 + sweepAngle;
            }
            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines), iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            gImage.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines), iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
        }

        // Temporary phi arc: for a start at or below the x axis (angle ≥ 0), the sweep becomes
        // −actualAngle − endAngle. Example: start 20 and end 10 give −30. For a negative start the
        // wrapped shortest turn is kept.
        if (TempCyrcle.Exist && component == (int)Component.err && (ActualPart.ActualElement == (int)ElementProp.phi))
        {
            if (actualAngle >= 0)
            {
                sweepAngle = -actualAngle - endAngle;
            }
            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines), iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            gImage.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines), iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
        }

        // The committed phiTrans arc uses the forced-negative sweep rule, as Series does.
        if (component == (int)Component.phiTrans)
        {
            if (sweepAngle > 0)
            {
                sweepAngle = -360 + sweepAngle;
            }
            Pen e14 = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
            e.Graphics.DrawArc(e14, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(e14, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            e14.Dispose();
        }

        // The temporary ZRef arc draws the wrapped shortest turn unchanged, so it never spans more
        // than half the circle.
        if (TempCyrcle.Exist && (component == (int)Component.err) && (ActualPart.ActualElement == (int)ElementProp.ZRef))
        {
            Pen tpen11 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines);
            e.Graphics.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            tpen11.Dispose();
        }

        // The refLine arc also draws the unmodified shortest turn in either direction.
        if (component == (int)Component.refLine)
        {
            Pen e16 = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
            e.Graphics.DrawArc(e16, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(e16, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            e16.Dispose();
        }

        // The temporary Theta arc applies the same forced-negative rule as committed Series, so it
        // always runs counterclockwise to the real end point.
        if (TempCyrcle.Exist && (component == (int)Component.err) && (ActualPart.ActualElement == (int)ElementProp.Theta))
        {
            if (sweepAngle > 0)
            {
                sweepAngle = -360 + sweepAngle;
            }
            Pen tpen11 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines);
            e.Graphics.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            tpen11.Dispose();
        }

        // The TransInEl arc keeps the unmodified shortest turn.
        if (component == (int)Component.TransInEl)
        {
            Pen e15 = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
            e.Graphics.DrawArc(e15, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(e15, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            e15.Dispose();
        }

        // The temporary TransStubLine arc keeps the unmodified shortest turn.
        if (TempCyrcle.Exist && (component == (int)Component.err) && (ActualPart.ActualElement == (int)ElementProp.TransStubLine))
        {
            Pen tpen11 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines);
            e.Graphics.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            tpen11.Dispose();
        }

        // The transLineInShuntStub arc keeps the unmodified shortest turn.
        if (component == (int)Component.transLineInShuntStub)
        {
            Pen e17 = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
            e.Graphics.DrawArc(e17, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(e17, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            e17.Dispose();
        }

        if (TempCyrcle.Exist && (component == (int)Component.err) && (ActualPart.ActualElement == (int)ElementProp.Rho))
        {
            Pen tpen10 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines);
            e.Graphics.DrawLine(tpen10, ActualPart.MiddleX + 10, ActualPart.Radius2 + 10, ActualPart.MiddleX, ActualPart.Radius2);
            e.Graphics.DrawLine(tpen10, ActualPart.MiddleX + 10, ActualPart.Radius2 - 10, ActualPart.MiddleX, ActualPart.Radius2);
            e.Graphics.DrawLine(tpen10, ActualPart.MiddleX - 10, -ActualPart.Radius2 + 10, ActualPart.MiddleX, -ActualPart.Radius2);
            e.Graphics.DrawLine(tpen10, ActualPart.MiddleX - 10, -ActualPart.Radius2 - 10, ActualPart.MiddleX, -ActualPart.Radius2);
            tpen10.Dispose();

            Pen tpen11 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines);
            // A 360° sweep closes the circle whatever the start angle, so the end point plays no
            // part here.
            e.Graphics.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle, 360);
            gImage.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle, 360);
            tpen11.Dispose();
        }

        // Rebuilds the three angles from the parameters, then replaces the sweep with a
        // counterclockwise run from begin to end that may exceed half a turn.
        if (component == (int)Component.transVSWR)
        {
            actualAngle = Math.Atan2((iBeginY - iCenterY) / (double)iRadius, (iBeginX - iCenterX) / (double)iRadius) / Math.PI * 180;
            endAngle = Math.Atan2((iEndY - iCenterY) / (double)iRadius, (iEndX - iCenterX) / (double)iRadius) / Math.PI * 180;
            sweepAngle = Math.Atan2((iBeginY - iCenterY) / (double)iRadius * (iEndX - iCenterX) / (double)iRadius - (iBeginX - iCenterX) / (double)iRadius * (iEndY - iCenterY) / (double)iRadius,
                                           (iBeginX - iCenterX) / (double)iRadius * (iEndX - iCenterX) / (double)iRadius + (iBeginY - iCenterY) / (double)iRadius * (iEndY - iCenterY) / (double)iRadius) /
                             -Math.PI * 180;
            // The result is never positive. Example: start −30 and end 60 give 60 − 360 + 30 =
            // −270, and start 60 and end −30 give −90. Equal angles give 0, which draws nothing
            // visible.
            if (actualAngle < endAngle)
            {
                sweepAngle = endAngle - 360 - actualAngle;
            }
            else
            {
                sweepAngle = -(actualAngle - endAngle);
            }
            Pen e18 = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
            e.Graphics.DrawArc(e18, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(e18, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            e18.Dispose();
        }

        // The temporary RefImpedance marker draws the same V shapes as Rho, again only on the
        // page, followed by a full circle.
        if (TempCyrcle.Exist && component == (int)Component.err && (ActualPart.ActualElement == (int)ElementProp.RefImpedance))
        {
            Pen tpen10 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines);
            e.Graphics.DrawLine(tpen10, ActualPart.MiddleX + 10, ActualPart.Radius2 + 10, ActualPart.MiddleX, ActualPart.Radius2);
            e.Graphics.DrawLine(tpen10, ActualPart.MiddleX + 10, ActualPart.Radius2 - 10, ActualPart.MiddleX, ActualPart.Radius2);
            e.Graphics.DrawLine(tpen10, ActualPart.MiddleX - 10, -ActualPart.Radius2 + 10, ActualPart.MiddleX, -ActualPart.Radius2);
            e.Graphics.DrawLine(tpen10, ActualPart.MiddleX - 10, -ActualPart.Radius2 - 10, ActualPart.MiddleX, -ActualPart.Radius2);
            tpen10.Dispose();

            Pen tpen11 = new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines);
            e.Graphics.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle, 360);
            gImage.DrawArc(tpen11, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle, 360);
            tpen11.Dispose();
        }

        // The NoiseImpInterpol arc uses the same counterclockwise begin-to-end rule as transVSWR.
        // Example: start 10 and end 100 give −270.
        if (component == (int)Component.NoiseImpInterpol)
        {
            actualAngle = Math.Atan2((iBeginY - iCenterY) / (double)iRadius, (iBeginX - iCenterX) / (double)iRadius) / Math.PI * 180;
            endAngle = Math.Atan2((iEndY - iCenterY) / (double)iRadius, (iEndX - iCenterX) / (double)iRadius) / Math.PI * 180;
            sweepAngle = Math.Atan2((iBeginY - iCenterY) / (double)iRadius * (iEndX - iCenterX) / (double)iRadius - (iBeginX - iCenterX) / (double)iRadius * (iEndY - iCenterY) / (double)iRadius,
                                    (iBeginX - iCenterX) / (double)iRadius * (iEndX - iCenterX) / (double)iRadius + (iBeginY - iCenterY) / (double)iRadius * (iEndY - iCenterY) / (double)iRadius) /
                             -Math.PI * 180;
            if (actualAngle < endAngle)
            {
                sweepAngle = endAngle - 360 - actualAngle;
            }
            else
            {
                sweepAngle = -(actualAngle - endAngle);
            }

            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines), iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines), iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
        }

        // The temporary S3PToRn marker mirrors the Rho shapes: it closes on (MiddleX, Radius2)
        // from the left and on (MiddleX, −Radius2) from the right. Its full circle starts at 0°
        // rather than at the begin angle.
        if (TempCyrcle.Exist && component == (int)Component.err && (ActualPart.ActualElement == (int)ElementProp.S3PToRn))
        {
            e.Graphics.DrawLine(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines), ActualPart.MiddleX - 10, ActualPart.Radius2 + 10, ActualPart.MiddleX, ActualPart.Radius2);
            e.Graphics.DrawLine(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines), ActualPart.MiddleX - 10, ActualPart.Radius2 - 10, ActualPart.MiddleX, ActualPart.Radius2);
            e.Graphics.DrawLine(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines), ActualPart.MiddleX + 10, -ActualPart.Radius2 + 10, ActualPart.MiddleX, -ActualPart.Radius2);
            e.Graphics.DrawLine(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines), ActualPart.MiddleX + 10, -ActualPart.Radius2 - 10, ActualPart.MiddleX, -ActualPart.Radius2);

            e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines),
                               iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 0, 360);
            gImage.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorTemporaryLines, Smith_Chart.Settings.Default.WidthTemporaryLines),
                           iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 0, 360);
        }

        // The modRet arc runs clockwise from begin to end, so its sweep is never negative.
        if (component == (int)Component.modRet)
        {
            actualAngle = Math.Atan2((iBeginY - iCenterY) / (double)iRadius, (iBeginX - iCenterX) / (double)iRadius) / Math.PI * 180;
            endAngle = Math.Atan2((iEndY - iCenterY) / (double)iRadius, (iEndX - iCenterX) / (double)iRadius) / Math.PI * 180;
            sweepAngle = Math.Atan2((iBeginY - iCenterY) / (double)iRadius * (iEndX - iCenterX) / (double)iRadius - (iBeginX - iCenterX) / (double)iRadius * (iEndY - iCenterY) / (double)iRadius,
                                           (iBeginX - iCenterX) / (double)iRadius * (iEndX - iCenterX) / (double)iRadius + (iBeginY - iCenterY) / (double)iRadius * (iEndY - iCenterY) / (double)iRadius) /
                             -Math.PI * 180;
            // Example: start 60 and end −30 give −30 + 360 − 60 = 270, and start −30 and end 60
            // give 90. Equal angles give 0.
            if (actualAngle > endAngle)
            {
                sweepAngle = endAngle + 360 - actualAngle;
            }
            else
            {
                sweepAngle = -(actualAngle - endAngle);
            }
            Pen e20 = new Pen(Smith_Chart.Settings.Default.ColorElementLines, Smith_Chart.Settings.Default.WidthElementLines);
            e.Graphics.DrawArc(e20, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                               (float)sweepAngle);
            gImage.DrawArc(e20, iCenterX - iRadius, iCenterY - iRadius, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, 2 * (float)Math.Sqrt(iRadius * iRadius) + 1, (float)actualAngle,
                           (float)sweepAngle);
            e20.Dispose();
        }
    }

    /// <summary>
    /// Converts chart coordinates, where y grows upward from the chart origin, into device pixels.
    /// x is shifted by iOffsetX and y becomes iOffsetY − y, so the chart origin lands at (iOffsetX,
    /// iOffsetY). Example: with offset (400, 300), the point (100, 50) becomes (500, 250). The
    /// radius passes through unchanged, and the argument order moves it from before the begin point
    /// to after the end point.
    /// </summary>
    private static void CyrcleSegmentOffset(int component, PaintEventArgs e, int iCenterX, int iCenterY, int iRadius, int iBeginX, int iBeginY, int iEndX, int iEndY, int iOffsetX, int iOffsetY, Graphics gImage)
    {
        CyrcleSegment(component, e, iCenterX + iOffsetX, iOffsetY - iCenterY, iOffsetX + iBeginX, iOffsetY - iBeginY, iOffsetX + iEndX, iOffsetY - iEndY, iRadius, gImage);
    }

    /// <summary>
    /// Applies the same shift and y flip as CyrcleSegmentOffset, but routes the result to the
    /// printer routine.
    /// </summary>
    private static void CyrcleSegmentOffsetToPrinter(int component, System.Drawing.Printing.PrintPageEventArgs e, int iCenterX, int iCenterY, int iRadius, int iBeginX, int iBeginY, int iEndX, int iEndY, int iOffsetX, int iOffsetY, Graphics gImage)
    {
        CyrcleSegmentToPrinter(component, e, iCenterX + iOffsetX, iOffsetY - iCenterY, iOffsetX + iBeginX, iOffsetY - iBeginY, iOffsetX + iEndX, iOffsetY - iEndY, iRadius, gImage);
    }

    /// <summary>
    /// Draws one marker circle, and an optional "SP n" label, at every sweep datapoint,
    /// highlighting the selected one. It then joins consecutive points with line segments. Each
    /// stroke goes to both e.Graphics and gImage.
    /// </summary>
    private void DrawSweepDatapoints(PaintEventArgs e, int fRadius1, Graphics gImage)
    {
        float fUValue, fVValue;
        var n = 0;
        var nn = 0;
        System.Drawing.SizeF drawSize;
        drawSize = new System.Drawing.SizeF();
        Brush textBrush = Brushes.Green;
        System.Drawing.Rectangle textRect;
        textRect = new System.Drawing.Rectangle();
        foreach (Datapoint dp in CArrayList.SweepDatapoint)
        {
            // Resistance and reactance are normalized by Element.Z0 before mapping and scaled by
            // fRadius1. Here U receives +X/Z0 while V receives −X/Z0, whereas the polyline below
            // passes −X/Z0 to both.
            fUValue = (float)SmithMath.U(dp.R / Element.Z0, dp.X / Element.Z0) * fRadius1;
            fVValue = (float)SmithMath.V(dp.R / Element.Z0, -dp.X / Element.Z0) * fRadius1;
            // SelectedDataForSweep counts from 1, and 0 means nothing is selected, so the
            // highlighted point sits at index selection − 1. Example: a selection of 3 marks the
            // point where nn == 2, drawing it with a red pen two units wider than normal.
            if (nn == SmithGlobals.SelectedDataForSweep - 1 && SmithGlobals.SelectedDataForSweep != 0)
            {
                // The marker radius is fRadius1 / 100 in integer division, so a chart radius below
                // 100 gives a radius of 0.
                SC.Cyrcle(e, gImage, new Pen(Brushes.Red, Smith_Chart.Settings.Default.WidthSweeppointCircles + 2), (int)fUValue, (int)fVValue, fRadius1 / 100);
            }
            else
            {
                SC.Cyrcle(e, gImage, new Pen(Smith_Chart.Settings.Default.ColorSweeppointCircles, Smith_Chart.Settings.Default.WidthSweeppointCircles), (int)fUValue, (int)fVValue, fRadius1 / 100);
            }

            // nn advances for every point whether or not labels are on, so highlighting stays
            // aligned with list order.
            nn++;
            if (Smith_Chart.Settings.Default.cbLabelSPOnOff)
            {
                var w = 200;
                var myScreenWidth = Width;
                var myScreenHeight = Height;
                // Font size scales with the form: min(Width, Height) / 80, truncated and clamped
                // to at least 1. Example: a 1024×768 form gives 768 / 80 = 9.
                Font drawFont = new Font("Arial", Math.Max((int)Math.Min(myScreenWidth, myScreenHeight) / 80, 1));
                // The label box is sized from a padded placeholder measured with a 200 px wrap
                // width, then widened by 50. Its top-left corner sits on the datapoint.
                drawSize = e.Graphics.MeasureString("SP           ", drawFont, w);

                drawSize.Width += 50;

                textRect = new System.Drawing.Rectangle((int)fUValue, (int)fVValue, (int)Math.Floor(drawSize.Width), (int)Math.Floor(drawSize.Height));

                // Labels show IndexOfDP + 1, so the first datapoint reads "SP 1". The number is
                // formatted with the current culture.
                e.Graphics.DrawString("SP " + (dp.IndexOfDP + 1).ToString(System.Globalization.CultureInfo.CurrentCulture), drawFont, textBrush, textRect);
                gImage.DrawString("SP " + (dp.IndexOfDP + 1).ToString(System.Globalization.CultureInfo.CurrentCulture), drawFont, textBrush, textRect);
            }
        }

        // Element 0 seeds the polyline, so the list must hold at least one datapoint. The segments
        // use SC.Radius as their scale rather than fRadius1.
        var grenzendDP = (Datapoint)CArrayList.SweepDatapoint[0];
        fUValue = (float)(SmithMath.U(grenzendDP.R / Element.Z0, -grenzendDP.X / Element.Z0) * SC.Radius);
        fVValue = (float)(SmithMath.V(grenzendDP.R / Element.Z0, -grenzendDP.X / Element.Z0) * SC.Radius);
        OldPointfU = fUValue;
        OldPointfV = fVValue;
        foreach (Datapoint dp in CArrayList.SweepDatapoint)
        {
            // n skips the first point, which already seeded OldPointfU and OldPointfV. Each later
            // point adds one segment from its predecessor, so k points give k − 1 segments.
            if (n > 0)
            {
                fUValue = (float)(SmithMath.U(dp.R / Element.Z0, -dp.X / Element.Z0) * SC.Radius);
                fVValue = (float)(SmithMath.V(dp.R / Element.Z0, -dp.X / Element.Z0) * SC.Radius);

                e.Graphics.DrawLine(new Pen(Smith_Chart.Settings.Default.ColorSweepLines, Smith_Chart.Settings.Default.WidthSweeppointLines), OldPointfU, OldPointfV, fUValue, fVValue);
                gImage.DrawLine(new Pen(Smith_Chart.Settings.Default.ColorSweepLines, Smith_Chart.Settings.Default.WidthSweeppointLines), OldPointfU, OldPointfV, fUValue, fVValue);
                // Carrying the current point forward chains the segments. After the loop, the
                // fields hold the last datapoint's position.
                OldPointfU = fUValue;
                OldPointfV = fVValue;
            }
            n++;
        }
    }
}
}
