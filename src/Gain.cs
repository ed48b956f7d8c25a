/*
 * Holds one set of values as a plain mutable record: each field sits behind a get/set property
 * that stores and returns it unchanged, with no validation, events or derived members. Nothing in
 * the class computes one value from another, so K, P, Gmax and F keep whatever was last assigned.
 */
namespace SmithChart
{
    public class Gain
    {
        #region Variables

        private int iTyp;
        private int iManualCyrcle;
        private int iGainType;
        /// <summary>
        /// This is the only field with a non-default starting value. A new instance starts visible,
        /// the other two flags start false, and every number starts at zero.
        /// </summary>
        private bool iVisible = true;
        private bool iHighlight;
        private bool bMarked;
        /// <summary>
        /// Each S value is split across two doubles, one with an re suffix and one with an im
        /// suffix. Setting one half leaves its partner untouched, so callers must assign both.
        /// </summary>
        private double fs22im;
        private double fs22re;
        private double fs21re;
        private double fs21im;
        private double fs12im;
        private double fs12re;
        private double fs11im;
        private double fs11re;
        private double fK;
        private double fP;
        private double fGmax;
        private double fF;
        #endregion

        #region Properties

        public int Typ
        {
            get { return iTyp; }
            set { iTyp = value; }
        }

        public int ManualCyrcle
        {
            get { return iManualCyrcle; }
            set { iManualCyrcle = value; }
        }

        /// <summary>
        /// This is stored as a plain int, so any number is accepted. Nothing here checks it against
        /// the SmithGlobals.Gain enum values 0, 1 and 2.
        /// </summary>
        public int GainType
        {
            get { return iGainType; }
            set { iGainType = value; }
        }

        public bool Visible
        {
            get { return iVisible; }
            set { iVisible = value; }
        }

        public bool Highlight
        {
            get { return iHighlight; }
            set { iHighlight = value; }
        }

        public bool Marked
        {
            get { return bMarked; }
            set { bMarked = value; }
        }

        public double S22im
        {
            get { return fs22im; }
            set { fs22im = value; }
        }

        public double S22re
        {
            get { return fs22re; }
            set { fs22re = value; }
        }

        public double S21re
        {
            get { return fs21re; }
            set { fs21re = value; }
        }

        public double S21im
        {
            get { return fs21im; }
            set { fs21im = value; }
        }

        public double S12im
        {
            get { return fs12im; }
            set { fs12im = value; }
        }

        public double S12re
        {
            get { return fs12re; }
            set { fs12re = value; }
        }

        public double S11im
        {
            get { return fs11im; }
            set { fs11im = value; }
        }

        public double S11re
        {
            get { return fs11re; }
            set { fs11re = value; }
        }

        public double K
        {
            get { return fK; }
            set { fK = value; }
        }

        public double P
        {
            get { return fP; }
            set { fP = value; }
        }

        public double Gmax
        {
            get { return fGmax; }
            set { fGmax = value; }
        }

        public double F
        {
            get { return fF; }
            set { fF = value; }
        }
        #endregion
    }
}
