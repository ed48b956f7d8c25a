/*
 * Holds static starting values, stored as re and im pairs, for the S1P and S2P inputs, and
 * declares a callback type.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SmithChart
{
    public partial class FrmCircles : Form
    {
        #region Input Data
        // Temporary data for S1P
        static double s11reTemp = 0.641;
        /// <summary>
        /// These are static, so every FrmCircles instance shares one copy.
        /// </summary>
        static double s11imTemp = -0.096958;

        // Temporary data for S2P
        static double s12reTemp = 0.054709;
        static double s12imTemp = 0.015998;
        static double s21reTemp = 5.8086;
        static double s21imTemp = 0.98199;
        static double s22reTemp = -0.056811;
        static double s22imTemp = -0.56917;

        /// <summary>
        /// Handlers get only the sender and no event data.
        /// </summary>
        public delegate void UpdateHandler(object sender);
        #endregion
    }
}
