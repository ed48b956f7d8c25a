/*
 * Draws three kinds of Smith-chart overlay: constant-Q arcs from CArrayList.Q, noise-figure
 * circles from CArrayList.Noise and stability circles from CArrayList.Stability. Each kind has a
 * screen method and a printer method. All geometry is worked out in reflection-coefficient units
 * around a chart centre at (0,0) and scaled to pixels by the chart radius in iRadius1, read
 * through Radius. The y term is negated so that positive imaginary parts appear above the centre.
 * The screen methods draw each shape both on the paint surface and on gImage, so the two match.
 * The printer methods first check SmithGlobals.PrinterArray switches.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

using static System.Math;
using System.Windows.Forms;



namespace SmithChart
{
    public partial class SmithChart
  
    {
        /// <summary>
        /// Chart radius in pixels. Every conversion from reflection-coefficient units to pixels
        /// here multiplies by it, through Radius or, for the printed Q arcs, directly.
        /// </summary>
        private int iRadius1;
        private int iMiddleX;
        private int iMiddleY;
        /// <summary>
        /// Width and Height are read here only to size label fonts: Min(Width, Height)/80 in
        /// integer division, raised to at least 1.
        /// </summary>
        private int Width;
        private int Height;

       
        /// <summary>
        /// Draws a full circle (a 0–360° arc) with the given centre and radius on both the paint
        /// surface and gImage. Any exception is swallowed, so a failure in the first call also
        /// skips the second. The return value is always 0.
        /// </summary>
        internal int Cyrcle(PaintEventArgs e, Graphics gImage, Pen pen, int iCenterX, int iCenterY, int iRadius)
        {
            try
            {
                // The bounding box starts radius pixels up and left of the centre and is
                // 2·radius+1 wide. Centre (100,100) with radius 50 gives a box at (50,50) of size
                // 101×101.
                e.Graphics.DrawArc(pen, (float)iCenterX - (float)iRadius, (float)iCenterY - (float)iRadius,2* (float)iRadius + 1, 2* (float)iRadius + 1, 0, 360);
                gImage.DrawArc(pen, (float)iCenterX - (float)iRadius, (float)iCenterY - (float)iRadius, 2* (float) iRadius + 1,  2*(float)iRadius + 1, 0, 360);
            }
            catch { }
            return 0;
        }
        /// <summary>
        /// Printer form of Cyrcle: the same box on one surface, with no try/catch, so a drawing
        /// exception reaches the caller. It always returns 0.
        /// </summary>
        internal int CyrcleToPrinter(PrintPageEventArgs e, Pen pen, int iCenterX, int iCenterY, int iRadius)
        {
            e.Graphics.DrawArc(pen, (float)iCenterX - (float)iRadius, (float)iCenterY - (float)iRadius, 2 * (float)iRadius + 1, 2 * (float)iRadius + 1, 0, 360);
            return 0;
        }

        public int MiddleX
        {
            get => iMiddleX;
            set => iMiddleX = value;
        }

        public int MiddleY
        {
            get => iMiddleY;
            set => iMiddleY = value;
        }

        /// <summary>
        /// Exposes the integer radius as a double. The setter truncates toward zero, so 150.9 is
        /// stored as 150 and then reads back as 150.0.
        /// </summary>
        public double Radius
        {
            get => iRadius1;
            set => iRadius1 = (int)value;
        }

        /// <summary>
        /// For each Q value, draws the two arcs on which the ratio of reactance to resistance
        /// equals ±Q. One arc bulges above the horizontal axis and one below it, and both end at
        /// the rim points (−iRadiusSmith, 0) and (iRadiusSmith, 0). Optional labels sit on a white
        /// patch at the upper arc's apex.
        /// </summary>
        internal void DrawConstantQCircles(PaintEventArgs e, double iRadiusSmith, Graphics gImage)
        {
            Rectangle rect = new Rectangle();
            int iWidth = 200;
            SizeF textSize = new SizeF();
            double CenterOffset;
            float CircleRadius;
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Smith_Chart.Settings.Default.ColorQEllipses);
            // Width 800 and Height 600 give a font size of 600/80 = 7 points. A side under 80
            // pixels gives 0, which Max lifts to 1.
            System.Drawing.Font font1 = new System.Drawing.Font("Arial", float.Parse(Max(Min(Width, Height) / 80, 1).ToString()));
            System.Drawing.Pen pen1 = new System.Drawing.Pen(Smith_Chart.Settings.Default.ColorQEllipses, float.Parse(Smith_Chart.Settings.Default.WidthQEllipses.ToString()));
            foreach (object s in CArrayList.Q)
            {
                // Q values are stored as objects and read with invariant-culture rules, so a
                // string Q must use '.' as its decimal separator. With iRadiusSmith 100 and Q 1,
                // CenterOffset is 100 and CircleRadius is 100·√2 ≈ 141.4.
                CenterOffset = iRadiusSmith / Convert.ToDouble(s, NumberFormatInfo.InvariantInfo);
                CircleRadius = (float)iRadiusSmith * (float)Sqrt(Convert.ToDouble(s, NumberFormatInfo.InvariantInfo) * Convert.ToDouble(s, NumberFormatInfo.InvariantInfo) + 1) / (float)Convert.ToDouble(s, NumberFormatInfo.InvariantInfo);
                // phi is the angle in degrees between the horizontal and the line from a circle's
                // centre to a rim point. For Q 1, asin(100/141.4) gives 45°; a larger Q gives a
                // smaller phi.
                double phi = 180 / PI * Asin(CenterOffset / CircleRadius);
                // GDI+ measures angles clockwise with y pointing down. The circle centred at (0,
                // CenterOffset) is therefore drawn from 180°+phi to 360°−phi, which is its upper
                // part. For Q 1 that runs from 225° to 315°, from (−100, 0) to (100, 0), with its
                // apex at y ≈ −41.4.
                e.Graphics.DrawArc(pen1, -CircleRadius, ((float)CenterOffset - CircleRadius), 2 * CircleRadius, 2 * CircleRadius, (float)(180 + phi), (float)(180 - 2 * phi));
                gImage.DrawArc(pen1, -CircleRadius, ((float)CenterOffset - CircleRadius), 2 * CircleRadius, 2 * CircleRadius, (float)(180 + phi), (float)(180 - 2 * phi));
                // The mirror circle, centred at (0, −CenterOffset), is drawn from phi to 180°−phi.
                // This is its lower part through the same two rim points, with its apex at y ≈
                // +41.4 for Q 1.
                e.Graphics.DrawArc(pen1, -CircleRadius, (-CircleRadius - (float)CenterOffset), 2 * CircleRadius, 2 * CircleRadius, (float)phi, (float)(180 - 2 * phi));
                gImage.DrawArc(pen1, -CircleRadius, (-CircleRadius - (float)CenterOffset), 2 * CircleRadius, 2 * CircleRadius, (float)phi, (float)(180 - 2 * phi));

                if (CSettings.GetCirclesLabels() == true)
                {
                    // MeasureString wraps at iWidth (200) pixels. Five pixels are then added so
                    // the white patch is a little wider than the text.
                    textSize = e.Graphics.MeasureString(string.Format(CultureInfo.CurrentCulture, "Q ={0}", s), font1, iWidth);
                    textSize.Width = textSize.Width + 5;
                    // CircleRadius − iRadiusSmith/Q is the height of the upper arc's apex (141.4 −
                    // 100 ≈ 41.4 for Q 1). The patch is centred on x = 0 and on that apex, with
                    // its vertical offset taken from SmithGlobals.Font.
                    rect = new Rectangle((int)(-textSize.Width / 2), (int)(-(CircleRadius - iRadiusSmith / Convert.ToDouble(s.ToString(), NumberFormatInfo.InvariantInfo))) - SmithGlobals.Font.Height / 2, (int)Floor(textSize.Width), (int)Floor(textSize.Height));
                    // Filling before the text is drawn hides the arc under the label so the label
                    // stays readable.
                    e.Graphics.FillRectangle(Brushes.White, rect);
                    gImage.FillRectangle(Brushes.White, rect);
                    e.Graphics.DrawString("Q =" + s.ToString(), font1, brush, -(textSize.Width) / 2, ((int)(-(CircleRadius - iRadiusSmith / Convert.ToDouble(s.ToString(), NumberFormatInfo.InvariantInfo))) - font1.Height / 2));
                }
                gImage.DrawString("Q =" + s.ToString(), font1, brush, -(textSize.Width) / 2, ((int)(-(CircleRadius - iRadiusSmith / Convert.ToDouble(s.ToString(), NumberFormatInfo.InvariantInfo))) - font1.Height / 2));
            }
            brush.Dispose();
            font1.Dispose();
            pen1.Dispose();
        }
        /// <summary>
        /// Printer form of the Q arcs: the same two arcs per Q value, drawn only to the print
        /// surface. Each DrawArc call builds its own Pen.
        /// </summary>
        internal void DrawConstantQCirclesToPrinter(PrintPageEventArgs e, double iRadiusSmith)
        {
            if (SmithGlobals.PrinterArray[7] == true)
            {
                Rectangle rect = new Rectangle();
                int iWidth = 200;
                SizeF textSize = new SizeF();
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Smith_Chart.Settings.Default.ColorQEllipses);
                System.Drawing.Font font1 = new System.Drawing.Font("Arial", float.Parse(Max(Min(Width, Height) / 80, 1).ToString()));


                foreach (object s in CArrayList.Q)
                {
                    // This uses the iRadius1 field for the arcs, but the label position below uses
                    // the iRadiusSmith argument. The two must agree, or labels drift off the arcs.
                    double CenterOffset = iRadius1 / Convert.ToDouble(s, NumberFormatInfo.InvariantInfo);
                    float CircleRadius = iRadius1 * (float)Sqrt(Convert.ToDouble(s, NumberFormatInfo.InvariantInfo) * Convert.ToDouble(s, NumberFormatInfo.InvariantInfo) + 1) / (float)Convert.ToDouble(s, NumberFormatInfo.InvariantInfo);
                    double phi = 180 / PI * Asin(CenterOffset / CircleRadius);
                    e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorQEllipses, float.Parse(Smith_Chart.Settings.Default.WidthQEllipses.ToString())), -CircleRadius, ((float)CenterOffset - CircleRadius), 2 * CircleRadius, 2 * CircleRadius, (float)(180 + phi), (float)(180 - 2 * phi));
                    e.Graphics.DrawArc(new Pen(Smith_Chart.Settings.Default.ColorQEllipses, float.Parse(Smith_Chart.Settings.Default.WidthQEllipses.ToString())), -CircleRadius, (-CircleRadius - (float)CenterOffset), 2 * CircleRadius, 2 * CircleRadius, (float)phi, (float)(180 - 2 * phi));
                    // The text is measured and its rectangle built for every Q, even when labels
                    // are off. Only the fill and the text below depend on the switches.
                    textSize = e.Graphics.MeasureString(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Q ={0}", s), font1, iWidth);
                    textSize.Width = textSize.Width + 5;
                    rect = new Rectangle((int)(-textSize.Width / 2), (int)(-(CircleRadius - iRadiusSmith / Convert.ToDouble(s.ToString(), NumberFormatInfo.InvariantInfo))) - SmithGlobals.Font.Height / 2, (int)Floor(textSize.Width), (int)Floor(textSize.Height));
                    // A printed label needs both the general labels setting and PrinterArray slot
                    // 12. The same slot also gates the printed noise and stability labels.
                    if (CSettings.GetCirclesLabels() == true && SmithGlobals.PrinterArray[12] == true)
                    {
                        e.Graphics.FillRectangle(Brushes.White, rect);
                        e.Graphics.DrawString("Q =" + s.ToString(), font1, brush, -(textSize.Width) / 2, ((int)(-(CircleRadius - iRadiusSmith / Convert.ToDouble(s.ToString(), NumberFormatInfo.InvariantInfo))) - font1.Height / 2));
                    }
                }
                brush.Dispose();
                font1.Dispose();

            }
        }
        /// <summary>
        /// Draws one noise-figure circle per Noise entry: the source reflection coefficients at
        /// which the noise figure equals the entry's NF. The circle is derived from NFmin, the
        /// optimum coefficient (RNFminRE, RNFminIM) and Rnoise. Visible entries are drawn on both
        /// surfaces, thicker when highlighted, and are labelled N1, N2 and so on at the circle's
        /// top.
        /// </summary>
        internal void DrawNoiseCyrcle(PaintEventArgs e, Graphics gImage)
        {
            int iWidth = 200;
            SizeF textSize = new SizeF();
            double m_X, m_Y, Rn, NF_min;
            double GammaS1 = 1;
            int width = Width;
            int height = Height;
            CComplex gammaopt;
            // Rn is a scratch variable. This starting value is replaced in the loop before it is
            // read, first by the noise parameter N and then by the circle radius.
            Rn = iRadius1 * GammaS1;
             int i = 0;
            foreach (Noise group in CArrayList.Noise)
            {
                gammaopt = new CComplex(group.RNFminRE, group.RNFminIM);
                // NF and NFmin are in dB and become linear noise factors, 10^(dB/10). For example,
                // 2 dB gives about 1.585 and 1 dB about 1.259.
                double m_F2 = Pow(10, group.NF / 10);
                NF_min = Pow(10, group.NFmin / 10);
                // N = (F − Fmin)/(4·Rnoise)·|1 + Γopt|². With the factors above, Rnoise 0.5 and
                // Γopt 0.5+0j, N = 0.326/2·2.25 ≈ 0.367.
                Rn = (m_F2 - NF_min) / (4 * group.Rnoise) * Pow(CComplex.Abs(1 + gammaopt), 2);
                // The circle centre is Γopt/(1 + N), which is 0.5/1.367 ≈ 0.366 on the real axis
                // in the example.
                CComplex gamma_center = gammaopt / (1 + Rn);
                m_X = CComplex.real(gamma_center);
                m_Y = CComplex.imaginary(gamma_center);
                // Radius = √(N² + N(1 − |Γopt|²))/(1 + N), which gives √(0.134 + 0.275)/1.367 ≈
                // 0.468 for the example. From here on, Rn holds this radius.
                Rn = 1 / (1 + Rn) * Sqrt(Pow(Rn, 2) + (Rn * (1 - Pow(CComplex.Abs(gammaopt), 2))));
                if (group.Visible == true)
                {
                    if (group.Highlight == true)
                    {
                        // Centre and radius are scaled to pixels by Radius. The box's top-left is
                        // (x − r, −(y + r)) because screen y grows downward, and the (int) casts
                        // cut it to whole pixels. With Radius 200 and the example, the box starts
                        // at (−20, −93) and is about 187 pixels wide.
                        e.Graphics.DrawArc(new System.Drawing.Pen(Smith_Chart.Settings.Default.ColorNoiseCircles, float.Parse((Smith_Chart.Settings.Default.WidthNoiseCircles + 2).ToString())), (float)(int)(Radius * (m_X - Rn)), (float)(int)((-Radius) * (m_Y + Rn)), 2f * (float)(Rn * Radius), 2f * (float)(Rn * Radius), 0, 360);
                        gImage.DrawArc(new System.Drawing.Pen(Smith_Chart.Settings.Default.ColorNoiseCircles, float.Parse((Smith_Chart.Settings.Default.WidthNoiseCircles + 2).ToString())), (float)(int)(Radius * (m_X - Rn)), (float)(int)((-Radius) * (m_Y + Rn)), 2f * (float)(Rn * Radius), 2f * (float)(Rn * Radius), 0, 360);
                    }
                    else
                    {
                        System.Drawing.Pen pen = new System.Drawing.Pen(Smith_Chart.Settings.Default.ColorNoiseCircles, float.Parse(Smith_Chart.Settings.Default.WidthNoiseCircles.ToString()));
                        e.Graphics.DrawArc(pen, (float)(int)(Radius * (m_X - Rn)), (float)(int)((-Radius) * (m_Y + Rn)), 2f * (float)(Rn * Radius), 2f * (float)(Rn * Radius), 0, 360);
                        gImage.DrawArc(pen, (float)(int)(Radius * (m_X - Rn)), (float)(int)((-Radius) * (m_Y + Rn)), 2f * (float)(Rn * Radius), 2f * (float)(Rn * Radius), 0, 360);
                        pen.Dispose();
                    }
                }

                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Smith_Chart.Settings.Default.ColorNoiseCircles);
                // The counter advances for every entry, visible or not, so each label keeps its
                // list position: the third entry is always N3.
                i = i + 1;
                string s = "N" + i;
                System.Drawing.Font font1 = new System.Drawing.Font("Arial", float.Parse(Max(Min(width, height) / 80, 1).ToString()));
                {
                    textSize = e.Graphics.MeasureString(string.Format(CultureInfo.CurrentCulture, "1{0}", CArrayList.Noise.Count), font1, iWidth);
                }

                textSize.Width = textSize.Width + 5;
                    if (group.Visible == true)
                    {
                        if (CSettings.GetCirclesLabels() == true)
                        {
                            // The label starts at the circle centre's x and the circle's top y.
                            e.Graphics.DrawString(s, font1, brush, (float)(int)(Radius * m_X), (float)(int)((-Radius) * (m_Y + Rn)));
                        }
                        gImage.DrawString(s, font1, brush, (float)(int)(Radius * m_X), (float)(int)((-Radius) * (m_Y + Rn)));
                    }
                }
            }
        /// <summary>
        /// Printer form of the noise circles, gated by PrinterArray slot 11. It uses the same
        /// geometry and numbering with the base pen width, for every entry in the list, and does
        /// not read the Visible or Highlight flags.
        /// </summary>
        internal void DrawNoiseCyrcleToPrinter(PrintPageEventArgs e)
        {
            if (SmithGlobals.PrinterArray[11] == true)
            {
                int iWidth = 200;
                SizeF textSize = new SizeF();
                double m_X, m_Y, Rn, NF_min;
                double GammaS1 = 1;

                int width = Width;
                int height = Height;
                CComplex gammaopt;
                Rn = iRadius1 * GammaS1;
                int i = 0;
                foreach (Noise group in CArrayList.Noise)
                {
                    gammaopt = new CComplex(group.RNFminRE, group.RNFminIM);
                    double m_F2 = Pow(10, group.NF / 10);
                    NF_min = Pow(10, group.NFmin / 10);
                    Rn = (m_F2 - NF_min) / (4 * group.Rnoise) * Pow(CComplex.Abs(1 + gammaopt), 2);
                    CComplex gamma_center = gammaopt / (1 + Rn);
                    m_X = CComplex.real(gamma_center);
                    m_Y = CComplex.imaginary(gamma_center);
                    Rn = 1 / (1 + Rn) * Sqrt(Pow(Rn, 2) + (Rn * (1 - Pow(CComplex.Abs(gammaopt), 2))));
                    e.Graphics.DrawArc(new System.Drawing.Pen(Smith_Chart.Settings.Default.ColorNoiseCircles, float.Parse(Smith_Chart.Settings.Default.WidthNoiseCircles.ToString())), (float)(int)(Radius * (m_X - Rn)), (float)(int)((-Radius) * (m_Y + Rn)), 2f * (float)(Rn * Radius), 2f * (float)(Rn * Radius), 0, 360);
                    System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Smith_Chart.Settings.Default.ColorNoiseCircles);
                    i = i + 1;
                    string s = "N" + i;
                    System.Drawing.Font font1 = new System.Drawing.Font("Arial", float.Parse(Max(Min(width, height) / 80, 1).ToString()));
                    {
                        textSize = e.Graphics.MeasureString(string.Format(CultureInfo.CurrentCulture, "1{0}", CArrayList.Noise.Count), font1, iWidth);
                    }

                    textSize.Width = textSize.Width + 5;
                    // Labels print only when both the labels setting and PrinterArray slot 12 are
                    // on.
                    if (CSettings.GetCirclesLabels() == true && SmithGlobals.PrinterArray[12] == true)
                    {
                        e.Graphics.DrawString(s, font1, brush, (float)(int)(Radius * m_X), (float)(int)((-Radius) * (m_Y + Rn)));
                    }
                }
            }
        }
        /// <summary>
        /// Draws one stability circle per Stability entry from its four S-parameters, using the
        /// standard stability-circle formulas with the value from CComplex.Determinante as Δ.
        /// Visible entries are drawn on both surfaces, thicker when highlighted, and are labelled
        /// S1, S2 and so on at the circle's top.
        /// </summary>
        internal void DrawStabilityCyrcle(PaintEventArgs e, Graphics gImage)
        {
            SizeF textSize = new SizeF();
            int width = Width;
            int height = Height;
            int iWidth = 200;
            CComplex S11 = new CComplex(0, 0);
            CComplex S12 = new CComplex(0, 0);
            CComplex S21 = new CComplex(0, 0);
            CComplex S22 = new CComplex(0, 0);
            float Cs_re, Cs_in, Rs;
            int i = 1;
            foreach (Stability group in CArrayList.Stability)
            {
                // The same four CComplex values are refilled for each entry rather than built
                // anew.
                S11.x = group.S11Re;
                S11.y = group.S11Im;
                S12.x = group.S12RE;
                S12.y = group.S12IM;
                S21.x = group.S21RE;
                S21.y = group.S21IM;
                S22.x = group.S22RE;
                S22.y = group.S22IM;

                // Typ 1 builds the circle around S11, with S22 as the other port; any other Typ
                // value swaps their roles.
                if (group.Typ == 1)
                {
                    // Centre = conj(S11 − Δ·conj(S22)) / (|S11|² − |Δ|²). For S11 = S22 = 0.5, S12
                    // = 0.1, S21 = 2 and a Δ of 0.05, this gives conj(0.5 − 0.025)/(0.25 − 0.0025)
                    // ≈ 1.919 on the real axis.
                    CComplex g = CComplex.CDiv(CComplex.Conj(CComplex.CSub(S11, CComplex.CMul(CComplex.Determinante(S11, S12, S21, S22), CComplex.Conj(S22)))), Pow(CComplex.cabs(S11), 2) - Pow(CComplex.cabs(CComplex.Determinante(S11, S12, S21, S22)), 2));
                    Cs_re = (float)CComplex.real(g);
                    Cs_in = (float)CComplex.imaginary(g);
                    // Radius = |S12·S21| / (|S11|² − |Δ|²). Abs keeps it positive when the
                    // denominator goes negative because |Δ| > |S11|. For the example, 0.2/0.2475 ≈
                    // 0.808, so the circle spans about 1.11 to 2.73 on the real axis, outside the
                    // unit rim.
                    Rs = (float)Abs(CComplex.cabs(CComplex.CMul(S12, S21)) / (Pow(CComplex.cabs(S11), 2) - (float)Pow(CComplex.cabs(CComplex.Determinante(S11, S12, S21, S22)), 2)));
                }
                else
                {
                    CComplex g = CComplex.CDiv(CComplex.Conj(CComplex.CSub(S22, CComplex.CMul(CComplex.Determinante(S11, S12, S21, S22), CComplex.Conj(S11)))), Pow(CComplex.cabs(S22), 2) - Pow(CComplex.cabs(CComplex.Determinante(S11, S12, S21, S22)), 2));
                    Cs_re = (float)CComplex.real(g);
                    Cs_in = (float)CComplex.imaginary(g);
                    Rs = (float)Abs(CComplex.cabs(CComplex.CMul(S12, S21)) / (Pow(CComplex.cabs(S22), 2) - (float)Pow(CComplex.cabs(CComplex.Determinante(S11, S12, S21, S22)), 2)));
                }
                if (group.Visible == true)
                {
                    if (group.Highlight == true)
                    {
                        System.Drawing.Pen pen = new System.Drawing.Pen(Smith_Chart.Settings.Default.ColorStabilityCircles, float.Parse((Smith_Chart.Settings.Default.WidthStabilityCircles + 2).ToString()));
                        // Maps to pixels as the noise circles do: top-left at (Radius·(Cs_re −
                        // Rs), −Radius·(Cs_in + Rs)), with side 2·Rs·Radius.
                        e.Graphics.DrawArc(pen, (float)(int)(Radius * (Cs_re - Rs)), (float)(int)((-Radius) * (Cs_in + Rs)), 2f * (float)(Rs * Radius), 2f * (float)(Rs * Radius), 0, 360);
                        gImage.DrawArc(pen, (float)(int)(Radius * (Cs_re - Rs)), (float)(int)((-Radius) * (Cs_in + Rs)), 2f * (float)(Rs * Radius), 2f * (float)(Rs * Radius), 0, 360);
                        pen.Dispose();
                    }
                    else
                    {
                        System.Drawing.Pen pen = new System.Drawing.Pen(Smith_Chart.Settings.Default.ColorStabilityCircles, float.Parse(Smith_Chart.Settings.Default.WidthStabilityCircles.ToString()));
                        e.Graphics.DrawArc(pen, (float)(int)(Radius * (Cs_re - Rs)), (float)(int)((-Radius) * (Cs_in + Rs)), 2f * (float)(Rs * Radius), 2f * (float)(Rs * Radius), 0, 360);
                        gImage.DrawArc(pen, (float)(int)(Radius * (Cs_re - Rs)), (float)(int)((-Radius) * (Cs_in + Rs)), 2f * (float)(Rs * Radius), 2f * (float)(Rs * Radius), 0, 360);
                        pen.Dispose();
                    }
                }
                System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Smith_Chart.Settings.Default.ColorNoiseCircles);
                // Numbering starts at 1 and advances for every entry, hidden or not, so labels
                // follow list positions.
                string s = "S" + i;
                i = i + 1;
                System.Drawing.Font font1 = new System.Drawing.Font("Arial", float.Parse(Max(Min(width, height) / 80, 1).ToString()));
                textSize = e.Graphics.MeasureString(string.Format(CultureInfo.CurrentCulture, "1{0}", CArrayList.Stability.Count), font1, iWidth);
                textSize.Width = textSize.Width + 5;
                if (group.Visible == true)
                {
                    if (CSettings.GetCirclesLabels() == true)
                    {
                        // The label sits at the centre's x and the circle's top, −Radius·Cs_in −
                        // Radius·Rs, with each term cut to whole pixels separately.
                        e.Graphics.DrawString(s, font1, brush, (float)(int)(Radius * (Cs_re)), (float)((int)((-Radius) * (Cs_in)) - (int)(Radius * (Rs - 0))));
                    }
                    gImage.DrawString(s, font1, brush, (float)(int)(Radius * (Cs_re)), (float)((int)((-Radius) * (Cs_in)) - (int)(Radius * (Rs - 0))));
                }
            }
        }
        /// <summary>
        /// Printer form of the stability circles, gated by PrinterArray slot 9. Circles print for
        /// every entry, while labels print only for visible entries and only when both label
        /// switches are on.
        /// </summary>
        internal void DrawStabilityCyrcleToPrinter(PrintPageEventArgs e)
        {
            SizeF textSize = new SizeF();
            if (SmithGlobals.PrinterArray[9] == true)
            {
                CComplex S11 = new CComplex(0, 0);
                CComplex S12 = new CComplex(0, 0);
                CComplex S21 = new CComplex(0, 0);
                CComplex S22 = new CComplex(0, 0);
                int width = Width;
                int height = Height;
                int iWidth = 200;
                float Cs_re, Cs_in, Rs;
                int i = 1;


                foreach (Stability group in CArrayList.Stability)
                {
                    S11.x = group.S11Re;
                    S11.y = group.S11Im;
                    S12.x = group.S12RE;
                    S12.y = group.S12IM;
                    S21.x = group.S21RE;
                    S21.y = group.S21IM;
                    S22.x = group.S22RE;
                    S22.y = group.S22IM;

                    if (group.Typ == 1)
                    {
                        CComplex g = CComplex.CDiv(CComplex.Conj(CComplex.CSub(S11, CComplex.CMul(CComplex.Determinante(S11, S12, S21, S22), CComplex.Conj(S22)))), Pow(CComplex.cabs(S11), 2) - Pow(CComplex.cabs(CComplex.Determinante(S11, S12, S21, S22)), 2));
                        Cs_re = (float)CComplex.real(g);
                        Cs_in = (float)CComplex.imaginary(g);
                        Rs = (float)Abs(CComplex.cabs(CComplex.CMul(S12, S21)) / (Pow(CComplex.cabs(S11), 2) - (float)Pow(CComplex.cabs(CComplex.Determinante(S11, S12, S21, S22)), 2)));
                    }
                    else
                    {
                        CComplex g = CComplex.CDiv(CComplex.Conj(CComplex.CSub(S22, CComplex.CMul(CComplex.Determinante(S11, S12, S21, S22), CComplex.Conj(S11)))), Pow(CComplex.cabs(S22), 2) - Pow(CComplex.cabs(CComplex.Determinante(S11, S12, S21, S22)), 2));
                        Cs_re = (float)CComplex.real(g);
                        Cs_in = (float)CComplex.imaginary(g);
                        Rs = (float)Abs(CComplex.cabs(CComplex.CMul(S12, S21)) / (Pow(CComplex.cabs(S22), 2) - (float)Pow(CComplex.cabs(CComplex.Determinante(S11, S12, S21, S22)), 2)));
                    }

                        e.Graphics.DrawArc(new System.Drawing.Pen(Smith_Chart.Settings.Default.ColorStabilityCircles, float.Parse(Smith_Chart.Settings.Default.WidthStabilityCircles.ToString())), (float)(int)(Radius * (Cs_re - Rs)), (float)(int)((-Radius) * (Cs_in + Rs)), 2f * (float)(Rs * Radius), 2f * (float)(Rs * Radius), 0, 360);
                        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Smith_Chart.Settings.Default.ColorNoiseCircles);
                        string s = "S" + i;
                        i = i + 1;
                        System.Drawing.Font font1 = new System.Drawing.Font("Arial", float.Parse(Max(Min(width, height) / 80, 1).ToString()));
                        textSize = e.Graphics.MeasureString(string.Format(CultureInfo.CurrentCulture, "1{0}", CArrayList.Stability.Count), font1, iWidth);
                        textSize.Width = textSize.Width + 5;
                    if (group.Visible == true)
                    {
                        if (CSettings.GetCirclesLabels() == true && SmithGlobals.PrinterArray[12] == true)
                        {
                            e.Graphics.DrawString(s, font1, brush, (float)(int)(Radius * (Cs_re)), (float)((int)((-Radius) * (Cs_in)) - (int)(Radius * (Rs - 0))));
                        }
                    }
                }
            }
        }
    }
}
