/*
 * Keeps one program-wide set of values that other code reads and writes: an index of the current
 * element, line values (LineImp, Er, Alpha, LambdaMax), a starting point given as BeginR, BeginX
 * and Impedanz, and pixel geometry (Radius2, MiddleX, MiddleY, BeginXPixels, BeginYPixels). Each
 * property reads or writes one private static field with no checks, so every caller sees the last
 * value written anywhere. Nothing here resets the fields, and each starts at zero.
 */
namespace SmithChart
{
	internal static class ActualPart
	{
        private static int iActualElement;
        /// <summary>
        /// Stored as a double despite its prefix, matching the LineImp property type.
        /// </summary>
        private static double fLineImp;
        private static double dEr;
        private static double dAlpha;
        private static double dLambdaMax;
		private static float fBeginR;
		private static float fBeginX;
		private static float fImpedanz;
        private static int iRadius2;
		private static int iMiddleX;
		private static int iMiddleY;
		private static int iBeginXPixels;
		private static int iBeginYPixels;


        public static int ActualElement
        {
            get { return iActualElement; }
            set { iActualElement = value; }
        }

        /// <summary>
        /// Method form of the ActualElement getter; both return the same field.
        /// </summary>
        public static int GetActualElement()
        {
            return ActualElement;
        }

        public static double Alpha
        {
            get { return dAlpha; }
            set { dAlpha = value; }
        }

        public static double LambdaMax
        {
            get { return dLambdaMax; }
            set { dLambdaMax = value; }
        }

        public static double LineImp
        {
            get { return fLineImp; }
            set { fLineImp = value; }
        }

        public static double Er
        {
            get { return dEr; }
            set { dEr = value; }
        }

        public static float BeginR
        {
            get { return fBeginR; }
            set { fBeginR = value; }
        }

		public static float BeginX
		{
			get { return fBeginX; }
			set { fBeginX = value; }
		}

		public static float Impedanz
		{
			get { return fImpedanz; }
			set { fImpedanz = value; }
		}

		public static int BeginXPixels
		{
			get { return iBeginXPixels; }
			set { iBeginXPixels = value; }
		}

		public static int BeginYPixels
		{
			get { return iBeginYPixels; }
			set { iBeginYPixels = value; }
		}

		public static int Radius2
		{
			get { return iRadius2; }
			set { iRadius2 = value; }
		}

		public static int MiddleX
		{
			get { return iMiddleX; }
			set { iMiddleX = value; }
		}

		public static int MiddleY
		{
			get { return iMiddleY; }
			set { iMiddleY = value; }
		}
	}
}
