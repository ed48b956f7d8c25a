/*
 * Shows the frequency of the data point closest to the mouse in a floating label, and changes the
 * chart zoom with the mouse wheel. ToolTipSmithChart converts the cursor position into R and X
 * values, then searches the Datapoint list and then the SweepDatapoint list for the point nearest
 * in that plane. The mouse wheel handler halves or doubles the shared SmithGlobals.FZoomfactor and
 * then repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmithChart
{
    public partial class FrmSmithChart : Form
    {

        public void ToolTipSmithChart()
        {
            //  Zeigt den nächstliegenden Datenpunkt zum Mauszeiger als Tooltip an
            int IndexOfDP;
            float X, Y, R_m, X_m, Dist, Dist_new;
            Point CP, pt;
            // Records which list held the nearest point: 0 for Datapoint, 1 for SweepDatapoint.
            int bTraceDP = 0;

            pt = this.PointToClient(Control.MousePosition);

            if (CArrayList.Datapoint.Count > 0)
            {
                CP = new Point();
                // Moves the origin to the centre of the client area, using integer halves of its
                // size, so that the test against R1 squared checks whether the cursor is inside
                // the circle.
                X = pt.X - this.ClientSize.Width / 2;     // Koordinaten im Bildschirmbereich 
                Y = pt.Y - this.ClientSize.Height / 2;
                float R1 = (float)SC.Radius;
                Datapoint foundDatapoint = new Datapoint();
                /// Is the Mouse in the circle
                if (X * X + Y * Y < R1 * R1)
                {
                    // The cursor offset is divided by R1 to map it onto a unit circle before
                    // conversion, and the result is scaled by Element.Z0.
                    R_m = (float)(SmithMath.R(X / R1, Y / R1) * Element.Z0);
                    X_m = -(float)(SmithMath.X(X / R1, Y / R1) * Element.Z0);

                    // Find the nearest Datapoint to the cursor
                    foundDatapoint = (Datapoint)CArrayList.Datapoint[0];
                    IndexOfDP = 0;
                    // The first point seeds the search, so a point only replaces the current best
                    // when it is strictly closer.
                    Dist = (float)Math.Sqrt(Math.Pow(R_m - foundDatapoint.R, 2) + Math.Pow(X_m - foundDatapoint.X, 2));
                    foreach (Datapoint dp in CArrayList.Datapoint)
                    {
                        Dist_new = (float)(Math.Sqrt(Math.Pow(R_m - dp.R, 2) + Math.Pow(X_m - dp.X, 2)) * 1);
                        if (Dist_new < Dist)
                        {
                            IndexOfDP = dp.IndexOfDP;
                            Dist = Dist_new;
                            bTraceDP = 0;
                        }
                    }
                    // Sweep points are compared against the best from the first list, and only one
                    // that is strictly closer switches the lookup to this list.
                    foreach (Datapoint dp in CArrayList.SweepDatapoint)
                    {
                        Dist_new = (float)(Math.Sqrt(Math.Pow(R_m - dp.R, 2) + Math.Pow(X_m - dp.X, 2)));
                        if (Dist_new < Dist)
                        {
                            IndexOfDP = dp.IndexOfDP;
                            Dist = Dist_new;
                            bTraceDP = 1;
                        }
                    }

                    // The distance of the cursor's own R and X from the origin sets the threshold
                    // below. For example, at R=50 and X=0 the tip only appears if the nearest
                    // point lies within 10.
                    Dist_new = (float)(Math.Sqrt(Math.Pow(R_m, 2) + Math.Pow(X_m, 2)));

                    ///
                    ///  For higher Zoomfactors only shows tip if the mouse is nearer the datapoint;
                    ///

                    if (Dist < Dist_new * 0.2)
                    {
                        if (bTraceDP == 0)
                        {
                            foundDatapoint = (Datapoint)CArrayList.Datapoint[IndexOfDP];
                        }
                        else
                        {
                            foundDatapoint = (Datapoint)CArrayList.SweepDatapoint[IndexOfDP];
                        }
                        string str = SmithMath.FloatToString(foundDatapoint.Frequency, 3, "Hz");
                        label2.Text = str;
                        CP.X = pt.X + 20;
                        CP.Y = pt.Y;
                        label2.Location = CP;
                        label2.Enabled = true;
                        this.label2.Visible = true;
                        this.label2.Show();
                    }
                    else
                    {
                        label2.Hide();

                    }
                }
            }
        }

        private void SmithChart_MouseWheel(object sender, MouseEventArgs e)
        {
            mdiParent.ChildMessage = this.Text;
            // Each wheel step doubles or halves the zoom, clamped between 1/8 and 8. For example,
            // 4 becomes 8 and then stays at 8.
            if (e.Delta > 0)
                SmithGlobals.FZoomfactor = Math.Min(8.0, SmithGlobals.FZoomfactor * 2);
            else
                SmithGlobals.FZoomfactor = Math.Max(1.0 / 8.0, SmithGlobals.FZoomfactor / 2);

            mdiParent.UpdateMessage(e.Delta);
            Refresh();
        }
    }
}
