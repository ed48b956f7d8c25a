/*
 * A modal print-options dialog. On load it enables only the group that matches the current mode,
 * the Smith Chart box switches its dependent options on or off, and OK writes every checkbox into
 * fixed slots of SmithGlobals.PrinterArray and then copies that array into PrinterArray1. Cancel
 * and closing without OK leave both arrays as they were, because only the OK handler writes them.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SmithChart
{
    /// <summary>
    /// FrmSetPrintData Class
    /// </summary>
    public partial class FrmSetPrintData : Form
    {
        /// <summary>
        /// Frm Set Print Data
        /// </summary>
        public FrmSetPrintData()
        {
           // The designer starts every checkbox as checked, so each new dialog offers to print
           // everything rather than showing the last saved choice.
           InitializeComponent();
        }
        /// <summary>
        /// Handles the Click event of the buttonOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {

            //------Smith Chart---------
            SmithGlobals.PrinterArray[0] = checkBoxSmithChart.Checked;
            // Slots 0–13 follow a fixed index order that readers of PrinterArray must match, not
            // the on-screen layout. For example, index 1 is Schematic even though that box sits
            // below the circle options. Slots 14–19 are not written here and keep their previous
            // values.
            SmithGlobals.PrinterArray[1] = checkBoxSchematic.Checked;
            SmithGlobals.PrinterArray[2] = checkBoxComments.Checked;
            SmithGlobals.PrinterArray[3] = checkBoxCircles.Checked;
            SmithGlobals.PrinterArray[4] = checkBoxZChart.Checked;
            SmithGlobals.PrinterArray[5] = checkBoxYChart.Checked;
            SmithGlobals.PrinterArray[6] = checkBoxElements.Checked;
            SmithGlobals.PrinterArray[7] = checkBoxQEllipses.Checked;
            SmithGlobals.PrinterArray[8] = checkBoxVSWSCircles.Checked;
            SmithGlobals.PrinterArray[9] = checkBoxStabilityCircles.Checked;
            SmithGlobals.PrinterArray[10] = checkBoxConstantGainCircles.Checked;
            SmithGlobals.PrinterArray[11] = checkBoxNoiseCircles.Checked;
            SmithGlobals.PrinterArray[12] = checkBoxLabels.Checked;
            SmithGlobals.PrinterArray[13] = checkBoxSweepLines.Checked;
            //-------Graphs--------------
            SmithGlobals.PrinterArray[20] = checkBoxS11.Checked;
            SmithGlobals.PrinterArray[21] = checkBoxS12.Checked;
            SmithGlobals.PrinterArray[22] = checkBoxS21.Checked;
            SmithGlobals.PrinterArray[23] = checkBoxS22.Checked;

            // Index 24 reads the same Datapoints box as index 2, so the graph section has no
            // checkbox of its own for this slot.
            SmithGlobals.PrinterArray[24] = checkBoxComments.Checked;

            SmithGlobals.PrinterArray[25] = checkBoxGainTable.Checked;
            SmithGlobals.PrinterArray[26] = checkBoxGainGraph.Checked;
            SmithGlobals.PrinterArray[27] = checkBoxReturnLossgraph.Checked;
            SmithGlobals.PrinterArray[28] = checkBoxFileInfo.Checked;

            // Array.Copy throws ArgumentException if PrinterArray1 is shorter than PrinterArray,
            // so both arrays must be sized alike.
            Array.Copy(SmithGlobals.PrinterArray, SmithGlobals.PrinterArray1, SmithGlobals.PrinterArray.Length);

        }
        /// <summary>
        /// Handles the Load event of the frmSetPrintData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void frmSetPrintData_Load(object sender, EventArgs e)
        {

            // Disabling a group only greys it out. Its boxes keep their Checked values, and OK
            // still stores them, so both sections are always saved.
            if (SmithGlobals.ModeSmithChart)
            {
                groupBox1.Enabled = true;
                groupBox4.Enabled = false;
            }
            else
            {
                groupBox1.Enabled = false;
                groupBox4.Enabled = true;
            }

        }
        /// <summary>
        /// Handles the CheckedChanged event of the checkBoxSmithChart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void checkBoxSmithChart_CheckedChanged(object sender, EventArgs e)
        {
            // Schematic, Datapoints and Circles are left enabled in both branches. Disabled boxes
            // keep their checked state, so OK still records them as true even when Smith Chart is
            // off. The handler runs only on a change, and at startup every box is checked, so the
            // enabled states start out consistent.
            if (checkBoxSmithChart.Checked)
            {
                checkBoxZChart.Enabled = true;
                checkBoxYChart.Enabled = true;
                checkBoxElements.Enabled = true;
                checkBoxQEllipses.Enabled = true;
                checkBoxVSWSCircles.Enabled = true;
                checkBoxStabilityCircles.Enabled = true;
                checkBoxConstantGainCircles.Enabled = true;
                checkBoxNoiseCircles.Enabled = true;
                checkBoxLabels.Enabled = true;
                checkBoxSweepLines.Enabled = true;
            }
            else
            {
                checkBoxZChart.Enabled = false;
                checkBoxYChart.Enabled = false;
                checkBoxElements.Enabled = false;
                checkBoxQEllipses.Enabled = false;
                checkBoxVSWSCircles.Enabled = false;
                checkBoxStabilityCircles.Enabled = false;
                checkBoxConstantGainCircles.Enabled = false;
                checkBoxNoiseCircles.Enabled = false;
                checkBoxLabels.Enabled = false;
                checkBoxSweepLines.Enabled = false;
            }

        }
        void checkBoxZChart_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxFileInfo_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The .chm is found by a relative name built from the version setting. A SmithVersion of
        /// 4.0 gives "Help V4.0.chm". The topic id is passed as a string.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // 0x406h, -> 1030
            Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, (1030).ToString(CultureInfo.CurrentCulture));
        }
    }
}
