using System.Windows.Forms;

namespace SmithChart
{
    /// <summary>
    /// Asks the frequency of a datapoint clicked on the chart: FrmDataPoint with the frequency
    /// field only. OK returns DialogResult.OK with DFrequency in Hz; Cancel returns
    /// DialogResult.Cancel and the caller drops the point.
    /// </summary>
    public class FrmEnterFrequency
        : FrmDataPoint
    {
        /// <summary>Frequenz des Datenpunktes in Hz.</summary>
        public double DFrequency;

        public FrmEnterFrequency()
        {
            StartWith(groupBox4);
            Text = "Datapoint frequency";
        }

        internal override TextBox[] Fields
        {
            get { return new[] { textBox3 }; }
        }

        internal override void TakeValues(double[] values, double frequency)
        {
            DFrequency = frequency;
        }
    }
}
