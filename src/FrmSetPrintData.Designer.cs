namespace SmithChart
{
    partial class FrmSetPrintData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxCircles = new System.Windows.Forms.CheckBox();
            this.checkBoxComments = new System.Windows.Forms.CheckBox();
            this.checkBoxSchematic = new System.Windows.Forms.CheckBox();
            this.checkBoxSweepLines = new System.Windows.Forms.CheckBox();
            this.checkBoxLabels = new System.Windows.Forms.CheckBox();
            this.checkBoxNoiseCircles = new System.Windows.Forms.CheckBox();
            this.checkBoxConstantGainCircles = new System.Windows.Forms.CheckBox();
            this.checkBoxStabilityCircles = new System.Windows.Forms.CheckBox();
            this.checkBoxVSWSCircles = new System.Windows.Forms.CheckBox();
            this.checkBoxQEllipses = new System.Windows.Forms.CheckBox();
            this.checkBoxElements = new System.Windows.Forms.CheckBox();
            this.checkBoxYChart = new System.Windows.Forms.CheckBox();
            this.checkBoxZChart = new System.Windows.Forms.CheckBox();
            this.checkBoxSmithChart = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBoxFileInfo = new System.Windows.Forms.CheckBox();
            this.checkBoxGainGraph = new System.Windows.Forms.CheckBox();
            this.checkBoxS22 = new System.Windows.Forms.CheckBox();
            this.checkBoxS12 = new System.Windows.Forms.CheckBox();
            this.checkBoxReturnLossgraph = new System.Windows.Forms.CheckBox();
            this.checkBoxGainTable = new System.Windows.Forms.CheckBox();
            this.checkBoxS21 = new System.Windows.Forms.CheckBox();
            this.checkBoxS11 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxCircles);
            this.groupBox1.Controls.Add(this.checkBoxComments);
            this.groupBox1.Controls.Add(this.checkBoxSchematic);
            this.groupBox1.Controls.Add(this.checkBoxSweepLines);
            this.groupBox1.Controls.Add(this.checkBoxLabels);
            this.groupBox1.Controls.Add(this.checkBoxNoiseCircles);
            this.groupBox1.Controls.Add(this.checkBoxConstantGainCircles);
            this.groupBox1.Controls.Add(this.checkBoxStabilityCircles);
            this.groupBox1.Controls.Add(this.checkBoxVSWSCircles);
            this.groupBox1.Controls.Add(this.checkBoxQEllipses);
            this.groupBox1.Controls.Add(this.checkBoxElements);
            this.groupBox1.Controls.Add(this.checkBoxYChart);
            this.groupBox1.Controls.Add(this.checkBoxZChart);
            this.groupBox1.Controls.Add(this.checkBoxSmithChart);
            this.groupBox1.Location = new System.Drawing.Point(12, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 265);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Smith Chart";
            // 
            // checkBoxCircles
            // 
            this.checkBoxCircles.AutoSize = true;
            this.checkBoxCircles.Checked = true;
            this.checkBoxCircles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCircles.Location = new System.Drawing.Point(6, 228);
            this.checkBoxCircles.Name = "checkBoxCircles";
            this.checkBoxCircles.Size = new System.Drawing.Size(62, 18);
            this.checkBoxCircles.TabIndex = 21;
            this.checkBoxCircles.Text = "Circles ";
            this.checkBoxCircles.UseVisualStyleBackColor = true;
            // 
            // checkBoxComments
            // 
            this.checkBoxComments.AutoSize = true;
            this.checkBoxComments.Checked = true;
            this.checkBoxComments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxComments.Location = new System.Drawing.Point(6, 204);
            this.checkBoxComments.Name = "checkBoxComments";
            this.checkBoxComments.Size = new System.Drawing.Size(77, 18);
            this.checkBoxComments.TabIndex = 20;
            this.checkBoxComments.Text = "Datapoints";
            this.checkBoxComments.UseVisualStyleBackColor = true;
            // 
            // checkBoxSchematic
            // 
            this.checkBoxSchematic.AutoSize = true;
            this.checkBoxSchematic.Checked = true;
            this.checkBoxSchematic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSchematic.Location = new System.Drawing.Point(6, 179);
            this.checkBoxSchematic.Name = "checkBoxSchematic";
            this.checkBoxSchematic.Size = new System.Drawing.Size(76, 18);
            this.checkBoxSchematic.TabIndex = 19;
            this.checkBoxSchematic.Text = "Schematic";
            this.checkBoxSchematic.UseVisualStyleBackColor = true;
            // 
            // checkBoxSweepLines
            // 
            this.checkBoxSweepLines.AutoSize = true;
            this.checkBoxSweepLines.Checked = true;
            this.checkBoxSweepLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSweepLines.Location = new System.Drawing.Point(149, 144);
            this.checkBoxSweepLines.Name = "checkBoxSweepLines";
            this.checkBoxSweepLines.Size = new System.Drawing.Size(87, 18);
            this.checkBoxSweepLines.TabIndex = 18;
            this.checkBoxSweepLines.Text = "Sweep-lines";
            this.checkBoxSweepLines.UseVisualStyleBackColor = true;
            // 
            // checkBoxLabels
            // 
            this.checkBoxLabels.AutoSize = true;
            this.checkBoxLabels.Checked = true;
            this.checkBoxLabels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLabels.Location = new System.Drawing.Point(149, 123);
            this.checkBoxLabels.Name = "checkBoxLabels";
            this.checkBoxLabels.Size = new System.Drawing.Size(58, 18);
            this.checkBoxLabels.TabIndex = 17;
            this.checkBoxLabels.Text = "Labels";
            this.checkBoxLabels.UseVisualStyleBackColor = true;
            // 
            // checkBoxNoiseCircles
            // 
            this.checkBoxNoiseCircles.AutoSize = true;
            this.checkBoxNoiseCircles.Checked = true;
            this.checkBoxNoiseCircles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNoiseCircles.Location = new System.Drawing.Point(149, 98);
            this.checkBoxNoiseCircles.Name = "checkBoxNoiseCircles";
            this.checkBoxNoiseCircles.Size = new System.Drawing.Size(90, 18);
            this.checkBoxNoiseCircles.TabIndex = 16;
            this.checkBoxNoiseCircles.Text = "Noise-Circles";
            this.checkBoxNoiseCircles.UseVisualStyleBackColor = true;
            // 
            // checkBoxConstantGainCircles
            // 
            this.checkBoxConstantGainCircles.AutoSize = true;
            this.checkBoxConstantGainCircles.Checked = true;
            this.checkBoxConstantGainCircles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxConstantGainCircles.Location = new System.Drawing.Point(149, 73);
            this.checkBoxConstantGainCircles.Name = "checkBoxConstantGainCircles";
            this.checkBoxConstantGainCircles.Size = new System.Drawing.Size(130, 18);
            this.checkBoxConstantGainCircles.TabIndex = 15;
            this.checkBoxConstantGainCircles.Text = "Constant Gain Circles";
            this.checkBoxConstantGainCircles.UseVisualStyleBackColor = true;
            // 
            // checkBoxStabilityCircles
            // 
            this.checkBoxStabilityCircles.AutoSize = true;
            this.checkBoxStabilityCircles.Checked = true;
            this.checkBoxStabilityCircles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxStabilityCircles.Location = new System.Drawing.Point(149, 48);
            this.checkBoxStabilityCircles.Name = "checkBoxStabilityCircles";
            this.checkBoxStabilityCircles.Size = new System.Drawing.Size(100, 18);
            this.checkBoxStabilityCircles.TabIndex = 14;
            this.checkBoxStabilityCircles.Text = "Stability-Circles";
            this.checkBoxStabilityCircles.UseVisualStyleBackColor = true;
            // 
            // checkBoxVSWSCircles
            // 
            this.checkBoxVSWSCircles.AutoSize = true;
            this.checkBoxVSWSCircles.Checked = true;
            this.checkBoxVSWSCircles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVSWSCircles.Location = new System.Drawing.Point(40, 144);
            this.checkBoxVSWSCircles.Name = "checkBoxVSWSCircles";
            this.checkBoxVSWSCircles.Size = new System.Drawing.Size(95, 18);
            this.checkBoxVSWSCircles.TabIndex = 13;
            this.checkBoxVSWSCircles.Text = "VSWR-Circles";
            this.checkBoxVSWSCircles.UseVisualStyleBackColor = true;
            // 
            // checkBoxQEllipses
            // 
            this.checkBoxQEllipses.AutoSize = true;
            this.checkBoxQEllipses.Checked = true;
            this.checkBoxQEllipses.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxQEllipses.Location = new System.Drawing.Point(40, 120);
            this.checkBoxQEllipses.Name = "checkBoxQEllipses";
            this.checkBoxQEllipses.Size = new System.Drawing.Size(71, 18);
            this.checkBoxQEllipses.TabIndex = 12;
            this.checkBoxQEllipses.Text = "Q-Circles";
            this.checkBoxQEllipses.UseVisualStyleBackColor = true;
            // 
            // checkBoxElements
            // 
            this.checkBoxElements.AutoSize = true;
            this.checkBoxElements.Checked = true;
            this.checkBoxElements.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxElements.Location = new System.Drawing.Point(40, 98);
            this.checkBoxElements.Name = "checkBoxElements";
            this.checkBoxElements.Size = new System.Drawing.Size(102, 18);
            this.checkBoxElements.TabIndex = 11;
            this.checkBoxElements.Text = "Circuit Elements";
            this.checkBoxElements.UseVisualStyleBackColor = true;
            // 
            // checkBoxYChart
            // 
            this.checkBoxYChart.AutoSize = true;
            this.checkBoxYChart.Checked = true;
            this.checkBoxYChart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxYChart.Location = new System.Drawing.Point(40, 73);
            this.checkBoxYChart.Name = "checkBoxYChart";
            this.checkBoxYChart.Size = new System.Drawing.Size(63, 18);
            this.checkBoxYChart.TabIndex = 10;
            this.checkBoxYChart.Text = "Y-Chart";
            this.checkBoxYChart.UseVisualStyleBackColor = true;
            // 
            // checkBoxZChart
            // 
            this.checkBoxZChart.AutoSize = true;
            this.checkBoxZChart.Checked = true;
            this.checkBoxZChart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxZChart.Location = new System.Drawing.Point(40, 48);
            this.checkBoxZChart.Name = "checkBoxZChart";
            this.checkBoxZChart.Size = new System.Drawing.Size(63, 18);
            this.checkBoxZChart.TabIndex = 9;
            this.checkBoxZChart.Text = "Z-Chart";
            this.checkBoxZChart.UseVisualStyleBackColor = true;
            this.checkBoxZChart.CheckedChanged += new System.EventHandler(this.checkBoxZChart_CheckedChanged);
            // 
            // checkBoxSmithChart
            // 
            this.checkBoxSmithChart.AutoSize = true;
            this.checkBoxSmithChart.Checked = true;
            this.checkBoxSmithChart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSmithChart.Location = new System.Drawing.Point(6, 20);
            this.checkBoxSmithChart.Name = "checkBoxSmithChart";
            this.checkBoxSmithChart.Size = new System.Drawing.Size(81, 18);
            this.checkBoxSmithChart.TabIndex = 8;
            this.checkBoxSmithChart.Text = "Smith Chart";
            this.checkBoxSmithChart.UseVisualStyleBackColor = true;
            this.checkBoxSmithChart.CheckedChanged += new System.EventHandler(this.checkBoxSmithChart_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = global::Smith_Chart.Properties.Resources.OK_20x20;
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.Location = new System.Drawing.Point(321, 318);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 27);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::Smith_Chart.Properties.Resources.Cancel_20x20;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(402, 318);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 27);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::Smith_Chart.Properties.Resources.Help_18x18;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonHelp.Location = new System.Drawing.Point(483, 318);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 27);
            this.buttonHelp.TabIndex = 4;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBoxFileInfo);
            this.groupBox4.Controls.Add(this.checkBoxGainGraph);
            this.groupBox4.Controls.Add(this.checkBoxS22);
            this.groupBox4.Controls.Add(this.checkBoxS12);
            this.groupBox4.Controls.Add(this.checkBoxReturnLossgraph);
            this.groupBox4.Controls.Add(this.checkBoxGainTable);
            this.groupBox4.Controls.Add(this.checkBoxS21);
            this.groupBox4.Controls.Add(this.checkBoxS11);
            this.groupBox4.Location = new System.Drawing.Point(298, 30);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(260, 265);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " SPlot";
            // 
            // checkBoxFileInfo
            // 
            this.checkBoxFileInfo.AutoSize = true;
            this.checkBoxFileInfo.Checked = true;
            this.checkBoxFileInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFileInfo.Location = new System.Drawing.Point(25, 98);
            this.checkBoxFileInfo.Name = "checkBoxFileInfo";
            this.checkBoxFileInfo.Size = new System.Drawing.Size(63, 18);
            this.checkBoxFileInfo.TabIndex = 17;
            this.checkBoxFileInfo.Text = "File info";
            this.checkBoxFileInfo.UseVisualStyleBackColor = true;
            this.checkBoxFileInfo.CheckedChanged += new System.EventHandler(this.checkBoxFileInfo_CheckedChanged);
            // 
            // checkBoxGainGraph
            // 
            this.checkBoxGainGraph.AutoSize = true;
            this.checkBoxGainGraph.Checked = true;
            this.checkBoxGainGraph.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGainGraph.Location = new System.Drawing.Point(141, 98);
            this.checkBoxGainGraph.Name = "checkBoxGainGraph";
            this.checkBoxGainGraph.Size = new System.Drawing.Size(79, 18);
            this.checkBoxGainGraph.TabIndex = 16;
            this.checkBoxGainGraph.Text = "Gain graph";
            this.checkBoxGainGraph.UseVisualStyleBackColor = true;
            // 
            // checkBoxS22
            // 
            this.checkBoxS22.AutoSize = true;
            this.checkBoxS22.Checked = true;
            this.checkBoxS22.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxS22.Location = new System.Drawing.Point(141, 73);
            this.checkBoxS22.Name = "checkBoxS22";
            this.checkBoxS22.Size = new System.Drawing.Size(45, 18);
            this.checkBoxS22.TabIndex = 15;
            this.checkBoxS22.Text = "S22";
            this.checkBoxS22.UseVisualStyleBackColor = true;
            // 
            // checkBoxS12
            // 
            this.checkBoxS12.AutoSize = true;
            this.checkBoxS12.Checked = true;
            this.checkBoxS12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxS12.Location = new System.Drawing.Point(141, 48);
            this.checkBoxS12.Name = "checkBoxS12";
            this.checkBoxS12.Size = new System.Drawing.Size(45, 18);
            this.checkBoxS12.TabIndex = 14;
            this.checkBoxS12.Text = "S12";
            this.checkBoxS12.UseVisualStyleBackColor = true;
            // 
            // checkBoxReturnLossgraph
            // 
            this.checkBoxReturnLossgraph.AutoSize = true;
            this.checkBoxReturnLossgraph.Checked = true;
            this.checkBoxReturnLossgraph.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxReturnLossgraph.Location = new System.Drawing.Point(141, 120);
            this.checkBoxReturnLossgraph.Name = "checkBoxReturnLossgraph";
            this.checkBoxReturnLossgraph.Size = new System.Drawing.Size(112, 18);
            this.checkBoxReturnLossgraph.TabIndex = 12;
            this.checkBoxReturnLossgraph.Text = "Return loss graph";
            this.checkBoxReturnLossgraph.UseVisualStyleBackColor = true;
            // 
            // checkBoxGainTable
            // 
            this.checkBoxGainTable.AutoSize = true;
            this.checkBoxGainTable.Checked = true;
            this.checkBoxGainTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGainTable.Location = new System.Drawing.Point(25, 120);
            this.checkBoxGainTable.Name = "checkBoxGainTable";
            this.checkBoxGainTable.Size = new System.Drawing.Size(74, 18);
            this.checkBoxGainTable.TabIndex = 11;
            this.checkBoxGainTable.Text = "Gain table";
            this.checkBoxGainTable.UseVisualStyleBackColor = true;
            // 
            // checkBoxS21
            // 
            this.checkBoxS21.AutoSize = true;
            this.checkBoxS21.Checked = true;
            this.checkBoxS21.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxS21.Location = new System.Drawing.Point(25, 73);
            this.checkBoxS21.Name = "checkBoxS21";
            this.checkBoxS21.Size = new System.Drawing.Size(45, 18);
            this.checkBoxS21.TabIndex = 10;
            this.checkBoxS21.Text = "S21";
            this.checkBoxS21.UseVisualStyleBackColor = true;
            // 
            // checkBoxS11
            // 
            this.checkBoxS11.AutoSize = true;
            this.checkBoxS11.Checked = true;
            this.checkBoxS11.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxS11.Location = new System.Drawing.Point(25, 48);
            this.checkBoxS11.Name = "checkBoxS11";
            this.checkBoxS11.Size = new System.Drawing.Size(44, 18);
            this.checkBoxS11.TabIndex = 9;
            this.checkBoxS11.Text = "S11";
            this.checkBoxS11.UseVisualStyleBackColor = true;
            // 
            // FrmSetPrintData
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(575, 393);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = global::Smith_Chart.Settings.Default.FontGlobal;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSetPrintData";
            this.ShowInTaskbar = false;
            this.Text = "Print";
            this.Load += new System.EventHandler(this.frmSetPrintData_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxComments;
        private System.Windows.Forms.CheckBox checkBoxSchematic;
        private System.Windows.Forms.CheckBox checkBoxSweepLines;
        private System.Windows.Forms.CheckBox checkBoxLabels;
        private System.Windows.Forms.CheckBox checkBoxNoiseCircles;
        private System.Windows.Forms.CheckBox checkBoxConstantGainCircles;
        private System.Windows.Forms.CheckBox checkBoxStabilityCircles;
        private System.Windows.Forms.CheckBox checkBoxVSWSCircles;
        private System.Windows.Forms.CheckBox checkBoxQEllipses;
        private System.Windows.Forms.CheckBox checkBoxElements;
        private System.Windows.Forms.CheckBox checkBoxYChart;
        private System.Windows.Forms.CheckBox checkBoxZChart;
        private System.Windows.Forms.CheckBox checkBoxSmithChart;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkBoxGainGraph;
        private System.Windows.Forms.CheckBox checkBoxS22;
        private System.Windows.Forms.CheckBox checkBoxS12;
        private System.Windows.Forms.CheckBox checkBoxReturnLossgraph;
        private System.Windows.Forms.CheckBox checkBoxGainTable;
        private System.Windows.Forms.CheckBox checkBoxS21;
        private System.Windows.Forms.CheckBox checkBoxS11;
        private System.Windows.Forms.CheckBox checkBoxCircles;
        private System.Windows.Forms.CheckBox checkBoxFileInfo;

    }
}
