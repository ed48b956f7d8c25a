using System;
using System.Globalization;
using System.Windows.Forms;

namespace SmithChart
{
    /// <summary>
    /// Edits R, X and the frequency of CArrayList.Datapoint[index]: FrmDataPoint without the input
    /// kind, filled from the point and writing back to it. The caller sets Location and
    /// recalculates the circuit afterwards.
    /// </summary>
    public class FrmEditDatapoint
        : FrmDataPoint
    {
        private readonly int iIndex;

        public FrmEditDatapoint(int index)
        {
            StartWith(groupBox2);
            StartPosition = FormStartPosition.Manual;

            iIndex = index;
            Datapoint dp = (Datapoint)CArrayList.Datapoint[index];
            Text = string.Format(CultureInfo.InvariantCulture, "Edit datapoint DP {0}", dp.IndexOfDP + 1);
            textBox1.Text = dp.R.ToString(CultureInfo.InvariantCulture);
            textBox2.Text = dp.X.ToString(CultureInfo.InvariantCulture);

            // The frequency is shown in the largest unit that keeps it >= 1 (Hz, kHz, MHz, GHz).
            int unit = 0;
            while (unit < 3 && dp.Frequency >= Math.Pow(1000, unit + 1))
                unit++;
            comboBox1.SelectedIndex = unit;
            textBox3.Text = (dp.Frequency / Math.Pow(1000, unit)).ToString(CultureInfo.InvariantCulture);
        }

        internal override void TakeValues(double[] values, double frequency)
        {
            SetImpedance((Datapoint)CArrayList.Datapoint[iIndex], new CComplex(values[0], values[1]), frequency);
        }
    }
}
