/*
 * Draws one circular arc, or for a preview a full circle with small chevron marks, on two
 * surfaces: the paint event's Graphics and a second Graphics passed as gImage. The begin and end
 * points, taken relative to the circle's center, become angles in degrees. The component code, or
 * for code 0 the value of ActualPart.ActualElement while TempCyrcle.Exist is set, then picks the
 * start angle and the signed sweep. Preview calls draw with the temporary line color and width
 * from Settings.Default, and other calls with the element line color and width. The branch
 * conditions exclude one another, so one call draws at most one shape.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Smith_Chart;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace SmithChart
{
    public partial class FrmSmithChart : Form
    {
        /// <summary>
        /// Results go only to e.Graphics and gImage; nothing is returned or stored. Any branch that
        /// draws reads e.Graphics and gImage, so both must be non-null then. iRadius must be
        /// positive: both atan2 arguments are divided by it, which leaves the angle unchanged only
        /// for a positive value. The bounding square is 2*|iRadius|+1 wide, so radius 100 around
        /// (300, 200) gives a 201-unit square from (200, 100). Component codes other than 2 to 9,
        /// 20 and 30, or 0 with no matching preview element, draw nothing.
        /// </summary>
        static void CyrcleSegment(int component, PaintEventArgs e, int iCenterX, int iCenterY, int iBeginX,
            int iBeginY, int iEndX, int iEndY, int iRadius, Graphics gImage)
        {
            // Angle of the begin point around the center, in (-180, 180]. In default GDI+
            // coordinates y grows downward, so this angle runs clockwise on screen, the same
            // convention DrawArc uses for its start angle. A point straight above the center gives
            // -90 and one straight below gives 90.
            double startAngle = Math.Atan2((double)(iBeginY - iCenterY) / (double)iRadius,
                                            (double)(iBeginX - iCenterX) / (double)iRadius) / Math.PI * 180;

            // endAngle is read only by the previews for elements 3 and 5 and by components 8, 9
            // and 30.
            double endAngle = Math.Atan2((double)(iEndY - iCenterY) / (double)iRadius,
                                            (double)(iEndX - iCenterX) / (double)iRadius) / Math.PI * 180;

            // Signed shorter turn from begin to end, in degrees within [-180, 180]. The numerator
            // is the negated cross product of the two center-relative vectors and the denominator
            // their dot product; dividing by -PI undoes that negation. Begin 30 and end 100 give
            // 70, and begin 170 and end -170 give 20, not -340. Points in the same direction give
            // 0. Branches with no rule of their own draw with this value unchanged.
            double sweepAngle = Math.Atan2((double)(iBeginY - iCenterY) / (double)iRadius * (iEndX - iCenterX) / iRadius -
                        (double)(iBeginX - iCenterX) / (double)iRadius * (iEndY - iCenterY) / iRadius,
                        (double)(iBeginX - iCenterX) / (double)iRadius * (iEndX - iCenterX) / iRadius +
                        (double)(iBeginY - iCenterY) / (double)iRadius * (iEndY - iCenterY) / iRadius) / -Math.PI * 180;

            // Preview branch: component 0 leaves the choice of shape to ActualPart.ActualElement
            // and draws only while TempCyrcle.Exist is set. This rule ignores the end point and
            // always stops at angle 0, level with the center on its right, turning
            // counterclockwise on screen. A begin angle of exactly 0 gives a sweep of 0.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 2)
            {
                // start -90 gives -270 and start 90 gives -90; both stop at 0 or -360, the same point.
                if (startAngle < 0)
                    sweepAngle = -360 - startAngle;
                else
                    sweepAngle = -startAngle;

                // This pen serves both DrawArc calls below, so it must stay undisposed until the
                // second one has run.
                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines);

                // DrawArc measures startAngle clockwise from the positive x-axis; a negative sweep
                // turns counterclockwise.
                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);

                // gImage gets the same arc with the same arguments, so both surfaces match.
                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // Final drawing for components 2 to 5 follows one rule: the shorter turn is moved into
            // (-360, 0], so the arc always turns counterclockwise on screen from begin to end.
            if (component == 2)
            {
                // Begin 30 and end 100 give a shorter turn of 70, which becomes -290, the long way
                // round. Begin 100 and end 30 give -70, which stays. Points in the same direction
                // keep 0.
                if (sweepAngle > 0)
                    sweepAngle = -360 + sweepAngle;

                // Final arcs use the element color and width, which sets them apart from the
                // temporary preview lines.
                Pen penCyrcle = new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // This preview keeps the short sweep unless the end lies above the center (negative
            // angle); then it uses end-start directly. For example, start 20 and end -40 give -60.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 3)
            {
                // When the shorter turn would cross angle 180, this instead goes the long way:
                // begin 150 and end -150 give -300 rather than +60. With both angles negative it
                // matches the shorter turn, for example begin -20 and end -100 give -80.
                if (endAngle < 0)
                    sweepAngle = -startAngle + endAngle;

                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // Components 3, 4 and 5 repeat the component 2 rule, each in its own block. A change
            // meant for all of them has to be made in each block.
            if (component == 3)
            {
                if (sweepAngle > 0)
                    sweepAngle = -360 + sweepAngle;

                Pen penCyrcle = new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                  2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // This preview mirrors element 2. It also ignores the end point and stops at angle 0,
            // but it turns clockwise with a positive sweep. A begin angle of exactly 0 gives 360,
            // a full circle, where element 2 gives 0. Begin 180 gives a half circle through angle
            // 270 here and through angle 90 in element 2.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 4)
            {
                // start -90 gives +90 and start 90 gives +270; both stop at 0 or 360.
                if (startAngle < 0)
                    sweepAngle = -startAngle;
                else
                    sweepAngle = 360 - startAngle;

                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
                penCyrcle.Dispose();
            }

            if (component == 4)
            {
                // Begin -170 and end 170 give a shorter turn of -20, which stays because it is not
                // positive.
                if (sweepAngle > 0)
                    sweepAngle = -360 + sweepAngle;

                Pen penCyrcle = new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                  2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // When the begin angle is zero or positive the sweep becomes -start-end, ending at -end.
            // For example, start 30 and end 40 give -70, ending at -40. Otherwise it keeps the short
            // sweep.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 5)
            {
                // A begin angle of exactly 0 gives the negated end angle, so begin 0 and end 90
                // give -90.
                if (!(startAngle < 0))
                    sweepAngle = -startAngle - endAngle;

                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // Same move into (-360, 0] as components 2 to 4. For example, begin -90 and end 0 give
            // 90, which becomes -270.
            if (component == 5)
            {
                if (sweepAngle > 0)
                    sweepAngle = -360 + sweepAngle;

                Pen penCyrcle = new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                  2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // The element 6 preview keeps the shorter turn unchanged, so the arc takes the shorter
            // way between the points, clockwise or counterclockwise.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 6)
            {
                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // Component 6 also keeps the shorter turn, so its final arc matches its preview.
            if (component == 6)
            {
                Pen penCyrcle = new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // The element 7 preview moves the sweep into (-360, 0] like components 2 to 5, but
            // final component 7 keeps the shorter turn. Preview and final arc can therefore
            // differ: begin 30 and end 100 preview as -290 but draw as 70.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 7)
            {
                if (sweepAngle > 0)
                    sweepAngle = -360 + sweepAngle;

                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // Shorter turn unchanged, limited to at most 180 degrees either way.
            if (component == 7)
            {
                Pen penCyrcle = new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle, (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // Like final component 20 below, this preview keeps the shorter turn unchanged.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 20)
            {
                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
                penCyrcle.Dispose();
            }

            // Final component 20 draws the shorter turn in element style, building a new pen
            // inline for each surface.
            if (component == 20)
            {
                e.Graphics.DrawArc(new Pen(Settings.Default.ColorElementLines, (float)Settings.Default.WidthElementLines),
                    iCenterX - iRadius,
                    iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1,
                    (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(new Pen(Settings.Default.ColorElementLines, (float)Settings.Default.WidthElementLines),
                    iCenterX - iRadius,
                    iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1,
                    (float)startAngle,
                    (float)sweepAngle);
            }

            // Element 8 preview: two pairs of lines, 1 unit wide, form chevrons. One has its tip
            // at (MiddleX, Radius2) with arms reaching 10 units to the right, and one has its tip
            // at (MiddleX, -Radius2) with arms reaching 10 units to the left. They use
            // ActualPart's coordinates, not the method's points.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 8)
            {
                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines);

                // The chevron lines go only to e.Graphics; the full circle after them goes to both
                // surfaces.
                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX + 10, ActualPart.Radius2 + 10,
                    ActualPart.MiddleX, ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX + 10, ActualPart.Radius2 - 10,
                    ActualPart.MiddleX, ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX - 10, -ActualPart.Radius2 + 10,
                    ActualPart.MiddleX, -ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX - 10, -ActualPart.Radius2 - 10,
                    ActualPart.MiddleX, -ActualPart.Radius2);

                // A sweep of 360 draws the whole circle, so startAngle only sets where the outline
                // begins.
                e.Graphics.DrawArc(new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines),
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)360);

                gImage.DrawArc(new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines),
                    iCenterX - iRadius, iCenterY - iRadius,
                  2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)360);
                penCyrcle.Dispose();
            }

            // Components 8 and 9 take their sweep from the two angles directly rather than from
            // the shorter turn, so the arc can cover almost the whole circle.
            if (component == 8)
            {
                startAngle = Math.Atan2(((double)iBeginY - (double)iCenterY) / iRadius,
                                            ((double)iBeginX - (double)iCenterX) / iRadius) / Math.PI * 180;

                endAngle = Math.Atan2(((double)iEndY - (double)iCenterY) / iRadius,
                                                ((double)iEndX - (double)iCenterX) / iRadius) / Math.PI * 180;

                sweepAngle = Math.Atan2(((double)iBeginY - (double)iCenterY) / iRadius * ((double)iEndX - (double)iCenterX) / iRadius -
                                        ((double)iBeginX - (double)iCenterX) / iRadius * ((double)iEndY - (double)iCenterY) / iRadius,
                                        ((double)iBeginX - (double)iCenterX) / iRadius * ((double)iEndX - (double)iCenterX) / iRadius +
                                        ((double)iBeginY - (double)iCenterY) / iRadius * ((double)iEndY - (double)iCenterY) / iRadius) / -Math.PI * 180;

                // The sweep is always counterclockwise from begin to end, in (-360, 0]. For
                // example, start 10 and end 50 give -320, and start 50 and end 10 give -40.
                if (startAngle < endAngle)
                    sweepAngle = endAngle - 360 - startAngle;
                else
                    sweepAngle = -(startAngle - endAngle);

                // Each surface gets its own inline pen with the element color and width.
                e.Graphics.DrawArc(new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines),
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines),
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
            }

            // The element 9 preview draws the same chevrons and full circle as element 8.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 9)
            {
                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines);

                // Thin chevron lines on the paint surface only, with tips at (MiddleX, Radius2)
                // and (MiddleX, -Radius2).
                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX + 10, ActualPart.Radius2 + 10,
                    ActualPart.MiddleX, ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX + 10, ActualPart.Radius2 - 10,
                    ActualPart.MiddleX, ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX - 10, -ActualPart.Radius2 + 10,
                    ActualPart.MiddleX, -ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX - 10, -ActualPart.Radius2 - 10,
                    ActualPart.MiddleX, -ActualPart.Radius2);

                penCyrcle.Dispose();

                // A second pen, with the temporary width, is shared by both full-circle calls and
                // disposed after them.
                Pen penCyrcle2 = new Pen(Settings.Default.ColorTemporaryLines,
                                (float)Settings.Default.WidthTemporaryLines);

                e.Graphics.DrawArc(penCyrcle2,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)360);

                gImage.DrawArc(penCyrcle2,
                    iCenterX - iRadius, iCenterY - iRadius,
                  2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)360);
                penCyrcle2.Dispose();
            }

            if (component == 9)
            {
                startAngle = Math.Atan2(((double)iBeginY - (double)iCenterY) / iRadius,
                                            ((double)iBeginX - (double)iCenterX) / iRadius) / Math.PI * 180;

                endAngle = Math.Atan2(((double)iEndY - (double)iCenterY) / iRadius,
                                                ((double)iEndX - (double)iCenterX) / iRadius) / Math.PI * 180;

                sweepAngle = Math.Atan2(((double)iBeginY - (double)iCenterY) / iRadius * ((double)iEndX - (double)iCenterX) / iRadius -
                                        ((double)iBeginX - (double)iCenterX) / iRadius * ((double)iEndY - (double)iCenterY) / iRadius,
                                        ((double)iBeginX - (double)iCenterX) / iRadius * ((double)iEndX - (double)iCenterX) / iRadius +
                                        ((double)iBeginY - (double)iCenterY) / iRadius * ((double)iEndY - (double)iCenterY) / iRadius) / -Math.PI * 180;

                // Same rule as component 8: begin -90 and end 90 give -180, and begin 170 and end
                // -170 give -340.
                if (startAngle < endAngle)
                    sweepAngle = endAngle - 360 - startAngle;
                else
                    sweepAngle = -(startAngle - endAngle);

                e.Graphics.DrawArc(new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines),
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines),
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
            }

            // Element 30 preview flips the chevrons. The tip at (MiddleX, Radius2) has arms
            // reaching 10 units left, and the tip at (MiddleX, -Radius2) has arms reaching 10
            // units right.
            if (TempCyrcle.Exist && component == 0 && ActualPart.ActualElement == 30)
            {
                Pen penCyrcle = new Pen(Settings.Default.ColorTemporaryLines);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX - 10, ActualPart.Radius2 + 10,
                    ActualPart.MiddleX, ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX - 10, ActualPart.Radius2 - 10,
                    ActualPart.MiddleX, ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX + 10, -ActualPart.Radius2 + 10,
                    ActualPart.MiddleX, -ActualPart.Radius2);

                e.Graphics.DrawLine(penCyrcle,
                    ActualPart.MiddleX + 10, -ActualPart.Radius2 - 10,
                    ActualPart.MiddleX, -ActualPart.Radius2);

                // This full circle starts at angle 0 rather than at the begin angle. With a 360
                // sweep the outline is the same either way.
                e.Graphics.DrawArc(new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines),
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)0,
                    (float)360);

                gImage.DrawArc(new Pen(Settings.Default.ColorTemporaryLines,
                            (float)Settings.Default.WidthTemporaryLines),
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)0,
                    (float)360);
                penCyrcle.Dispose();
            }

            // Component 30 is the clockwise counterpart of 8 and 9. The sweep lands in [0, 360),
            // turning clockwise on screen from begin to end, and equal angles give 0.
            if (component == 30)
            {
                startAngle = Math.Atan2(((double)iBeginY - (double)iCenterY) / iRadius,
                                            ((double)iBeginX - (double)iCenterX) / iRadius) / Math.PI * 180;

                endAngle = Math.Atan2(((double)iEndY - (double)iCenterY) / iRadius,
                                                ((double)iEndX - (double)iCenterX) / iRadius) / Math.PI * 180;

                sweepAngle = Math.Atan2(((double)iBeginY - (double)iCenterY) / iRadius * ((double)iEndX - (double)iCenterX) / iRadius -
                                        ((double)iBeginX - (double)iCenterX) / iRadius * ((double)iEndY - (double)iCenterY) / iRadius,
                                        ((double)iBeginX - (double)iCenterX) / iRadius * ((double)iEndX - (double)iCenterX) / iRadius +
                                        ((double)iBeginY - (double)iCenterY) / iRadius * ((double)iEndY - (double)iCenterY) / iRadius) / -Math.PI * 180;

                // start 50 and end 10 give +320; start 10 and end 50 give +40.
                if (startAngle > endAngle)
                    sweepAngle = endAngle + 360 - startAngle;
                else
                    sweepAngle = -(startAngle - endAngle);

                // One pen with the element color and width serves both surfaces and is disposed
                // after the second arc.
                Pen penCyrcle = new Pen(Settings.Default.ColorElementLines,
                            (float)Settings.Default.WidthElementLines);

                e.Graphics.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                    2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);

                gImage.DrawArc(penCyrcle,
                    iCenterX - iRadius, iCenterY - iRadius,
                   2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, 2 * (float)Math.Sqrt((iRadius * iRadius)) + 1, (float)startAngle,
                    (float)sweepAngle);
                penCyrcle.Dispose();
            }
        }
    }
}
