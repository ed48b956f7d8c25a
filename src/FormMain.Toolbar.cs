/*
 * Dispatches every toolbar click from the DotNetBar manager by comparing the clicked item's Name
 * against fixed button names, so one handler serves the file, zoom, dialog, mode and component
 * buttons. Most branches either forward to the matching menu handler or change shared static state
 * in SmithGlobals, CArrayList, ActualPart and TempCyrcle and then repaint. The component buttons
 * share a guard sequence that refuses to act while a sweep exists, in the demo once five
 * components are placed, or before any datapoint exists. Saving serializes a snapshot of the
 * CArrayList lists through XmlSerializer into the open file. The pointer button buttonItem13
 * toggles between picking and idle through SmithGlobals.ButtonPressed, and many other actions put
 * it back to idle.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Smith_Chart;

namespace SmithChart
{
	public partial class FormMain : Form
	{
        /// <summary>
        /// Handles ItemClick for all toolbar items. The sender must be a BaseItem, otherwise b is
        /// null and the first b.Name access throws NullReferenceException. The branches are plain
        /// sequential ifs on distinct names, so at most one matches per click, and a return inside
        /// a branch ends the whole handler.
        /// </summary>
        private void dotNetBarManager1_ItemClick(object sender, EventArgs e)
        {
            BaseItem b = sender as BaseItem;
            // Every click first resets the pointer button image to MouseOhneHintergrund; only the
            // buttonItem13 branch sets MousemitHintergrund again, when it switches pointer mode
            // on.
            buttonItem13.Image = Smith_Chart.Properties.Resources.MouseOhneHintergrund;
            // Undo, redo, settings and copy forward straight to their menu handlers with the same
            // sender and arguments.
            if (b.Name == "buttonItem25")
            {
                menuItemUndo_Click(sender, e);
            }
            if (b.Name == "buttonItem26")
            {
                menuItemRedo_Click(sender, e);
            }
            if (b.Name == "buttonItem28")
            {
                menuItemSettings_Click(sender, e);
            }
            if (b.Name == "buttonItem27")
            {
                menuItemCopyToClipboard_Click(sender, e);
            }
            // Open loads a Smith chart design in Smith chart mode and an S2P file in the other
            // mode.
            if (b.Name == "buttonItem22")
            {
                if (SmithGlobals.ModeSmithChart)
                {
                    menuItemOpen_Click(sender, e);
                }
                else
                {
                    if (SmithGlobals.ModeSmithChart == false)
                    {
                        menuItemOpenS2PFile(sender, e);
                    }
                }
            }
            // Save falls back to Save As while no Smith chart file is open; otherwise it
            // overwrites CFile.CSmithChartFile with the current design.
            if (b.Name == "buttonItem23")
            {
                if (CFile.BSmithChartFileOpen == false)
                {
                    menuItemSaveAs_Click(sender, e);
                }
                else
                {
                    // Copies each CArrayList list into the CopyStaticClass snapshot, which is the
                    // object handed to the serializer below; a list left out here would not appear
                    // in the saved file.
                    CopyStaticClass.CDatapoint = CArrayList.Datapoint;
                    CopyStaticClass.CComponent = CArrayList.Components;
                    CopyStaticClass.CGainCirclesList = CArrayList.Gain;
                    CopyStaticClass.CNoiseList = CArrayList.Noise;
                    CopyStaticClass.CStabilityCircles = CArrayList.Stability;
                    CopyStaticClass.QList = CArrayList.Q;
                    CopyStaticClass.VSWRList = CArrayList.VSWR;
                    CopyStaticClass.CSweepDatapoint = CArrayList.SweepDatapoint;
                    CopyStaticClass.CSweepDatapoint = CArrayList.SweepDatapoint;
                    // Sweep parameters are rebuilt only when a sweep exists. Start and stop come
                    // from the first and last sweep point, e.g. points at 1e9 through 3e9 give
                    // StartFrequency 1e9 and StopFrequency 3e9, while the step comes from
                    // SmithGlobals.FrequencySweepStep. With no sweep, CSweepDatapointParameters
                    // keeps whatever it held before.
                    if (CArrayList.SweepDatapoint.Count != 0)
                    {
                        FrequencySweepParams f = new FrequencySweepParams();
                        Datapoint dp1 = new Datapoint();
                        Datapoint dp2 = new Datapoint();
                        dp1 = (Datapoint)CArrayList.SweepDatapoint[0];
                        // Only sweep types 1 and 2 are copied; any other FrequencySweep value
                        // leaves Sweeptype at the value a new FrequencySweepParams starts with.
                        if (SmithGlobals.FrequencySweep == 1)
                        {
                            f.Sweeptype = 1;
                        }
                        else
                            if (SmithGlobals.FrequencySweep == 2)
                        {
                            f.Sweeptype = 2;
                        }
                        f.StartFrequency = Convert.ToDouble(dp1.Frequency);
                        dp2 = (Datapoint)CArrayList.SweepDatapoint[CArrayList.SweepDatapoint.Count - 1];
                        f.StopFrequency = Convert.ToDouble(dp2.Frequency);
                        f.StepFrequency = SmithGlobals.FrequencySweepStep;
                        CopyStaticClass.CSweepDatapointParameters = f;
                    }

                    XmlTextWriter textWriter;

                    // The writer opens the file path with UTF-8 encoding. The design counts as
                    // saved (SmithNeedToBeSaved false) only after Serialize and Close both finish,
                    // because an exception from either skips the flag reset.
                    textWriter = new XmlTextWriter(CFile.CSmithChartFile, System.Text.Encoding.UTF8);
                    // The serializer is built for CSmithChartDesign, so CopyStaticClass must be a
                    // CSmithChartDesign for Serialize to accept it.
                    XmlSerializer serializer = new XmlSerializer(typeof(CSmithChartDesign));
                    serializer.Serialize(textWriter, CopyStaticClass);
                    textWriter.Close();
                    SmithGlobals.SmithNeedToBeSaved = false;
                }
            }
            // Print forwards to the menu handler.
            if (b.Name == "buttonItem24")
            {
                menuItemPrint_Click(sender, e);
            }
            // Zoom in doubles the factor and caps it at 8; from 1 the steps are 2, 4, 8, after
            // which buttonItem19 and menuZoomIn are disabled. The exact == comparisons hold
            // because doubling or halving a power of two gives an exact value.
            if (b.Name == "buttonItem19")
            {
                SmithGlobals.FZoomfactor = Math.Min(8, SmithGlobals.FZoomfactor * 2);
                // Zooming in always makes zooming out possible again, so those controls are
                // re-enabled without a check.
                menuItemZoomOut.Enabled = true;
                buttonItem20.Enabled = true;
                if (SmithGlobals.FZoomfactor == 8)
                {
                    buttonItem19.Enabled = false;
                    menuZoomIn.Enabled = false;
                }
                else
                {
                    buttonItem19.Enabled = true;
                    menuZoomIn.Enabled = true;
                }
                // The 1:1 button and menu are disabled only while the factor is exactly 1, where
                // resetting would change nothing.
                if (SmithGlobals.FZoomfactor == 1)
                {
                    menuItemZoom11.Enabled = false;
                    buttonItem21.Enabled = false;
                }
                else
                {
                    menuItemZoom11.Enabled = true;
                    buttonItem21.Enabled = true;
                }
                Refresh();
                Invalidate();
            }
            // Zoom out halves the factor; from 1 the steps are 0.5, 0.25, 0.125, at which point
            // buttonItem20 and menuItemZoomOut are disabled, mirroring the zoom-in limit of 8.
            if (b.Name == "buttonItem20")
            {
                SmithGlobals.FZoomfactor = Math.Min(8, SmithGlobals.FZoomfactor / 2);
                menuZoomIn.Enabled = true;
                buttonItem19.Enabled = true;
                if (SmithGlobals.FZoomfactor == 0.125)
                {
                    buttonItem20.Enabled = false;
                    menuItemZoomOut.Enabled = false;
                }
                else
                {
                    buttonItem20.Enabled = true;
                    menuItemZoomOut.Enabled = true;
                }
                if (SmithGlobals.FZoomfactor == 1)
                {
                    menuItemZoom11.Enabled = false;
                    buttonItem21.Enabled = false;
                }
                else
                {
                    menuItemZoom11.Enabled = true;
                    buttonItem21.Enabled = true;
                }
                Refresh();
            }
            // Reset puts the factor back to 1 and re-enables both zoom directions; with the factor
            // at 1 the check below disables the 1:1 controls.
            if (b.Name == "buttonItem21")
            {
                SmithGlobals.FZoomfactor = 1;
                menuZoomIn.Enabled = true;
                menuItemZoomOut.Enabled = true;
                buttonItem20.Enabled = true;
                buttonItem19.Enabled = true;
                if (SmithGlobals.FZoomfactor == 1)
                {
                    menuItemZoom11.Enabled = false;
                    buttonItem21.Enabled = false;
                }
                else
                {
                    menuItemZoom11.Enabled = true;
                    buttonItem21.Enabled = true;
                }
                Refresh();
            }
            if (b.Name == "buttonItem18")
            {
                // Places the Circles dialog at y 0 with its left edge at the client width minus
                // 110% of its own width, e.g. a client 1000 wide and a dialog 300 wide give x 670.
                // It is then shown modally, so the handler waits until it closes.
                Circles.Location = new Point(ClientRectangle.Width - (int)(Circles.DesktopBounds.Width * 1.1), 0);
                Circles.ShowDialog();
                if (Circles.Visible)
                {
                    Circles.Refresh();
                }
            }
            if (b.Name == "buttonItem29")
            {
                // After the modal sweep dialog closes, the overview receives the datapoints again.
                // The remove-sweep controls are enabled exactly when sweep points exist, since
                // Convert.ToBoolean turns any nonzero count into true.
                FrequencySweep.ShowDialog();
                Refresh();
                DataPointsOverview.SendDataPointToOverviewFN(CArrayList.Datapoint);
                menuItemExtrasRemoveSweep.Enabled = Convert.ToBoolean(CArrayList.SweepDatapoint.Count);
                buttonItem30.Enabled = Convert.ToBoolean(CArrayList.SweepDatapoint.Count);
            }
            if (b.Name == "buttonItem32")
            {
                // Flips the move mode that the pointer button reads to choose a hand or a cross
                // cursor.
                SmithGlobals.IMoveSmith = !SmithGlobals.IMoveSmith;
            }
            // Removes the sweep: clears the sweep points and FrequencySweep, disables the remove
            // controls and re-enables menuItemFrequencySweep so a new sweep can be set up.
            // Emptying SweepDatapoint also lifts the sweep guard that blocks the component
            // buttons.
            if (b.Name == "buttonItem30")
            {
                SmithGlobals.FrequencySweep = 0;
                CArrayList.SweepDatapoint.Clear();
                SmithGlobals.FrequencySweep = 0;
                menuItemExtrasRemoveSweep.Enabled = false;
                buttonItem30.Enabled = false;
                menuItemFrequencySweep.Enabled = true;
                Refresh();
            }
            // Clears the list held in TuneArray.ArrayListtuneArray, then repaints.
            if (b.Name == "buttonItem33")
            {
                TuneArray.ArrayListtuneArray.Clear();
                Refresh();
            }
            // Toggles between the Smith chart and the S-parameter plot. Each side sets the toolbar
            // state and refills the recent files menu from its own settings list before calling
            // the menu handler for the target mode.
            if (b.Name == "buttonItem17")
            {
                if (SmithGlobals.ModeSmithChart)
                {
                    // Entering the plot mode disables saving and buttons 18, 29, 30 and 31, and
                    // hides the Tune window.
                    buttonItem23.Enabled = false;
                    Tune.Hide();
                    SmithGlobals.ModeSmithChart = true;
                    buttonItem18.Enabled = false;
                    buttonItem29.Enabled = false;
                    buttonItem30.Enabled = false;
                    buttonItem31.Enabled = false;
                    // The recent files menu is rebuilt from scratch so that it lists only
                    // RecentFilesSPlot entries. Each entry's text is the stored value's
                    // ToString(), and all entries share menuItemRecent_Click; a null setting
                    // leaves the menu empty.
                    menuItemRecentFiles.DropDownItems.Clear();
                    ToolStripMenuItem z = new ToolStripMenuItem();
                    if (Smith_Chart.Settings.Default.RecentFilesSPlot != null)
                    {
                        foreach (object o in Smith_Chart.Settings.Default.RecentFilesSPlot)
                        {
                            z = new ToolStripMenuItem(o.ToString(), null, menuItemRecent_Click);
                            menuItemRecentFiles.DropDownItems.Add(z);
                        }
                    }
                    menuItemModeSPlot_Click(sender, e);
                }
                else
                {
                    if (SmithGlobals.ModeSmithChart == false)
                    {
                        buttonItem18.Enabled = true;
                        buttonItem29.Enabled = true;
                        buttonItem30.Enabled = true;
                        buttonItem31.Enabled = true;
                        // Returning to Smith chart mode stores S11W in the settings as FormS11 and
                        // shows the Tune menus only when at least one component exists.
                        // CheckLicence runs before DemoVersion is read, and in the demo
                        // buttonItem23 keeps the disabled state set on entering plot mode.
                        Smith_Chart.Settings.Default.FormS11 = S11W;
                        menuItemTune.Visible = Convert.ToBoolean(CArrayList.Components.Count);
                        menuItem8.Visible = Convert.ToBoolean(CArrayList.Components.Count);
                        GlobalFunctions.CheckLicence();
                        if (SmithGlobals.DemoVersion == false)
                        {
                            buttonItem23.Enabled = true;
                        }
                        SmithGlobals.ModeSmithChart = false;
                        menuItemRecentFiles.DropDownItems.Clear();
                        ToolStripMenuItem z = new ToolStripMenuItem();
                        // Same rebuild as above, but from RecentFilesSmithChart.
                        if (Smith_Chart.Settings.Default.RecentFilesSmithChart != null)
                        {
                            foreach (object o in Smith_Chart.Settings.Default.RecentFilesSmithChart)
                            {
                                z = new ToolStripMenuItem(o.ToString(), null, menuItemRecent_Click);
                                menuItemRecentFiles.DropDownItems.Add(z);
                            }
                        }
                        menuItemModeSmithChart_Click(sender, e);
                    }
                }
            }
            // Component buttons share three guards in this order. No component may be added while
            // a sweep exists. The demo allows at most five components: Count >= 5 blocks, so with
            // 4 placed one more is allowed. There must be at least one datapoint to start from.
            // Each failed guard shows a message and returns from the whole handler.
            if (b.Name == "buttonItem1")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // Selects element code 2 for the next placement, marks the temporary circle as
                // existing, flags the design as unsaved, sets Iflag to 1 and leaves pointer mode
                // (ButtonPressed 0) before repainting.
                ActualPart.ActualElement = 2;
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                Refresh();
            }
            // RLC series: after the same guards, the element values are entered in FrmRlc modally.
            // ActualElement becomes 12 only after the dialog closes, and the schematic view is
            // updated and resent before the repaint. TempCyrcle is not touched here.
            if (b.Name == "buttonItem6")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                FrmRlc frmrlc1 = new FrmRlc();
                frmrlc1.Text = "RLC Series";
                frmrlc1.ShowDialog();
                ActualPart.ActualElement = 12;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                schematic.UpdateView(null);
                schematic.SendDataToSchematic(0);
                Refresh();
            }

            // Same guards and setup as buttonItem1, with element code 3.
            if (b.Name == "buttonItem7")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 3;
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                Refresh();
            }
            // Same guards and setup as buttonItem1, with element code 4.
            if (b.Name == "buttonItem2")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 4;
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                Refresh();
            }
            // Same guards and setup as buttonItem1, with element code 6.
            if (b.Name == "buttonItem3")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 6;
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                Refresh();
            }
            // Element 8 is set before FrmLineImpedance opens, unlike the RLC buttons. Afterwards
            // the schematic is updated and resent, and ButtonPressed is reset only after the
            // repaint.
            if (b.Name == "buttonItem4")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 8;
                FrmLineImpedance frmLineImpedance = new FrmLineImpedance();
                frmLineImpedance.ShowDialog();
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                schematic.UpdateView(null);
                schematic.SendDataToSchematic(0);
                Refresh();
                SmithGlobals.ButtonPressed = 0;
            }
            // Same guards and setup as buttonItem1, with element code 20.
            if (b.Name == "buttonItem5")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 20;
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                Refresh();
            }
            // Same guards and setup as buttonItem1, with element code 5.
            if (b.Name == "buttonItem8")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 5;
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                Refresh();
            }
            // Same guards and setup as buttonItem1, with element code 7.
            if (b.Name == "buttonItem9")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 7;
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                Refresh();
            }
            // Element 9 also goes through FrmLineImpedance, but this branch neither updates the
            // schematic nor repaints.
            if (b.Name == "buttonItem10")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 9;
                FrmLineImpedance frmlineim = new FrmLineImpedance();
                frmlineim.ShowDialog();
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
            }
            // Element 30 uses FrmLineImpedance as well and only resends schematic data, without
            // UpdateView or a repaint.
            if (b.Name == "buttonItem11")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 30;
                FrmLineImpedance f = new FrmLineImpedance();
                f.ShowDialog();
                TempCyrcle.Exist = true;
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                schematic.SendDataToSchematic(0);
            }
            // RLC shunt mirrors the series button, using FrmRlcParallel and element 13, which is
            // set after the dialog closes.
            if (b.Name == "buttonItem12")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Components.Count >= 5)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (CArrayList.Datapoint.Count == 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageAtMinimumOneDatapoint, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                ActualPart.ActualElement = 13;
                FrmRlcParallel frmRlcPa = new FrmRlcParallel();
                frmRlcPa.Text = "RLC Shunt";
                frmRlcPa.ShowDialog();
                SmithGlobals.SmithNeedToBeSaved = true;
                SmithGlobals.Iflag = 1;
                SmithGlobals.ButtonPressed = 0;
                schematic.UpdateView(null);
                schematic.SendDataToSchematic(0);
                Refresh();
            }
            // The pointer button has only the sweep guard, so it works with no datapoints and in
            // the demo at any count. ButtonPressed 0 switches pointer mode on (element 1, the
            // MousemitHintergrund image, a hand cursor when IMoveSmith is set and a cross
            // otherwise). ButtonPressed 1 switches it off to Element.NOELEMENT. Any other value
            // changes nothing beyond the image reset at the top.
            if (b.Name == "buttonItem13")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.ButtonPressed == 0)
                {
                    ActualPart.ActualElement = 1;
                    if (SmithGlobals.IMoveSmith)
                    {
                        Cursor.Current = Cursors.Hand;
                    }
                    else
                    {
                        Cursor.Current = Cursors.Cross;
                    }
                    buttonItem13.Image = Smith_Chart.Properties.Resources.MousemitHintergrund;
                    SmithGlobals.ButtonPressed = 1;
                }
                else
                {
                    if (SmithGlobals.ButtonPressed == 1)
                    {
                        buttonItem13.Image = Smith_Chart.Properties.Resources.MouseOhneHintergrund;
                        ActualPart.ActualElement = Element.NOELEMENT;
                        SmithGlobals.ButtonPressed = 0;
                    }
                }
            }
            // Adding a datapoint calls CheckLicence before the demo limit is read. Count > 4
            // blocks, so the demo holds at most five datapoints: with 4 present, one more may be
            // added.
            if (b.Name == "buttonItem14")
            {
                GlobalFunctions.CheckLicence();
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (SmithGlobals.DemoVersion && CArrayList.Datapoint.Count > 4)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // Pointer mode is cleared before the modal dialog opens. Afterwards the design is
                // marked unsaved whatever the dialog returned, and the schematic, SC and the
                // datapoint overview are refreshed from CArrayList.Datapoint.
                FrmDataPoint frmDatapoint = new FrmDataPoint();
                buttonItem13.Image = Smith_Chart.Properties.Resources.MouseOhneHintergrund;
                ActualPart.ActualElement = Element.NOELEMENT;
                SmithGlobals.ButtonPressed = 0;
                frmDatapoint.ShowDialog();
                SmithGlobals.SmithNeedToBeSaved = true;
                schematic.SendDataToSchematic(0);
                SC.Refresh();
                DataPointsOverview.SendDataPointToOverviewFN(CArrayList.Datapoint);
            }
            // Opens the S-parameter dialog with argument 11. A DialogResult.No result discards the
            // whole design: S-parameters, gain parameters, complete data, components, datapoints
            // and the sweep are cleared. CFile.SPlotFileOpen is set false while
            // SPlotFile.SPlotFileOpen is set true, and the design is marked unsaved.
            if (b.Name == "buttonItem15")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                SmithGlobals.ButtonPressed = 0;
                ActualPart.ActualElement = Element.NOELEMENT;
                FrmSParameters frmsp = new FrmSParameters(11);
                if (frmsp.ShowDialog() == DialogResult.No)
                {
                    CFile.SPlotFileOpen = false;
                    SPlotFile.SPara.Clear();
                    SGain.CGainParams.Clear();
                    SPlotFile.CompleteData.Clear();
                    CArrayList.Components.Clear();
                    CArrayList.Datapoint.Clear();
                    CArrayList.SweepDatapoint.Clear();
                    SmithGlobals.FrequencySweep = 0;
                    ActualPart.ActualElement = Element.NOELEMENT;
                    SmithGlobals.ButtonPressed = 0;
                    SPlotFile.SPlotFileOpen = true;
                    SmithGlobals.SmithNeedToBeSaved = true;
                    Refresh();
                }
                Refresh();
            }
            // Same dialog with argument 22; the form repaints after it closes, whatever it
            // returns.
            if (b.Name == "buttonItem16")
            {
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageSweepFunctionIsInDesign, "Sweep function in design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                SmithGlobals.ButtonPressed = 0;
                ActualPart.ActualElement = Element.NOELEMENT;
                FrmSParameters frmSp = new FrmSParameters(22);
                DialogResult dr = frmSp.ShowDialog();
                if (dr == DialogResult.Yes && dr == DialogResult.OK)
                {
                    CFile.SPlotFileOpen = false;
                    SPlotFile.SPara.Clear();
                    SGain.CGainParams.Clear();
                    SPlotFile.CompleteData.Clear();
                    CArrayList.Components.Clear();
                    CArrayList.Datapoint.Clear();
                    CArrayList.SweepDatapoint.Clear();
                    SmithGlobals.FrequencySweep = 0;
                    ActualPart.ActualElement = Element.NOELEMENT;
                    SmithGlobals.ButtonPressed = 0;
                    SPlotFile.SPlotFileOpen = true;
                    FrmSParameters f = new FrmSParameters(22);
                    f.ShowDialog();
                    SmithGlobals.SmithNeedToBeSaved = true;
                    Refresh();
                }
                Refresh();
            }
        }
      }
}
