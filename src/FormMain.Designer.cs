using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Smith_Chart.Properties;

namespace SmithChart
{
    public partial class FormMain
    {
        private ToolStripMenuItem toolStripMenuItemRemoveTune;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            dlgPageSetup = new PageSetupDialog();
            dlgPrintOut = new PrintDialog();
            dlgPreview = new PrintPreviewDialog();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabelLic = new ToolStripStatusLabel();
            dotNetBarManager1 = new DotNetBarManager();
            dockSite1 = new DockSite();
            dockSite2 = new DockSite();
            dockSite3 = new DockSite();
            dockSite4 = new DockSite();
            dockSite5 = new DockSite();
            dockSite6 = new DockSite();
            dockSite7 = new DockSite();
            dockSite8 = new DockSite();
            bar1 = new Bar();
            bar2 = new Bar();
            bar3 = new Bar();
            bar5 = new Bar();
            bar_Default = new Bar();
            SuspendLayout();

            // menus
            menuItemNew = MenuItem("&New", menuItemNew_Click);
            menuItemOpen = MenuItem("&Open...", (s, e) => dotNetBarManager1_ItemClick(buttonItem22, e));
            menuItemClose = MenuItem("&Close", menuItemClose_Click);
            menuItemSave = MenuItem("&Save", menuItemSave_Click);
            menuItemSaveAs = MenuItem("Save &As...", menuItemSaveAs_Click);
            menuItemSaveNetlist = MenuItem("Save ADS &netlist...", menuItemSaveNetlist_Click);
            menuItem3 = MenuItem("&Export...", menuItem3_Click_1);
            menuItemPrint = MenuItem("&Print...", menuItemPrint_Click);
            menuItemPrintPreview = MenuItem("Print pre&view...", menuItemPrintPreview_Click);
            menuItemRecentFiles = MenuItem("&Recent files", null);
            // the children refuse every close but the application's own exit, and Mono's
            // Application.Exit raises no FormClosed: Exit runs the main form's closing code itself
            menuItemExit = MenuItem("E&xit", (s, e) => Form1_FormClosed(this, new FormClosedEventArgs(CloseReason.ApplicationExitCall)));
            menuItemSep = new ToolStripSeparator();
            menuItem28 = new ToolStripSeparator();
            menuItem26 = new ToolStripSeparator();
            menuFile = MenuItem("&File", null, menuItemNew, menuItemOpen, menuItemClose, menuItemSave, menuItemSaveAs,
                menuItemSaveNetlist, menuItem3, menuItemSep, menuItemPrint, menuItemPrintPreview, menuItem28,
                menuItemRecentFiles, menuItem26, menuItemExit);

            menuItemUndo = MenuItem("&Undo", menuItemUndo_Click);
            menuItemUndo.ShortcutKeys = Keys.Control | Keys.Z;
            menuItemRedo = MenuItem("&Redo", menuItemRedo_Click);
            menuItemRedo.ShortcutKeys = Keys.Control | Keys.Y;
            menuItem4 = new ToolStripSeparator();
            menuItemCopyToClipboard = MenuItem("&Copy to clipboard", menuItemCopyToClipboard_Click);
            menuEdit = MenuItem("&Edit", null, menuItemUndo, menuItemRedo, menuItem4, menuItemCopyToClipboard);

            menuItemFrequencySweep = MenuItem("&Frequency sweep...", menuItemFrequencySweep_Click);
            menuItemExtrasRemoveSweep = MenuItem("&Remove sweep", menuItemExtrasRemoveSweep_Click);
            menuItemExtrasRemoveSweep.Enabled = false;
            menuItem25 = new ToolStripSeparator();
            menuItemCircles = MenuItem("&Circles...", (s, e) => dotNetBarManager1_ItemClick(buttonItem18, e));
            menuItem8 = new ToolStripSeparator();
            menuItem8.Visible = false;
            menuItemTune = MenuItem("&Tune...", menuItemTune_Click);
            menuItemTune.Visible = false;
            toolStripMenuItemRemoveTune = MenuItem("Remove t&une", toolStripMenuItemRemoveTune_Click);
            menuItem6 = new ToolStripSeparator();
            menuItemSettings = MenuItem("&Settings...", menuItemSettings_Click);
            menuTools = MenuItem("E&xtras", null, menuItemFrequencySweep, menuItemExtrasRemoveSweep, menuItem25,
                menuItemCircles, menuItem8, menuItemTune, toolStripMenuItemRemoveTune, menuItem6, menuItemSettings);

            menuItemModeSmithChart = MenuItem("&Smith chart", menuItemModeSmithChart_Click);
            menuItemModeSPlot = MenuItem("S-&plot", menuItemModeSPlot_Click);
            menuItem1 = MenuItem("&Mode", null, menuItemModeSmithChart, menuItemModeSPlot);

            menuItem22 = MenuItem("S11 from file to datapoints...", menuItem22_Click);
            menuItem23 = MenuItem("S22 from file to datapoints...", menuItem23_Click);
            menuItem16 = new ToolStripSeparator();
            menuItemsConvertS2HParameterFile = MenuItem("Convert to &H-parameter file...", menuItem17_Click);
            menuItem18 = MenuItem("Convert to &Z-parameter file...", menuItem18_Click);
            menuItem19 = MenuItem("Convert to &Y-parameter file...", menuItem19_Click);
            menuItem20 = MenuItem("Convert to &A-parameter file...", menuItem20_Click);
            menuItem32 = new ToolStripSeparator();
            menuItem15 = MenuItem("Convert &CITI file to s2p...", menuItem15_Click);
            foreach (ToolStripMenuItem item in new[] { menuItem22, menuItem23, menuItemsConvertS2HParameterFile, menuItem18, menuItem19, menuItem20, menuItem15 })
                item.Enabled = false;
            menuItem14 = MenuItem("&S-Parameter", null, menuItem22, menuItem23, menuItem16, menuItemsConvertS2HParameterFile,
                menuItem18, menuItem19, menuItem20, menuItem32, menuItem15);

            menuZoomIn = MenuItem("Zoom &in", (s, e) => dotNetBarManager1_ItemClick(buttonItem19, e));
            menuItemZoomOut = MenuItem("Zoom &out", menuItemZoomOut_Click);
            menuItemZoom11 = MenuItem("Zoom &1:1", menuItemZoom11_Click);
            menuItemZoom11.Enabled = false;
            menuZoom = MenuItem("&Zoom", null, menuZoomIn, menuItemZoomOut, menuItemZoom11);

            menuWindow = MenuItem("&Window", null);

            menuItemHelpSmith = MenuItem("&Help", menuItemHelpSmith_Click);
            menuItem13 = new ToolStripSeparator();
            menuItemAboutSmithChart = MenuItem("&About...", (s, e) => new FrmAbout().ShowDialog());
            menuHelp = MenuItem("&?", null, menuItemHelpSmith, menuItem13, menuItemAboutSmithChart);

            menuItem7 = new ToolStripSeparator();
            menuItem21 = new ToolStripSeparator();
            mainMenu1 = new MenuStrip();
            mainMenu1.Items.AddRange(new ToolStripItem[] { menuFile, menuEdit, menuTools, menuItem1, menuItem14, menuZoom, menuWindow, menuHelp });
            mainMenu1.MdiWindowListItem = menuWindow;

            // toolbars
            buttonItem1 = ToolbarButton("buttonItem1", "C series", Resources.cs);
            buttonItem7 = ToolbarButton("buttonItem7", "C shunt", Resources.cp);
            buttonItem2 = ToolbarButton("buttonItem2", "L series", Resources.ls);
            buttonItem8 = ToolbarButton("buttonItem8", "L shunt", Resources.lp);
            buttonItem3 = ToolbarButton("buttonItem3", "R series", Resources.rs);
            buttonItem9 = ToolbarButton("buttonItem9", "R shunt", Resources.rp);
            buttonItem5 = ToolbarButton("buttonItem5", "Transformer", Resources.tr);
            buttonItem4 = ToolbarButton("buttonItem4", "Line", Resources.IS);
            buttonItem10 = ToolbarButton("buttonItem10", "Open stub", Resources.IP);
            buttonItem11 = ToolbarButton("buttonItem11", "Short stub", Resources.idbm_lps);
            buttonItem6 = ToolbarButton("buttonItem6", "RLC series", Resources.RLCS_BUTTON);
            buttonItem12 = ToolbarButton("buttonItem12", "RLC shunt", Resources.RLCP_BUTTON);
            bar1.Name = "bar1";
            bar1.Items.AddRange(new ToolStripItem[] { buttonItem1, buttonItem7, buttonItem2, buttonItem8, buttonItem3, buttonItem9, buttonItem5, buttonItem4, buttonItem10, buttonItem11, buttonItem6, buttonItem12 });
            dotNetBarManager1.AddBar(bar1);
            buttonItem22 = ToolbarButton("buttonItem22", "Open", Resources.FileOpen_20x20);
            buttonItem23 = ToolbarButton("buttonItem23", "Save", Resources.save_16);
            buttonItem24 = ToolbarButton("buttonItem24", "Print", Resources.PrintHS1);
            buttonItem25 = ToolbarButton("buttonItem25", "Undo", Resources.undo_16);
            buttonItem26 = ToolbarButton("buttonItem26", "Redo", Resources.redo_16);
            buttonItem27 = ToolbarButton("buttonItem27", "Copy", Resources.copy_clipboard_16_h);
            buttonItem28 = ToolbarButton("buttonItem28", "Settings", null);
            bar2.Name = "bar2";
            bar2.Items.AddRange(new ToolStripItem[] { buttonItem22, buttonItem23, buttonItem24, buttonItem25, buttonItem26, buttonItem27, buttonItem28 });
            dotNetBarManager1.AddBar(bar2);
            buttonItem19 = ToolbarButton("buttonItem19", "Zoom in", Resources.zoom_in);
            buttonItem20 = ToolbarButton("buttonItem20", "Zoom out", Resources.Zoom_out);
            buttonItem21 = ToolbarButton("buttonItem21", "Zoom 1:1", Resources.Zoom11);
            buttonItem32 = ToolbarButton("buttonItem32", "Move chart", Resources.MousemitHintergrund);
            buttonItem13 = ToolbarButton("buttonItem13", "Pointer", Resources.MouseOhneHintergrund);
            buttonItem14 = ToolbarButton("buttonItem14", "Insert datapoint", Resources.load);
            bar3.Name = "bar3";
            bar3.Items.AddRange(new ToolStripItem[] { buttonItem19, buttonItem20, buttonItem21, buttonItem32, buttonItem13, buttonItem14 });
            dotNetBarManager1.AddBar(bar3);
            buttonItem15 = ToolbarButton("buttonItem15", "S11 from file", Resources.SOURCE);
            buttonItem16 = ToolbarButton("buttonItem16", "S22 from file", Resources.load_horiz);
            buttonItem17 = ToolbarButton("buttonItem17", "Mode", Resources.SC_Splot_26x30);
            buttonItem18 = ToolbarButton("buttonItem18", "Circles", Resources.Circles_26x30);
            buttonItem29 = ToolbarButton("buttonItem29", "Sweep", Resources._142);
            buttonItem30 = ToolbarButton("buttonItem30", "Remove sweep", Resources.Cancel_20x20);
            buttonItem31 = ToolbarButton("buttonItem31", "Tune", Resources.Tune2);
            bar5.Name = "bar5";
            bar5.Items.AddRange(new ToolStripItem[] { buttonItem15, buttonItem16, buttonItem17, buttonItem18, buttonItem29, buttonItem30, buttonItem31 });
            dotNetBarManager1.AddBar(bar5);
            buttonItem21.Enabled = false;
            buttonItem30.Enabled = false;
            buttonItem31.Click += buttonItem31_Click;
            dotNetBarManager1.ItemClick += dotNetBarManager1_ItemClick;
            bar1.BarUndock += bar1_BarUndock;
            dockSite7.Name = "dockSite7";
            dockSite7.Dock = DockStyle.Top;
            dockSite7.Controls.AddRange(new Control[] { bar2, bar1, bar3, bar5 });

            statusStrip1.Items.Add(toolStripStatusLabelLic);

            printDocument1.PrintPage += printDocument1_PrintPage_1;
            printDocument1.BeginPrint += printDocument1_BeginPrint;

            // FormMain
            ClientSize = new Size(1200, 850);
            Controls.Add(dockSite7);
            Controls.Add(statusStrip1);
            Controls.Add(mainMenu1);
            IsMdiContainer = true;
            KeyPreview = true;
            MainMenuStrip = mainMenu1;
            Name = "FormMain";
            Text = "Smith V" + Smith_Chart.Settings.Default.SmithVersion;
            Icon = Resources.Smith_yellow;
            WindowState = FormWindowState.Maximized;
            KeyDown += Form1_KeyDown;
            FormClosed += Form1_FormClosed;
            Shown += FormMain_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        private static ToolStripMenuItem MenuItem(string text, EventHandler click, params ToolStripItem[] items)
        {
            var item = new ToolStripMenuItem(text, null, click);
            item.DropDownItems.AddRange(items);
            return item;
        }

        private static ButtonItem ToolbarButton(string name, string text, Image image)
        {
            return new ButtonItem { Name = name, Text = text, ToolTipText = text, Image = image };
        }
    }
}
