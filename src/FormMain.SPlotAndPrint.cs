/*
 * Loads S-parameter measurement files (one- and two-port Touchstone, CITI and EZNEC text) into
 * shared state, saves the Smith chart design as XML, prints the chart or file views page by page,
 * and converts loaded S-parameters into H- and Z-parameter files. Opening always goes through
 * MenuItemOpenFromArgs, which the file dialog also calls. It clears the previous data, records the
 * name in a three-entry recent list, picks a reader by the extension found in the name,
 * invalidates the views, enables the menus that need loaded data, and raises UpdateEvent. Printing
 * depends on ThePrintDocument_PrintPage consuming the boolean flags in SmithGlobals.PrinterArray,
 * one per page. The conversions read SPlotFile.SPara, Rref and FreqUnit as left by the last read.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DevComponents.DotNetBar;

namespace SmithChart
{
    public partial class FormMain : Form
    {

        //opens an file with a name which had been passed via the commandline
        private void MenuItemOpenFromArgs(string arg)
        {
            // The same reset as in the dialog handler is needed here too, because this method is
            // also called directly with a command-line name.
            SPara.S11Exist = false;
            SPara.S12Exist = false;
            SPara.S21Exist = false;
            SPara.S22Exist = false;
            CFile.SPlotFileOpen = false;

            SPlotFile.SPara.Clear();
            SGain.CGainParams.Clear();
            SPlotFile.CompleteData.Clear();
            SPlotFile.SNoisePara.Clear();

            CFile objFile = new CFile();

            //für recent splot files
            if (SmithGlobals.QueueSPlotFiles.Count == 3)
            {
                // With three files already queued, the oldest file leaves the queue and its menu
                // entry, at index 0, is removed before the new entry is appended at the end.
                SmithGlobals.QueueSPlotFiles.Dequeue();
                menuItemRecentFiles.DropDownItems.RemoveAt(0);
            }
            // The name joins the recent list and the saved settings before the file is read, so it
            // stays listed even when reading fails below. Opening the same name twice queues it
            // twice, because nothing checks for duplicates.
            SmithGlobals.QueueSPlotFiles.Enqueue(arg);
            // The queue itself is assigned to the setting and saved at once, so the recent list is
            // kept in the user settings.
            Smith_Chart.Settings.Default.RecentFilesSPlot = SmithGlobals.QueueSPlotFiles;
            Smith_Chart.Settings.Default.Save();
            // Clicking the new entry is routed to menuItemRecent_Click. Entries are appended at
            // the end, in the queue's order, which is why the oldest one sits at index 0.
            menuItemRecentFiles.DropDownItems.Add(arg).Click += new EventHandler(menuItemRecent_Click);

            menuItemClose.Enabled = true;
            try
            {
                // The extension is matched with Contains anywhere in the path, not only at its
                // end. The branches are tried in the order CITI, s1p, s2p, txt, so "data.s1p.txt"
                // is read as a one-port file. Case variants are listed because Contains compares
                // case-sensitively. A name matching no branch reads nothing but still raises the
                // update event.
                if (arg.Contains(".CITI") || arg.Contains(".citi") || arg.Contains(".CTI") ||
                    arg.Contains(".cti"))
                {
                    objFile.ReadCitiFile(arg);
                    // SplotFileType records which reader ran: 3 for CITI, 1 for s1p, 2 for s2p, 4
                    // for EZNEC text.
                    SmithGlobals.SplotFileType = 3;
                    GainTable.UpdateView(null);
                    // Only this branch enables menuItem15, whose handler goes through
                    // ReadCitiFileInTos2p. This branch neither sets SPlotFile.SPlotFileOpen nor
                    // enables the conversion items that the other branches enable.
                    menuItem15.Enabled = true;
                    menuItem15.Visible = true;
                    Refresh();
                }
                else if (arg.Contains(".s1p") || arg.Contains(".S1P") ||
                         arg.Contains(".S1p") || arg.Contains(".s1P"))
                {
                    objFile.ReadS1PFile(arg);
                    SmithGlobals.SplotFileType = 1;
                    // The selected element is reset to NOELEMENT before the windows repaint with
                    // the new data.
                    ActualPart.ActualElement = Element.NOELEMENT;
                    S11W.Invalidate();
                    S22W.Invalidate();
                    S12W.Invalidate();
                    S21W.Invalidate();
                    InfoWindow.Invalidate();

                    GainGraph.Invalidate();
                    GainTable.Invalidate();
                    ReturnLoss.Invalidate();
                    GainTable.Invalidate();
                    GainGraph.Invalidate();
                    GainTable.UpdateView(null);
                    // SPlotFileOpen is what ThePrintDocument_PrintPage checks to print the
                    // S-parameter pages when Smith chart mode is off.
                    SPlotFile.SPlotFileOpen = true;
                    menuItemsConvertS2HParameterFile.Enabled = true;

                    menuItem15.Visible = true;
                    // For Touchstone files menuItem15 stays visible but disabled. Item 18 starts
                    // the Z-parameter export, and item 22 opens FrmSParameters.
                    menuItem15.Enabled = false;
                    menuItem18.Enabled = true;
                    menuItem19.Enabled = true;
                    menuItem20.Enabled = true;
                    menuItem22.Enabled = true;
                    menuItem23.Enabled = true;
                }
                else if (arg.Contains(".s2p") || arg.Contains(".S2P"))
                {
                    // Two-port files go through ReadSplotFile. The steps after it match the s1p
                    // branch apart from the type code.
                    objFile.ReadSplotFile(arg);
                    SmithGlobals.SplotFileType = 2;
                    ActualPart.ActualElement = Element.NOELEMENT;
                    S11W.Invalidate();
                    S22W.Invalidate();
                    S12W.Invalidate();
                    S21W.Invalidate();
                    InfoWindow.Invalidate();

                    GainGraph.Invalidate();
                    ReturnLoss.Invalidate();
                    GainTable.Invalidate();
                    GainGraph.Invalidate();
                    GainTable.UpdateView(null);
                    SPlotFile.SPlotFileOpen = true;
                    menuItemsConvertS2HParameterFile.Enabled = true;

                    menuItem15.Visible = true;
                    menuItem15.Enabled = false;
                    menuItem18.Enabled = true;
                    menuItem19.Enabled = true;
                    menuItem20.Enabled = true;
                    menuItem22.Enabled = true;
                    menuItem23.Enabled = true;
                }
                else if (arg.Contains(".txt") || arg.Contains(".TXT"))
                {
                    // Any name containing .txt is read as EZNEC output.
                    objFile.ReadEznecFile(arg);
                    SmithGlobals.SplotFileType = 4;
                    ActualPart.ActualElement = Element.NOELEMENT;
                    S11W.Invalidate();
                    S22W.Invalidate();
                    S12W.Invalidate();
                    S21W.Invalidate();
                    InfoWindow.Invalidate();

                    GainGraph.Invalidate();
                    ReturnLoss.Invalidate();
                    GainTable.Invalidate();
                    GainGraph.Invalidate();
                    GainTable.UpdateView(null);
                    SPlotFile.SPlotFileOpen = true;
                    menuItemsConvertS2HParameterFile.Enabled = true;

                    menuItem15.Visible = true;
                    menuItem15.Enabled = false;
                    menuItem18.Enabled = true;
                    menuItem19.Enabled = true;
                    menuItem20.Enabled = true;
                    menuItem22.Enabled = true;
                    menuItem23.Enabled = true;
                }
            }
            catch (Exception)
            {
                // A file that can't be read is refused and everything read from it dropped.
                menuItemClose_Click(this, EventArgs.Empty);
                // The message appears after the close handler has run. The return skips
                // RaiseUpdateEvent, so listeners are not notified of a failed open.
                MessageBox.Show(Smith_Chart.Settings.Default.MessageInvalidFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Listeners are told about the new data only after every view has been invalidated.
            RaiseUpdateEvent();
        }

        private void menuItemOpenS2PFile(object sender, EventArgs e)
        {
            // All S-parameter flags and lists are reset first, so a file with fewer parameters,
            // such as a one-port file, shows no data from the previous file. The reset happens
            // before the dialog opens, so cancelling it still leaves the earlier data cleared,
            // and the conversions that read it are off until a file fills it again.
            SPara.S11Exist = false;
            SPara.S12Exist = false;
            SPara.S21Exist = false;
            SPara.S22Exist = false;
            CFile.SPlotFileOpen = false;

            SPlotFile.SPara.Clear();

            SGain.CGainParams.Clear();
            SPlotFile.CompleteData.Clear();
            SPlotFile.SNoisePara.Clear();
            // These menus come back only through the s1p, s2p or txt branches of
            // MenuItemOpenFromArgs.
            menuItemsConvertS2HParameterFile.Enabled = false;
            menuItem18.Enabled = false;
            menuItem19.Enabled = false;
            menuItem20.Enabled = false;

            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            // The filter only limits what the dialog lists. The reader is still chosen from the
            // extension in the returned name, not from the filter index.
            dlgOpenFile.Filter = "Snp-files(*.s1p;*.s2p)|*.s1p;*.s2p|EZNEC-files|*.txt|CITI-Files|*.CITI;*.CTI;";
            dlgOpenFile.RestoreDirectory = true;
            // The chosen file is read as one named on the command line.
            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                MenuItemOpenFromArgs(dlgOpenFile.FileName);
            // The dialog is disposed whether or not a file was picked.
            dlgOpenFile.Dispose();
        }

        public void RaiseUpdateEvent()
        {
            // Public entry for raising UpdateEvent from outside the form; Notify does the null
            // check.
            Notify();
        }

        //Event
        private void Notify()
        {
            // With no subscribers the event field is null and invoking it would throw, so it is
            // tested first.
            if (UpdateEvent != null)
            {
                UpdateEvent(this);
            }
        }

        private void menuItem15_Click(object sender, EventArgs e)
        {
            SaveFileDialog Save = new SaveFileDialog();
            if (Save.ShowDialog() == DialogResult.OK)
            {
                CFile objFile = new CFile();
                // The chosen save name is passed as both arguments. Nothing happens when the
                // dialog is cancelled.
                objFile.ReadCitiFileInTos2p(Save.FileName, Save.FileName);
            }
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            // Without an open design file there is no target to write, so saving falls through to
            // Save As.
            if (CFile.BSmithChartFileOpen == false)
            {
                menuItemSaveAs_Click(sender, e);
            }
            else
            {
                // Each current list is placed into CopyStaticClass, the CSmithChartDesign object
                // that XmlSerializer writes below.
                CopyStaticClass.CDatapoint = CArrayList.Datapoint;
                CopyStaticClass.CComponent = CArrayList.Components;
                CopyStaticClass.CGainCirclesList = CArrayList.Gain;
                CopyStaticClass.CNoiseList = CArrayList.Noise;
                CopyStaticClass.CStabilityCircles = CArrayList.Stability;
                CopyStaticClass.QList = CArrayList.Q;
                CopyStaticClass.VSWRList = CArrayList.VSWR;

                // Sweep settings are stored only when a sweep has points. Start and stop come from
                // the first and last point, so points at 100, 200 and 300 give start 100 and stop
                // 300. Step and sweep type come from SmithGlobals.
                if (CArrayList.SweepDatapoint.Count > 0)
                {
                    CopyStaticClass.CSweepDatapoint = CArrayList.SweepDatapoint;

                    FrequencySweepParams FreqSweepParams = new FrequencySweepParams();
                    Datapoint Temp = new Datapoint();
                    Datapoint Temp1 = new Datapoint();

                    Temp = (Datapoint) CArrayList.SweepDatapoint[0];
                    FreqSweepParams.StartFrequency = Convert.ToDouble(Temp.Frequency);
                    Temp1 = (Datapoint) CArrayList.SweepDatapoint[CArrayList.SweepDatapoint.Count - 1];
                    FreqSweepParams.StopFrequency = Convert.ToDouble(Temp1.Frequency);
                    FreqSweepParams.StepFrequency = SmithGlobals.FrequencySweepStep;
                    FreqSweepParams.Sweeptype = SmithGlobals.FrequencySweep;
                    CopyStaticClass.CSweepDatapointParameters = FreqSweepParams;
                }
                CFile.BSmithChartFileOpen = true;
                // The design is written as UTF-8 XML to CFile.CSmithChartFile, replacing any
                // earlier contents of that file.
                XmlTextWriter Writer = new XmlTextWriter(CFile.CSmithChartFile, Encoding.UTF8);
                XmlSerializer Ser = new XmlSerializer(typeof (CSmithChartDesign));
                Ser.Serialize(Writer, CopyStaticClass);
                Writer.Close();

                // The unsaved-changes flag is cleared only after the writer has closed.
                SmithGlobals.SmithNeedToBeSaved = false;
            }
            // The chart is refreshed on both paths, including after Save As.
            SC.Refresh();
        }

        private void menuItemPrint_Click(object sender, EventArgs e)
        {
            // Only this print path sets SmithGlobals.Print; the preview handler does not.
            SmithGlobals.Print = 1;

            // FrmSetPrintData comes first, and cancelling it skips the print dialog and printing
            // entirely.
            FrmSetPrintData Dlg = new FrmSetPrintData();
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    PrintPreviewDialog PrintPreview = new PrintPreviewDialog();

                    PrintPreview.Document = ThePrintDocument;
                    PrintPreview.FormBorderStyle = FormBorderStyle.Fixed3D;

                    // Mono's preview and print dialogs leave their controllers on the shared
                    // printDocument1: each run starts from the plain one again.
                    printDocument1.PrintController = new StandardPrintController();
                    // Printing starts only when dlgPrintOut returns OK. From then on PrintPage is
                    // called once per page until HasMorePages is false.
                    if (dlgPrintOut.ShowDialog() == DialogResult.OK)
                    {
                        printDocument1.Print();
                    }
                    PrintPreview.Dispose();
                }
                catch (Exception ex)
                {
                    // Printing errors are written to the console rather than shown, and the
                    // handler returns normally.
                    Console.WriteLine(ex.Message.ToString(CultureInfo.CurrentCulture));
                }
            }
        }


        private void menuItemPrintPreview_Click(object sender, EventArgs e)
        {
            FrmSetPrintData Dlg = new FrmSetPrintData();
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                printDocument1.PrintController = new StandardPrintController();
                // As in the print handler, printDocument1 prints only when the dialog returns OK.
                if (dlgPreview.ShowDialog() == DialogResult.OK)
                {
                    printDocument1.Print();
                }
            }
            Dlg.Dispose();
        }


        /// <summary>
        /// Prints one view per call and consumes the flags in SmithGlobals.PrinterArray. The first
        /// set flag in a fixed order picks the page and is cleared. HasMorePages asks for another
        /// call while a later flag in the same group is still set. Smith chart mode uses flags 0 to
        /// 3; otherwise, with an S-parameter file open, flags 20 to 28 are used. With neither,
        /// HasMorePages keeps its default of false.
        /// </summary>
        private void ThePrintDocument_PrintPage(object sender, PrintPageEventArgs ev)
        {
            if (SmithGlobals.ModeSmithChart == true)
            {
                // The order is chart, schematic, datapoint list, circle list. Example: with flags
                // 0 and 3 set and one gain circle present, page one prints the chart with
                // HasMorePages true. Page two prints the circles and ends the job.
                if (SmithGlobals.PrinterArray[0] == true)
                {
                    SendPrintCommandToSmithChart(sender, ev);
                    // The flag is cleared right after its page, so the next call moves on to the
                    // next set flag.
                    SmithGlobals.PrinterArray[0] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[1] |
                                      SmithGlobals.PrinterArray[2] |
                                      SmithGlobals.PrinterArray[3];
                }
                else if (SmithGlobals.PrinterArray[1] == true)
                {
                    SendPrintCommandToSchematic(sender, ev);
                    SmithGlobals.PrinterArray[1] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[1] |
                                      SmithGlobals.PrinterArray[2] |
                                      SmithGlobals.PrinterArray[3];
                }
                else if (SmithGlobals.PrinterArray[2] == true && CArrayList.Datapoint.Count > 0)
                {
                    SendPrintCommandToDatapointsOverview(sender, ev);
                    SmithGlobals.PrinterArray[2] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[1] |
                                      SmithGlobals.PrinterArray[2] |
                                      SmithGlobals.PrinterArray[3];
                }
                else if (SmithGlobals.PrinterArray[3] == true &&
                         (CArrayList.Gain.Count > 0 || CArrayList.Noise.Count > 0 || CArrayList.Stability.Count > 0))
                {
                    SendPrintCommandToCirclesOverview(sender, ev);
                    SmithGlobals.PrinterArray[3] = false;
                    // The circle page is the last of this group, so it ends the job.
                    ev.HasMorePages = false;
                }
                else
                {
                    // Reached when the flags still set have no data to print, which ends the job.
                    ev.HasMorePages = false;
                }
            }
            else if (SPlotFile.SPlotFileOpen == true)
            {
                // The S-parameter pages run in the order S11, S12, S21, S22, info, gain table,
                // gain graph, return loss, file info. Example: flags 20, 25 and 28 give three
                // pages: S11, then the gain table, then the file info. The last has HasMorePages
                // false because all three flags are then cleared.
                if (SmithGlobals.PrinterArray[20] == true)
                {
                    SendPrintCommandToS11(sender, ev);
                    SmithGlobals.PrinterArray[20] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else if (SmithGlobals.PrinterArray[21] == true)
                {
                    SendPrintCommandToS12(sender, ev);
                    SmithGlobals.PrinterArray[21] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else if (SmithGlobals.PrinterArray[22] == true)
                {
                    SendPrintCommandToS21(sender, ev);
                    SmithGlobals.PrinterArray[22] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else if (SmithGlobals.PrinterArray[23] == true)
                {
                    SendPrintCommandToS22(sender, ev);
                    SmithGlobals.PrinterArray[23] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else if (SmithGlobals.PrinterArray[24] == true)
                {
                    SendPrintCommandToSPlotInfo(sender, ev);
                    SmithGlobals.PrinterArray[24] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else if (SmithGlobals.PrinterArray[25] == true)
                {
                    SendPrintCommandToGainTable(sender, ev);
                    SmithGlobals.PrinterArray[25] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else if (SmithGlobals.PrinterArray[26] == true)
                {
                    SendPrintCommandToGainGraph(sender, ev);
                    SmithGlobals.PrinterArray[26] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else if (SmithGlobals.PrinterArray[27] == true)
                {
                    SendPrintCommandToReturnLossGraph(sender, ev);
                    SmithGlobals.PrinterArray[27] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else if (SmithGlobals.PrinterArray[28] == true)
                {
                    SendPrintCommandToFileInfo(sender, ev);
                    SmithGlobals.PrinterArray[28] = false;
                    ev.HasMorePages = SmithGlobals.PrinterArray[20] |
                                      SmithGlobals.PrinterArray[21] |
                                      SmithGlobals.PrinterArray[22] |
                                      SmithGlobals.PrinterArray[23] |
                                      SmithGlobals.PrinterArray[24] |
                                      SmithGlobals.PrinterArray[25] |
                                      SmithGlobals.PrinterArray[26] |
                                      SmithGlobals.PrinterArray[27] |
                                      SmithGlobals.PrinterArray[28];
                }
                else
                {
                    // Reached when no flag from 20 to 28 is set.
                    ev.HasMorePages = false;
                }
            }
        }

        /// <summary>
        /// Writes the loaded two-port S-parameters as H-parameters in magnitude/angle form, with a
        /// Touchstone-style option line and one row per entry of SPlotFile.SPara.
        /// </summary>
        private void menuItem17_Click(object sender, EventArgs e)
        {
            // H-Parameter

            SaveFileDialog Dlg = new SaveFileDialog();
            Dlg.Filter = "H-Parameter-Files (*.H2P)|*.H2P|All Files (*.*)|*.*";

            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                FrmNormalizeNotNormalize SelectNormalizeYesNo = new FrmNormalizeNotNormalize();
                // Yes keeps the values normalized to SPlotFile.Rref. Any other result, including
                // closing the dialog, writes H11 in ohms and H22 in siemens.
                DialogResult Result = SelectNormalizeYesNo.ShowDialog();

                String filename = Dlg.FileName;
                FileInfo aFile = new FileInfo(filename);
                // StreamWriter creates the chosen file or overwrites an existing one.
                StreamWriter sw = new StreamWriter(filename);
                sw.WriteLine("! H-Parameter");
                sw.WriteLine("! -----------");
                sw.WriteLine("! Converted from s-parameter-file " + aFile.FullName);
                // The first two entries of SPlotFile.CompleteData, as left by the last read, are
                // copied into the header.
                sw.WriteLine(SPlotFile.CompleteData[0]);
                sw.WriteLine(SPlotFile.CompleteData[1]);
                if (Result == DialogResult.Yes)
                {
                    sw.WriteLine("! Values normalized to " + SPlotFile.Rref + " Ohm");
                }
                else
                {
                    sw.WriteLine("! Values not normalized");
                }
                sw.WriteLine("!");
                // FreqUnit picks the unit of the option line: 0 is Hz, 3 is kHz, 6 is MHz, 9 is
                // GHz. Any other value writes no option line.
                switch (SPlotFile.FreqUnit)
                {
                    case 0:
                        sw.WriteLine("# Hz H MA R " + SPlotFile.Rref + " Ohm");
                        break;
                    case 3:
                        sw.WriteLine("# kHz H MA R " + SPlotFile.Rref + " Ohm");
                        break;
                    case 6:
                        sw.WriteLine("# MHz H MA R " + SPlotFile.Rref + " Ohm");
                        break;
                    case 9:
                        sw.WriteLine("#GHz H MA R " + SPlotFile.Rref + " Ohm");
                        break;
                }

                // Columns follow the two-port Touchstone order 11, 21, 12, 22, and the row format
                // below writes the values in that order.
                sw.WriteLine("!          H11        H11       H21        H21       H12       H12       H22       H22");
                sw.WriteLine("!Freq      Mag        Ang       Mag        Ang       Mag       Ang       Mag       Ang");

                foreach (SPara sp in SPlotFile.SPara)
                {
                    // S11 and S22 are built from stored real and imaginary parts, and S12 and S21
                    // from stored magnitude and angle, so all four are complex before the
                    // conversion.
                    CComplex ComS11 = new CComplex(sp.S11Real, sp.S11Imag);
                    CComplex ComS12 = CComplex.cart(sp.S12Mag, sp.S12Ang);
                    CComplex ComS21 = CComplex.cart(sp.S21Mag, sp.S21Ang);
                    CComplex ComS22 = new CComplex(sp.S22Real, sp.S22Imag);

                    // Normalized S-to-H conversion with the shared denominator D = (1 - S11)(1 +
                    // S22) + S12·S21. Example: with all S-parameters zero, D = 1, H11 = 1, H12 =
                    // H21 = 0 and H22 = 1. D is zero, and no H-parameters exist, when for instance
                    // S11 = 1 and S12·S21 = 0.
                    CComplex ComH11 = ((1 + ComS11)*(1 + ComS22) - ComS12*ComS21)
                                      /
                                      ((1 - ComS11)*(1 + ComS22) + ComS12*ComS21);
                    CComplex ComH12 = 2*ComS12/((1 - ComS11)*(1 + ComS22) + ComS12*ComS21);
                    CComplex ComH21 = -2*ComS21/((1 - ComS11)*(1 + ComS22) + ComS12*ComS21);
                    CComplex ComH22 = ((1 - ComS11)*(1 - ComS22) - ComS12*ComS21)
                                      /
                                      ((1 - ComS11)*(1 + ComS22) + ComS12*ComS21);
                    // Denormalizing multiplies only H11 by Rref, since it is an impedance, and
                    // divides H22 by Rref, since it is an admittance. H12 and H21 are ratios and
                    // stay unchanged. Example: Rref 50 turns H11 = 1 into 50 ohms and H22 = 1 into
                    // 0.02 S.
                    if (Result != DialogResult.Yes)
                    {
                        ComH11 = ComH11*SPlotFile.Rref;
                        ComH22 = ComH22/SPlotFile.Rref;
                    }
                    double ComH11Mag = CComplex.Abs(ComH11);
                    // The factor 360/(2π) converts the angle from radians to degrees, so π/2
                    // becomes 90.
                    double ComH11Ang = 360.00*CComplex.ang(ComH11)/(6.283185307179586);
                    double ComH12Mag = CComplex.Abs(ComH12);
                    double ComH12Ang = 360.00*CComplex.ang(ComH12)/(6.283185307179586);
                    double ComH21Mag = CComplex.Abs(ComH21);
                    double ComH21Ang = 360.00*CComplex.ang(ComH21)/(6.283185307179586);
                    double ComH22Mag = CComplex.Abs(ComH22);
                    double ComH22Ang = 360.00*CComplex.ang(ComH22)/(6.283185307179586);

                    // Numbers are formatted with the current culture, so the decimal separator
                    // follows the user's locale.
                    sw.WriteLine(string.Format(CultureInfo.CurrentCulture,
                                               "{0:0.000} {1:0.000000} {2:0.000000} {3:0.000000} {4:0.000000} {5:0.000000} {6:0.000000} {7:0.000000} {8:0.000000}",
                                               sp.Freq, ComH11Mag, ComH11Ang, ComH21Mag, ComH21Ang, ComH12Mag,
                                               ComH12Ang, ComH22Mag, ComH22Ang));
                }
                // The success dialog appears only after the writer has closed the file.
                sw.Close();
                FrmFileConversionComplete ShowSucceed = new FrmFileConversionComplete();
                ShowSucceed.ShowDialog();
            }
        }

        private void menuItem22_Click(object sender, EventArgs e)
        {
            FrmSParameters Dlg = new FrmSParameters(11);
            Dlg.ShowDialog();
        }


        /// <summary>
        /// Same layout and normalization choice as the H-parameter export, with Z-parameters
        /// computed from the same four complex S-parameters.
        /// </summary>
        private void menuItem18_Click(object sender, EventArgs e)
        {
            // Z-Parameter

            SaveFileDialog Dlg = new SaveFileDialog();
            Dlg.Filter = "Z-Parameter-Files (*.Z2P)|*.Z2P|All Files (*.*)|*.*";

            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                FrmNormalizeNotNormalize SelectNormalizeYesNo = new FrmNormalizeNotNormalize();
                DialogResult Result = SelectNormalizeYesNo.ShowDialog();

                String filename = Dlg.FileName;
                FileInfo aFile = new FileInfo(filename);
                StreamWriter sw = new StreamWriter(filename);
                sw.WriteLine("! Z-Parameter");
                sw.WriteLine("! -----------");
                sw.WriteLine("! Converted from s-parameter-file " + aFile.FullName);
                sw.WriteLine(SPlotFile.CompleteData[0]);
                sw.WriteLine(SPlotFile.CompleteData[1]);
                if (Result == DialogResult.Yes)
                {
                    sw.WriteLine("! Values normalized to " + SPlotFile.Rref + " Ohm");
                }
                else
                {
                    sw.WriteLine("! Values not normalized");
                }
                sw.WriteLine("!");
                switch (SPlotFile.FreqUnit)
                {
                    case 0:
                        sw.WriteLine("# Hz Z MA R " + SPlotFile.Rref + " Ohm");
                        break;
                    case 3:
                        sw.WriteLine("# kHz Z MA R " + SPlotFile.Rref + " Ohm");
                        break;
                    case 6:
                        sw.WriteLine("# MHz Z MA R " + SPlotFile.Rref + " Ohm");
                        break;
                    case 9:
                        sw.WriteLine("#GHz Z MA R " + SPlotFile.Rref + " Ohm");
                        break;
                }
                sw.WriteLine("!          Z11        Z11       Z21        Z21       Z12       Z12       Z22       Z22");
                sw.WriteLine("!Freq      Mag        Ang       Mag        Ang       Mag       Ang       Mag       Ang");

                foreach (SPara sp in SPlotFile.SPara)
                {
                    CComplex ComS11 = new CComplex(sp.S11Real, sp.S11Imag);
                    CComplex ComS12 = CComplex.cart(sp.S12Mag, sp.S12Ang);
                    CComplex ComS21 = CComplex.cart(sp.S21Mag, sp.S21Ang);
                    CComplex ComS22 = new CComplex(sp.S22Real, sp.S22Imag);

                    // Normalized S-to-Z conversion with the denominator Δ = (1 - S11)(1 - S22) -
                    // S12·S21. Example: with all S-parameters zero, Δ = 1, Z11 = Z22 = 1 and Z12 =
                    // Z21 = 0. With Rref 50 and no normalization, the diagonal then shows 50 ohms.
                    // Δ is zero when, for instance, S11 = 1 and S12·S21 = 0.
                    CComplex ComZ11 = ((1 + ComS11)*(1 - ComS22) + ComS12*ComS21)
                                      /
                                      ((1 - ComS11)*(1 - ComS22) - ComS12*ComS21);
                    CComplex ComZ12 = 2*ComS12/((1 - ComS11)*(1 - ComS22) - ComS12*ComS21);
                    CComplex ComZ21 = 2*ComS21/((1 - ComS11)*(1 - ComS22) - ComS12*ComS21);
                    CComplex ComZ22 = ((1 - ComS11)*(1 + ComS22) + ComS12*ComS21)
                                      /
                                      ((1 - ComS11)*(1 - ComS22) - ComS12*ComS21);
                    // Unlike the H case, every Z-parameter is an impedance, so all four are
                    // multiplied by Rref.
                    if (Result != DialogResult.Yes)
                    {
                        ComZ11 = ComZ11*SPlotFile.Rref;
                        ComZ12 = ComZ12*SPlotFile.Rref;
                        ComZ21 = ComZ21*SPlotFile.Rref;
                        ComZ22 = ComZ22*SPlotFile.Rref;
                    }
                    double ComZ11Mag = CComplex.Abs(ComZ11);
                    double ComZ11Ang = 360.00*CComplex.ang(ComZ11)/(6.283185307179586);
                    double ComZ12Mag = CComplex.Abs(ComZ12);
                    double ComZ12Ang = 360.00*CComplex.ang(ComZ12)/(6.283185307179586);
                    double ComZ21Mag = CComplex.Abs(ComZ21);
                    double ComZ21Ang = 360.00*CComplex.ang(ComZ21)/(6.283185307179586);
                    double ComZ22Mag = CComplex.Abs(ComZ22);
                    double ComZ22Ang = 360.00*CComplex.ang(ComZ22)/(6.283185307179586);

                    sw.WriteLine(string.Format(CultureInfo.CurrentCulture,
                                               "{0:0.000} {1:0.000000} {2:0.000000} {3:0.000000} {4:0.000000} {5:0.000000} {6:0.000000} {7:0.000000} {8:0.000000}",
                                               sp.Freq, ComZ11Mag, ComZ11Ang, ComZ21Mag, ComZ21Ang, ComZ12Mag,
                                               ComZ12Ang, ComZ22Mag, ComZ22Ang));
                }
                sw.Close();
                FrmFileConversionComplete ShowSucceed = new FrmFileConversionComplete();
                ShowSucceed.ShowDialog();
            }
        }
    }
}
