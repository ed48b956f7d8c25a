using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using SmithChart;

using Smith_Chart;

namespace SmithChart
{
	//***********************************************
	//***********************************************
	
	
	public partial class FrmSmithChart : System.Windows.Forms.Form
	{
        /// <summary>
        /// Mouse-down on the chart. Branches are checked in order and several can run on one click:
        /// right button undoes or cancels, zoom mode records the start point, a pending component
        /// selection (ActualElement 2 to 9, 20, 30) is committed, and left button with
        /// ActualElement 1 places a measured point.
        /// </summary>
        private void SmithChart_Mouse_Down(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This routine handles mouse down events in the Smith Chart area, including left/right clicks and zoom mode
            //---------------------
            // If user presses with the left button - and Smith.IMoveSmith = True
            //	SmithGlobals.MouseButtonLeftDown to True
            //	
            if (e.Button.Equals(MouseButtons.Left))
            {
                if (SmithGlobals.IMoveSmith == true)
                {
                    SmithGlobals.MouseButtonLeftDown = 1;
                }
            }

            //---------------------
            // If user presses with the right button  - and a component node is selected on the schematic, all the lines in the Colleciton
            // will be removed
            if (e.Button.Equals(MouseButtons.Right))
            {
                // Undo runs only when no placement is pending; with TempCyrcle.Exist set, the
                // right click cancels the placement in the next block instead.
                if ((CArrayList.Datapoint.Count > 0) && (TempCyrcle.Exist == false))
                {
                    // Check if there are elements on the tune array and if there are do not allow to delete this datapoint
                    if ((TuneArray.ArrayListtuneArray.Count > 0))
                    {
                        // Tune entries refer to the existing points, so removal is blocked while
                        // any exist.
                        MessageBox.Show("Please first remove all elements from tune before removing elements", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Check if it was a real datapoint or a node 
                        Datapoint TDp = new Datapoint();
                        // Undo always acts on the last point; points and components form a stack.
                        TDp = (Datapoint)CArrayList.Datapoint[CArrayList.Datapoint.Count - 1];

                        // Check first if sweep or multiple frequencies (jot component inserted, only one frequency??)
                        if (CArrayList.SweepDatapoint.Count > 0)
                        {
                            // We need to remove all sweep points and go back to one frequency
                            SmithGlobals.FrequencySweep = 0;

                            // With sweep points present, the right click only drops the sweep and
                            // returns to one frequency; no point or component is removed in that
                            // case.
                            CArrayList.SweepDatapoint.Clear();
                        }
                        else if (TDp.IsRealDP == 1)
                        {
                            // Remove only the last inserted Datapoint 
                            // Get the Start Datapoint in case there are more then one element in the Collection
                            int TempDpCnt = (int)CArrayList.Datapoint.Count - 1;

                            // The returned value is not used here.
                            int startEl = GlobalFunctions.FindStartDatapointNumber();

                            // Membershp of CArrayList.Datapoint[CArrayList.Datapoint.Count - 1]
                            CArrayList.Undo.Add(CArrayList.Datapoint[CArrayList.Datapoint.Count - 1]);
                            // The point goes onto Undo before removal, so it can be restored
                            // later.
                            CArrayList.Datapoint.RemoveAt(CArrayList.Datapoint.Count - 1);

                            // RaiseUpdateEvent runs after the removal so the windows are redrawn without
                            // the dropped point.
                            RaiseUpdateEvent();

                            // Send cxustom data to schemtaic
                            SendDataToSchematic.Invoke(Element.ValueTemp);
                        }
                        else
                        {
                            // You have a sequefce of elements
                            // Delete last element on Element collection as well
                            // Remove first the Datapoint
                            CArrayList.Undo.Add(CArrayList.Datapoint[CArrayList.Datapoint.Count - 1]);

                            // A point with IsRealDP == 0 was created by a component, so the last
                            // component is removed with it. This keeps Components and the derived
                            // points in step, and CUndoElement is filled in the same order as
                            // Undo.
                            CArrayList.CUndoElement.Add(CArrayList.Components[CArrayList.Components.Count - 1]);
                            CArrayList.Datapoint.RemoveAt(CArrayList.Datapoint.Count - 1);

                            int tCnt = CArrayList.Components.Count;
                            // tCnt is read before RemoveAt; if the list were empty, RemoveAt(-1)
                            // would throw.
                            CArrayList.Components.RemoveAt(tCnt - 1);

                            MdiParent.Refresh();
                            RaiseUpdateEvent();
                        }

                        // The overview receives the list after the removal.
                        Invalidate();
                        SendDataPointToOverviewCallback.Invoke(CArrayList.Datapoint);
                    }
                }
            }

            //---------------------	
            // If user presses with the right button and a component is placed on the chart 
            if ((e.Button.Equals(MouseButtons.Right)) && (TempCyrcle.Exist == true))
            {
                // Cancels a pending placement. ActualElement 99 means nothing is selected, and
                // every insert branch below also resets to 99.
                label1.Visible = false;
                TempCyrcle.Exist = false;
                ActualPart.ActualElement = Element.NOELEMENT;
                MdiParent.Refresh();
            }

            //---------------------	
            // If IZoomMode = 1 - that is zoom in
            if (SmithGlobals.IZoomMode == 1)
            {
                // Save Mouse_Down Position
                _ptStart.X = e.X - (ClientSize.Width / 2);
                // The zoom start is stored relative to the client centre, the same origin the
                // chart math uses.
                _ptStart.Y = e.Y - (ClientSize.Height / 2);
            }

            //---------------------- Inserting Objects on the SMITH graphics  ------------------------*
            if (ActualPart.GetActualElement() == 2)
            {
                // Series R, C, L: resistance is unchanged and the reactance adds. For example,
                // begin 50+j10 with Impedanz 25 ends at 50+j35.
                label1.Visible = false;

                //********** Parabolic parts ***********
                //!!!!!!!!!!!!!!!!!!!!!!!!!!! Series R,C,L !!!!!!!!!!!!!!!!!!!!
                Element ele = new Element();
                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;
                ele.Rend = ActualPart.BeginR;
                // Impedanz is the reactance of the part in ohms, and its sign sets the direction
                // along the constant-R circle.
                ele.Xend = ActualPart.BeginX + ActualPart.Impedanz;
                ele.Typ = 2;
                ele.Value = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                // IsRealDP 0 marks this as a derived point, so a right click later also removes
                // its component.
                dataPoint.IsRealDP = 0;

                // Derived points take the frequency of the start point, so a component chain stays
                // at one frequency.
                int startEl = GlobalFunctions.FindStartDatapointNumber();
                // CArrayList.Datapoint must not be empty here; an empty list gives an invalid
                // index.
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();

                Invalidate();
                MdiParent.Invalidate();
            }

            // Series line, handled the same as a series reactance: R stays fixed and Impedanz adds
            // to X.
            if (ActualPart.GetActualElement() == 4)
            {

                //!!!!!!!!!!!!!!!!!!!!!!!!!! Series Transmissionline !!!!!!!!!!!!!!!!!!!!!!
                label1.Visible = false;

                Element ele = new Element();
                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;
                ele.Rend = ActualPart.BeginR;
                ele.Xend = ActualPart.BeginX + ActualPart.Impedanz;
                ele.Typ = 4;
                ele.Value = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                dataPoint.IsRealDP = 0;

                int startEl = GlobalFunctions.FindStartDatapointNumber();
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();

                Invalidate();
                MdiParent.Invalidate();

            }

            if (ActualPart.GetActualElement() == 6)
            {

                //!!!!!!!!!!!!!!!!!!!!!!!!!! Resistov Part !!!!!!!!!!!!!!!!!!!!!!
                label1.Visible = false;

                Element ele = new Element();
                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;
                // Series resistor: X stays fixed and the value adds to R. For example, 50+j10 plus
                // 20 gives 70+j10.
                ele.Rend = ActualPart.BeginR + Element.ValueTemp;
                ele.Xend = ActualPart.BeginX;
                ele.Typ = 6;
                ele.Value = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                dataPoint.IsRealDP = 0;

                int startEl = GlobalFunctions.FindStartDatapointNumber();
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();

                Invalidate();
                MdiParent.Invalidate();
            }

            //********** Circular parts ***********
            // !!!!!!!!! Shunt R , C , L !!!!!!

            if (ActualPart.GetActualElement() == 3)
            {
                label1.Visible = false;

                Element ele = new Element();
                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;

                // Set gleich admittance that line open x = 0
                double tmpG = SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX);

                // Admittance from Begin Datapoint and shunt part
                double tmpAdmS = SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) +
                    1.0F / ActualPart.Impedanz;

                // Ready to fit
                ele.Rend = SmithMath.R_(tmpG, tmpAdmS);
                ele.Xend = SmithMath.X_(tmpG, tmpAdmS);
                ele.Typ = 3;
                ele.Value = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                dataPoint.IsRealDP = 0;

                int startEl = GlobalFunctions.FindStartDatapointNumber();
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();

                Invalidate();
                MdiParent.Invalidate();
            }


            // Typ 5 uses the same shunt susceptance addition as Typ 3.
            if (ActualPart.GetActualElement() == 5)
            {
                label1.Visible = false;

                Element ele = new Element();
                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;

                // Set gleich admittance that line open x = 0
                double tmpG = SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX);

                // Admittance from Begin Datapoint and shunt part
                double tmpAdmS = SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) +
                    1.0F / ActualPart.Impedanz;

                // Ready to fit
                ele.Rend = SmithMath.R_(tmpG, tmpAdmS);
                ele.Xend = SmithMath.X_(tmpG, tmpAdmS);
                ele.Typ = 5;
                ele.Value = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                dataPoint.IsRealDP = 0;

                int startEl = GlobalFunctions.FindStartDatapointNumber();
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();

                Invalidate();
                MdiParent.Invalidate();
            }


            // !!!!!!!!! G Part ,Z_= 1/Z !!!!!
            if (ActualPart.GetActualElement() == 7)
            {
                label1.Visible = false;

                Element ele = new Element();
                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;

                // Set gleich admittance that line open x = 0
                double tmpG = SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX) +
                    1.0F / ActualPart.Impedanz;

                // Admittance from Begin Datapoint and shunt part
                double tmpAdmS = SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX);

                // Ready to fit
                ele.Rend = SmithMath.R_(tmpG, tmpAdmS);
                ele.Xend = SmithMath.X_(tmpG, tmpAdmS);
                ele.Typ = 7;
                ele.Value = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                dataPoint.IsRealDP = 0;

                int startEl = GlobalFunctions.FindStartDatapointNumber();
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();

                Invalidate();
                MdiParent.Invalidate();
            }

            // !!!!!!!!! Z ?  Normalpart !!!!!
            if (ActualPart.GetActualElement() == 20)
            {
                label1.Visible = false;

                Element ele = new Element();
                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;

                // Devide by zero protection.
                if (Element.ValueTemp == 0) Element.ValueTemp = -float.MaxValue;
                // With b = 1/value, dividing by b squared scales R and X by value squared. For
                // example, value 2 takes 10+j5 to 40+j20.
                double b = 1 / Element.ValueTemp;
                // Ready to fit
                ele.Rend = ele.Rbegin / Math.Pow(b, 2);
                ele.Xend = ele.Xbegin / Math.Pow(b, 2);
                ele.Typ = 20;
                ele.Value = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                dataPoint.IsRealDP = 0;

                int startEl = GlobalFunctions.FindStartDatapointNumber();
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();
                Invalidate();
                MdiParent.Invalidate();
            }

            //!!!!!!!!!!!!!!!!!!!!!!!!!!! Series Stubs with Alpha = 0 in Degree !
            // y = 90° - Alpha
            if (ActualPart.GetActualElement() == 8 && ActualPart.Alpha == 0)
            {
                label1.Visible = false;

                Element ele = new Element();

                ele.LineImp = ActualPart.LineImp;

                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;
                ele.Value = Element.ValueTemp;

                // tmpN is the same denominator written out again in Rend and Xend; the variable
                // itself is not used.
                double tmpN = ActualPart.BeginR * ActualPart.BeginR +
                    ActualPart.BeginX * ActualPart.BeginX - 2 * ActualPart.BeginX * ele.LineImp * Math.Sin(2 * Math.PI * ele.Value) * Math.Cos(2 * Math.PI * ele.Value) -
                    (ActualPart.BeginX * ActualPart.BeginX + ActualPart.BeginR * ActualPart.BeginR - ele.LineImp * ele.LineImp) * Math.Cos(2 * Math.PI * ele.Value) * Math.Cos(2 * Math.PI * ele.Value);

                // Line transform with 2πValue as the electrical angle, so Value is in wavelengths.
                // For example, 0.25 gives a quarter-wave line, and R and X come out scaled by
                // LineImp squared over the load.
                ele.Rend = ActualPart.BeginR * ele.LineImp * ele.LineImp /
                    (ActualPart.BeginR * ActualPart.BeginR +
                    ActualPart.BeginX * ActualPart.BeginX -
                    2 * ActualPart.BeginX * ele.LineImp * Math.Sin(2 * Math.PI * ele.Value) * Math.Cos(2 * Math.PI * ele.Value) -
                    (ActualPart.BeginX * ActualPart.BeginX + ActualPart.BeginR * ActualPart.BeginR - ele.LineImp * ele.LineImp) * Math.Cos(2 * Math.PI * ele.Value) * Math.Cos(2 * Math.PI * ele.Value));

                ele.Xend = ele.LineImp * (2.0F * ActualPart.BeginX * ele.LineImp * Math.Cos(2 * Math.PI * ele.Value) * Math.Cos(2 * Math.PI * ele.Value) -
                    (ActualPart.BeginX * ActualPart.BeginX + ActualPart.BeginR * ActualPart.BeginR - ele.LineImp * ele.LineImp) * Math.Sin(2 * Math.PI * ele.Value) * Math.Cos(2 * Math.PI * ele.Value) -
                    ActualPart.BeginX * ele.LineImp) / (ActualPart.BeginR * ActualPart.BeginR +
                    ActualPart.BeginX * ActualPart.BeginX -
                    2 * ActualPart.BeginX * ele.LineImp * Math.Sin(2 * Math.PI * ele.Value) * Math.Cos(2 * Math.PI * ele.Value) -
                    (ActualPart.BeginX * ActualPart.BeginX + ActualPart.BeginR * ActualPart.BeginR - ele.LineImp * ele.LineImp) * Math.Cos(2 * Math.PI * ele.Value) * Math.Cos(2 * Math.PI * ele.Value));

                if (ActualPart.GetActualElement() == 8)
                {
                    ele.Typ = 8;
                }
                else if (ActualPart.GetActualElement() == 9)
                {
                    ele.Typ = 9;
                }
                ele.Er = ActualPart.Er;
                ele.Value = Element.ValueTemp;
                // Lambda stores the same length in wavelengths as Value.
                ele.Lambda = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                dataPoint.IsRealDP = 0;

                int startEl = GlobalFunctions.FindStartDatapointNumber();
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();

                Invalidate();
                MdiParent.Invalidate();

            }

            // y = 90°
            if ((ActualPart.GetActualElement() == 30) || (ActualPart.GetActualElement() == 9))
            {
                label1.Visible = false;

                Element ele = new Element();

                ele.LineImp = ActualPart.LineImp;

                ele.Rbegin = ActualPart.BeginR;
                ele.Xbegin = ActualPart.BeginX;
                ele.Value = Element.ValueTemp;

                // Set gleich admittance that line open x = 0
                double tmpG = SmithMath.G_(ActualPart.BeginR, ActualPart.BeginX);

                // Admittance from Begin Datapoint and shunt part
                double tmpAdmS;

                if (ActualPart.GetActualElement() == 9)
                {

                    tmpAdmS = SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) +
                        1 / (ele.LineImp / Math.Tan(2 * Math.PI * ele.Value));
                }
                else
                {
                    tmpAdmS = SmithMath.B_(ActualPart.BeginR, ActualPart.BeginX) -
                        1 / (ele.LineImp * Math.Tan(2 * (float)Math.PI * ele.Value));
                }

                // Ready to fit
                ele.Rend = SmithMath.R_(tmpG, tmpAdmS);
                ele.Xend = SmithMath.X_(tmpG, tmpAdmS);
                if (ActualPart.GetActualElement() == 9)
                {
                    ele.Typ = 9;
                }
                else
                {
                    ele.Typ = 30;
                }
                ele.Er = ActualPart.Er;
                ele.Value = Element.ValueTemp;
                ele.Lambda = Element.ValueTemp;

                // Set Real DP
                ele.PosInSchematic = CArrayList.Datapoint.Count - 1;

                CArrayList.Components.Add(ele);
                ActualPart.ActualElement = Element.NOELEMENT;
                TempCyrcle.Exist = false;

                // Set New Datapoint
                Datapoint dataPoint = new Datapoint();

                dataPoint.R = ele.Rend;
                dataPoint.X = ele.Xend;
                dataPoint.IndexOfDP = CArrayList.Datapoint.Count;
                dataPoint.IsRealDP = 0;

                int startEl = GlobalFunctions.FindStartDatapointNumber();
                dataPoint.Frequency = ((Datapoint)CArrayList.Datapoint[startEl]).Frequency;

                // Add it to the Collection
                CArrayList.Datapoint.Add(dataPoint);

                Refresh();
                Invalidate();
                MdiParent.Invalidate();
            }

            // Places a measured point. The licence and demo limit are checked before anything is
            // added.
            if ((e.Button.Equals(MouseButtons.Left)) && (ActualPart.ActualElement == 1))
            {
                // Check for Done Licence steps
                GlobalFunctions.CheckLicence();

                // Prevent creation of more entries then max to test in the trial version
                if (SmithGlobals.DemoVersion & (CArrayList.Datapoint.Count > 4))
                {
                    MessageBox.Show(Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // In other case it is necessary to place a datapoint in the chart.

                double px, py, len, x, r;
                // px and py are pixel offsets from the chart centre, corrected for the panned
                // position. Only clicks inside the radius r are accepted.
                px = e.X - (ClientSize.Width / 2) - SmithGlobals.MoveSmithChart.X / 2 - SmithGlobals.MoveValue;
                py = e.Y - ((ClientSize.Height / 2)) - SmithGlobals.MoveSmithChart.Y / 2;
                r = SC.Radius;
                //
                if ((px * px + py * py) < r * r)
                {
                    // Create a temp Datapoint
                    Datapoint tmpDatapoint = new Datapoint();

                    // Set Normalised value for R and X
                    x = SmithMath.R(px / r, py / r) * Element.Z0;
                    // r is reused: from here on it holds the reactance, not the radius. The sign
                    // is flipped because screen Y grows downward.
                    r = SmithMath.X(px / r, py / r) * (-1.0f) * Element.Z0;

                    //
                    tmpDatapoint.R = x;
                    tmpDatapoint.X = r;
                    tmpDatapoint.U = e.X;
                    tmpDatapoint.V = e.Y;
                    tmpDatapoint.IsRealDP = 1;

                    //*****************************************************

                    // Show the Frequency info

                    FrmEnterFrequency ShowFrequency = new FrmEnterFrequency();

                    // If the frequency dialog is cancelled, the point is discarded and nothing
                    // changes.
                    if (ShowFrequency.ShowDialog() == DialogResult.OK)
                    {
                        double tmpFreq = ShowFrequency.DFrequency;

                        // Smithchart need to be saved.

                        SmithGlobals.SmithNeedToBeSaved = true;

                        tmpDatapoint.Frequency = tmpFreq;

                        if (CArrayList.Datapoint.Count > 0)
                        {
                            // The index is set only when points already exist; the first point
                            // keeps its default.
                            tmpDatapoint.IndexOfDP = CArrayList.Datapoint.Count;
                        }

                        // RaiseUpdateEvent runs both before and after the add, so the windows are redrawn
                        // in each state.
                        RaiseUpdateEvent();

                        int _size = 5;
                        var p = new Point((int)e.X - ((ClientSize.Width / 2)) - _size, (int)e.Y - ((ClientSize.Height / 2)) - _size);

                        //  *************** Datapoint Crosse marks testing ********

                        // Create and draw the line with properly rounded locations
                        p.X = (int)px + ClientSize.Width / 2 - 5;
                        p.Y = (int)py + ClientSize.Height / 2 - 5;

                        // The marker size scales with the radius (Radius/160), with a minimum of 2
                        // pixels.
                        _graphicObjects.Add(
                            new MyLine(Pens.Beige,
                            new Point((int)Math.Floor(px - Math.Max(SC.Radius / 160d, 2d) - 1), (int)Math.Floor(py - Math.Max(SC.Radius / 160d, 2d) - 1)),
                            new Point((int)Math.Ceiling(px + Math.Max(SC.Radius / 160d, 2d) + 1) - (int)Math.Floor(px - Math.Max(SC.Radius / 100d, 2d) - 1), (int)Math.Ceiling(py + Math.Max(SC.Radius / 160d, 2d) + 1) - (int)Math.Floor(py - Math.Max(SC.Radius / 100d, 2d) - 1))));

                        // Add the Datapoint
                        CArrayList.Datapoint.Add(tmpDatapoint);

                        // The new point becomes the start of the next component, so the insert
                        // branches above read BeginR and BeginX from here.
                        ActualPart.BeginR = (float)x;
                        ActualPart.BeginX = (float)r;

                        RaiseUpdateEvent();

                        Invalidate();

                        // Call the Form 3 Subroutine to update the Text bx

                        SendDataToSchematic.Invoke(0d);

                        // Returns early so that no later processing in this handler runs after a
                        // point is placed.
                        return;
                    }
                }
            }
        }
	}
}
