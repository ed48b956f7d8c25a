namespace SmithChart
{
    /// <summary>
    /// RLC Shunt: the shunt twin of FrmRlc. The same R, L, C entry, but the R-L-C is a series
    /// branch put in shunt (Element Typ 12). The caller sets the window text.
    /// </summary>
    public class FrmRlcParallel
        : FrmRlc
    {
        public FrmRlcParallel()
        {
            pictureBox1.Image = Smith_Chart.Properties.Resources.RLCS_BUTTON;
        }

        internal override int RlcTyp
        {
            get { return 12; }
        }

        /// <summary>
        /// The branch impedance R + j(ωL − 1/(ωC)) is added in parallel, as admittances:
        /// 1/Zend = 1/z + 1/Zbranch (the same as GlobalFunctions.RecalculateCircuit for Typ 12).
        /// </summary>
        internal override CComplex RlcEnd(CComplex z, double w, double r, double l, double c)
        {
            CComplex one = new CComplex(1, 0);
            CComplex y = CComplex.CAdd(CComplex.CDiv(one, z), CComplex.CDiv(one, new CComplex(r, w * l - 1 / (w * c))));
            return CComplex.CDiv(one, y);
        }
    }
}
