/*
 * Displays the electrical values of one cursor point in a small fixed, read-only tool window.
 * SetParamValueCallbackFN is the entry point. Callers pass resistance, reactance, conductance,
 * susceptance, reflection phase and reflection magnitude, and it fills the text boxes. Frequency
 * comes from the start datapoint, Z0 from Element.Z0, and the unit suffixes from the DefaultZ0
 * setting. Q, VSWR and return loss are derived inside that method rather than supplied. The Load
 * handler fills the otherwise blank reflection label, and the form font follows the FontGlobal
 * setting through a data binding.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace SmithChart
{
    /// <summary>
    /// Shows the values of the current cursor point.
    /// </summary>
    public class FrmCurrentPoint : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Label lblReturnLoss;
        private System.Windows.Forms.Label lblVSWR;
        private System.Windows.Forms.TextBox tbCurrentPointReturnLoss;
        private System.Windows.Forms.TextBox tbCurrentPointVSWR;
        private System.Windows.Forms.TextBox tbCurrentPointQ;
        private System.Windows.Forms.Label lblQ;
        /// <summary>
        /// Holds reflection magnitude and phase as "magnitude / phase °", three decimals each.
        /// </summary>
        private System.Windows.Forms.TextBox tbCurrentPointr;
        private System.Windows.Forms.Label lblr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbCurrentPointZ;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbCurrentPointFreq;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private TextBox tbCurrentPointY;
        private TextBox tbCurrentPointZ0;

        /// <summary>
        /// Updates the displayed values for Return Loss, Q, VSWR, reflection coefficient, Y, Z, Z0 and Frequency
        /// </summary>
        public void SetParamValueCallbackFN(double fR, double fX, double fG, double fB, double fPhi, double fReflex)
        {
            // Passed unchanged as the limit argument to each formatting call for Z and Y.
            int limit = 2;

            String sTempRX;
            String sTempIX;

            String sTempGY;
            String sTempBY;

            // Frequency is refreshed only when datapoints exist; with an empty list the box keeps
            // whatever text it showed before.
            if (CArrayList.Datapoint.Count > 0)
            {
                Datapoint dp = new Datapoint();
                // The start datapoint supplies the frequency, formatted with 3 as the precision
                // argument and a Hz unit.
                dp = GlobalFunctions.FindStartDatapoint();
                tbCurrentPointFreq.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", SmithMath.FloatToString(dp.Frequency, 3, "Hz"));
            }

            // Z0 is read from Element.Z0, not from the DefaultZ0 setting that picks the unit
            // suffixes below.
            tbCurrentPointZ0.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", SmithMath.FloatToString(Element.Z0, 1, "Ω"));



            // Read fX and calculate Z as required
            if (fX >= 0)
            {
                // Zero or positive reactance is written after "+j". The suffix is Ω when DefaultZ0
                // is below 500 and kΩ from 500 upward.
                sTempRX = SmithMath.FormatToStringCurrentPoint(fR, limit, "Ω");

                sTempIX = SmithMath.FormatToStringCurrentPoint(fX, limit, "Ω");
                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                    tbCurrentPointZ.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})Ω", sTempRX, sTempIX);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                    tbCurrentPointZ.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})Ω", sTempRX, sTempIX);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                    tbCurrentPointZ.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})kΩ", sTempRX, sTempIX);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                    tbCurrentPointZ.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})kΩ", sTempRX, sTempIX);
            }
            else  // fX < 0
            {
                sTempRX = SmithMath.FormatToStringCurrentPoint(fR, limit, "Ω");
                // Negative reactance is formatted as its absolute value behind "-j", so fX = -30
                // is formatted as 30.
                sTempIX = SmithMath.FormatToStringCurrentPoint(Math.Abs(fX), limit, "Ω");
                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                    tbCurrentPointZ.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})Ω", sTempRX, sTempIX);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                    tbCurrentPointZ.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})Ω", sTempRX, sTempIX);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                    tbCurrentPointZ.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})kΩ", sTempRX, sTempIX);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                    tbCurrentPointZ.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})kΩ", sTempRX, sTempIX);
            }

            if (fB >= 0)
            {
                // The admittance suffix follows DefaultZ0 in bands: S below 20, mS from 20 up to
                // but not including 10000, and a microsiemens suffix from 10000 upward.
                sTempGY = SmithMath.FormatToStringCurrentPointSiemens(fG, limit, "S");

                sTempBY = SmithMath.FormatToStringCurrentPointSiemens(fB, limit, "S");
                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                    tbCurrentPointY.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})S", sTempGY, sTempBY);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                    tbCurrentPointY.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})mS", sTempGY, sTempBY);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                    tbCurrentPointY.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})mS", sTempGY, sTempBY);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                    tbCurrentPointY.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}-j{1:0.00})μS", sTempGY, sTempBY);
            }
            // This is a separate test rather than an else. Both conditions fail only for NaN,
            // which leaves the Y box unchanged.
            if (fB < 0)
            {
                sTempGY = SmithMath.FormatToStringCurrentPointSiemens(fG, limit, "S");

                // Only the magnitude of a negative susceptance is formatted; the sign comes from
                // the literal in the format string.
                sTempBY = SmithMath.FormatToStringCurrentPointSiemens(Math.Abs(fB), limit, "S");
                if (Smith_Chart.Settings.Default.DefaultZ0 < 20)
                    tbCurrentPointY.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})S", sTempGY, sTempBY);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 20 && Smith_Chart.Settings.Default.DefaultZ0 < 500)
                    tbCurrentPointY.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})mS", sTempGY, sTempBY);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 500 && Smith_Chart.Settings.Default.DefaultZ0 < 10000)
                    tbCurrentPointY.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})mS", sTempGY, sTempBY);
                else if (Smith_Chart.Settings.Default.DefaultZ0 >= 10000)
                    tbCurrentPointY.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "({0:0.00}+j{1:0.00})uS", sTempGY, sTempBY);
            }
            // For example, fReflex = 0.2 and fPhi = 45 give "0.200 / 45.000 °".
            tbCurrentPointr.Text = fReflex.ToString("0.000", System.Globalization.CultureInfo.CurrentCulture) + " / " + fPhi.ToString("0.000", System.Globalization.CultureInfo.CurrentCulture) + " °";

            //update Q
            double m;

            // Q is |X / R|. The tiny offset keeps the denominator nonzero, so fR = 0 yields a huge
            // finite value instead of infinity. For example, fR = 25 and fX = -50 give 2.00.
            m = Math.Abs(fX / (fR + 1.1754943508222875e-38));
            tbCurrentPointQ.Text = m.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture);

            //update Vswr
            double n;

            // VSWR = (1 + |Γ|) / (1 - |Γ|), with a tiny offset guarding the denominator when
            // fReflex is 1. For example, fReflex = 0.2 gives 1.2 / 0.8 = "1.50 :1".
            n = (1 + fReflex) / (1 - fReflex + 1.1754943508222875e-38);
            tbCurrentPointVSWR.Text = n.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture) + " :1";

            //update Return Loss
            double wo;

            // Return loss is -20·log10|Γ|, so fReflex = 0.2 gives 13.98 dB. Log10(0) is negative
            // infinity, so fReflex = 0 produces positive infinity here.
            wo = -20 * Math.Log10(fReflex);
            tbCurrentPointReturnLoss.Text = wo.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture) + " dB";


            // Forces an immediate repaint of the form and its controls instead of waiting for the
            // next paint message.
            this.Refresh();

        }


        public FrmCurrentPoint()
        {
            // Must run first because it creates every control that SetParamValueCallbackFN writes
            // to.
            InitializeComponent();
        }

        private void CurrentPoint_Load(object sender, EventArgs e)
        {
            // Fills the reflection label at load time. The designer leaves it blank with zero
            // size, AutoSize enabled and the Symbol font.
            lblr.Text = 'G'.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Releases the designer container only on an explicit Dispose, not from a finalizer, then
        /// lets the base form free its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.lblReturnLoss = new System.Windows.Forms.Label();
            this.lblVSWR = new System.Windows.Forms.Label();
            this.tbCurrentPointReturnLoss = new System.Windows.Forms.TextBox();
            this.tbCurrentPointVSWR = new System.Windows.Forms.TextBox();
            this.tbCurrentPointQ = new System.Windows.Forms.TextBox();
            this.lblQ = new System.Windows.Forms.Label();
            this.tbCurrentPointr = new System.Windows.Forms.TextBox();
            this.lblr = new System.Windows.Forms.Label();
            this.tbCurrentPointY = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCurrentPointZ = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCurrentPointZ0 = new System.Windows.Forms.TextBox();
            this.tbCurrentPointFreq = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblReturnLoss
            // 
            this.lblReturnLoss.AutoSize = true;
            this.lblReturnLoss.Location = new System.Drawing.Point(7, 16);
            this.lblReturnLoss.Name = "lblReturnLoss";
            this.lblReturnLoss.Size = new System.Drawing.Size(66, 14);
            this.lblReturnLoss.TabIndex = 0;
            this.lblReturnLoss.Text = "Return Loss";
            // 
            // lblVSWR
            // 
            this.lblVSWR.AutoSize = true;
            this.lblVSWR.Location = new System.Drawing.Point(229, 16);
            this.lblVSWR.Name = "lblVSWR";
            this.lblVSWR.Size = new System.Drawing.Size(39, 14);
            this.lblVSWR.TabIndex = 1;
            this.lblVSWR.Text = "VSWR";
            // 
            // tbCurrentPointReturnLoss
            // 
            this.tbCurrentPointReturnLoss.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tbCurrentPointReturnLoss.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPointReturnLoss.ForeColor = System.Drawing.Color.Black;
            this.tbCurrentPointReturnLoss.Location = new System.Drawing.Point(77, 13);
            this.tbCurrentPointReturnLoss.Name = "tbCurrentPointReturnLoss";
            this.tbCurrentPointReturnLoss.ReadOnly = true;
            this.tbCurrentPointReturnLoss.Size = new System.Drawing.Size(130, 20);
            this.tbCurrentPointReturnLoss.TabIndex = 2;
            // 
            // tbCurrentPointVSWR
            // 
            this.tbCurrentPointVSWR.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPointVSWR.ForeColor = System.Drawing.Color.Black;
            this.tbCurrentPointVSWR.Location = new System.Drawing.Point(275, 13);
            this.tbCurrentPointVSWR.Name = "tbCurrentPointVSWR";
            this.tbCurrentPointVSWR.ReadOnly = true;
            this.tbCurrentPointVSWR.Size = new System.Drawing.Size(130, 20);
            this.tbCurrentPointVSWR.TabIndex = 3;
            // 
            // tbCurrentPointQ
            // 
            this.tbCurrentPointQ.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPointQ.ForeColor = System.Drawing.Color.Black;
            this.tbCurrentPointQ.Location = new System.Drawing.Point(77, 40);
            this.tbCurrentPointQ.Name = "tbCurrentPointQ";
            this.tbCurrentPointQ.ReadOnly = true;
            this.tbCurrentPointQ.Size = new System.Drawing.Size(130, 20);
            this.tbCurrentPointQ.TabIndex = 5;
            // 
            // lblQ
            // 
            this.lblQ.AutoSize = true;
            this.lblQ.Location = new System.Drawing.Point(56, 42);
            this.lblQ.Name = "lblQ";
            this.lblQ.Size = new System.Drawing.Size(15, 14);
            this.lblQ.TabIndex = 4;
            this.lblQ.Text = "Q";
            // 
            // tbCurrentPointr
            // 
            this.tbCurrentPointr.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPointr.ForeColor = System.Drawing.Color.Black;
            this.tbCurrentPointr.Location = new System.Drawing.Point(275, 39);
            this.tbCurrentPointr.Name = "tbCurrentPointr";
            this.tbCurrentPointr.ReadOnly = true;
            this.tbCurrentPointr.Size = new System.Drawing.Size(130, 20);
            this.tbCurrentPointr.TabIndex = 7;
            // 
            // lblr
            // 
            this.lblr.AutoSize = true;
            this.lblr.Font = new System.Drawing.Font("Symbol", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblr.Location = new System.Drawing.Point(259, 43);
            this.lblr.Name = "lblr";
            this.lblr.Size = new System.Drawing.Size(0, 13);
            this.lblr.TabIndex = 6;
            // 
            // tbCurrentPointY
            // 
            this.tbCurrentPointY.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPointY.ForeColor = System.Drawing.Color.Black;
            this.tbCurrentPointY.Location = new System.Drawing.Point(77, 67);
            this.tbCurrentPointY.Name = "tbCurrentPointY";
            this.tbCurrentPointY.ReadOnly = true;
            this.tbCurrentPointY.Size = new System.Drawing.Size(130, 20);
            this.tbCurrentPointY.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(57, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 14);
            this.label1.TabIndex = 8;
            this.label1.Text = "Y";
            // 
            // tbCurrentPointZ
            // 
            this.tbCurrentPointZ.AcceptsReturn = true;
            this.tbCurrentPointZ.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPointZ.ForeColor = System.Drawing.Color.Black;
            this.tbCurrentPointZ.Location = new System.Drawing.Point(275, 67);
            this.tbCurrentPointZ.Name = "tbCurrentPointZ";
            this.tbCurrentPointZ.ReadOnly = true;
            this.tbCurrentPointZ.Size = new System.Drawing.Size(130, 20);
            this.tbCurrentPointZ.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(255, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 14);
            this.label2.TabIndex = 10;
            this.label2.Text = "Z";
            // 
            // tbCurrentPointZ0
            // 
            this.tbCurrentPointZ0.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPointZ0.ForeColor = System.Drawing.Color.Black;
            this.tbCurrentPointZ0.Location = new System.Drawing.Point(77, 95);
            this.tbCurrentPointZ0.Name = "tbCurrentPointZ0";
            this.tbCurrentPointZ0.ReadOnly = true;
            this.tbCurrentPointZ0.Size = new System.Drawing.Size(130, 20);
            this.tbCurrentPointZ0.TabIndex = 12;
            // 
            // tbCurrentPointFreq
            // 
            this.tbCurrentPointFreq.AcceptsReturn = true;
            this.tbCurrentPointFreq.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrentPointFreq.ForeColor = System.Drawing.Color.Black;
            this.tbCurrentPointFreq.Location = new System.Drawing.Point(275, 95);
            this.tbCurrentPointFreq.Name = "tbCurrentPointFreq";
            this.tbCurrentPointFreq.ReadOnly = true;
            this.tbCurrentPointFreq.Size = new System.Drawing.Size(130, 20);
            this.tbCurrentPointFreq.TabIndex = 13;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(57, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 14);
            this.label3.TabIndex = 14;
            this.label3.Text = "Zo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(241, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 14);
            this.label4.TabIndex = 15;
            this.label4.Text = "Freq";
            // 
            // FrmCurrentPoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(421, 151);
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbCurrentPointFreq);
            this.Controls.Add(this.tbCurrentPointZ0);
            this.Controls.Add(this.tbCurrentPointZ);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbCurrentPointY);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbCurrentPointr);
            this.Controls.Add(this.lblr);
            this.Controls.Add(this.tbCurrentPointQ);
            this.Controls.Add(this.lblQ);
            this.Controls.Add(this.tbCurrentPointVSWR);
            this.Controls.Add(this.tbCurrentPointReturnLoss);
            this.Controls.Add(this.lblVSWR);
            this.Controls.Add(this.lblReturnLoss);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Font", Smith_Chart.Settings.Default, "FontGlobal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Font = global::Smith_Chart.Settings.Default.FontGlobal;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCurrentPoint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Cursor";
            this.Load += new System.EventHandler(this.CurrentPoint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
