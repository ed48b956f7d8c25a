/*
 * Shows the gain, noise and stability circles from CArrayList.Gain, Noise and Stability in a
 * read-only grid. The grid is rebuilt from those lists by SendCirclesToOverviewFN, which runs on
 * every Paint and from FrmCircles' callback. Clicking a row saves its name in
 * SmithGlobals.SSelectedCircleTomark and marks the matching gain circle. The context menu removes
 * a gain circle or clears the selection. Each of these raises UpdateEvent, to which FormMain
 * subscribes SC.UpdateView. Printing and the clipboard copy read the grid's cell text, not the
 * lists.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

namespace SmithChart
{
    /// <summary>
    /// Tool window listing the drawn gain (G), noise (N) and stability (S) circles, numbered as
    /// the chart labels them; the grid is rebuilt from CArrayList on every refresh.
    /// </summary>
    public class FrmCirclesOverview : Form
    {
        /// <summary>
        /// The sender passed is always this window; FormMain joins SC.UpdateView here, so the chart
        /// redraws from the shared lists.
        /// </summary>
        public delegate void UpdateHandler(Object sender);

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem unselectAllToolStripMenuItem;
        private DataGridView dataGridView1;
        /// <summary>
        /// The window-class style bit that CreateParams ORs into ClassStyle below.
        /// </summary>
        private const int CPNocloseButton = 0x200;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                // CS_NOCLOSE: the caption close button is disabled; FormClosing also cancels every
                // close except an application exit.
                myCp.ClassStyle = myCp.ClassStyle | CPNocloseButton;
                return myCp;
            }
        }

        #region Add routines
        /// <summary>
        /// Raised after a circle was marked or removed here, so observers redraw from the shared
        /// lists.
        /// </summary>
        public event UpdateHandler UpdateEvent;

        public void RaiseUpdateEvent()
        {
            Notify();
        }

        private void Notify()
        {
            // With no subscriber, invoking the event would throw a NullReferenceException, so the
            // call is skipped.
            if (UpdateEvent != null)
            {
                UpdateEvent(this);
            }
        }
        #endregion Add routines

        public FrmCirclesOverview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FrmCircles' callback after each Draw. The argument (the list just added to) is not read:
        /// the rows always come from CArrayList.Gain, Noise and Stability, in that order.
        /// </summary>
        public void SendCirclesToOverviewFN(ArrayList cCircles)
        {
            // Clearing first makes each call a full rebuild, so repeated paints never add rows
            // twice. Each kind's numbering restarts at 1, so a name such as "N2" is a position in
            // its own list.
            dataGridView1.Rows.Clear();

            int i = 1;
            foreach (Gain gain in CArrayList.Gain)
            {
                String sType;
                String sValues;
                // GainType 1 available, 2 unilateral (Typ 1 source, 2 load), 3 operating power
                // gain; the unilateral Gmax is stored as a ratio, the others in dB.
                if (gain.GainType == 2)
                {
                    sType = (gain.Typ == 1) ? "Unilateral gain, source" : "Unilateral gain, load";
                    // The unilateral Gmax is converted here, e.g. a stored ratio of 2.0 gives
                    // 10·log10(2) = 3.010 dB.
                    sValues = string.Format(CultureInfo.CurrentCulture, "P={0:0.000} dB  Gmax={1:0.000} dB", gain.P, 10.0 * Math.Log10(gain.Gmax));
                }
                else
                {
                    sType = (gain.GainType == 3) ? "Operating power gain" : "Available power gain";
                    sValues = string.Format(CultureInfo.CurrentCulture, "P={0:0.000} dB  Gmax={1:0.000} dB  K={2:0.000}", gain.P, gain.Gmax, gain.K);
                }
                // The four strings fill the four columns Circle, Type, Values and Frequency, in
                // that order.
                dataGridView1.Rows.Add(new String[] { "G" + i.ToString(CultureInfo.InvariantCulture), sType, sValues, SmithMath.FloatToString(gain.F, 3, "Hz") });
                i++;
            }

            i = 1;
            foreach (Noise noise in CArrayList.Noise)
            {
                // The angle from CComplex.ang is scaled by 360/(2π), so a value of π/2 prints as
                // 90.000°.
                String sValues = string.Format(CultureInfo.CurrentCulture, "NF={0:0.000} dB  NFmin={1:0.000} dB  Γopt={2:0.000}, {3:0.000}°  rn={4:0.000}",
                    noise.NF, noise.NFmin, CComplex.Abs(noise.RNFminRE, noise.RNFminIM), 360 * CComplex.ang(noise.RNFminRE, noise.RNFminIM) / 2 / Math.PI, noise.Rnoise);
                dataGridView1.Rows.Add(new String[] { "N" + i.ToString(CultureInfo.InvariantCulture), "Noise figure", sValues, SmithMath.FloatToString(noise.F, 3, "Hz") });
                i++;
            }

            i = 1;
            foreach (Stability stability in CArrayList.Stability)
            {
                // Typ 1 input plane, else output plane; Stable 2 stable outside, 1 inside.
                String sType = (stability.Typ == 1) ? "Input plane stability" : "Output plane stability";
                String sValues = string.Format(CultureInfo.CurrentCulture, "K={0:0.000}  {1}", stability.K, (stability.Stable == 2) ? "stable outside" : "stable inside");
                dataGridView1.Rows.Add(new String[] { "S" + i.ToString(CultureInfo.InvariantCulture), sType, sValues, SmithMath.FloatToString(stability.F, 3, "Hz") });
                i++;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row give RowIndex -1, which throws and is ignored.
            try
            {
                // Cell 0 holds the row's name, e.g. "G2". Noise and stability rows are stored as
                // the selection too.
                SmithGlobals.SSelectedCircleTomark = dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString();
                // Only gain circles carry a Marked flag; the chart draws the marked one wider.
                int i = 1;
                foreach (Gain gain in CArrayList.Gain)
                {
                    // Every gain is compared against the name, so a previous mark is cleared. At
                    // most one gain ends up marked, and none if the name is an N or S row.
                    gain.Marked = SmithGlobals.SSelectedCircleTomark.Equals("G" + i.ToString(CultureInfo.InvariantCulture), StringComparison.CurrentCulture);
                    i++;
                }
                RaiseUpdateEvent();
            }
            catch { }
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // SSelectedCircleTomark is the clicked row's name, a letter and a 1-based number, e.g.
            // "G2" removes Gain[1].
            String[] splitSelectedCircle = SmithGlobals.SSelectedCircleTomark.Split(new Char[] { ':' });
            String sShortLetter = splitSelectedCircle[0].Substring(0, 1);
            // The digits after the letter give the 1-based number, e.g. "G12" yields 12 and
            // removes Gain[11].
            int iValue = Convert.ToInt32(splitSelectedCircle[0].Substring(1, (splitSelectedCircle[0].Length - 1)), NumberFormatInfo.InvariantInfo);

            // Only gain circles are removed; picking an N or S row just clears the selection
            // below.
            if (sShortLetter.Equals("G", StringComparison.CurrentCulture))
                CArrayList.Gain.RemoveAt(iValue - 1);

            // After a removal the later gains shift down one place. The old name would now point
            // to another circle, so the selection is dropped and the grid renumbered.
            SmithGlobals.SSelectedCircleTomark = null;
            // Marks the design as changed, so it counts as unsaved.
            SmithGlobals.SmithNeedToBeSaved = true;
            SendCirclesToOverviewFN(null);
            RaiseUpdateEvent();
        }

        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SmithGlobals.SSelectedCircleTomark = null;
            RaiseUpdateEvent();
        }

        /// <summary>
        /// FormMain's SendPrintCommandToCirclesOverview: one row per line, advancing by the font
        /// height from 10 units below the top margin; there is no page break.
        /// </summary>
        public void PrintDocument(Object sender, PrintPageEventArgs e)
        {
            // Each row starts 20 units right of the left margin. With a font height of 16, rows
            // are drawn at 10, 26 and 42 below MarginBounds.Y.
            int top = 10;
            string sPrintString = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                sPrintString = "";
                // Cells are tab-separated in column order, as in the clipboard text below.
                sPrintString += string.Format(CultureInfo.CurrentCulture, "{0}\t", dataGridView1.Rows[i].Cells[0].Value);
                sPrintString += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[1].Value);
                sPrintString += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[2].Value);
                sPrintString += string.Format(CultureInfo.CurrentCulture, "{0}", dataGridView1.Rows[i].Cells[3].Value);
                e.Graphics.DrawString(sPrintString, SmithGlobals.Font, Brushes.Black, 20 + e.MarginBounds.X,
                    e.MarginBounds.Y + top);

                top = top + (int)(SmithGlobals.Font.Height);
            }
        }

        /// <summary>
        /// Every paint rebuilds the grid; code 4 (SCCircles) is a one-shot request to copy the
        /// list as tab-separated text, reset to 0 before copying.
        /// </summary>
        private void frmCirclesOverview_Paint(object sender, PaintEventArgs e)
        {
            // Rebuilding on paint keeps the grid in step with the lists even when no callback has
            // fired, e.g. after a design was opened.
            SendCirclesToOverviewFN(null);

            if (SmithGlobals.ICopyToClipboard == (int)SmithGlobals.CopyToClipboard.SCCircles)
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    String circleString = "Circle\tType\t\t\tValues\t\t\t\tFrequency\n";
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        circleString += string.Format(CultureInfo.CurrentCulture, "{0}\t", dataGridView1.Rows[i].Cells[0].Value);
                        circleString += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[1].Value);
                        circleString += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[2].Value);
                        circleString += string.Format(CultureInfo.CurrentCulture, "{0}\r", dataGridView1.Rows[i].Cells[3].Value);
                    }

                    // If the grid is empty, nothing is copied and the request code stays set.
                    SmithGlobals.ICopyToClipboard = 0;
                    Clipboard.SetText(circleString);
                }
            }
        }

        private void frmCirclesOverview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an application exit or the main window's close closes the single window
            // instance; otherwise it stays.
            if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.MdiFormClosing)
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns contextMenuStrip1, so disposing it frees the context menu.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with single full-row selection, so each click picks one circle's
        /// row. The form's Font is bound to Settings.Default.FontGlobal with OnPropertyChanged, so
        /// a change to that setting resizes the grid text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.unselectAllToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(151, 48);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem1.Text = "Remove Circle";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            this.unselectAllToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.unselectAllToolStripMenuItem.Text = "Unselect item";
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.Add("colCircle", "Circle");
            this.dataGridView1.Columns.Add("colType", "Type");
            this.dataGridView1.Columns.Add("colValues", "Values");
            this.dataGridView1.Columns.Add("colFrequency", "Frequency");
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1136, 316);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // FrmCirclesOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1136, 316);
            this.Controls.Add(this.dataGridView1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = global::Smith_Chart.Settings.Default.FontGlobal;
            this.Name = "FrmCirclesOverview";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Circles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCirclesOverview_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCirclesOverview_Paint);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
