/*
 * Draws constant-Q arcs on a Smith chart and defines a holder for noise parameters. Circle is a
 * base whose Draw does nothing. Q overrides it to draw two mirrored arcs and a label for each
 * value in CArrayList.Q, both on screen and into gImage. Noise has no logic and only stores values
 * through its properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using SmithChart;


namespace SmithChart
{
    internal class Circle
    {
        public virtual void Draw(PaintEventArgs e, double iRadiusSmith, Graphics gImage)
        {
        }
    }

    internal class Q : Circle
    {
        public override void Draw(PaintEventArgs e, double iRadiusSmith, Graphics gImage)
        {
            Rectangle rLabel = new Rectangle();
            int iLabelWidthMax = 200;
            SizeF sLabel = new SizeF();
            // Each entry is converted with the invariant culture, so a value such as "0.5" reads
            // the same under any regional setting.
            foreach (object Qc in CArrayList.Q)
            {
                double dTemp;
                // d = R/Q and r = R·√(Q²+1)/Q place the circle centre at (0, d) and make it pass
                // through (±R, 0). For R = 100 and Q = 1, d = 100 and r ≈ 141.4.
                dTemp = iRadiusSmith / Convert.ToDouble(Qc, NumberFormatInfo.InvariantInfo);
                float rTemp = (float)iRadiusSmith * (float)Math.Sqrt(Convert.ToDouble(Qc, NumberFormatInfo.InvariantInfo) * Convert.ToDouble(Qc, NumberFormatInfo.InvariantInfo) + 1) / (float)Convert.ToDouble(Qc, NumberFormatInfo.InvariantInfo);
                // Despite its name, this is the angle asin(d/r) in degrees, which is 45 for Q = 1.
                double cosTheta = 180 / Math.PI * Math.Asin(dTemp / rTemp);

                SolidBrush brush2 = new SolidBrush(Smith_Chart.Settings.Default.ColorQEllipses);
                Pen pen2 = new Pen(Smith_Chart.Settings.Default.ColorQEllipses, (float)Smith_Chart.Settings.Default.WidthQEllipses);

                // The arc starts at 180+θ and sweeps 180−2θ, ending at 360−θ. It runs from (−R, 0)
                // to (R, 0) over the top of the circle centred at (0, d). The second pair mirrors
                // this about the x axis, using centre (0, −d), a start of θ and a path through 90.
                e.Graphics.DrawArc(pen2, (float)(-rTemp), (float)dTemp - rTemp, (float)(rTemp * 2), (float)(rTemp * 2), (float)(180 + cosTheta), (float)(180 - 2 * cosTheta));
                gImage.DrawArc(pen2, (float)(-rTemp), (float)dTemp - rTemp, (float)(rTemp * 2), (float)(rTemp * 2), (float)(180 + cosTheta), (float)(180 - 2 * cosTheta));
                e.Graphics.DrawArc(pen2, (float)(-rTemp), (float)(-rTemp - dTemp), (float)(rTemp * 2), (float)(rTemp * 2), (float)(cosTheta), (float)(180 - 2 * cosTheta));
                gImage.DrawArc(pen2, (float)(-rTemp), (float)(-rTemp - dTemp), (float)(rTemp * 2), (float)(rTemp * 2), (float)(cosTheta), (float)(180 - 2 * cosTheta));
                pen2.Dispose();

                int picheight = 100;
                int picwidth = 100;

                // The integer division 100/80 gives 1, so the font is always 1 point.
                Font dodelFont = new Font("Arial", (float)Math.Max((Math.Min(picheight, picwidth) / 80), 1));
                sLabel = e.Graphics.MeasureString(string.Format("Q ={0}", Qc), dodelFont, iLabelWidthMax);
                sLabel.Width += 5;

                // The label box is centred horizontally at y = −(r − d), the top of the upper arc.
                // For Q = 1 that is about −41.4.
                rLabel = new Rectangle((int)(-sLabel.Width / 2), (int)(-(rTemp - iRadiusSmith / Convert.ToDouble(Qc.ToString(), NumberFormatInfo.InvariantInfo))) - SmithGlobals.Font.Height / 2, (int)Math.Floor(sLabel.Width), (int)Math.Floor(sLabel.Height));
                // The white box is painted on both surfaces even when labels are off, so the arc
                // is blanked where the label would sit.
                e.Graphics.FillRectangle(Brushes.White, rLabel);
                gImage.FillRectangle(Brushes.White, rLabel);

                if (CSettings.GetCirclesLabels())
                {
                    e.Graphics.DrawString("Q =" + Qc.ToString(), dodelFont, brush2, (-sLabel.Width / 2), (int)(-(rTemp - iRadiusSmith / Convert.ToDouble(Qc.ToString(), NumberFormatInfo.InvariantInfo))) - dodelFont.Height / 2);
                }
                // The saved image gets the label text whatever the label setting is.
                gImage.DrawString("Q =" + Qc.ToString(), dodelFont, brush2, (-sLabel.Width / 2), (int)(-(rTemp - iRadiusSmith / Convert.ToDouble(Qc.ToString(), NumberFormatInfo.InvariantInfo))) - dodelFont.Height / 2);
                dodelFont.Dispose();
            }
        }
    }

    /// <summary>
    /// Plain holder of noise data; each setter stores its value unchanged.
    /// </summary>
    public class Noise
    {
        private int iFreqUnit;
        private int bNormalized;
        private double fNFmin;
        private double fRNFminRe;
        private double fRNFminIm;
        private double fRnoise;
        private double fNF;
        private double dF;
        private bool iHighlight;
        private int iManualCyrcle;
        public int ManualCyrcle
        { set { iManualCyrcle = value; } get { return iManualCyrcle; } }

        public int FreqUnit
        { set { iFreqUnit = value; } get { return iFreqUnit; } }

        public bool Visible
        { get { return iVisible; } set { iVisible = value; } }

        public bool Highlight
        { get { return iHighlight; } set { iHighlight = value; } }

        public int Normalized
        { get { return bNormalized; } set { bNormalized = value; } }

        public double F
        { get { return dF; } set { dF = value; } }

        public double NF
        { get { return fNF; } set { fNF = value; } }

        public double Rnoise
        { get { return fRnoise; } set { fRnoise = value; } }

        public double RNFminIM
        { get { return fRNFminIm; } set { fRNFminIm = value; } }

        public double RNFminRE
        { get { return fRNFminRe; } set { fRNFminRe = value; } }

        public double NFmin
        { get { return fNFmin; } set { fNFmin = value; } }

        /// <summary>
        /// A new Noise starts visible.
        /// </summary>
        private bool iVisible = true;
    }

}
