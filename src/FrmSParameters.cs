/*
 * Shows the S-parameter sets held in SPlotFile.SPara in a read-only grid and lets the user pick
 * rows for later use. When the form loads with a file already open, or after the user reads a new
 * file, the grid gets a frequency column plus eight columns whose headers follow
 * SmithGlobals.Format; Reload then adds one row per SPara entry in that same format. In mode 11 or
 * 22, OK turns each selected row's S11 or S22 into an impedance and appends it to
 * CArrayList.Datapoint. Any other mode only stores the first selected row in SmithGlobals for
 * gain, stability and noise circles. Grid row indexes are used directly as SPara indexes, so the
 * grid must keep the list's order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using static System.Math;
using System.Globalization;

namespace SmithChart
{
  public class FrmSParameters : System.Windows.Forms.Form
  {
		/// <summary>
		/// Mode passed in by the caller: 0 allows only single-row selection, 11 or 22 picks S11 or
		/// S22 for conversion to data points, and any other value takes the circle branch in OK.
		/// </summary>
		private int SxxParameters;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		public System.Windows.Forms.Button btnFileSelect;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.GroupBox groupBox1;


		public FrmSParameters(int parameter)
		{
			// Stored before InitializeComponent because the Load handler and OK both read it.
			SxxParameters = parameter;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			//Multiselect
			//
			if (SxxParameters == 0)
			{
				// Set after InitializeComponent, which always sets MultiSelect to false; any
				// non-zero mode re-enables multi-select here.
				dataGridView1.MultiSelect = false;
			}
			else
			{
				dataGridView1.MultiSelect = true;
			}
		}


		private void button2_Click(object sender, System.EventArgs e)
		{
			// The designer also gives this button DialogResult.Cancel and makes it the form's
			// CancelButton.
			Close();
		}


		//====================================
		// FrmSParameters_Load:

		private void frmSParametersLoad(object sender, System.EventArgs e)
		{
			//Form_Load
			if (SPlotFile.SPlotFileOpen)
			{
				// Clearing first means a repeated Load rebuilds the columns instead of adding a
				// second set beside the old ones.
				dataGridView1.Rows.Clear();
				dataGridView1.Columns.Clear();
	
				//Frequency[Hz]
				switch (SPlotFile.FreqUnit) 
				{
					// FreqUnit is a power-of-ten exponent (OK multiplies Freq by 10^FreqUnit), so
					// 6 means the column holds MHz values; any other exponent gets the Hz header,
					// but the values are not rescaled.
					case (0):
						dataGridView1.Columns.Add("colFrequency", "Frequency [Hz]");
						break;
					case (3):
						dataGridView1.Columns.Add("colFrequency", "Frequency [kHz]");
						break;
					case (6):
						dataGridView1.Columns.Add("colFrequency", "Frequency [MHz]");
						break;
					case (9):
						dataGridView1.Columns.Add("colFrequency", "Frequency [GHz]");
						break;
					default:
						//Not available
						dataGridView1.Columns.Add("colFrequency", "Frequency [Hz]");
						break;
				}


				// The comparison is culture-sensitive and case-sensitive, so "db" would not match.
				// The S11, S21, S12, S22 column order must match the row arrays built in Reload.
				// The SortMode lines below index nine columns, so Format must be DB, MA or RI
				// here.
				if (SmithGlobals.Format.Equals("DB", StringComparison.CurrentCulture))
				{
					dataGridView1.Columns.Add("dBS11", "S11 dB");
					dataGridView1.Columns.Add("AngS11", "S11 Angle");
					dataGridView1.Columns.Add("dBS21", "S21 dB");
					dataGridView1.Columns.Add("AngS21", "S21 Angle");
					dataGridView1.Columns.Add("dBS12", "S12 dB");
					dataGridView1.Columns.Add("AngS12", "S12 Angle");
					dataGridView1.Columns.Add("dBS22", "S22 dB");
					dataGridView1.Columns.Add("AngS22", "S22 Angle");
				}
				else if (SmithGlobals.Format.Equals("MA", StringComparison.CurrentCulture))
				{
					dataGridView1.Columns.Add("MagS11", "S11 Mag");
					dataGridView1.Columns.Add("AngS11", "S11 Angle");
					dataGridView1.Columns.Add("MagS21", "S21 Mag");
					dataGridView1.Columns.Add("AngS21", "S21 Angle");
					dataGridView1.Columns.Add("MagS12", "S12 Mag");
					dataGridView1.Columns.Add("AngS12", "S12 Angle");
					dataGridView1.Columns.Add("MagS22", "S22 Mag");
					dataGridView1.Columns.Add("AngS22", "S22 Angle");
				}
				else if (SmithGlobals.Format.Equals("RI", StringComparison.CurrentCulture))
				{
					dataGridView1.Columns.Add("reS11", "S11 Re");
					dataGridView1.Columns.Add("imS11", "S11 Im");
					dataGridView1.Columns.Add("reS21", "S21 Re");
					dataGridView1.Columns.Add("imS21", "S21 Im");
					dataGridView1.Columns.Add("reS12", "S12 Re");
					dataGridView1.Columns.Add("imS12", "S12 Im");
					dataGridView1.Columns.Add("reS22", "S22 Re");
					dataGridView1.Columns.Add("imS22", "S22 Im");
				}

				// Sorting is disabled because OK and the click handlers use a row's Index as its
				// index in SPlotFile.SPara; a sorted grid would pick the wrong data set.
				dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[8].SortMode = DataGridViewColumnSortMode.NotSortable;


				dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				dataGridView1.ReadOnly = true;


				// Rows are filled only after all columns exist, since each row array carries nine
				// cells.
				Reload();
			}
		}


		//==================================================
		//OK Buttton in S-Parameters Form::::
		//Takes the Values of Dataridview Values and transforms into Datapoints

		private void button1_Click(object sender, System.EventArgs e)
		{
		    CComplex S11;
		    CComplex Rx = new CComplex(0, 0);

            // Modes 11 and 22 turn reflection coefficients into impedance data points; every other
            // mode only records a data set for circle plots.
            if (SxxParameters == 11 || SxxParameters == 22)
            {
			    dataGridView1.MultiSelect=true;
                // Demo limit on the total number of data points: if the selection is five rows or
                // more, if the list already holds five points, or if the two together exceed five
                // (for example 2 existing plus 4 selected), the message appears and nothing is
                // added.
                if (SmithGlobals.DemoVersion) 
                {
                    int Number = dataGridView1.SelectedRows.Count; 
                    if (Number >= 5 || CArrayList.Datapoint.Count == 5 || Number + CArrayList.Datapoint.Count >5 )
                    {
                        MessageBox.Show(Smith_Chart.Settings.Default.MessageDemoVersion, "Demo version", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Number = 5;
                        return;
                    }
                    for (int i=0; i<=Number - 1;i++)
                    {
                        Datapoint Dp = new Datapoint();

                        // Dp is only used for its IndexOfDP, which numbers the new point; with an
                        // empty list it stays a fresh object with index 0.
                        if (CArrayList.Datapoint.Count > 0) 
                        {
                            Dp = (Datapoint)CArrayList.Datapoint[CArrayList.Datapoint.Count - 1];
                        }
                        else 
                        {
                            Dp.IndexOfDP = 0;
                        }
                        SPara SPs = new SPara();
                        // The selected grid row's Index picks the matching SPara entry, which only
                        // holds while sorting stays disabled.
                        SPs = (SPara)SPlotFile.SPara[((DataGridViewRow)(dataGridView1.SelectedRows[i])).Index];
                        if (SxxParameters == 11) 
                        {
                            S11 = new CComplex(SPs.S11Real, SPs.S11Imag);
                        }
                        else 
                        {
                            S11 = new CComplex(SPs.S22Real, SPs.S22Imag);
                        }
                        // Impedance from the reflection coefficient, Z = Rref(1+Γ)/(1−Γ); for
                        // example, Rref 50 and Γ = 0.2+0j give 50·1.2/0.8 = 60, so R = 60 and X =
                        // 0.
                        Rx = SPlotFile.Rref * (1.0 + S11)/(1.0 - S11);
                        Datapoint Dp1 = new Datapoint();
                        Dp1.R = CComplex.real(Rx);
                        Dp1.X = CComplex.imaginary(Rx);
                        Dp1.IsRealDP = 1;
                        // The first point in an empty list gets index 0; after that, each new
                        // point takes the last point's index plus one. Because Dp is read again on
                        // each pass after the Add, selecting three rows into an empty list gives
                        // indexes 0, 1 and 2.
                        if (CArrayList.Datapoint.Count == 0)
                        {
                            Dp1.IndexOfDP = (int)(Dp.IndexOfDP);
                        }
                        else
                        {
                            Dp1.IndexOfDP = (int)(Dp.IndexOfDP) + 1;
                        }
                        // Stores frequency in Hz: Freq 2.4 with FreqUnit 6 gives 2.4e6.
                        Dp1.Frequency = SPs.Freq * Math.Pow(10, SPlotFile.FreqUnit);
                        CArrayList.Datapoint.Add(Dp1);
                        SmithGlobals.SmithNeedToBeSaved = true;
                        Close();
                    }
                }
                else 
                {
                    // Same conversion as the demo branch but with no limit on count. This branch
                    // walks SelectedRows from its last entry to its first, while the demo branch
                    // walks it from first to last.
                    for (int i=0; i <= dataGridView1.SelectedRows.Count - 1; i++)
                    {
                        Datapoint Dp = new Datapoint();
                        if (CArrayList.Datapoint.Count > 0) 
                        {
                            Dp = (Datapoint)CArrayList.Datapoint[CArrayList.Datapoint.Count - 1];}
                        else 
                        {Dp.IndexOfDP = 0;}
                        SPara SPs = new SPara();
                        SPs = (SPara)SPlotFile.SPara[((DataGridViewRow)(dataGridView1.SelectedRows[dataGridView1.SelectedRows.Count - i - 1])).Index];
                        if (SxxParameters == 11) 
                        {S11 = new CComplex(SPs.S11Real, SPs.S11Imag);}
                        else 
                        {S11 = new CComplex(SPs.S22Real, SPs.S22Imag);}
                        Rx = SPlotFile.Rref * (1.0 + S11)/(1.0 - S11);
                        Datapoint Dp1 = new Datapoint();
                        Dp1.R = CComplex.real(Rx);
                        Dp1.X = CComplex.imaginary(Rx);
                        Dp1.IsRealDP = 1;
                        if (CArrayList.Datapoint.Count == 0)	
                        {Dp1.IndexOfDP = (int)(Dp.IndexOfDP);
                        }
                        else {Dp1.IndexOfDP = (int)(Dp.IndexOfDP) + 1;}
                        Dp1.Frequency = SPs.Freq * Math.Pow(10,SPlotFile.FreqUnit);
                        CArrayList.Datapoint.Add(Dp1); 
                        SmithGlobals.SmithNeedToBeSaved = true; 
                        Close();
                    }
                }
            }
            else 
            {    
                //Alle anderen S-Parameter: Speichern.der Frequenz;
                try 
                {
                    // Only the first selected row is used here; with no selection, SelectedRows[0]
                    // throws, the empty catch swallows it, and the form closes with nothing
                    // stored.
                    int Select = dataGridView1.SelectedRows[0].Index;
                    SmithGlobals.IDataSetFromFileGainCircle = 1;
                    SmithGlobals.IDataSetFromFileStabCircle = 1;
                    SmithGlobals.IDataSetFromFileNoiseCircle = 1;
                    // The selected set and its frequency are shared through SmithGlobals for the
                    // circle calculations to read.
                    SmithGlobals.SelectedDataForNoiseCircles = (SPara)SPlotFile.SPara[Select];
                    SmithGlobals.SParamFrequency = SmithGlobals.SelectedDataForNoiseCircles.Freq;
                }
                catch {}
                Close();
            }
		}


		//==============================================
		// FileSelect Button:

		private void btnFileSelect_Click(object sender, System.EventArgs e)
		{
			// The grid is emptied and SplotFileType set to 2 before the dialog opens, so
			// cancelling the dialog leaves an empty grid.
			CFile FileRead = new CFile();
			dataGridView1.Rows.Clear();
			dataGridView1.Columns.Clear();
			SmithGlobals.SplotFileType = 2;

			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Snp-files(*.s1p;*.s2p)|*.s1p;*.s2p|EZNEC-files|*.txt|CITI-Files|*.CITI;*.CTI;";

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// All shared data from the previous file is discarded before reading: noise and
				// gain parameters, S-parameter and complete-data lists, the per-parameter Exist
				// flags and the open flags.
				SPlotFile.SNoisePara.Clear();
				int Number = SGain.CGainParams.Count;
				SGain.CGainParams.RemoveRange(0, Number);
				SPlotFile.SPlotFileOpen = false;
				CFile.SPlotFileOpen = false;
				CFile.BSmithChartFileOpen = false;
				SmithGlobals.SplotFileType = 0;
				Number = SPlotFile.SPara.Count;
				SPlotFile.SPara.RemoveRange(0, Number);
				SPara.S11Exist = false;
				SPara.S12Exist = false;
				SPara.S21Exist = false;
				SPara.S22Exist = false;
				Number = SPlotFile.CompleteData.Count;
				SPlotFile.CompleteData.RemoveRange(0, Number);

				// The extension is found with Contains on the whole path using the case variants
				// listed, not by checking the path's ending; .s2p accepts only all-lower or
				// all-upper case.
				if (openFileDialog.FileName.Contains(".CITI") || openFileDialog.FileName.Contains(".citi") || openFileDialog.FileName.Contains(".CTI") || openFileDialog.FileName.Contains(".cti"))
				{
					// The CITI branch does not set SPlotFileOpen itself; it is set to true after
					// the branches below.
					FileRead.ReadCitiFile(openFileDialog.FileName);
					SmithGlobals.SplotFileType = 3;
					this.Refresh();
				}
				else if (openFileDialog.FileName.Contains(".s1p") || openFileDialog.FileName.Contains(".S1P") || openFileDialog.FileName.Contains(".S1p") || openFileDialog.FileName.Contains(".s1P"))
				{
					FileRead.ReadS1PFile(openFileDialog.FileName);
					SmithGlobals.SplotFileType = 1;
					ActualPart.ActualElement = Element.NOELEMENT;
					SPlotFile.SPlotFileOpen = true;
				}
				else if (openFileDialog.FileName.Contains(".s2p") || openFileDialog.FileName.Contains(".S2P"))
				{
					FileRead.ReadSplotFile(openFileDialog.FileName);
					SmithGlobals.SplotFileType = 2;
					ActualPart.ActualElement = Element.NOELEMENT;
					SPlotFile.SPlotFileOpen = true;
				}
				else if (openFileDialog.FileName.Contains(".txt") || openFileDialog.FileName.Contains(".TXT"))
				{
					FileRead.ReadEznecFile(openFileDialog.FileName);
					SmithGlobals.SplotFileType = 4;
					ActualPart.ActualElement = Element.NOELEMENT;
					// EZNEC data always switches the display to magnitude/angle, so the columns
					// below are built for MA.
					SmithGlobals.Format = "MA";
					SPlotFile.SPlotFileOpen = true;
				}

				//Frequency[Hz]
				switch (SPlotFile.FreqUnit)
				{
					case (0):
						dataGridView1.Columns.Add("colFrequency", "Frequency [Hz]");
						break;
					case (3):
						dataGridView1.Columns.Add("colFrequency", "Frequency [kHz]");
						break;
					case (6):
						dataGridView1.Columns.Add("colFrequency", "Frequency [MHz]");
						break;
					case (9):
						dataGridView1.Columns.Add("colFrequency", "Frequency [GHz]");
						break;
					default:
						//Not available
						dataGridView1.Columns.Add("colFrequency", "Frequency [Hz]");
						break;
				}

				if (SmithGlobals.Format.Equals("DB", StringComparison.CurrentCulture))
				{
					dataGridView1.Columns.Add("dBS11", "S11 dB");
					dataGridView1.Columns.Add("AngS11", "S11 Angle");
					dataGridView1.Columns.Add("dBS21", "S21 dB");
					dataGridView1.Columns.Add("AngS21", "S21 Angle");
					dataGridView1.Columns.Add("dBS12", "S12 dB");
					dataGridView1.Columns.Add("AngS12", "S12 Angle");
					dataGridView1.Columns.Add("dBS22", "S22 dB");
					dataGridView1.Columns.Add("AngS22", "S22 Angle");
				}
				else if (SmithGlobals.Format.Equals("MA", StringComparison.CurrentCulture))
				{
					dataGridView1.Columns.Add("MagS11", "S11 Mag");
					dataGridView1.Columns.Add("AngS11", "S11 Angle");
					dataGridView1.Columns.Add("MagS21", "S21 Mag");
					dataGridView1.Columns.Add("AngS21", "S21 Angle");
					dataGridView1.Columns.Add("MagS12", "S12 Mag");
					dataGridView1.Columns.Add("AngS12", "S12 Angle");
					dataGridView1.Columns.Add("MagS22", "S22 Mag");
					dataGridView1.Columns.Add("AngS22", "S22 Angle");
				}
				else if (SmithGlobals.Format.Equals("RI", StringComparison.CurrentCulture))
				{
					dataGridView1.Columns.Add("reS11", "S11 Re");
					dataGridView1.Columns.Add("imS11", "S11 Im");
					dataGridView1.Columns.Add("reS21", "S21 Re");
					dataGridView1.Columns.Add("imS21", "S21 Im");
					dataGridView1.Columns.Add("reS12", "S12 Re");
					dataGridView1.Columns.Add("imS12", "S12 Im");
					dataGridView1.Columns.Add("reS22", "S22 Re");
					dataGridView1.Columns.Add("imS22", "S22 Im");
				}

				// As in the Load handler, these lines need exactly nine columns, so Format must be
				// one of the three handled values.
				dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataGridView1.Columns[8].SortMode = DataGridViewColumnSortMode.NotSortable;

				dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				dataGridView1.ReadOnly = true;

				ActualPart.ActualElement = Element.NOELEMENT;
				// Set to true whichever branch ran, even if no reader matched; the grid then stays
				// empty because SPara was cleared.
				SPlotFile.SPlotFileOpen = true;
				this.Refresh();
				Reload();
			}
			// The dialog is disposed whether or not the user chose a file.
			openFileDialog.Dispose();
		}


		private void dataGridView1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A single click makes the first selected row the current data set and frequency
			// without closing the form.
			if (SPlotFile.SPlotFileOpen) 
            {
				// If a click leaves no row selected, nothing is changed.
				if (dataGridView1.SelectedRows.Count == 0) return;
				int Select = dataGridView1.SelectedRows[0].Index;
				SmithGlobals.SelectedDataForNoiseCircles = (SPara)SPlotFile.SPara[Select];
				SmithGlobals.SParamFrequency = SmithGlobals.SelectedDataForNoiseCircles.Freq;
                this.Refresh();
            }
        }


		//===============================================
		// Doppelklick

		private void dataGridView1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (SPlotFile.SPlotFileOpen) 
            {
				if (dataGridView1.SelectedRows.Count == 0) return;
				// Same selection as a single click, then OK runs; setting DialogResult to Yes
				// afterwards closes a form shown modally.
				int Select = dataGridView1.SelectedRows[0].Index;
				SmithGlobals.SelectedDataForNoiseCircles = (SPara)SPlotFile.SPara[Select];
				SmithGlobals.SParamFrequency = SmithGlobals.SelectedDataForNoiseCircles.Freq;
				button1_Click(sender, e);
                DialogResult = DialogResult.Yes;
                this.Refresh();
            }
		}


		//Help-Button:
		private void button3_Click(object sender, System.EventArgs e)
		{
			// The help topic id comes from one of two help enums, chosen by ModeSmithChart; the
			// help file name includes the version from settings.
			if (SmithGlobals.ModeSmithChart) 
			{
				Help.ShowHelp( this, "Help V"+ Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, ((int)ISmithHelp.scDataPoints).ToString());
			}
			else 
			{
				Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, ((int)ISmithHelpDE.scsParameterMainWindow).ToString(CultureInfo.CurrentCulture));
			}
	
		}

	
	
		/// <summary>
		/// Disposes the designer component container, if one exists, before the base form's
		/// resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. OK carries DialogResult.Yes and is the AcceptButton, so Enter runs
		/// button1_Click and a modal form closes after the handler. The form font is bound to the
		/// FontGlobal setting.
		/// </summary>
		private void InitializeComponent()
		{
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnFileSelect = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(774, 460);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
            this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new System.Drawing.Point(-3, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(780, 479);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // btnFileSelect
            // 
            this.btnFileSelect.Image = global::Smith_Chart.Properties.Resources.FileOpen_20x20;
            this.btnFileSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFileSelect.Location = new System.Drawing.Point(419, 499);
            this.btnFileSelect.Name = "btnFileSelect";
            this.btnFileSelect.Size = new System.Drawing.Size(96, 27);
            this.btnFileSelect.TabIndex = 0;
            this.btnFileSelect.Text = "Select File";
            this.btnFileSelect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFileSelect.UseVisualStyleBackColor = true;
            this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);
            // 
            // button3
            // 
            this.button3.Image = global::Smith_Chart.Properties.Resources.Help_18x18;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(702, 499);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 27);
            this.button3.TabIndex = 3;
            this.button3.Text = "Help";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Image = global::Smith_Chart.Properties.Resources.Cancel_20x20;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(621, 499);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 27);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button1.Image = global::Smith_Chart.Properties.Resources.OK_20x20;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(540, 499);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 27);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmSParameters
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(789, 558);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnFileSelect);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = global::Smith_Chart.Settings.Default.FontGlobal;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSParameters";
            this.ShowInTaskbar = false;
            this.Text = "s-Parameters";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSParametersLoad);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}


		/// <summary>
		/// Appends one row per SPara entry, in list order, so grid row i matches SPara[i]. S11 and
		/// S22 are stored as real/imaginary parts, while S21 and S12 are stored as magnitude and
		/// angle in radians; each is converted to the current Format and printed with three
		/// decimals in the current culture.
		/// </summary>
		void Reload() 
        {
			foreach (SPara mySPara in SPlotFile.SPara) 
			{
                if (SmithGlobals.Format.Equals("MA", StringComparison.CurrentCulture)) 
				{
					// Magnitude is sqrt(re²+im²) and the angle is atan2 in degrees; S11 = 0+0.5j
					// shows as 0.500 and 90.000.
					String[] rowcontent = {    string.Format("{0:f3}",   mySPara.Freq),
							string.Format("{0:f3}",   Math.Sqrt(Math.Pow(mySPara.S11Real,2) + Math.Pow(mySPara.S11Imag,2))),
							string.Format("{0:f3}",   (Math.Atan2(mySPara.S11Imag, mySPara.S11Real) / PI) *180),
							string.Format("{0:f3}",   mySPara.S21Mag),
							string.Format("{0:f3}",   (mySPara.S21Ang / PI) * 180),
							string.Format("{0:f3}",   mySPara.S12Mag),
							string.Format("{0:f3}",   (mySPara.S12Ang / PI) * 180),
							string.Format("{0:f3}",   Math.Sqrt(Math.Pow(mySPara.S22Real,2) + Math.Pow(mySPara.S22Imag,2))),
							string.Format("{0:f3}",   (Math.Atan2(mySPara.S22Imag, mySPara.S22Real) / PI) *180)};

					dataGridView1.Rows.Add(rowcontent);

				}	
				else if (SmithGlobals.Format.Equals("DB", StringComparison.CurrentCulture))
				{
					// The float casts round these values to single precision before the dB and
					// degree conversions.
					double x = (float) Math.Sqrt(mySPara.S11Real * mySPara.S11Real + mySPara.S11Imag*mySPara.S11Imag);
					double y = (float) Math.Atan2(mySPara.S11Imag, mySPara.S11Real);
					double x1 = (float) Math.Sqrt(mySPara.S22Real * mySPara.S22Real + mySPara.S22Imag*mySPara.S22Imag);
					double y1 = (float) Math.Atan2(mySPara.S22Imag, mySPara.S22Real);

					// A magnitude of zero gives -Infinity.
					double dbS11 = 20 * Math.Log10(x);
					double angS11 = (y / PI) *180;
					double dbS22 = 20 * Math.Log10(x1);
					double angS22 = (y1 / PI) *180;

					String[] rowcontent = {    string.Format("{0:f3}",   mySPara.Freq),
							string.Format("{0:f3}",   dbS11),
							string.Format("{0:f3}",   angS11),
							string.Format("{0:f3}",   20 * Math.Log10(mySPara.S21Mag)),
							string.Format("{0:f3}",   (mySPara.S21Ang / PI) * 180),
							string.Format("{0:f3}",   20 * Math.Log10(mySPara.S12Mag)),
							string.Format("{0:f3}",   (mySPara.S12Ang / PI) * 180),
							string.Format("{0:f3}",   dbS22),
							string.Format("{0:f3}",   angS22)};

					dataGridView1.Rows.Add(rowcontent);
	
			
				}
                // Plain if rather than else-if; the three format strings are distinct, so at most
                // one branch adds a row for each entry.
                if (SmithGlobals.Format.Equals("RI", StringComparison.CurrentCulture))
				{
					// S21 and S12 are converted from polar to rectangular form; magnitude 2 at
					// angle π/2 gives 0.000 and 2.000.
					String[] rowcontent = {    string.Format("{0:f3}",   mySPara.Freq),
							string.Format("{0:f3}",   mySPara.S11Real),
							string.Format("{0:f3}",   mySPara.S11Imag),
							string.Format("{0:f3}",   mySPara.S21Mag * Math.Cos(mySPara.S21Ang)),
							string.Format("{0:f3}",   mySPara.S21Mag * Math.Sin(mySPara.S21Ang)),
							string.Format("{0:f3}",   mySPara.S12Mag * Math.Cos(mySPara.S12Ang)),
							string.Format("{0:f3}",   mySPara.S12Mag * Math.Sin(mySPara.S12Ang)),
							string.Format("{0:f3}",   mySPara.S22Real),
							string.Format("{0:f3}",   mySPara.S22Imag)};

					dataGridView1.Rows.Add(rowcontent);
				}
			}
		}

	}
}
