using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmithChart
{
    public partial class FormMain
    {
        /// <summary>
        /// Creates the windows that no designer creates and joins the callbacks, print events and
        /// observers between them. Runs once SC exists.
        /// </summary>
        private void JoinWindows()
        {
            schematic = new FrmSchematic(EditElement);
            S11W = new FrmS11();
            S12W = new FrmS12();
            S21W = new FrmS21();
            S22W = new FrmS22();
            foreach (Form child in new Form[] { schematic, DataPointsOverview, CW, S11W, S12W, S21W, S22W, GainTable, GainGraph, ReturnLoss, InfoWindow, CirclesOverview, Tune })
                child.MdiParent = this;

            SC.SetParameterValueCallback = CW.SetParamValueCallbackFN;
            SC.SendDataPointToOverviewCallback = DataPointsOverview.SendDataPointToOverviewFN;
            SC.SendDataToSchematic = schematic.SendDataToSchematic;
            SC.SendDataToTuneWindow = Tune.SendInfoToTuneWindow;
            schematic.SetParameterValueCallbackTune = Tune.SetParamValueCallbackTune;
            Circles.SendDataPointToOverviewCallback = CirclesOverview.SendCirclesToOverviewFN;

            SendPrintCommandToSmithChart += SC.PrintDocument;
            SendPrintCommandToSchematic += schematic.PrintDocument;
            SendPrintCommandToDatapointsOverview += DataPointsOverview.PrintDocument;
            SendPrintCommandToCirclesOverview += CirclesOverview.PrintDocument;
            SendPrintCommandToS11 += S11W.PrintDocument;
            SendPrintCommandToS12 += S12W.PrintDocument;
            SendPrintCommandToS21 += S21W.PrintDocument;
            SendPrintCommandToS22 += S22W.PrintDocument;
            SendPrintCommandToGainTable += GainTable.PrintDocument;
            SendPrintCommandToGainGraph += GainGraph.PrintDocument;
            SendPrintCommandToReturnLossGraph += ReturnLoss.PrintDocument;
            SendPrintCommandToSPlotInfo += InfoWindow.PrintDocument;
            SendPrintCommandToFileInfo += InfoWindow.PrintDocumentFileInfo;

            UpdateEvent += SC.UpdateView;
            UpdateEvent += schematic.UpdateView;
            UpdateEvent += DataPointsOverview.UpdateView;
            UpdateEvent += S11W.UpdateView;
            UpdateEvent += S12W.UpdateView;
            UpdateEvent += S21W.UpdateView;
            UpdateEvent += S22W.UpdateView;
            UpdateEvent += GainTable.UpdateView;
            Circles.UpdateEvent += SC.UpdateView;
            CirclesOverview.UpdateEvent += SC.UpdateView;
            SC.UpdateEvent += DataPointsOverview.UpdateView;
            DataPointsOverview.UpdateEvent += SC.UpdateView;
            Tune.UpdateEvent += SC.UpdateView;
            Tune.UpdateEvent += schematic.UpdateView;
        }

        /// <summary>
        /// Mono's Refresh of an MDI parent doesn't repaint its child windows: they are refreshed
        /// here, so each repaints at once.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            foreach (Form child in MdiChildren)
                child.Refresh();
        }

        /// <summary>
        /// The saved start mode picks the windows shown first; a licence-free copy keeps the
        /// toolbar Save off, as the mode switch does, and the menus' Save, Save As and netlist.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            buttonItem23.Enabled = !SmithGlobals.DemoVersion;
            menuItemSave.Enabled = menuItemSaveAs.Enabled = menuItemSaveNetlist.Enabled = !SmithGlobals.DemoVersion;
            SmithGlobals.QueueSmithChartFiles = Smith_Chart.Settings.Default.RecentFilesSmithChart ?? SmithGlobals.QueueSmithChartFiles;
            SmithGlobals.QueueSPlotFiles = Smith_Chart.Settings.Default.RecentFilesSPlot ?? SmithGlobals.QueueSPlotFiles;
            if (CSettings.GetDefaultStartModeSmithChart())
                menuItemModeSmithChart_Click(sender, e);
            else
                menuItemModeSPlot_Click(sender, e);
        }

        /// <summary>
        /// Opens a file named on the command line, in S-plot mode.
        /// </summary>
        internal void OpenFromArgs(string file)
        {
            menuItemModeSPlot_Click(this, EventArgs.Empty);
            MenuItemOpenFromArgs(file);
        }

        /// <summary>
        /// Starts an empty design: the same lists are cleared as when S11 from file is answered
        /// with No, with the circles a design file holds and the tune controls, and the design
        /// file is forgotten.
        /// </summary>
        private void menuItemNew_Click(object sender, EventArgs e)
        {
            CArrayList.Components.Clear();
            CArrayList.Datapoint.Clear();
            CArrayList.SweepDatapoint.Clear();
            CArrayList.Gain.Clear();
            CArrayList.Noise.Clear();
            CArrayList.Stability.Clear();
            CArrayList.Q.Clear();
            CArrayList.VSWR.Clear();
            Tune.button1_Click_1(sender, e);
            CArrayList.Undo.Clear();
            CArrayList.CUndoElement.Clear();
            CArrayList.BackupSweepdatapoint.Clear();
            SmithGlobals.FrequencySweep = 0;
            ActualPart.ActualElement = Element.NOELEMENT;
            SmithGlobals.ButtonPressed = 0;
            CFile.BSmithChartFileOpen = false;
            SmithGlobals.SmithNeedToBeSaved = false;
            RefreshDesign();
        }

        /// <summary>
        /// Opens a design file (.xmlsc or .smc) and adds it to the recent files of chart mode.
        /// </summary>
        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            CFile objFile = new CFile();
            if (objFile.FileSelect() != DialogResult.OK)
                return;
            OpenDesign(objFile);
        }

        private void OpenDesign(CFile objFile)
        {
            objFile.ReadData();
            if (SmithGlobals.QueueSmithChartFiles.Count == 3)
            {
                SmithGlobals.QueueSmithChartFiles.Dequeue();
                menuItemRecentFiles.DropDownItems.RemoveAt(0);
            }
            SmithGlobals.QueueSmithChartFiles.Enqueue(CFile.CSmithChartFile);
            Smith_Chart.Settings.Default.RecentFilesSmithChart = SmithGlobals.QueueSmithChartFiles;
            Smith_Chart.Settings.Default.Save();
            menuItemRecentFiles.DropDownItems.Add(CFile.CSmithChartFile).Click += new EventHandler(menuItemRecent_Click);
            menuItemExtrasRemoveSweep.Enabled = CArrayList.SweepDatapoint.Count > 0;
            buttonItem30.Enabled = CArrayList.SweepDatapoint.Count > 0;
            RefreshDesign();
        }

        /// <summary>
        /// Opens the file that the clicked recent-files entry names, in the current mode.
        /// </summary>
        private void menuItemRecent_Click(object sender, EventArgs e)
        {
            string file = ((ToolStripItem)sender).Text;
            if (SmithGlobals.ModeSmithChart)
            {
                CFile.CSmithChartFile = file;
                OpenDesign(new CFile());
            }
            else
            {
                MenuItemOpenFromArgs(file);
            }
        }

        private void RefreshDesign()
        {
            SC.Refresh();
            schematic.UpdateView(null);
            DataPointsOverview.SendDataPointToOverviewFN(CArrayList.Datapoint);
            CirclesOverview.Refresh();
        }

        private void menuItemSettings_Click(object sender, EventArgs e)
        {
            SettingsForm.ShowDialog();
            Refresh();
        }

        /// <summary>
        /// Each window copies itself to the clipboard in its Paint when the code is its own.
        /// </summary>
        private void menuItemCopyToClipboard_Click(object sender, EventArgs e)
        {
            Form active = ActiveMdiChild;
            Form[] windows = { SC, schematic, DataPointsOverview, CirclesOverview, InfoWindow, GainTable, GainGraph, ReturnLoss, S11W, S12W, S21W, S22W };
            int code = Array.IndexOf(windows, active) + 1;
            if (code == 0)
                return;
            SmithGlobals.ICopyToClipboard = code;
            active.Refresh();
        }

        /// <summary>
        /// The menu, Ctrl+M and the start switch modes through the toolbar Mode button, which sets
        /// the buttons and recent files of the mode and then calls this handler.
        /// </summary>
        private void menuItemModeSmithChart_Click(object sender, EventArgs e)
        {
            if (sender != buttonItem17)
            {
                SmithGlobals.ModeSmithChart = false;
                dotNetBarManager1_ItemClick(buttonItem17, e);
                return;
            }
            SmithGlobals.ModeSmithChart = true;
            foreach (Form f in SPlotWindows())
                f.Hide();
            // The chart takes the left half of the MDI area, the cursor window below it; the
            // schematic and the two overviews share the right half.
            Size area = ClientSize;
            foreach (Control c in Controls)
                if (c is MdiClient)
                    area = c.ClientSize;
            int w = area.Width / 2, h = area.Height / 4;
            ShowAt(SC, new Point(0, 0), new Size(w, 3 * h));
            ShowAt(CW, new Point(0, 3 * h), new Size(w, h));
            ShowAt(schematic, new Point(w, 0), new Size(w, 2 * h));
            ShowAt(DataPointsOverview, new Point(w, 2 * h), new Size(w, h));
            ShowAt(CirclesOverview, new Point(w, 3 * h), new Size(w, h));
            menuItem14.Enabled = false;
            SC.Activate();
        }

        private void menuItemModeSPlot_Click(object sender, EventArgs e)
        {
            if (sender != buttonItem17)
            {
                SmithGlobals.ModeSmithChart = true;
                dotNetBarManager1_ItemClick(buttonItem17, e);
                return;
            }
            SmithGlobals.ModeSmithChart = false;
            foreach (Form f in new Form[] { SC, schematic, DataPointsOverview, CW, CirclesOverview })
                f.Hide();
            foreach (Form f in SPlotWindows())
                f.Show();
            menuItem14.Enabled = true;
        }

        private Form[] SPlotWindows()
        {
            return new Form[] { S11W, S12W, S21W, S22W, GainTable, GainGraph, ReturnLoss, InfoWindow };
        }

        private static void ShowAt(Form window, Point location, Size size)
        {
            window.Show();
            window.Location = location;
            window.Size = size;
        }
    }
}
