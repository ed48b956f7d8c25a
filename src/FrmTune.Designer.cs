using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace SmithChart
{
    public class FrmTune : Form
    {
        public event UpdateHandler UpdateEvent;
        const int CPNocloseButton = 0x200;
        UserControlTuneElementSingleElement TuneElement;
        UserControlTuneElementRlc TuneElementRLC;
        UserControlTuneElementLine TuneElementLine;

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            MdiParent.Refresh();

        }

        public void SendInfoToTuneWindow()
        {
        }

        public void SetParamValueCallbackTune()
        {
            int count = 0;
            if (TuneArray.ArrayListtuneArray.Count > 0)
            {
                SmithGlobals.Lastvalue = 0;
                flowLayoutPanel1.Controls.Clear();
                foreach (Element tu in TuneArray.ArrayListtuneArray)
                {
                    if (tu.Typ == (int)SmithGlobals.ElementC.CSerie ||
                       tu.Typ == (int)SmithGlobals.ElementC.CParallel)
                    {

                        TuneElement = new UserControlTuneElementSingleElement(tu);

                        if (tu.Typ == (int)SmithGlobals.ElementC.CSerie)
                        {
                            TuneElement.pictureBoxElement.Image = BitmapCSerie;
                        }
                        else if (tu.Typ == (int)SmithGlobals.ElementC.CParallel)
                        {
                            TuneElement.pictureBoxElement.Image = BitmapCParallel;
                        }

                        TuneElement.textBoxMaxValue.Text = String.Format("{0:0.###E+0}", tu.Value * 1.2);

                        TuneElement.Location = new System.Drawing.Point(TuneElement.Width * count, 0);
                        flowLayoutPanel1.Controls.AddRange(new Control[] { TuneElement });
                        count++;
                        TuneElement.MyEvent += trackBar1_Scroll;
                        TuneElement.MyEvent2 += TuneControlRemove;
                        TuneElement.btnRemoveControl.Tag = tu.PosInSchematic;
                        TuneElement.groupBoxName.Text = "C";
                    }
                    if (tu.Typ == (int)SmithGlobals.ElementC.LSerie ||
                       tu.Typ == (int)SmithGlobals.ElementC.LParallel)
                    {

                        TuneElement = new UserControlTuneElementSingleElement(tu);

                        if (tu.Typ == (int)SmithGlobals.ElementC.LSerie)
                        {
                            TuneElement.pictureBoxElement.Image = BitmapLSerie;
                        }
                        else if (tu.Typ == (int)SmithGlobals.ElementC.LParallel)
                        {
                            TuneElement.pictureBoxElement.Image = BitmapLParallel;
                        }
                        SmithMath.FloatToStringSeparated(
                            tu.Value * 1.2, 2, "H");

                        TuneElement.textBoxMaxValue.Text = String.Format("{0:0.###E+0}", tu.Value * 1.2);

                        TuneElement.Location = new System.Drawing.Point(TuneElement.Width * count, 0);
                        flowLayoutPanel1.Controls.AddRange(new Control[] { TuneElement });
                        count++;
                        TuneElement.MyEvent += trackBar1_Scroll;
                        TuneElement.MyEvent2 += TuneControlRemove;
                        TuneElement.btnRemoveControl.Tag = tu.PosInSchematic;
                        TuneElement.groupBoxName.Text = "L";
                    }
                    if (tu.Typ == (int)SmithGlobals.ElementC.RSerie ||
                       tu.Typ == (int)SmithGlobals.ElementC.RParallel)
                    {
                        TuneElement = new UserControlTuneElementSingleElement(tu);

                        if (tu.Typ == (int)SmithGlobals.ElementC.RSerie)
                        {
                            TuneElement.pictureBoxElement.Image = BitmapRSerie;
                        }
                        else if (tu.Typ == (int)SmithGlobals.ElementC.RParallel)
                        {
                            TuneElement.pictureBoxElement.Image = BitmapRParallel;
                        }

                        TuneElement.textBoxMaxValue.Text = String.Format("{0:0.###E+0}", tu.Value * 1.2);

                        TuneElement.Location = new System.Drawing.Point(TuneElement.Width * count, 0);
                        flowLayoutPanel1.Controls.AddRange(new Control[] { TuneElement });
                        count++;
                        TuneElement.MyEvent += trackBar1_Scroll;
                        TuneElement.MyEvent2 += TuneControlRemove;
                        TuneElement.btnRemoveControl.Tag = tu.PosInSchematic;
                        TuneElement.groupBoxName.Text = "R";
                    }
                    if (tu.Typ == (int)SmithGlobals.ElementC.Trafo)
                    {
                        TuneElement = new UserControlTuneElementSingleElement(tu);

                        TuneElement.pictureBoxElement.Image = BitmapTrafoSerie;

                        double temp = tu.Value * 1.2;

                        if (tu.Value > 1000)
                        {
                            TuneElement.textBoxMaxValue.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.###E+0}", temp / 1000);
                        }
                        else if (tu.Value > 1000000)
                        {
                            TuneElement.textBoxMaxValue.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.###E+0}", temp / 1000000);
                        }
                        else if (tu.Value > 1000000000)
                        {
                            TuneElement.textBoxMaxValue.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.###E+0}", temp / 1000000000);
                        }
                        else if (tu.Value < 1000)
                        {
                            TuneElement.textBoxMaxValue.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.###E+0}", temp);
                        }

                        TuneElement.Location = new System.Drawing.Point(TuneElement.Width * count, 0);
                        flowLayoutPanel1.Controls.AddRange(new Control[] { TuneElement });
                        count++;
                        TuneElement.MyEvent += trackBar1_Scroll;
                        TuneElement.MyEvent2 += TuneControlRemove;
                        TuneElement.btnRemoveControl.Tag = tu.PosInSchematic;
                        TuneElement.groupBoxName.Text = "n";
                    }

                    if (tu.Typ == (int)SmithGlobals.ElementC.RLCSerie ||
                       tu.Typ == (int)SmithGlobals.ElementC.RLCParallel)
                    {
                        TuneElementRLC = new UserControlTuneElementRlc(tu);

                        if (tu.Typ == (int)SmithGlobals.ElementC.RLCSerie)
                        {
                            TuneElementRLC.pictureBoxElement.Image = BitmapRLCSerie;
                        }
                        else
                        {
                            TuneElementRLC.pictureBoxElement.Image = BitmapRLCParallel;
                        }

                        TuneElementRLC.textBoxMaxValueResistor.Text = String.Format("{0:0.###E+0}", tu.RValueRLC * 1.2);
                        TuneElementRLC.textBoxMaxValueInductor.Text = String.Format("{0:0.###E+0}", tu.LValueRLC * 1.2);
                        TuneElementRLC.textBoxMaxValueCapacitor.Text = String.Format("{0:0.###E+0}", tu.CValueRLC * 1.2);

                        flowLayoutPanel1.Controls.AddRange(new Control[] { TuneElementRLC });
                        count++;
                        TuneElementRLC.MyEvent += trackBar1_Scroll;
                        TuneElementRLC.MyEvent2 += TuneControlRemove;
                        TuneElementRLC.btnRemoveControl.Tag = tu.PosInSchematic;
                    }
                    if (tu.Typ == (int)SmithGlobals.ElementC.LineSerie ||
                       tu.Typ == (int)SmithGlobals.ElementC.LineParallelOpen ||
                       tu.Typ == (int)SmithGlobals.ElementC.LineParallelShort)
                    {
                        TuneElementLine = new UserControlTuneElementLine(tu);

                        if (tu.Typ == (int)SmithGlobals.ElementC.LineSerie)
                        {
                            TuneElementLine.pictureBoxElement.Image = BitmapLineSerie;
                        }
                        else if (tu.Typ == (int)SmithGlobals.ElementC.LineParallelOpen)
                        {
                            TuneElementLine.pictureBoxElement.Image = BitmapLineParallelOpen;

                        }
                        else if (tu.Typ == (int)SmithGlobals.ElementC.LineParallelShort)
                        {
                            TuneElementLine.pictureBoxElement.Image = BitmapLineParallelShort;
                        }
                        double temp = tu.LineImp * 1.2;
                        TuneElementLine.textBoxMaxValueZ0.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.###E+0}", Convert.ToDouble(SmithMath.FloatToStringSeparated(temp, 2, "Ω")[0], System.Globalization.CultureInfo.CurrentCulture));
                        temp = tu.Lambda * 1.2;
                        TuneElementLine.textBoxMaxValueLambda.Text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0.###E+0}", temp);

                        TuneElementLine.Location = new System.Drawing.Point(TuneElementLine.Width * count, 0);
                        flowLayoutPanel1.Controls.AddRange(new Control[] { TuneElementLine });
                        count++;
                        TuneElementLine.MyEvent += trackBar1_Scroll;
                        TuneElementLine.MyEvent2 += TuneControlRemove;
                        TuneElementLine.btnRemoveControl.Tag = tu.PosInSchematic;
                    }
                }
            }
        }

        System.Drawing.Bitmap BitmapCSerie = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.cs_horiz);
        System.Drawing.Bitmap BitmapLSerie = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.Induktivitaet_Serie_horiz);
        System.Drawing.Bitmap BitmapCParallel = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.cp_horiz);
        System.Drawing.Bitmap BitmapLParallel = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.IP_horiz);
        System.Drawing.Bitmap BitmapRSerie = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.rs_horiz);
        System.Drawing.Bitmap BitmapRParallel = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.rp_horiz);
        System.Drawing.Bitmap BitmapTrafoSerie = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.tr_horiz);

        System.Drawing.Bitmap BitmapRLCSerie = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.RLC_SERIE_horiz);
        System.Drawing.Bitmap BitmapRLCParallel = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.RLC_PARALLEL_horiz);
        System.Drawing.Bitmap BitmapLineSerie = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.ls_horiz);
        System.Drawing.Bitmap BitmapLineParallelOpen = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.lp_horiz);
        System.Drawing.Bitmap BitmapLineParallelShort = new System.Drawing.Bitmap(Smith_Chart.Properties.Resources.idbm_lps_horiz);
        public FrmTune()
        {
            InitializeComponent();
        }


        public void RaiseUpdateEvent()
        {
            Notify();
        }

        void Notify()
        {
            if (UpdateEvent != null)
            {
                UpdateEvent(this);
            }
        }


        private void button1_Click(object sender, EventArgs e)
        {
            SmithGlobals.TuneMode = 0;
            MdiParent.Refresh();
            Smith_Chart.Settings.Default.TuneWindow_WindowState = this.WindowState;

            if (WindowState == FormWindowState.Normal)
            {
                Smith_Chart.Settings.Default.TuneWindow_Size = this.Size;
                Smith_Chart.Settings.Default.TuneWindow_Location = this.Location;
            }
            else
            {
                Smith_Chart.Settings.Default.TuneWindow_Size = this.RestoreBounds.Size;
                Smith_Chart.Settings.Default.TuneWindow_Location = this.RestoreBounds.Location;
            }
            Smith_Chart.Settings.Default.Save();
            this.Hide();
        }

        private void TuneControlRemove(object sender, EventArgs e)
        {
            Element removetune = new Element();

            foreach (Element tue in TuneArray.ArrayListtuneArray)
            {
                if (SmithGlobals.PosinSchematic == tue.PosInSchematic)
                {
                    removetune = tue;
                }
            }
            TuneArray.ArrayListtuneArray.Remove(removetune);


            flowLayoutPanel1.Controls.Remove(SmithGlobals.ControlToRemove);


            this.Refresh();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CPNocloseButton; //No close button
                return cp;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "Help V" + Smith_Chart.Settings.Default.SmithVersion + ".chm", HelpNavigator.TopicId, 1009.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            foreach (Control contr in flowLayoutPanel1.Controls)
            {
                if (contr.GetType() == typeof(UserControlTuneElementSingleElement))
                {
                    (contr as UserControlTuneElementSingleElement).ResetMinMax();
                }
                if (contr.GetType() == typeof(UserControlTuneElementRlc))
                {
                    (contr as UserControlTuneElementRlc).ResetMinMax();
                }
                if (contr.GetType() == typeof(UserControlTuneElementLine))
                {
                    (contr as UserControlTuneElementLine).ResetMinMax();
                }
            }
        }

        public event EventHandler MyEvent;
        public event EventHandler MyEvent2;

        private void MyButton_OnClick(object sender, EventArgs e)
        {
            if (MyEvent != null)
            {
                MyEvent(this, e);
            }
        }
        private void MyButton2_OnClick(object sender, EventArgs e, Button button)
        {
            MyEvent2?.Invoke(this, e);
        }

        internal void button1_Click_1(object sender, EventArgs e)
        {
            Element removetune = new Element();

            TuneArray.ArrayListtuneArray.Clear();


            flowLayoutPanel1.Controls.Clear();


            this.Refresh();
            MdiParent.Refresh();
        }

        private void FrmTune_Load(object sender, EventArgs e)
        {
        }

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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnResetMinMax = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Image = global::Smith_Chart.Properties.Resources.OK_20x20;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(14, 47);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Image = global::Smith_Chart.Properties.Resources.Help_18x18;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(95, 47);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 25);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "Help";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.button3_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnResetMinMax);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnHelp);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 331);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(655, 137);
            this.panel1.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(176, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(156, 25);
            this.button1.TabIndex = 14;
            this.button1.Text = "Remove all";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btnResetMinMax
            // 
            this.btnResetMinMax.Location = new System.Drawing.Point(14, 16);
            this.btnResetMinMax.Name = "btnResetMinMax";
            this.btnResetMinMax.Size = new System.Drawing.Size(156, 25);
            this.btnResetMinMax.TabIndex = 13;
            this.btnResetMinMax.Text = "Reset Min/Max";
            this.btnResetMinMax.UseVisualStyleBackColor = true;
            this.btnResetMinMax.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(252, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(219, 14);
            this.label2.TabIndex = 12;
            this.label2.Text = "Select element to tune in schematic window";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(655, 331);
            this.flowLayoutPanel1.TabIndex = 4;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // FrmTune
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(655, 468);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = global::Smith_Chart.Settings.Default.FontGlobal;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTune";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Tune";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmTune_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public delegate void UpdateHandler(object sender);
        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Button btnHelp;
        private Panel panel1;
        private Label label2;
        public FlowLayoutPanel flowLayoutPanel1;
        private Button btnResetMinMax;
        private Button button1;

    }
}
