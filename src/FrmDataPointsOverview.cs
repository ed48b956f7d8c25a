/*
 * Shows every data point, transformed point and sweep point in a five-column grid, and lets the
 * user pick the start point, select a sweep point or delete a data point.
 * SendDataPointToOverviewFN rebuilds the grid from the shared lists CArrayList.Datapoint and
 * CArrayList.SweepDatapoint. It runs on each Paint and whenever a subscriber calls UpdateView.
 * User actions change those shared lists or SmithGlobals fields, then raise UpdateEvent so
 * observers can redraw. A grid row index doubles as the list index, which holds because data-point
 * rows are added first and in list order, followed by sweep rows.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Settings = Smith_Chart.Settings;
using System.Globalization;
using System.Drawing.Printing;
namespace SmithChart
{
    public class FrmDataPointsOverview : Form
    {
        /// <summary>
        /// Parts of the last clicked sweep label after splitting on 'P'; only read inside
        /// dataGridView1_CellClick.
        /// </summary>
        private String[] splitt;
        /// <summary>
        /// Sweep point number parsed from that label and copied into
        /// SmithGlobals.SelectedDataForSweep.
        /// </summary>
        private int value2;
        /// <summary>
        /// Signature of UpdateEvent; when raised here the sender is always this form.
        /// </summary>
        public delegate void UpdateHandler(Object sender);

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem unselectAllToolStripMenuItem;
        private DataGridView dataGridView1;

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private DataGridViewButtonColumn buttons = new DataGridViewButtonColumn();
        /// <summary>
        /// Text of column 0 ("true" or "false") of the row being deleted.
        /// </summary>
        private String startDatapoint = "";
        /// <summary>
        /// Label of the row being deleted, such as "DP 2" or "TP 3".
        /// </summary>
        private String Datapointgrid = "";
        private const int CPNocloseButton = 0x200;
        private const int MFByposition = 0x400;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                // Adds the CS_NOCLOSE class style so the caption close button is disabled;
                // FormClosing also cancels every close except an application exit and the main
                // window's close.
                myCp.ClassStyle = myCp.ClassStyle | CPNocloseButton; //disable close button!!!!!!!
                return myCp;
            }
        }
        #region Add routines
        public event UpdateHandler UpdateEvent;
        /// <summary>
        /// notify observers that the data points changed
        /// </summary>
        public void RaiseUpdateEvent()
        {
            Notify(); // Notify any Observers of new data
        }

        // Invoke the Update Method of the Observer
        private void Notify()
        {
            // Skips the call when nothing has subscribed, since invoking a null event would throw.
            if (UpdateEvent != null)
            {
                UpdateEvent(this);
            }
        }

        #endregion Add routines
        /// <summary>
        /// Matches UpdateHandler so it can be subscribed to another object's update event; the
        /// sender is ignored and the grid is rebuilt from the shared lists.
        /// </summary>
        public void UpdateView(Object sender)
        {
            
            SendDataPointToOverviewFN(CArrayList.Datapoint);
        }




        public FrmDataPointsOverview()
        {
            InitializeComponent();
           
        }

        /// <summary>
        /// EndEdit commits the pending edit so the new checkbox value is stored at once.
        /// </summary>
        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
        }
    
      
        /// <summary>
        /// Rebuilds the grid from scratch: it clears rows and columns, re-adds the five columns,
        /// then adds one row per data point and one per sweep point. The parameter is not read; the
        /// method uses CArrayList.Datapoint and CArrayList.SweepDatapoint directly.
        /// </summary>
        public void SendDataPointToOverviewFN(ArrayList cDatapoint)
        {
            DataGridView dataGridView1 = this.dataGridView1;

            // Columns are cleared too, so each call starts with an empty grid and repeated calls
            // don't duplicate columns.
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();

            double Quality;
            if (CArrayList.Datapoint.Count >= 0)
            {


                // Column 0 holds "true" only on the current start point; all cells are filled from
                // strings.
                column.Name = "Start DP";
                dataGridView1.Columns.Add(column);
                dataGridView1.Columns.Add("colDP", "Point");
                dataGridView1.Columns.Add("colZ", "Z        ");
                dataGridView1.Columns.Add("colQ", "Q");
                dataGridView1.Columns.Add("colFrequency", "Frequency");


                // Sorting is turned off so the row order stays equal to the list order, which the
                // click and delete handlers rely on to map a row index to a list index.
                dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridView1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridView1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                // Only the frequency column fills the remaining width; the other four fit their
                // content.
                dataGridView1.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                //Set up the ClipboardCopyMode property to enable clipboard support for the DataGridView control
                dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                if (CArrayList.Datapoint.Count > 0)
                {
                    for (int i = 1; i <= CArrayList.Datapoint.Count; i++)
                    {
                        Datapoint mDatapoint = (Datapoint)CArrayList.Datapoint[i - 1];

                        // Q is |X / R|; for example R = 50 and X = -25 give 0.5. A zero resistance
                        // or a ratio above 100000 is shown as 99999 instead of an infinite or
                        // undefined value.
                        if (mDatapoint.R == 0)
                            Quality = 99999;
                        else
                        {
                            Quality = Math.Abs(mDatapoint.X / mDatapoint.R);
                            if (Quality > 100000) Quality = 99999;
                        }
                        // IsRealDP == 1 marks a point labelled DP; any other value gets the label
                        // TP.
                        if (mDatapoint.IsRealDP == 1)
                        {
                            // These column-wide flags are set once per point, so the values left
                            // after the loop come from the last point processed.
                            column.ReadOnly = true;
                            column.Visible = true;

                            // The sign of X picks the text form: R = 50 and X = -25 give "(50.000
                            // - j25.000) Ω", while X >= 0 is written with "+ j".
                            if (mDatapoint.X >= 0)
                            {
                                // The start point's row gets "true" in the checkbox column and is
                                // selected; the selected row index equals IndexOfDP only while
                                // IndexOfDP matches the list position.
                                if (GlobalFunctions.FindStartDatapointNumber() == mDatapoint.IndexOfDP)
                                {
                                    String[] arr1 = new String[] { "true", string.Format("DP {0}", mDatapoint.IndexOfDP + 1), string.Format("({0:0.000} + j{1:0.000}) Ω", mDatapoint.R, mDatapoint.X), string.Format("Q={0:0.000}", Quality), string.Format("{0:0.000}", SmithMath.FloatToString(mDatapoint.Frequency, 3, "Hz")) };

                                    dataGridView1.Rows.Add(arr1);
                                    dataGridView1.Rows[mDatapoint.IndexOfDP].Selected = true;
                                }
                                else
                                {
                                    String[] arr1 = new String[] { "false", string.Format("DP {0}", mDatapoint.IndexOfDP + 1), string.Format("({0:0.000} + j{1:0.000}) Ω", mDatapoint.R, mDatapoint.X), string.Format("Q={0:0.000}", Quality), string.Format("{0:0.000}", SmithMath.FloatToString(mDatapoint.Frequency, 3, "Hz")) };
                                    dataGridView1.Rows.Add(arr1);
                                }
                            }
                            else
                            {
                                if (GlobalFunctions.FindStartDatapointNumber() == mDatapoint.IndexOfDP)
                                {
                                    String[] arr1 = new String[] { "true", string.Format("DP {0}", mDatapoint.IndexOfDP + 1), string.Format("({0:0.000} - j{1:0.000}) Ω", mDatapoint.R, Math.Abs(mDatapoint.X)), string.Format("Q={0:0.000}", Quality), string.Format("{0:0.000}", SmithMath.FloatToString(mDatapoint.Frequency, 3, "Hz")) };

                                    dataGridView1.Rows.Add(arr1);
                                    dataGridView1.Rows[mDatapoint.IndexOfDP].Selected = true;

                                }
                                else
                                {
                                    String[] arr1 = new String[] { "false", string.Format("DP {0}", mDatapoint.IndexOfDP + 1), string.Format("({0:0.000} - j{1:0.000}) Ω", mDatapoint.R, Math.Abs(mDatapoint.X)), string.Format("Q={0:0.000}", Quality), string.Format("{0:0.000}", SmithMath.FloatToString(mDatapoint.Frequency, 3, "Hz")) };
                                    dataGridView1.Rows.Add(arr1);
                                }
                            }

                        }
                        else
                        {
                            column.ReadOnly = false;
                            // The whole grid is made read-only once a transformed point is
                            // processed.
                            dataGridView1.ReadOnly = true;
                            if (mDatapoint.X >= 0)
                            {

                                String[] arr1 = new String[] { "false", string.Format("TP {0}", mDatapoint.IndexOfDP + 1), string.Format("({0:0.000} + j{1:0.000}) Ω", mDatapoint.R, mDatapoint.X), string.Format("Q={0:0.000}", Quality), string.Format("{0:0.000}", SmithMath.FloatToString(mDatapoint.Frequency, 3, "Hz")) };
                                dataGridView1.Rows.Add(arr1);
                            }
                            else
                            {
                                String[] arr1 = new String[] { "false", string.Format("TP {0}", (mDatapoint.IndexOfDP + 1)), string.Format("({0:0.000} - j{1:0.000}) Ω", mDatapoint.R, Math.Abs(mDatapoint.X)), string.Format("Q={0:0.000}", Quality), string.Format("{0:0.000}", SmithMath.FloatToString(mDatapoint.Frequency, 3, "Hz")) };
                                dataGridView1.Rows.Add(arr1);
                            }
                        }
                    }
                }

            }
            // Sweep points follow the data points with the label SP and an unchecked box; X is
            // written through Math.Abs with its sign carried in the text.
            if (CArrayList.SweepDatapoint.Count > 0)
            {
                foreach (Datapoint mDatapoint in CArrayList.SweepDatapoint)
                {
                    if (mDatapoint.R == 0)
                        Quality = 99999;
                    else
                    {
                        Quality = Math.Abs(mDatapoint.X / mDatapoint.R);
                        if (Quality > 100000) Quality = 99999;
                    }
                    if (mDatapoint.X >= 0)
                    {
                        String[] arr1 = new String[] { "false", string.Format("SP {0}", mDatapoint.IndexOfDP + 1), string.Format("({0:0.000} + j{1:0.000}) Ω", mDatapoint.R, Math.Abs(mDatapoint.X)), string.Format("Q={0:0.000}", Quality), string.Format("{0:0.000}", SmithMath.FloatToString(mDatapoint.Frequency, 3, "Hz")) };
                        dataGridView1.Rows.Add(arr1);
                    }
                    else
                    {
                        String[] arr1 = new String[] { "false", string.Format("SP {0}", mDatapoint.IndexOfDP + 1), string.Format("({0:0.000} - j{1:0.000}) Ω", mDatapoint.R, Math.Abs(mDatapoint.X)), string.Format("Q={0:0.000}", Quality), string.Format("{0:0.000}", SmithMath.FloatToString(mDatapoint.Frequency, 3, "Hz")) };
                        dataGridView1.Rows.Add(arr1);
                    }
                }

            }
            // A value of 3 in ICopyToClipboard requests a one-time copy. The grid text goes to the
            // clipboard as tab-separated lines under a header, and the flag is reset to 0 so later
            // rebuilds don't copy again. While there are no data points, nothing is copied and the
            // flag stays set.
            if (SmithGlobals.ICopyToClipboard == 3)
            {
                if (CArrayList.Datapoint.Count > 0)
                {
                    dataGridView1.MultiSelect = true;

                    String dataPointString = null;

                    dataPointString += string.Format("Start Datapoint\tPoint\t\tZ\t\t\t\tQ\t\t\tFrequency\n");

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataPointString += string.Format(CultureInfo.CurrentCulture,"{0}\t\t", dataGridView1.Rows[i].Cells[0].Value);
                        dataPointString += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[1].Value);
                        dataPointString += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[2].Value);
                        dataPointString += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[3].Value);
                        // Each row ends with a carriage return only.
                        dataPointString += string.Format(CultureInfo.CurrentCulture, "{0}\r", dataGridView1.Rows[i].Cells[4].Value);
                    }

                    SmithGlobals.ICopyToClipboard = 0;
                    Clipboard.SetText(dataPointString);
                }
            }

            // Scrolls so the newest row is visible; any exception from setting the scroll position
            // is ignored.
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.Rows.Count - 1;
                }
                catch { }
            }

        }

        /// <summary>
        /// Removes a marked gain circle. The first ':'-separated part of SSelectedCircleTomark is
        /// read as one letter followed by a 1-based number, so a first part of "G3" removes index 2
        /// of CArrayList.Gain. Markers with any other letter are left as they are.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            String[] splitSelectedCircle = SmithGlobals.SSelectedCircleTomark.Split(new Char[] { ':' });
            String sShortLetter = splitSelectedCircle[0].Substring(0, 1);
            String sValue = splitSelectedCircle[0].Substring(1, (splitSelectedCircle[0].Length - 1));

            if (sShortLetter.Equals("G", StringComparison.CurrentCulture))
            {
                CArrayList.Gain.RemoveAt(Convert.ToInt32(sValue, NumberFormatInfo.InvariantInfo) - 1);
                // The marker is cleared and observers are notified only when a gain entry was
                // removed.
                SmithGlobals.SSelectedCircleTomark = null;
                RaiseUpdateEvent();

            }
            

        }

        /// <summary>
        /// Clears the circle marker and lets observers redraw without it.
        /// </summary>
        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SmithGlobals.SSelectedCircleTomark = null;
            RaiseUpdateEvent();
        }

        /// <summary>
        /// Print-page handler that draws columns 1 to 4 of every row, skipping the checkbox column.
        /// Drawing starts 10 pixels below the top margin and 20 pixels right of the left margin,
        /// and each row moves down by one height of SmithGlobals.Font. All rows are drawn within
        /// this single page call.
        /// </summary>
        internal void PrintDocument(Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int top = 10;
            string sPrintStiring = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                sPrintStiring = "";
               
                sPrintStiring += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[1].Value);
                sPrintStiring += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[2].Value);
                sPrintStiring += string.Format(CultureInfo.CurrentCulture, "{0}\t\t", dataGridView1.Rows[i].Cells[3].Value);
                sPrintStiring += string.Format(CultureInfo.CurrentCulture, "{0}\r", dataGridView1.Rows[i].Cells[4].Value);       
                 e.Graphics.DrawString(sPrintStiring + "\n", SmithGlobals.Font, Brushes.Black, 20 + e.MarginBounds.X,
                       e.MarginBounds.Y + top);

                top = top + (int)(SmithGlobals.Font.Height);
            }

        }
        /// <summary>
        /// Re-applies the sweep selection and then rebuilds the grid on every repaint; a selection
        /// index outside the row range is ignored by the empty catch.
        /// </summary>
        private void frmDataPointsOverview_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                dataGridView1.Rows[SmithGlobals.SelectedDataForSweep].Selected = true;
            }
            catch { }
           SendDataPointToOverviewFN(CArrayList.Datapoint);
        }

        /// <summary>
        /// Handles clicks in the start-point checkbox column. A click on a sweep row finds no
        /// matching entry in the data-point list, so a new default Datapoint is used instead.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                Datapoint mDatapoint = new Datapoint();
                try
                {
                    mDatapoint = (Datapoint)CArrayList.Datapoint[e.RowIndex];
                }
                catch { }

                // The start point can move only while no components exist. The old start row is
                // unchecked first, because FindStartDatapointNumber still returns the old index;
                // then the new start is set and its row is checked.
                if ((mDatapoint.IsRealDP == 1) && (CArrayList.Components.Count == 0))
                {
                    dataGridView1.Rows[GlobalFunctions.FindStartDatapointNumber()].Cells[0].Value = false;
                    Datapoint.SetStartDatapoint(e.RowIndex);
                    dataGridView1.Rows[GlobalFunctions.FindStartDatapointNumber()].Cells[0].Value = true;
                    RaiseUpdateEvent();
                }
                else if ((mDatapoint.IsRealDP != 0) && (CArrayList.Components.Count > 0))
                    MessageBox.Show(Settings.Default.MessageStartDPCantBeChanged, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// For rows whose point has IsRealDP == 0, only the border and background of column 0 are
        /// drawn, so no checkbox appears; setting Handled stops the default painting.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.ColumnIndex == 0))
            {
                Datapoint mDatapoint = new Datapoint();
                try
                {
                    mDatapoint = (Datapoint)CArrayList.Datapoint[e.RowIndex];
                }
                catch { }

                if (mDatapoint.IsRealDP == 0)
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.Border | DataGridViewPaintParts.Background);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Saves position and size to the settings only in the normal state, so minimized or
        /// maximized bounds don't overwrite the stored ones.
        /// </summary>
        private void FrmDataPointsOverview_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.DataPointsOverviewX = Location.X;
                Settings.Default.DataPointsOverviewY = Location.Y;
                Settings.Default.SizeDataPointsOverview = Size;
            }
        }


        /// <summary>
        /// Selects a sweep point for other views. DP and TP rows reset SelectedDataForSweep to 0
        /// without notifying. An SP row stores its shown number: "SP 4" splits on 'P' into "S" and
        /// " 4", giving 4, which is IndexOfDP + 1. Any parse or index failure is ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int value = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Index, NumberFormatInfo.InvariantInfo);


                String data = dataGridView1.Rows[value].Cells[1].Value.ToString();
                if (data.Contains("DP"))
                {
                    SmithGlobals.SelectedDataForSweep = 0;
                }
                else if (data.Contains("TP"))
                {
                    SmithGlobals.SelectedDataForSweep = 0;
                }
                else if (data.Contains("SP"))
                {

                    splitt = data.Split(new Char[] { 'P' });
                    value2 = Convert.ToInt32(string.Format(CultureInfo.CurrentCulture,"{0}", splitt[1], NumberFormatInfo.InvariantInfo),CultureInfo.CurrentCulture);

                    SmithGlobals.SelectedDataForSweep = value2;
                    RaiseUpdateEvent();
                }
            }
            catch { }
        }

        /// <summary>
        /// Leaving the grid clears the sweep selection and notifies observers.
        /// </summary>
        private void dataGridView1_Leave(object sender, EventArgs e)
        {
            SmithGlobals.SelectedDataForSweep = 0;
            RaiseUpdateEvent();
        }

        /// <summary>
        /// Delete removes the selected DP row from CArrayList.Datapoint. The start point and TP
        /// rows are refused with a message, and SP rows are left alone. The row index is used as
        /// the list index, which relies on data points being listed first and in order.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {

                try
                {
                    int value = Convert.ToInt32(dataGridView1.SelectedRows[0].Index, NumberFormatInfo.InvariantInfo);
                    startDatapoint = dataGridView1.Rows[value].Cells[0].Value.ToString();
                    if (startDatapoint == "true")
                    {
                        MessageBox.Show("Start Datapoint can't be deleted.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        Datapointgrid = dataGridView1.Rows[value].Cells[1].Value.ToString();
                        if (Datapointgrid.Contains("TP"))
                        {
                            MessageBox.Show("Transformed Datapoints can't be deleted. Remove Elements first", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (Datapointgrid.Contains("DP"))
                        {
                            CArrayList.Datapoint.RemoveAt(Convert.ToInt32(value, NumberFormatInfo.InvariantInfo));
                            Datapoint m = new Datapoint();
                            // Renumbers the remaining points so IndexOfDP matches the list
                            // position again; for example, after deleting index 1 of three points,
                            // the old index 2 becomes 1. Each point is removed and reinserted at
                            // its own position with the new index.
                            for (int i = 0; i <= CArrayList.Datapoint.Count; i++)
                            {
                                m = (Datapoint)CArrayList.Datapoint[i];
                                m.IndexOfDP = i;
                                CArrayList.Datapoint.RemoveAt(i);
                                CArrayList.Datapoint.Insert(i, m);
                            }

                        }
                    }

                }
                catch { }

                // Observers are notified after every Delete key press, including refused ones.
                RaiseUpdateEvent();
            }
        }

        /// <summary>
        /// Disposes the designer components only when called with disposing true, not from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu and the docked grid. It sets the grid to read-only, full-row
        /// single selection with user add and delete turned off, wires the grid and form events,
        /// and binds the form font to the FontGlobal setting.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDataPointsOverview));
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
            this.contextMenuStrip1.Text = "Hello";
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
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1136, 316);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.Leave += new System.EventHandler(this.dataGridView1_Leave);
            // 
            // FrmDataPointsOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1136, 316);
            this.Controls.Add(this.dataGridView1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = global::Smith_Chart.Settings.Default.FontGlobal;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmDataPointsOverview";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Datapoints";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDataPointsOverview_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDataPointsOverview_Paint);
            this.Resize += new System.EventHandler(this.FrmDataPointsOverview_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private void frmDataPointsOverview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hides close attempts other than an application exit or the main window's close,
            // keeping the single window instance alive.
            if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.MdiFormClosing)
                e.Cancel = true;
        }
    }
}
