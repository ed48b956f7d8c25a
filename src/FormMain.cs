/*
 * Main MDI window of the Smith chart program: it holds the menu strip, the DotNetBar dock sites,
 * bars and toolbar buttons, the print, preview and page setup dialogs, and one instance of each
 * tool window. The constructor runs the designer setup, forces invariant culture on the UI thread,
 * sets a global stability type and hooks a page handler to a print document. It then binds the
 * three dialogs to a shared document, restores a saved docking layout from the user's application
 * data folder, and creates the Smith chart window as an MDI child before calling JoinWindows.
 * UpdateMessage enables or disables a toolbar button from the shared global zoom factor. Dispose
 * releases the component container and most DotNetBar button items before handing over to the base
 * form.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace SmithChart
{
    /// <summary>
    /// Zusammenfassung für FormMain.
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument1;

        private ToolStripMenuItem menuItemNew;
        private ToolStripMenuItem menuItemOpen;
        private ToolStripMenuItem menuItemSave;
        private ToolStripMenuItem menuItemSaveAs;
        private ToolStripMenuItem menuItemSaveNetlist;
        private ToolStripMenuItem menuItemPrint;
        private ToolStripMenuItem menuItemExit;

        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuItemUndo;
        private ToolStripMenuItem menuItemRedo;
        private ToolStripMenuItem menuItemCopyToClipboard;

        private ToolStripMenuItem menuEdit;

        private ToolStripMenuItem menuItemFrequencySweep;
        private ToolStripMenuItem menuItemCircles;
        private ToolStripMenuItem menuItemSettings;

        private ToolStripMenuItem menuTools;

        private ToolStripMenuItem menuZoomIn;
        private ToolStripMenuItem menuItemZoomOut;
        private ToolStripMenuItem menuItemZoom11;

        private ToolStripMenuItem menuZoom;

        private ToolStripMenuItem menuItemHelpSmith;
        private ToolStripMenuItem menuItemAboutSmithChart;

        private ToolStripMenuItem menuHelp;
        private MenuStrip mainMenu1;
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItemModeSmithChart;
        private ToolStripMenuItem menuItemModeSPlot;
        private IContainer components;
        private ToolStripMenuItem menuWindow;
        private ToolStripMenuItem menuItem2;
        private FrmS12 S12W;
        private FrmS21 S21W;
        private FrmS22 S22W;
        private FrmS11 S11W;
        /// <summary>
        /// Created in the constructor rather than by the designer, with ThePrintDocument_PrintPage
        /// attached, so every page this document prints is drawn by that handler.
        /// </summary>
        private System.Drawing.Printing.PrintDocument ThePrintDocument;
        private FrmSmithChart SC;
        private FrmSchematic schematic;
        /// <summary>
        /// Delegate fields for refresh requests. They are declared here, but the shown code never
        /// assigns or invokes them.
        /// </summary>
        private SendRefreshCommandToTune SendRefreshCommandToTuneCallback;
        private SendRefreshCommandToSchematics SendRefreshCommandToSchematicsCallback;
        private ToolStripMenuItem menuItem14;
        private ToolStripMenuItem menuItem15;
        private ToolStripMenuItem menuItemPrintPreview;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItemsConvertS2HParameterFile;
        private ToolStripMenuItem menuItem18;
        private ToolStripMenuItem menuItem19;
        private ToolStripMenuItem menuItem20;
        private ToolStripMenuItem menuItem22;
        private ToolStripMenuItem menuItem23;
        private PrintDialog dlgPrintOut;
        private ToolStripMenuItem menuItemClose;
        private ToolStripMenuItem menuItemRecentFiles;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelLic;
        /// <summary>
        /// Manages the docking bars and dock sites below. The constructor calls its LoadLayout
        /// after InitializeComponent, so the bars and sites must exist by then for a saved layout
        /// to be applied to them.
        /// </summary>
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.Bar bar3;
        private DevComponents.DotNetBar.Bar bar_Default;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
        private DevComponents.DotNetBar.ButtonItem buttonItem6;
        private DevComponents.DotNetBar.ButtonItem buttonItem7;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        private DevComponents.DotNetBar.ButtonItem buttonItem9;
        private DevComponents.DotNetBar.ButtonItem buttonItem10;
        private DevComponents.DotNetBar.ButtonItem buttonItem11;
        private DevComponents.DotNetBar.ButtonItem buttonItem12;
        private DevComponents.DotNetBar.ButtonItem buttonItem17;
        private DevComponents.DotNetBar.ButtonItem buttonItem18;
        private DevComponents.DotNetBar.ButtonItem buttonItem19;
        private DevComponents.DotNetBar.ButtonItem buttonItem20;
        private DevComponents.DotNetBar.ButtonItem buttonItem21;
        private DevComponents.DotNetBar.ButtonItem buttonItem22;
        private DevComponents.DotNetBar.ButtonItem buttonItem23;
        private DevComponents.DotNetBar.ButtonItem buttonItem24;
        private DevComponents.DotNetBar.ButtonItem buttonItem25;
        private DevComponents.DotNetBar.ButtonItem buttonItem26;
        private DevComponents.DotNetBar.ButtonItem buttonItem27;
        private DevComponents.DotNetBar.ButtonItem buttonItem28;
        private System.Windows.Forms.PageSetupDialog dlgPageSetup;
        private System.Windows.Forms.ToolStripMenuItem menuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuItemExtrasRemoveSweep;
        private DevComponents.DotNetBar.ButtonItem buttonItem29;
        private DevComponents.DotNetBar.ButtonItem buttonItem30;
        private DevComponents.DotNetBar.Bar bar5;
        private DevComponents.DotNetBar.ButtonItem buttonItem13;
        private DevComponents.DotNetBar.ButtonItem buttonItem14;
        private DevComponents.DotNetBar.ButtonItem buttonItem15;
        private DevComponents.DotNetBar.ButtonItem buttonItem16;
        private DevComponents.DotNetBar.ButtonItem buttonItem31;
        private DevComponents.DotNetBar.ButtonItem buttonItem32;
        private ToolStripMenuItem menuItemTune;
        private System.Windows.Forms.ToolStripSeparator menuItem21;
        private System.Windows.Forms.ToolStripSeparator menuItem8;
        private System.Windows.Forms.ToolStripSeparator menuItem7;
        private System.Windows.Forms.ToolStripSeparator menuItemSep;
        private System.Windows.Forms.ToolStripSeparator menuItem28;
        private System.Windows.Forms.ToolStripSeparator menuItem26;
        private System.Windows.Forms.ToolStripSeparator menuItem4;
        private System.Windows.Forms.ToolStripSeparator menuItem25;
        private System.Windows.Forms.ToolStripSeparator menuItem6;
        private System.Windows.Forms.ToolStripSeparator menuItem16;
        private System.Windows.Forms.ToolStripSeparator menuItem32;
        private System.Windows.Forms.ToolStripSeparator menuItem13;
        private System.Windows.Forms.PrintPreviewDialog dlgPreview;
        /// <summary>
        /// Backing store for ChildMessage. It holds whatever text the property is given and adds no
        /// checks, so it stays null until something sets it.
        /// </summary>
        private string childMessage;

        #region MenuPrint

        #region Private Members
        /// <summary>
        /// Private events, one for each printable view. Because they are private, only code inside
        /// FormMain can raise them, and every subscriber receives the same PrintPageEventArgs and
        /// with it the same page Graphics.
        /// </summary>
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToSchematic;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToSmithChart;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToDatapointsOverview;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToCirclesOverview;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToS11;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToS12;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToS21;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToS22;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToSPlotInfo;

        private event EventHandler<PrintPageEventArgs> SendPrintCommandToGainTable;

        private event EventHandler<PrintPageEventArgs> SendPrintCommandToGainGraph;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToReturnLossGraph;
        private event EventHandler<PrintPageEventArgs> SendPrintCommandToFileInfo;
        #endregion

        #endregion

        public event FormMain.UpdateHandler UpdateEvent;

        /// <summary>
        /// Starts as an empty list, never null, so code that reads it needs no null check before it
        /// is first filled.
        /// </summary>
        List<Datapoint> datapoint111 = new List<Datapoint>();

        /// <summary>
        /// Tool windows created by field initializers. In C# these run before the constructor body,
        /// so each window already exists when InitializeComponent and the rest of the constructor
        /// execute.
        /// </summary>
        FrmEditElement EditElement = new FrmEditElement();
        FrmCurrentPoint CW = new FrmCurrentPoint();
        FrmDataPointsOverview DataPointsOverview = new FrmDataPointsOverview();
        FrmCirclesOverview CirclesOverview = new FrmCirclesOverview();
        FrmGainGraphs GainGraph = new FrmGainGraphs();
        FrmGainTable GainTable = new FrmGainTable();
        FrmReturnLossGraph ReturnLoss = new FrmReturnLossGraph();
        FrmCircles Circles = new FrmCircles();
        FrmInfoWindow InfoWindow = new FrmInfoWindow();
        FrmSettings SettingsForm = new FrmSettings();
        FrmFrequencySweep FrequencySweep = new FrmFrequencySweep();
        FrmTune Tune = new FrmTune();

        /// <summary>
        /// NonSerialized keeps this field out of runtime binary serialization of the form, so after
        /// deserialization it is not restored from the stream.
        /// </summary>
        [NonSerialized()]
        FrmDataPoint DataPoint = new FrmDataPoint();

        private CSmithChartDesign CopyStaticClass = new CSmithChartDesign();

        /// <summary>
        /// Steps run in a fixed order. The designer controls and dialogs must exist before the
        /// dialogs are bound to a document and before the layout is loaded, and the chart window is
        /// created last, once the docking layout is in place.
        /// </summary>
        public FormMain()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            this.InitializeComponent();
            // Sets invariant culture for this thread only, so decimal numbers format and parse
            // with a point regardless of the user's locale. Anything InitializeComponent formatted
            // before this line used the previous culture.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // Writes a process-wide value in SmithGlobals at startup, so every other window that
            // reads StabilityType sees 1 until it is changed.
            SmithGlobals.StabilityType = 1;
            ThePrintDocument = new PrintDocument();
            ThePrintDocument.PrintPage += new PrintPageEventHandler(this.ThePrintDocument_PrintPage);

            // Dispose releases the container stored in this field when disposing is true.
            this.components = new Container();
            // The page setup, print and preview dialogs all point at printDocument1, so page
            // settings chosen in setup carry over to printing and preview.
            this.dlgPageSetup.Document = this.printDocument1;
            this.dlgPrintOut.Document = this.printDocument1;
            this.dlgPreview.Document = this.printDocument1;

            // load the layout
            try {
                // ApplicationData resolves to the current user's roaming folder; calling ToString
                // on the string returns the same text.
                string sApplicationFolder =
                  Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToString(CultureInfo.CurrentCulture);
                // The layout file sits in a fixed subfolder under that path. If the file is
                // missing or unreadable, the empty catch swallows the exception, the designer's
                // default docking arrangement stays, and construction carries on.
                this.dotNetBarManager1.LoadLayout(sApplicationFolder + @"\Smith V4\Layout.xml");
            }
            catch { }

            // The chart window receives this form in its constructor, then becomes an MDI child of
            // it before JoinWindows runs.
            SC = new FrmSmithChart(this);
            SC.MdiParent = this;
            JoinWindows();
        }

        /// <summary>
        /// Plain read and write access to childMessage, with no validation and no change
        /// notification.
        /// </summary>
        public string ChildMessage {
            get { return childMessage; }
            set { childMessage = value; }
        }

        /// <summary>
        /// Refreshes the enabled state of buttonItem21 from the global zoom factor alone. For
        /// example, FZoomfactor 2 enables it and exactly 1 disables it. The comparison is an exact
        /// inequality, so a factor that is very close to 1 but not equal still enables the button.
        /// </summary>
        public void UpdateMessage(int delta)
        {
            if (SmithGlobals.FZoomfactor != 1)
                this.buttonItem21.Enabled = true;
            else
                this.buttonItem21.Enabled = false;
        }

        /// <summary>
        /// With disposing true, which is the path taken from Dispose(), managed resources are
        /// released here. With false, the path taken from a finalizer, only the base form's cleanup
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container can be null if it was never assigned, so it is checked before use.
                if (components != null)
                {
                    components.Dispose();
                }
                // Each button item is null-checked before it is disposed, since any field the
                // designer did not create would still be null.
                if (buttonItem32 != null) buttonItem32.Dispose();
                if (buttonItem31 != null) buttonItem31.Dispose();
                if (buttonItem16 != null) buttonItem16.Dispose();
                if (buttonItem14 != null) buttonItem14.Dispose();
                if (buttonItem30 != null) buttonItem30.Dispose();
                if (buttonItem28 != null) buttonItem28.Dispose();
                if (buttonItem27 != null) buttonItem27.Dispose();
                if (buttonItem29 != null) buttonItem29.Dispose();
                if (buttonItem13 != null) buttonItem13.Dispose();
                this.buttonItem13.Dispose();
                if (buttonItem15 != null) buttonItem15.Dispose();
                if (buttonItem25 != null) buttonItem25.Dispose();
                if (buttonItem24 != null) buttonItem24.Dispose();
                if (buttonItem23 != null) buttonItem23.Dispose();
                if (buttonItem22 != null) buttonItem22.Dispose();
                if (buttonItem21 != null) buttonItem21.Dispose();
                if (buttonItem19 != null) buttonItem19.Dispose();
                if (buttonItem12 != null) buttonItem12.Dispose();
                if (buttonItem9 != null) buttonItem9.Dispose();
                if (buttonItem7 != null) buttonItem7.Dispose();
                if (buttonItem6 != null) buttonItem6.Dispose();
                if (buttonItem5 != null) buttonItem5.Dispose();
                if (buttonItem10 != null) buttonItem10.Dispose();
                if (buttonItem18 != null) buttonItem18.Dispose();
                if (buttonItem20 != null) buttonItem20.Dispose();
                if (buttonItem17 != null) buttonItem17.Dispose();
                if (buttonItem8 != null) buttonItem8.Dispose();
                if (buttonItem1 != null) buttonItem1.Dispose();
                if (buttonItem2 != null) buttonItem2.Dispose();
                if (buttonItem4 != null) buttonItem4.Dispose();
                if (buttonItem3 != null) buttonItem3.Dispose();
                if (buttonItem26 != null) buttonItem26.Dispose();
                if (buttonItem11 != null) buttonItem11.Dispose();
            }
            // Called in both paths, after the local cleanup, so the Form base class releases its
            // window handle and child controls last.
            base.Dispose(disposing);
        }
    }
}
