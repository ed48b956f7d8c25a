/*
 * Loads network data and saved designs into the program's static stores. The Touchstone-style
 * readers (ReadS1PFile, ReadSplotFile), the EZNEC reader and ReadCitiFile parse text line by line.
 * For each data row they append one SPara to SPlotFile.SPara and one GainParams to
 * SGain.CGainParams at the same index, and they store noise rows in SPlotFile.SNoisePara. None of
 * these methods clears SPlotFile.SPara, SPlotFile.CompleteData or SGain.CGainParams; they only
 * append to them. ReadCitiFileInTos2p rewrites CITI data as a two-port MA text file. FileSelect
 * stores a chosen design path in CSmithChartFile, which ReadData then loads, from XML or from the
 * line-based smc format, into the CArrayList lists.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

namespace SmithChart
{
    internal class CFile
    {
        /// <summary>
        /// Set to true by the readers once at least one S-parameter row has been stored; no method
        /// here sets it back to false.
        /// </summary>
        public static bool SPlotFileOpen;
        /// <summary>
        /// ReadData sets this to true after an xmlsc design deserializes without error, or as soon
        /// as an smc file is opened, before any of its lines are read.
        /// </summary>
        public static bool BSmithChartFileOpen;
        /// <summary>
        /// Written by FileSelect only when the dialog returns OK, and read by ReadData. It must
        /// hold a path before ReadData runs, because ReadData calls Contains on it straight away.
        /// </summary>
        public static string CSmithChartFile;

        /// <summary>
        /// Reads a one-port file into the shared stores and marks S11 as the only present
        /// parameter. It returns 0 when the loop finishes; bad numbers or short rows surface as
        /// exceptions from Convert or from array indexing.
        /// </summary>
        public int ReadS1PFile(string file)
        {
            SPlotFile.FileName = file;
            // typ selects the conversion used for each data row: 1 for MA, 2 for DB and 4 for RI.
            // It stays 1 when no option line sets a known format.
            int typ = 1;
            string data = file;
            // These defaults hold when the file has no option line. The unit codes set below are
            // the decimal exponents of the units (GHz 9, MHz 6, kHz 3, Hz 0).
            SPlotFile.FreqUnit = 9;
            SPlotFile.Rref = 50;

            SPara.S11Exist = true;
            SPara.S12Exist = false;
            SPara.S21Exist = false;
            SPara.S22Exist = false;

            FileInfo dataFile = new FileInfo(data);
            double tempS21, tempS22;

            string inData;
            // OpenText runs before the try block, so a missing file throws here and there is no
            // reader to dispose.
            StreamReader objReader = dataFile.OpenText();
            try
            {
                // fmax is the largest frequency stored so far. A row whose frequency is not above
                // it is read as a noise row instead. For example, rows at 1, 2 and 3 GHz become
                // S-parameter rows, and a following row at 0.5 goes to the noise branch. Because
                // fmax starts at 0, a first row at 0 Hz is also taken as noise.
                double fmax = 0;
                string[] column = null;

                while (objReader.Peek() != -1)
                {
                    inData = objReader.ReadLine();

                    // Only a line that contains '#' and no '!' counts as an option line. Every
                    // other line, including comments and blank lines, goes to the data branch
                    // below.
                    if (inData.Contains("#") && !inData.Contains("!"))
                    {
                        // Upper-casing lets unit and format tokens match in any case. The copy
                        // stored in CompleteData is the upper-cased one.
                        inData = inData.ToUpper(CultureInfo.CurrentCulture);
                        // The option line is expected to have the layout "# unit S format R value".
                        // The unit is read from token 1, the format from token 3, the 'R' from token 4
                        // and the impedance from token 5; a line without them keeps 50 Ω. A line
                        // without a format throws on the index.
                        column = inData.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                        // Frequency unit
                        if (column[1].Equals("GHZ", StringComparison.CurrentCulture)) SPlotFile.FreqUnit = 9;
                        else if (column[1].Equals("MHZ", StringComparison.CurrentCulture)) SPlotFile.FreqUnit = 6;
                        else if (column[1].Equals("KHZ", StringComparison.CurrentCulture)) SPlotFile.FreqUnit = 3;
                        else if (column[1].Equals("HZ", StringComparison.CurrentCulture)) SPlotFile.FreqUnit = 0;

                        // Format type
                        if (column[3].Equals("MA", StringComparison.CurrentCulture))
                        {
                            typ = 1;
                            SmithGlobals.Format = "MA";
                        }
                        else if (column[3].Equals("DB", StringComparison.CurrentCulture))
                        {
                            typ = 2;
                            SmithGlobals.Format = "DB";
                        }
                        else if (column[3].Equals("RI", StringComparison.CurrentCulture))
                        {
                            typ = 4;
                            SmithGlobals.Format = "RI";
                        }

                        // Reference impedance
                        if (column.Length > 5 && column[4].Equals("R", StringComparison.CurrentCulture))
                            SPlotFile.Rref = Convert.ToDouble(column[5], NumberFormatInfo.InvariantInfo);
                        // The option line is kept in CompleteData along with the data, so the full
                        // text of the file can be shown later.
                        SPlotFile.CompleteData.Add(inData);
                    }
                    else
                    {
                        // Every other line is stored raw before any test, so comments and blank
                        // lines appear in CompleteData too.
                        SPlotFile.CompleteData.Add(inData);
                        if (inData.Length > 0)
                        {
                            // Lines whose first character is '!' are comments and are not parsed.
                            if (inData[0] != '!')
                            {
                                SPara tempSPara = new SPara();
                                column = inData.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                                // A row with a single token ends the whole read. The break leaves
                                // the while loop, so later lines are neither stored nor parsed.
                                if (column.GetLength(0) == 1) break;

                                // InvariantInfo makes '.' the decimal separator whatever the
                                // user's culture is.
                                tempSPara.Freq = Convert.ToDouble(column[0], NumberFormatInfo.InvariantInfo);
                                if (tempSPara.Freq > fmax)
                                {
                                    fmax = tempSPara.Freq;
                                    // The two values pass through float, so they keep only single
                                    // precision before the arithmetic below.
                                    tempS21 = (float)Convert.ToDouble(column[1], NumberFormatInfo.InvariantInfo);
                                    tempS22 = (float)Convert.ToDouble(column[2], NumberFormatInfo.InvariantInfo);
                                    // MA: magnitude and angle in degrees become real and imaginary
                                    // parts, with 2π/360 turning degrees into radians. For
                                    // example, 0.5 at 90° gives a real part of about 0 and an
                                    // imaginary part of 0.5.
                                    if (typ == 1)
                                    {
                                        tempSPara.S11Real = (tempS21 * Math.Cos(2 * Math.PI * tempS22 / 360));
                                        tempSPara.S11Imag = (tempS21 * Math.Sin(2 * Math.PI * tempS22 / 360));
                                    }
                                    else if (typ == 2)
                                    {
                                        // DB: the magnitude is 10^(dB/20). For example, −6 dB at
                                        // 0° gives a real part of about 0.501 and an imaginary
                                        // part of 0.
                                        tempSPara.S11Real = (Math.Pow(10, tempS21 / 20) * Math.Cos(2 * Math.PI * tempS22 / 360));
                                        tempSPara.S11Imag = (Math.Pow(10, tempS21 / 20) * Math.Sin(2 * Math.PI * tempS22 / 360));
                                    }
                                    else if (typ == 4)
                                    {
                                        // RI: the two values are already the real and imaginary
                                        // parts and are stored as they are.
                                        tempSPara.S11Real = tempS21;
                                        tempSPara.S11Imag = tempS22;
                                    }
                                    GainParams tempCGainParams = new GainParams();
                                    // Return loss is 20·log10|S11|. For example, |S11| = 0.5 gives
                                    // about −6.02 dB. A magnitude of 0 gives negative infinity,
                                    // because Math.Log10(0) is −∞.
                                    tempCGainParams.ReturnLossS11 = 20 * Math.Log10(CComplex.Abs(tempSPara.S11Real, tempSPara.S11Imag));

                                    // Both lists grow in the same step, so index i in
                                    // SPlotFile.SPara and in SGain.CGainParams refers to the same
                                    // frequency row.
                                    SPlotFile.SPara.Add(tempSPara);
                                    SGain.CGainParams.Add(tempCGainParams);

                                    SPlotFileOpen = true;
                                }
                                else
                                {
                                    // A noise row needs five tokens: frequency, minimum noise
                                    // figure, the two optimum-reflection values and Rn. Fewer
                                    // tokens throw on the index.
                                    SNoisePara tempSNP = new SNoisePara();
                                    inData = inData.ToUpper(CultureInfo.CurrentCulture);
                                    column = inData.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                    tempSNP.Freq = Convert.ToDouble(column[0].ToString(NumberFormatInfo.InvariantInfo), NumberFormatInfo.InvariantInfo);
                                    tempSNP.FMin = Convert.ToDouble(column[1].ToString(NumberFormatInfo.InvariantInfo), NumberFormatInfo.InvariantInfo);
                                    tempSNP.GammaOpt1 = Convert.ToDouble(column[2].ToString(NumberFormatInfo.InvariantInfo), NumberFormatInfo.InvariantInfo);
                                    tempSNP.GammaOpt2 = Convert.ToDouble(column[3].ToString(NumberFormatInfo.InvariantInfo), NumberFormatInfo.InvariantInfo);
                                    tempSNP.Rn = Convert.ToDouble(column[4].ToString(NumberFormatInfo.InvariantInfo), NumberFormatInfo.InvariantInfo);
                                    SPlotFile.SNoisePara.Add(tempSNP);
                                }
                            }
                        }
                    }
                }

                return 0;
            }
            finally
            {
                // The finally block disposes the reader on every exit, including when a Convert
                // call throws partway through the file.
                objReader?.Dispose();
            }
        }

        // 2p from smith chart
        public int ReadSplotFile(string file)
        {
            // Reads a two-port file whose data rows hold a frequency followed by S11, S21, S12 and
            // S22 value pairs (nine tokens). S11 and S22 are stored as real and imaginary parts;
            // S21 and S12 are stored as a magnitude and an angle in radians. For each row it also
            // derives the stability and gain figures.
            SPlotFile.FileName = file;
            int typ = 1;
            string data = file;
            SPlotFile.FreqUnit = 9;
            SPlotFile.Rref = 50;
            FileInfo dataFile = new FileInfo(data);
            double tempS21, tempS22;
            string inData;
            StreamReader objReader = dataFile.OpenText();

            try
            {
                double fmax = 0;
                string[] column = null;

                // All four presence flags are set to true before any line is read, whatever the
                // file contains.
                SPara.S11Exist = true;
                SPara.S12Exist = true;
                SPara.S21Exist = true;
                SPara.S22Exist = true;

                // Reader
                while (objReader.Peek() != -1)
                {
                    inData = objReader.ReadLine();

                    if (inData.Contains("#") && !inData.Contains("!"))
                    {
                        inData = inData.ToUpper(CultureInfo.CurrentCulture);

                        // Units are found by substring on the whole line. GHZ, MHZ and KHZ are
                        // tested before HZ because each of them also contains "HZ". For example,
                        // "# MHZ S MA R 50" gives 6.
                        if (inData.Contains("GHZ")) SPlotFile.FreqUnit = 9;
                        else if (inData.Contains("MHZ")) SPlotFile.FreqUnit = 6;
                        else if (inData.Contains("KHZ")) SPlotFile.FreqUnit = 3;
                        else if (inData.Contains("HZ")) SPlotFile.FreqUnit = 0;

                        // The format is also found by substring on the whole line, with MA tested
                        // first, then DB, then RI. A line with none of them keeps typ at 1.
                        if (inData.Contains("MA"))
                        {
                            typ = 1;
                            SmithGlobals.Format = "MA";
                        }
                        else if (inData.Contains("DB"))
                        {
                            typ = 2;
                            SmithGlobals.Format = "DB";
                        }
                        else if (inData.Contains("RI"))
                        {
                            typ = 4;
                            SmithGlobals.Format = "RI";
                        }

                        // impedance of system
                        if (System.Text.RegularExpressions.Regex.IsMatch(inData, @"\bR\b"))
                        {
                            // The reference impedance is taken from token 5 of the option line. A
                            // line whose 'R' value is elsewhere throws or reads the wrong token. The
                            // R of the format RI is no R token: such a line without one keeps 50 Ω.
                            column = inData.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            SPlotFile.Rref = Convert.ToDouble(column[5], NumberFormatInfo.InvariantInfo);
                        }
                        SPlotFile.CompleteData.Add(inData);
                    }
                    else
                    {
                        SPlotFile.CompleteData.Add(inData);
                        if (inData.Length > 0)
                        {
                            if (inData[0] != '!')
                            {
                                SPara tempSPara = new SPara();
                                column = inData.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                                if (column.GetLength(0) == 1) break;

                                tempSPara.Freq = Convert.ToDouble(column[0], NumberFormatInfo.InvariantInfo);
                                if (tempSPara.Freq > fmax)
                                {
                                    fmax = tempSPara.Freq;
                                    // Unlike the one-port reader, these values keep full double
                                    // precision.
                                    tempS21 = Convert.ToDouble(column[1], NumberFormatInfo.InvariantInfo);
                                    tempS22 = Convert.ToDouble(column[2], NumberFormatInfo.InvariantInfo);
                                    if (typ == 1)
                                    {
                                        tempSPara.S11Real = (tempS21 * Math.Cos(2 * Math.PI * tempS22 / 360));
                                        tempSPara.S11Imag = (tempS21 * Math.Sin(2 * Math.PI * tempS22 / 360));
                                    }
                                    else if (typ == 2)
                                    {
                                        tempSPara.S11Real = (Math.Pow(10, tempS21 / 20) * Math.Cos(2 * Math.PI * tempS22 / 360));
                                        tempSPara.S11Imag = (Math.Pow(10, tempS21 / 20) * Math.Sin(2 * Math.PI * tempS22 / 360));
                                    }
                                    else if (typ == 4)
                                    {
                                        tempSPara.S11Real = tempS21;
                                        tempSPara.S11Imag = tempS22;
                                    }
                                    tempS21 = Convert.ToDouble(column[3], NumberFormatInfo.InvariantInfo);
                                    tempS22 = Convert.ToDouble(column[4], NumberFormatInfo.InvariantInfo);
                                    if (typ == 1)
                                    {
                                        // MA keeps the magnitude as given and turns degrees into
                                        // radians. For example, 180° becomes π.
                                        tempSPara.S21Mag = tempS21;
                                        tempSPara.S21Ang = 2 * Math.PI * tempS22 / 360;
                                    }
                                    else if (typ == 2)
                                    {
                                        // DB gives the magnitude 10^(dB/20). For example, 20 dB
                                        // becomes a magnitude of 10.
                                        tempSPara.S21Mag = (Math.Pow(10, tempS21 / 20));
                                        tempSPara.S21Ang = 2 * Math.PI * tempS22 / 360;
                                    }
                                    else if (typ == 4)
                                    {
                                        // RI is turned into polar form. The magnitude is
                                        // √(re²+im²) and Atan2 gives the angle in radians between
                                        // −π and π. For example, (0, 1) gives magnitude 1 at π/2.
                                        tempSPara.S21Mag = Math.Sqrt(tempS21 * tempS21 + tempS22 * tempS22);
                                        tempSPara.S21Ang = Math.Atan2(tempS22, tempS21);
                                    }

                                    // S21MagMax is a static running maximum. This method never
                                    // resets it, so it keeps the largest S21 magnitude over every
                                    // row read into it.
                                    SPara.S21MagMax = Math.Max(SPara.S21MagMax, tempSPara.S21Mag);

                                    tempS21 = Convert.ToDouble(column[5], NumberFormatInfo.InvariantInfo);
                                    tempS22 = Convert.ToDouble(column[6], NumberFormatInfo.InvariantInfo);
                                    if (typ == 1)
                                    {
                                        tempSPara.S12Mag = tempS21;
                                        tempSPara.S12Ang = 2 * Math.PI * tempS22 / 360;
                                    }
                                    else if (typ == 2)
                                    {
                                        tempSPara.S12Mag = (Math.Pow(10, tempS21 / 20));
                                        tempSPara.S12Ang = 2 * Math.PI * tempS22 / 360;
                                    }
                                    else if (typ == 4)
                                    {
                                        tempSPara.S12Mag = Math.Sqrt(tempS21 * tempS21 + tempS22 * tempS22);
                                        tempSPara.S12Ang = Math.Atan2(tempS22, tempS21);
                                    }

                                    // S12MagMax is a static running maximum that this method never
                                    // resets, as with S21MagMax.
                                    SPara.S12MagMax = Math.Max(SPara.S12MagMax, tempSPara.S12Mag);

                                    tempS21 = Convert.ToDouble(column[7], NumberFormatInfo.InvariantInfo);
                                    tempS22 = Convert.ToDouble(column[8], NumberFormatInfo.InvariantInfo);
                                    if (typ == 1)
                                    {
                                        // S22 is handled exactly like S11 above, ending in real
                                        // and imaginary parts.
                                        tempSPara.S22Real = (tempS21 * Math.Cos(2 * Math.PI * tempS22 / 360));
                                        tempSPara.S22Imag = (tempS21 * Math.Sin(2 * Math.PI * tempS22 / 360));
                                    }
                                    else if (typ == 2)
                                    {
                                        tempSPara.S22Real = (Math.Pow(10, tempS21 / 20) * Math.Cos(2 * Math.PI * tempS22 / 360));
                                        tempSPara.S22Imag = (Math.Pow(10, tempS21 / 20) * Math.Sin(2 * Math.PI * tempS22 / 360));
                                    }
                                    else if (typ == 4)
                                    {
                                        tempSPara.S22Real = tempS21;
                                        tempSPara.S22Imag = tempS22;
                                    }
                                    // Calculation of K and Gp
                                    CComplex S11 = new CComplex(tempSPara.S11Real, tempSPara.S11Imag);
                                    CComplex S22 = new CComplex(tempSPara.S22Real, tempSPara.S22Imag);
                                    CComplex S12 = CComplex.cart(tempSPara.S12Mag, tempSPara.S12Ang);
                                    CComplex S21 = CComplex.cart(tempSPara.S21Mag, tempSPara.S21Ang);

                                    GainParams tempCGainParams = new GainParams();
                                    // K is (1 − |S22|² − |S11|² + |det|²) / (2|S12·S21|), with
                                    // CComplex.det supplying the determinant term. When |S12·S21|
                                    // is 0, K is left as GainParams created it.
                                    if (CComplex.Abs(S12 * S21) != 0)
                                    {
                                        tempCGainParams.K = (1 - Math.Pow(CComplex.Abs(S22), 2) - Math.Pow(CComplex.Abs(S11), 2) + Math.Pow(CComplex.Abs(CComplex.det(S11, S12, S21, S22)), 2)) / (2 * CComplex.Abs(S12 * S21));
                                    }

                                    if (CComplex.Abs(S12) != 0)
                                    {
                                        // Gpmax is |S21|/|S12|·(K − √(K²−1)). For example, |S21| =
                                        // 4, |S12| = 0.1 and K = 1.25 give 40·(1.25 − 0.75) = 20.
                                        // For K below 1 the square root is NaN, so Gpmax is NaN.
                                        tempCGainParams.Gpmax = CComplex.Abs(S21) / CComplex.Abs(S12) * (tempCGainParams.K - Math.Sqrt(Math.Pow(tempCGainParams.K, 2) - 1));
                                    }

                                    if (CComplex.Abs(S12) != 0)
                                    {
                                        // Gpmaxstabil is the plain ratio |S21|/|S12|. For example,
                                        // 4/0.1 = 40.
                                        tempCGainParams.Gpmaxstabil = CComplex.Abs(S21) / CComplex.Abs(S12);
                                    }

                                    // The values are turned into dB only when they are positive.
                                    // For example, 20 becomes about 13.01 dB and 40 about 16.02
                                    // dB. Zero, negative or NaN values stay in linear form,
                                    // because NaN > 0 is false.
                                    if (tempCGainParams.Gpmax > 0) tempCGainParams.Gpmax = 10 * Math.Log10(tempCGainParams.Gpmax);
                                    if (tempCGainParams.Gpmaxstabil > 0) tempCGainParams.Gpmaxstabil = 10 * Math.Log10(tempCGainParams.Gpmaxstabil);

                                    // MueSourcePlane is (1 − |S22|²) / (|S11 − det·conj(S22)| +
                                    // |S21·S12|), built from the same four complex values as K.
                                    tempCGainParams.MueSourcePlane = ((1 - Math.Pow(CComplex.Abs(S22), 2)) / (CComplex.Abs(S11 - CComplex.det(S11, S12, S21, S22) * CComplex.Conj(S22)) + CComplex.Abs(S21 * S12)));
                                    // The Gain field holds 20·log10|S21|, the forward
                                    // transmission in dB.
                                    tempCGainParams.Gain = 20 * Math.Log10(CComplex.Abs(S21));
                                    // Both return losses use 20·log10 of the magnitude. For
                                    // example, 0.1 gives −20 dB.
                                    tempCGainParams.ReturnLossS11 = 20 * Math.Log10(CComplex.Abs(S11));
                                    tempCGainParams.ReturnLossS22 = 20 * Math.Log10(CComplex.Abs(S22));

                                    SPlotFile.SPara.Add(tempSPara);
                                    SGain.CGainParams.Add(tempCGainParams);

                                    SPlotFileOpen = true;
                                }
                                else
                                {
                                    // This noise branch takes the same five tokens as the one in
                                    // the one-port reader.
                                    SNoisePara tempSNP = new SNoisePara();
                                    inData = inData.ToUpper(CultureInfo.CurrentCulture);
                                    column = inData.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                    tempSNP.Freq = Convert.ToDouble(column[0], NumberFormatInfo.InvariantInfo);
                                    tempSNP.FMin = Convert.ToDouble(column[1], NumberFormatInfo.InvariantInfo);
                                    tempSNP.GammaOpt1 = Convert.ToDouble(column[2], NumberFormatInfo.InvariantInfo);
                                    tempSNP.GammaOpt2 = Convert.ToDouble(column[3], NumberFormatInfo.InvariantInfo);
                                    tempSNP.Rn = Convert.ToDouble(column[4], NumberFormatInfo.InvariantInfo);
                                    SPlotFile.SNoisePara.Add(tempSNP);
                                }
                            }
                        }
                    }

                }
                return 0;
            }
            finally
            {
                objReader?.Dispose();
            }
        }


        /// <summary>
        /// Reads an EZNEC impedance table. A line containing "EZNEC" gives the name, and the "Freq"
        /// header line sets the frequency scale and turns on row parsing. Each later row supplies a
        /// frequency and an impedance in columns 2 and 3, which is turned into a 50 Ω reflection
        /// coefficient. A second pass then copies the collected rows into the shared S-parameter
        /// stores as S11-only data.
        /// </summary>
        public int ReadEznecFile(string file)
        {
            FileInfo dataFile = new FileInfo(file);
            string inData;

            StreamReader objReader = dataFile.OpenText();
            int datapoints = 0;
            CEZNEC EZNECSolution = new CEZNEC();
            int z = 0;
            int counter = 0;
            string[] column;
            double compare = 0;
            int s11bool = 0;
            // The CEZNEC lists are static, so they are emptied here to keep rows of an earlier
            // file out of this read.
            CEZNEC.Frequencies.Clear();
            CEZNEC.S11.Clear();
            while (objReader.Peek() != -1 && z <= datapoints)
            {
                inData = objReader.ReadLine();
                // Every line is stored raw in CompleteData, including the header and name lines.
                SPlotFile.CompleteData.Add(inData);
                if (inData.Contains("EZNEC"))
                {
                    EZNECSolution.Name = inData;
                }
                else if (inData.Contains("Freq"))
                {
                    string[] split = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    // The unit tests run one after another, so a later match overrides an earlier
                    // one. "kHz" also contains "Hz", so it first gets 1.0 and then 1000.0. For
                    // example, "MHz" ends at 1e6. With no match, compare stays 0 and every
                    // frequency becomes 0.
                    if (split[1].Contains("Hz")) compare = 1.0;
                    if (split[1].Contains("kHz")) compare = 1000.0;
                    if (split[1].Contains("MHz")) compare = 1000000.0;
                    if (split[1].Contains("GHz")) compare = 1000000000.0;
                    // From here on, every line that contains neither "EZNEC" nor "Freq" is parsed
                    // as a data row. A blank line has no tokens, so it throws on column[0].
                    s11bool = 1;

                }
                else if (s11bool == 1)
                {
                    S11 tempS11 = new S11();
                    column = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    // Only this column is parsed with the current culture's decimal separator, and
                    // it accepts no sign or group separators. The other columns use the invariant
                    // culture.
                    double d = double.Parse(column[0], System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent, CultureInfo.CurrentCulture);
                    d = d * compare;
                    // In this method the S11 fields MAG and Angle first hold the real and
                    // imaginary parts of the impedance from columns 2 and 3.
                    tempS11.MAG = Convert.ToDouble(column[2], NumberFormatInfo.InvariantInfo);
                    tempS11.Angle = Convert.ToDouble(column[3], NumberFormatInfo.InvariantInfo);
                    CComplex inputcomplex = new CComplex(tempS11.MAG, tempS11.Angle);
                    CComplex inputcomplex2 = new CComplex(50, 0);
                    CComplex reflectioncomplex = new CComplex();
                    // The reflection is (Z − 50)/(Z + 50) against a fixed 50 Ω reference. For
                    // example, Z = 100 + j0 gives 50/150 ≈ 0.333, and Z = 50 gives 0.
                    reflectioncomplex = (inputcomplex - inputcomplex2) / (inputcomplex + inputcomplex2);
                    // MAG and Angle now hold the real and imaginary parts of the reflection, which
                    // matches the RI format set below.
                    tempS11.MAG = reflectioncomplex.x;
                    tempS11.Angle = reflectioncomplex.y;
                    CEZNEC.Frequencies.Add(d);
                    CEZNEC.S11.Add(tempS11);

                    counter += 1;
                }
            }

            // FileName is first set to the name line, then overwritten with the path inside the
            // loop. With no data rows it keeps the name line, which is null if no "EZNEC" line was
            // seen.
            SPlotFile.FileName = EZNECSolution.Name;
            // FreqUnit is 0 because the frequencies were already multiplied up to Hz by compare.
            SPlotFile.FreqUnit = 0;
            SPlotFile.Rref = 50;
            // S11 is kept as real and imaginary part.
            SmithGlobals.Format = "RI";
            // The loop runs once per parsed row. With zero rows, the presence flags and
            // SPlotFileOpen keep their earlier values.
            for (int csz = 0; csz < counter; csz++)
            {
                SPara EZNECPara = new SPara();
                S11 S11Array = new S11();
                // Frequencies holds boxed doubles, so this cast unboxes the value added as d in
                // the first pass.
                double tempcomma = (double)CEZNEC.Frequencies[csz];
                EZNECPara.Freq = tempcomma;
                S11Array = (S11)CEZNEC.S11[csz];
                EZNECPara.S11Real = S11Array.MAG;
                EZNECPara.S11Imag = S11Array.Angle;
                SPara.S11Exist = true;

                SPara.S12Exist = false;
                SPara.S21Exist = false;
                SPara.S22Exist = false;
                GainParams EZNECGain = new GainParams();
                SPlotFile.FileName = file;
                // Only S11 return loss is filled in. The other gain fields stay as GainParams
                // created them, because S12, S21 and S22 are flagged absent.
                EZNECGain.ReturnLossS11 = 20 * Math.Log10(CComplex.Abs(EZNECPara.S11Real, EZNECPara.S11Imag));
                SPlotFile.SPara.Add(EZNECPara);
                SGain.CGainParams.Add(EZNECGain);
                SPlotFileOpen = true;

            }

            return 0;
        }

        /// <summary>
        /// Reads a CITI file into the static CCITI lists and writes its four S-parameter blocks as
        /// a text two-port file at fileout, returning 0. Blocks are matched by their position in
        /// the file, not by name. A header-only or malformed file throws from Convert or from list
        /// indexing.
        /// </summary>
        public int ReadCitiFileInTos2p(string file, string fileout)
        {
            // The path that is read comes from SPlotFile.FileName; the file argument is replaced
            // by it.
            file = SPlotFile.FileName;
            string data = file;
            // typ keeps the section of the most recent keyword line. A line with no keyword is
            // handled as part of that section, so a plain line after NAME is split as a NAME line
            // again.
            int typ = 0;

            FileInfo dataFile = new FileInfo(data);
            string inData;
            StreamReader objReader;
            string citifileout = fileout;



            objReader = dataFile.OpenText();
            try
            {

                int check = 0;
                int counter = 0;

                CCITI CITIData = new CCITI();
                // The CITI lists are static: rows of a previous file are not to be mixed in.
                CCITI.Clear();
                string[] column, s11, s12, s21, s22;

                while (objReader.Peek() != -1)
                {
                    inData = objReader.ReadLine();

                    // The order of these tests decides which keyword wins. VAR_LIST_BEGIN and
                    // VAR_LIST_END are tested before the plain VAR and BEGIN/END prefixes, so they
                    // never count as a VAR line or as a data block.
                    if (inData.Contains("CITIFILE"))
                    {
                        typ = 1;
                    }
                    else if ((inData.Contains("NAME")))
                    {
                        typ = 2;
                    }
                    else if ((inData.Contains("VAR_LIST_BEGIN")))
                    {

                        typ = 5;
                    }
                    else if ((inData.Contains("VAR_LIST_END")))
                    {
                        typ = 7;
                    }
                    else if (inData.IndexOf("VAR", 0, StringComparison.CurrentCulture) == 0)
                    {
                        typ = 3;
                    }
                    else if (inData.Contains("DATA"))
                    {
                        typ = 4;
                    }
                    else if ((inData.IndexOf("BEGIN", 0, StringComparison.CurrentCulture) == 0))
                    {
                        typ = 6;
                    }
                    else if (inData.IndexOf("END", 0, StringComparison.CurrentCulture) == 0)
                    {
                        typ = 8;
                    }


                    if (typ == 2)
                    {
                        string[] help = inData.Split(' ');
                        // The name is the second single-space token. For example, "NAME amp" gives
                        // "amp". A line with no space throws on help[1].
                        CITIData.Name = help[1];
                    }

                    if (typ == 3)
                    {
                        string[] help = inData.Split(' ');
                        // sVar[3] is used as the number of points everywhere below. For example,
                        // "VAR FREQ MAG 201" gives 201. Each VAR line replaces sVar, and a double
                        // space would shift the tokens.
                        CITIData.sVar = help;
                    }


                    if (typ == 5)
                    {
                        // The sVar[3] lines after VAR_LIST_BEGIN are read straight from the reader
                        // as frequencies, so a VAR line must come first.
                        for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                        {

                            inData = objReader.ReadLine();
                            inData = inData.Trim();


                            double d = double.Parse(inData, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent, CultureInfo.CurrentCulture);

                            CCITI.Frequencies.Add(d);
                        }
                    }

                    // counter counts the DATA lines that name an S-parameter. It caps how many of
                    // the first four blocks are read as S11, S12, S21 and S22.
                    if (typ == 4 && ((inData.Contains("S[1,1]")) | (inData.Contains("S[1,2]")) | (inData.Contains("S[2,1]")) | (inData.Contains("S[2,2]"))))
                    {
                        counter++;
                    }

                    if (typ == 6)
                    {
                        // check walks through the BEGIN blocks in file order. The first four
                        // become S11, S12, S21 and S22, but only while check < counter. The fifth
                        // and sixth are skipped, and the seventh to ninth become Sopt, Rn and
                        // NFmin. From check 9 on, further blocks fall through line by line.
                        if ((check == 0) && (check < counter))
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S11 temp11 = new S11();
                                inData = objReader.ReadLine();
                                // Each block line holds two comma-separated numbers. They are
                                // trimmed and stored as read in MAG and Angle.
                                s11 = inData.Split(',');
                                s11[0] = s11[0].Trim();
                                s11[1] = s11[1].Trim();

                                temp11.MAG = Convert.ToDouble(s11[0], NumberFormatInfo.InvariantInfo);
                                temp11.Angle = Convert.ToDouble(s11[1], NumberFormatInfo.InvariantInfo);
                                CCITI.S11.Add(temp11);
                            }
                            check = 1;
                        }
                        else if ((check == 1) && (check < counter))
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S12 temp12 = new S12();
                                inData = objReader.ReadLine();
                                s12 = inData.Split(',');
                                s12[0] = s12[0].Trim();
                                s12[1] = s12[1].Trim();

                                temp12.MAG = Convert.ToDouble(s12[0], NumberFormatInfo.InvariantInfo);
                                temp12.Angle = Convert.ToDouble(s12[1], NumberFormatInfo.InvariantInfo);
                                CCITI.S12.Add(temp12);
                            }
                            check = 2;
                        }
                        else if ((check == 2) && (check < counter))
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S21 temp21 = new S21();
                                inData = objReader.ReadLine();
                                s21 = inData.Split(',');
                                s21[0] = s21[0].Trim();
                                s21[1] = s21[1].Trim();

                                temp21.MAG = Convert.ToDouble(s21[0], NumberFormatInfo.InvariantInfo);
                                temp21.Angle = Convert.ToDouble(s21[1], NumberFormatInfo.InvariantInfo);
                                CCITI.S21.Add(temp21);
                            }
                            check = 3;
                        }
                        else if ((check == 3) && (check < counter))
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S22 temp22 = new S22();
                                inData = objReader.ReadLine();
                                s22 = inData.Split(',');
                                s22[0] = s22[0].Trim();
                                s22[1] = s22[1].Trim();

                                temp22.MAG = Convert.ToDouble(s22[0], NumberFormatInfo.InvariantInfo);
                                temp22.Angle = Convert.ToDouble(s22[1], NumberFormatInfo.InvariantInfo);
                                CCITI.S22.Add(temp22);
                            }
                            check = 4;
                        }
                        else if (check == 4)
                        {
                            // The fifth and sixth blocks are read and discarded, one line per
                            // point.
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                inData = objReader.ReadLine();
                            }
                            check = 5;

                        }
                        else if (check == 5)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                inData = objReader.ReadLine();
                            }
                            check = 6;
                        }
                        else if (check == 6)
                        {
                            // An S22 object only carries the pair here; its MAG and Angle go to
                            // Sopt1 and Sopt2.
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S22 tempso = new S22();
                                inData = objReader.ReadLine();
                                s22 = inData.Split(',');
                                s22[0] = s22[0].Trim();
                                s22[1] = s22[1].Trim();

                                tempso.MAG = Convert.ToDouble(s22[0], NumberFormatInfo.InvariantInfo);
                                tempso.Angle = Convert.ToDouble(s22[1], NumberFormatInfo.InvariantInfo);
                                CCITI.Sopt1.Add(tempso.MAG);
                                CCITI.Sopt2.Add(tempso.Angle);
                            }
                            check = 7;
                        }
                        else if (check == 7)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S22 tempRn = new S22();
                                inData = objReader.ReadLine();
                                s22 = inData.Split(',');
                                s22[0] = s22[0].Trim();

                                // Only the first value of each Rn line is kept. The NFmin block
                                // below is read the same way.
                                tempRn.MAG = Convert.ToDouble(s22[0], NumberFormatInfo.InvariantInfo);

                                CCITI.Rn.Add(tempRn.MAG);
                            }
                            check = 8;
                        }
                        else if (check == 8)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S22 tempNFmin = new S22();
                                inData = objReader.ReadLine();
                                s22 = inData.Split(',');
                                s22[0] = s22[0].Trim();

                                tempNFmin.MAG = Convert.ToDouble(s22[0], NumberFormatInfo.InvariantInfo);

                                CCITI.NFmin.Add(tempNFmin.MAG);
                            }
                            check = 9;
                        }
                    }
                }

                StreamWriter objWriter = new StreamWriter(citifileout);
                string outData = "";

                // Schreibe headerdaten in file

                outData = string.Format(NumberFormatInfo.InvariantInfo, "!");
                outData += string.Format(NumberFormatInfo.InvariantInfo, CITIData.Name);
                outData += string.Format(NumberFormatInfo.InvariantInfo, "\n");
                outData += string.Format(NumberFormatInfo.InvariantInfo, "# Hz S MA R 50\n");
                outData += string.Format(NumberFormatInfo.InvariantInfo, "!Freq S11 S21 S12 S22\n");

                objWriter.Write(outData);


                // Schreibe Daten in file
                int datapoints = Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo);
                for (int i = 0; i < datapoints; i++)
                {
                    outData = "";
                    S11 tempS11 = new S11();
                    S12 tempS12 = new S12();
                    S21 tempS21 = new S21();
                    S22 tempS22 = new S22();

                    {
                        tempS11 = (S11)CCITI.S11[i];
                        tempS12 = (S12)CCITI.S12[i];
                        tempS21 = (S21)CCITI.S21[i];
                        tempS22 = (S22)CCITI.S22[i];
                    }

                    // The frequency is written in Hz with two decimals, the S-parameters with six
                    // as the program's other converted files, so 0.004 stays 0.004000.
                    outData = string.Format(NumberFormatInfo.InvariantInfo, "{0:0.00} ", CCITI.Frequencies[i]);

                    // The columns go out in the order S11, S21, S12, S22, while the blocks were
                    // read as S11, S12, S21, S22, so S12 and S21 swap places here.
                    outData += string.Format(NumberFormatInfo.InvariantInfo,
                        "{0:0.000000} {1:0.000000} {2:0.000000} {3:0.000000} {4:0.000000} {5:0.000000} {6:0.000000} {7:0.000000} \n",
                        tempS11.MAG, tempS11.Angle, tempS21.MAG, tempS21.Angle,
                        tempS12.MAG, tempS12.Angle, tempS22.MAG, tempS22.Angle);

                    objWriter.Write(outData);
                }

                // Close flushes the buffered text to fileout; nothing is written to disk before
                // this for short files.
                objWriter.Close();


                return 0;
            }
            finally
            {
                objReader?.Dispose();
            }
        }

        /// <summary>
        /// Reads a CITI file into the shared stores at 50 Ω with frequencies in Hz. It treats every
        /// pair as magnitude and degrees, and for two-port data it also derives the gain figures.
        /// DATA lines set flags naming the blocks that follow, and each BEGIN block is given to the
        /// first flag still set, in the order S11, S12, S21, S22, PortZ1, PortZ2, Sopt, Rn, NFmin.
        /// </summary>
        public int ReadCitiFile(string file)
        {
            int S11num = 0;
            int S12num = 0;
            int S21num = 0;
            int S22num = 0;
            int PortZ1 = 0;
            int PortZ2 = 0;
            int SoptNum = 0;
            int RnNum = 0;
            int NFminNum = 0;
            int typ = 0;

            FileInfo dataFile = new FileInfo(file);
            string inData;
            StreamReader objReader = dataFile.OpenText();
            try
            {

                // The CITI lists are static; emptying them keeps rows of a previous file from
                // mixing in.
                CCITI CITIData = new CCITI();
                // The CITI lists are static: rows of a previous file are not to be mixed in.
                CCITI.Clear();

                // temp keeps only the first VAR line in sVar, so later VAR lines do not change the
                // point count.
                int temp = 0;
                while (objReader.Peek() != -1)
                {
                    inData = objReader.ReadLine();
                    // Keyword lines and the S and frequency block lines are stored in
                    // CompleteData. PortZ, Sopt, Rn and NFmin block lines are read without being
                    // stored.
                    SPlotFile.CompleteData.Add(inData);

                    if (inData.Contains("CITIFILE"))
                    {
                        typ = 1;
                    }
                    else if ((inData.Contains("NAME")))
                    {
                        typ = 2;
                    }
                    else if ((inData.Contains("VAR_LIST_BEGIN")))
                    {
                        typ = 5;
                    }
                    else if ((inData.Contains("VAR_LIST_END")))
                    {
                        typ = 7;
                    }
                    else if (inData.IndexOf("VAR", 0, StringComparison.CurrentCulture) == 0)
                    {
                        typ = 3;
                    }
                    else if (inData.Contains("DATA"))
                    {
                        typ = 4;
                    }
                    else if ((inData.IndexOf("BEGIN", 0, StringComparison.CurrentCulture) == 0))
                    {
                        typ = 6;
                    }
                    else if (inData.IndexOf("END", 0, StringComparison.CurrentCulture) == 0)
                    {
                        typ = 8;
                    }


                    if (typ == 2)
                    {
                        string[] help = inData.Split(' ');
                        CITIData.Name = help[1];
                    }

                    // This is the only place sVar is set, and all block reads below rely on
                    // sVar[3] as the point count.
                    if (typ == 3 && temp == 0)
                    {
                        string[] help = inData.Split(' ');
                        CITIData.sVar = help;
                        temp = 1;
                    }


                    if (typ == 5)
                    {
                        for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                        {
                            inData = objReader.ReadLine();
                            SPlotFile.CompleteData.Add(inData);
                            inData = inData.Trim();
                            double d = double.Parse(inData, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent, CultureInfo.CurrentCulture);

                            CCITI.Frequencies.Add(d);
                        }
                    }

                    if (typ == 4)
                    {
                        // The flags record what the file declares, not where it appears. For
                        // example, a file declaring S[1,1] and S[2,1] gets its first BEGIN block
                        // as S11 and its second as S21.
                        if (inData.Contains("S[1,1]"))
                        {
                            S11num = 1;
                        }
                        if (inData.Contains("S[1,2]"))
                        {
                            S12num = 1;
                        }
                        if (inData.Contains("S[2,1]"))
                        {
                            S21num = 1;
                        }
                        if (inData.Contains("S[2,2]"))
                        {
                            S22num = 1;
                        }
                        if (inData.Contains("PortZ[1]"))
                        {
                            PortZ1 = 1;
                        }
                        if (inData.Contains("PortZ[2]"))
                        {
                            PortZ2 = 1;
                        }
                        // MAGANGLE only sets the displayed format. The conversion after the loop
                        // treats every pair as magnitude and degrees either way.
                        if (inData.Contains("MAGANGLE"))
                        {
                            SmithGlobals.Format = "MA";
                        }
                        if (inData.Contains("Sopt"))
                        {
                            SoptNum = 1;
                        }
                        // These Contains tests are case-sensitive and match anywhere on the line,
                        // so any DATA line containing "Rn" sets RnNum.
                        if (inData.Contains("Rn"))
                        {
                            RnNum = 1;
                        }
                        if (inData.Contains("NFmin"))
                        {
                            NFminNum = 1;
                        }
                    }

                    if (typ == 6)
                    {
                        if (S11num == 1)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S11 temp11 = new S11();
                                inData = objReader.ReadLine();
                                SPlotFile.CompleteData.Add(inData);
                                // This split is on commas, spaces and tabs with empty parts
                                // removed, so "0.5, 90" and "0.5 90" both give two tokens.
                                string[] s11 = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                                temp11.MAG = Convert.ToDouble(s11[0], NumberFormatInfo.InvariantInfo);
                                temp11.Angle = Convert.ToDouble(s11[1], NumberFormatInfo.InvariantInfo);
                                CCITI.S11.Add(temp11);
                                // The presence flags are only ever set to true in this method. A
                                // parameter missing from this file keeps whatever flag value was
                                // already there.
                                SPara.S11Exist = true;
                            }

                            S11num = 0;
                        }
                        else if (S12num == 1)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S12 temp12 = new S12();
                                inData = objReader.ReadLine();
                                SPlotFile.CompleteData.Add(inData);
                                string[] s12 = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                                temp12.MAG = Convert.ToDouble(s12[0], NumberFormatInfo.InvariantInfo);
                                temp12.Angle = Convert.ToDouble(s12[1], NumberFormatInfo.InvariantInfo);
                                CCITI.S12.Add(temp12);
                                SPara.S12Exist = true;
                            }

                            S12num = 0;
                        }
                        else if (S21num == 1)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S21 temp21 = new S21();
                                inData = objReader.ReadLine();
                                SPlotFile.CompleteData.Add(inData);
                                string[] s21 = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                                temp21.MAG = Convert.ToDouble(s21[0], NumberFormatInfo.InvariantInfo);
                                temp21.Angle = Convert.ToDouble(s21[1], NumberFormatInfo.InvariantInfo);
                                CCITI.S21.Add(temp21);
                                SPara.S21Exist = true;
                            }

                            S21num = 0;
                        }
                        else if (S22num == 1)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                S22 temp22 = new S22();
                                inData = objReader.ReadLine();
                                SPlotFile.CompleteData.Add(inData);
                                string[] s22 = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                                temp22.MAG = Convert.ToDouble(s22[0], NumberFormatInfo.InvariantInfo);
                                temp22.Angle = Convert.ToDouble(s22[1], NumberFormatInfo.InvariantInfo);
                                CCITI.S22.Add(temp22);
                                SPara.S22Exist = true;
                            }

                            S22num = 0;
                        }
                        else if (PortZ1 == 1)
                        {
                            // PortZ blocks are read and discarded, one line per point.
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                inData = objReader.ReadLine();
                            }

                            PortZ1 = 0;

                        }
                        else if (PortZ2 == 1)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                inData = objReader.ReadLine();
                            }

                            PortZ2 = 0;
                        }
                        else if (SoptNum == 1)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                Sopt tempso = new Sopt();
                                inData = objReader.ReadLine();
                                string[] soptarray = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                tempso.MAG = Convert.ToDouble(soptarray[0], NumberFormatInfo.InvariantInfo);
                                tempso.Angle = Convert.ToDouble(soptarray[1], NumberFormatInfo.InvariantInfo);

                                CCITI.Sopt1.Add(tempso.MAG);
                                CCITI.Sopt2.Add(tempso.Angle);
                            }

                            SoptNum = 0;
                        }
                        else if (RnNum == 1)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                Rn tempRn = new Rn();
                                inData = objReader.ReadLine();
                                string[] Rnarray = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                tempRn.MAG = Convert.ToDouble(Rnarray[0], NumberFormatInfo.InvariantInfo);

                                CCITI.Rn.Add(tempRn.MAG);
                            }

                            RnNum = 0;
                        }
                        else if (NFminNum == 1)
                        {
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                NFmin tempNFmin = new NFmin();
                                inData = objReader.ReadLine();
                                string[] NFminarr = inData.Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                tempNFmin.MAG = Convert.ToDouble(NFminarr[0], NumberFormatInfo.InvariantInfo);

                                CCITI.NFmin.Add(tempNFmin.MAG);
                            }

                            NFminNum = 0;

                            // Once the NFmin block is in, one noise row is built per point,
                            // combining entries at the same index. Sopt1, Sopt2, Rn and
                            // Frequencies must each hold sVar[3] entries by then.
                            for (int i = 0; i < Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo); i++)
                            {
                                SNoisePara tempsnpara = new SNoisePara();
                                tempsnpara.Freq = Convert.ToDouble(CCITI.Frequencies[i].ToString(), NumberFormatInfo.InvariantInfo);
                                tempsnpara.GammaOpt1 = Convert.ToDouble(CCITI.Sopt1[i].ToString(), NumberFormatInfo.InvariantInfo);
                                tempsnpara.GammaOpt2 = Convert.ToDouble(CCITI.Sopt2[i].ToString(), NumberFormatInfo.InvariantInfo);
                                tempsnpara.Rn = Convert.ToDouble(CCITI.Rn[i].ToString(), NumberFormatInfo.InvariantInfo);
                                tempsnpara.FMin = Convert.ToDouble(CCITI.NFmin[i].ToString(), NumberFormatInfo.InvariantInfo);
                                SPlotFile.SNoisePara.Add(tempsnpara);
                            }
                        }
                    }
                }

                int datapoints = Convert.ToInt32(CITIData.sVar[3], NumberFormatInfo.InvariantInfo);
                SPlotFile.FileName = file;
                // FreqUnit 0 means the stored frequencies are taken as Hz, and the reference
                // impedance is fixed at 50 Ω.
                SPlotFile.FreqUnit = 0;
                SPlotFile.Rref = 50;
                for (int i = 0; i < datapoints; i++)
                {
                    SPara tempCITISolution = new SPara();
                    S11 tempS11 = new S11();
                    S12 tempS12 = new S12();
                    S21 tempS21 = new S21();
                    S22 tempS22 = new S22();

                    tempCITISolution.Freq = Convert.ToDouble(CCITI.Frequencies[i], NumberFormatInfo.InvariantInfo);

                    // S11 is read for every point, so the S11 block must hold sVar[3] entries.
                    // Magnitude and degrees become real and imaginary parts. For example, 0.5 at
                    // 180° gives about −0.5 and 0.
                    tempS11 = (S11)CCITI.S11[i];
                    tempCITISolution.S11Real = tempS11.MAG * Math.Cos(2 * Math.PI * tempS11.Angle / 360);
                    tempCITISolution.S11Imag = tempS11.MAG * Math.Sin(2 * Math.PI * tempS11.Angle / 360);

                    // Two-port handling runs when both S11Exist and S22Exist are true. S12 and S21
                    // angles become radians, so 90° becomes π/2.
                    if ((SPara.S11Exist) && (SPara.S22Exist))
                    {
                        tempS12 = (S12)CCITI.S12[i];
                        tempCITISolution.S12Mag = tempS12.MAG;
                        tempCITISolution.S12Ang = (tempS12.Angle / 180.0) * Math.PI;
                        tempS21 = (S21)CCITI.S21[i];
                        tempCITISolution.S21Mag = tempS21.MAG;
                        tempCITISolution.S21Ang = (tempS21.Angle / 180.0) * Math.PI;
                        tempS22 = (S22)CCITI.S22[i];
                        tempCITISolution.S22Real = tempS22.MAG * Math.Cos(2 * Math.PI * tempS22.Angle / 360);
                        tempCITISolution.S22Imag = tempS22.MAG * Math.Sin(2 * Math.PI * tempS22.Angle / 360);
                    }

                    // For one-port data the S22, S12 and S21 fields stay as SPara created them,
                    // and these complex values are built from those fields.
                    CComplex cS11 = new CComplex(tempCITISolution.S11Real, tempCITISolution.S11Imag);
                    CComplex cS22 = new CComplex(tempCITISolution.S22Real, tempCITISolution.S22Imag);
                    CComplex cS12 = CComplex.cart(tempCITISolution.S12Mag, tempCITISolution.S12Ang);
                    CComplex cS21 = CComplex.cart(tempCITISolution.S21Mag, tempCITISolution.S21Ang);

                    GainParams tempCGainParams = new GainParams();

                    // K, Gpmax, Gpmaxstabil and MueSourcePlane use the same formulas and dB
                    // conversion as the two-port Touchstone reader.
                    if ((SPara.S11Exist) && (SPara.S22Exist))
                    {
                        if (CComplex.Abs(cS12 * cS21) != 0)
                        {
                            tempCGainParams.K = (1 - Math.Pow(CComplex.Abs(cS22), 2) - Math.Pow(CComplex.Abs(cS11), 2) + Math.Pow(CComplex.Abs(CComplex.det(cS11, cS12, cS21, cS22)), 2)) / (2 * CComplex.Abs(cS12 * cS21));
                        }

                        if (CComplex.Abs(cS12) != 0)
                        {
                            tempCGainParams.Gpmax = CComplex.Abs(cS21) / CComplex.Abs(cS12) * (tempCGainParams.K - Math.Sqrt(Math.Pow(tempCGainParams.K, 2) - 1));
                        }

                        if (CComplex.Abs(cS12) != 0)
                        {
                            tempCGainParams.Gpmaxstabil = CComplex.Abs(cS21) / CComplex.Abs(cS12);
                        }

                        if (tempCGainParams.Gpmax > 0) tempCGainParams.Gpmax = 10 * Math.Log10(tempCGainParams.Gpmax);
                        if (tempCGainParams.Gpmaxstabil > 0) tempCGainParams.Gpmaxstabil = 10 * Math.Log10(tempCGainParams.Gpmaxstabil);

                        tempCGainParams.MueSourcePlane = ((1 - Math.Pow(CComplex.Abs(cS22), 2)) / (CComplex.Abs(cS11 - CComplex.det(cS11, cS12, cS21, cS22) * CComplex.Conj(cS22)) + CComplex.Abs(cS21 * cS12)));
                        tempCGainParams.Gain = 20 * Math.Log10(CComplex.Abs(cS21));
                        tempCGainParams.ReturnLossS22 = 20 * Math.Log10(CComplex.Abs(cS22));
                    }
                    // S11 return loss is filled in for every point, one-port or two-port.
                    tempCGainParams.ReturnLossS11 = 20 * Math.Log10(CComplex.Abs(cS11));
                    SPlotFile.SPara.Add(tempCITISolution);
                    SGain.CGainParams.Add(tempCGainParams);
                    SPlotFileOpen = true;
                    // SPlotFile.SPlotFileOpen is a separate flag from CFile.SPlotFileOpen. Among
                    // the readers here, only this one sets it.
                    SPlotFile.SPlotFileOpen = true;
                }

                return 0;
            }
            finally
            {
                objReader?.Dispose();
            }
        }

        /// <summary>
        /// Shows a modal open dialog filtered to xmlsc and smc design files, and returns the button
        /// the user pressed.
        /// </summary>
        public DialogResult FileSelect()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog
            {
                Filter = "Smith XML-files (*.xmlsc)|*.xmlsc|Smith Files (*.smc)|*.smc",
                RestoreDirectory = true
            };
            DialogResult file2 = openFileDialog1.ShowDialog();
            // The file name is stored only when a file was chosen. After a cancel the open design
            // keeps its name.
            if (file2 == DialogResult.OK)
                CSmithChartFile = openFileDialog1.FileName;
            return file2;
        }

        // OpenSmithFile
        public int ReadData()
        {
            // xml open
            if (CSmithChartFile.Contains(".xmlsc") || CSmithChartFile.Contains(".xmlSC")
                || CSmithChartFile.Contains(".XMLSC") || CSmithChartFile.Contains(".xmlSc") || CSmithChartFile.Contains(".xmlsC"))
            {
                // ReadData picks a loader by substring. The five case variants of ".xmlsc" go to
                // the XML loader, and ".smc" or ".SMC" go to the line-based loader. The two tests
                // are independent, and a path matching neither loads nothing and still returns 0.
                XmlTextReader reader = new XmlTextReader(CSmithChartFile);
                // With XmlResolver set to null, the reader does not resolve external resources
                // such as DTDs or entities named in the file.
                reader.XmlResolver = null;
                var serialiser = new XmlSerializer(typeof(CSmithChartDesign));
                try
                {
                    // Deserialization comes before any list is cleared. If it throws, the catch
                    // runs and the design already loaded is left untouched.
                    var file = (CSmithChartDesign)serialiser.Deserialize(reader);

                    // The old list objects are emptied before the fields are pointed at the lists
                    // from the file.
                    CArrayList.Components.Clear();
                    CArrayList.Datapoint.Clear();
                    CArrayList.Gain.Clear();
                    CArrayList.Noise.Clear();
                    CArrayList.Stability.Clear();
                    CArrayList.Q.Clear();
                    CArrayList.VSWR.Clear();
                    CArrayList.SweepDatapoint.Clear();
                    // The sweep mode is reset to 0 and becomes 1 or 2 only when the file has sweep
                    // points and Sweeptype is exactly 1.0 or 2.0.
                    SmithGlobals.FrequencySweep = 0;

                    BSmithChartFileOpen = true;

                    CArrayList.Components = file.CComponent;
                    CArrayList.Datapoint = file.CDatapoint;
                    CArrayList.Gain = file.CGainCirclesList;
                    CArrayList.Noise = file.CNoiseList;
                    CArrayList.Stability = file.CStabilityCircles;
                    CArrayList.Q = file.QList;
                    CArrayList.VSWR = file.VSWRList;
                    CArrayList.SweepDatapoint = file.CSweepDatapoint;

                    if (file.CSweepDatapoint.Count > 0)
                    {
                        SmithGlobals.FrequencySweepStart = file.CSweepDatapointParameters.StartFrequency;
                        SmithGlobals.FrequencySweepStop = file.CSweepDatapointParameters.StopFrequency;
                        SmithGlobals.FrequencySweepStep = file.CSweepDatapointParameters.StepFrequency;
                        if (file.CSweepDatapointParameters.Sweeptype == 1.0)
                        {
                            SmithGlobals.FrequencySweep = 1;
                        }
                        else if (file.CSweepDatapointParameters.Sweeptype == 2.0)
                        {
                            SmithGlobals.FrequencySweep = 2;
                        }
                    }
                }
                catch
                {
                    // The catch takes every exception, shows one fixed message and lets the method
                    // carry on to close the reader.
                    MessageBox.Show(Smith_Chart.Settings.Default.MessageInvalidFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                reader.Close();
            }
            // smc open
            if (CSmithChartFile.Contains(".smc") || CSmithChartFile.Contains(".SMC"))
            {
                // Unlike the XML branch, the lists are cleared before anything is read. Parse
                // errors here are not caught, so an exception leaves the lists partly filled.
                CArrayList.Components.Clear();
                CArrayList.Datapoint.Clear();
                CArrayList.Gain.Clear();
                CArrayList.Noise.Clear();
                CArrayList.Stability.Clear();
                CArrayList.Q.Clear();
                CArrayList.VSWR.Clear();

                BSmithChartFileOpen = true;

                CArrayList.SweepDatapoint.Clear();
                SmithGlobals.FrequencySweep = 0;

                string data = CSmithChartFile.ToString(CultureInfo.CurrentCulture);

                FileInfo dataFile = new FileInfo(data);
                string inData;
                StreamReader objReader = dataFile.OpenText();

                // typ holds the section of the last header line, and every following line is
                // handled by that section's branch. The WIDEBAND, GRAPHICAL OBJECTS and HISTORY
                // codes have no branch, so their lines are ignored.
                int typ = 0;
                // nummerOfDP counts the datapoints created so far and becomes each point's
                // IndexOfDP.
                int nummerOfDP = 0;
                Datapoint tempDP = null;
                Element tempCComp = null;
                Stability tempStabCircle = null;
                Gain tempGainCircle = null;
                Noise tempNoiseCircle = null;

                int startnumber = 0;
                while (objReader.Peek() != -1)
                {
                    inData = objReader.ReadLine();
                    // Headers must match the whole line exactly, so a header with trailing spaces
                    // or in another case does not switch sections.
                    if (inData.CompareTo("[DATAPOINTS]") == 0)
                    {
                        typ = 1;
                    }
                    if (inData.CompareTo("[WIDEBAND]") == 0)
                    {
                        typ = 64;
                    }
                    if (inData.CompareTo("[ELEMENTS]") == 0)
                    {
                        typ = 2;
                    }
                    if (inData.CompareTo("[Q]") == 0)
                    {
                        typ = 4;
                    }
                    if (inData.CompareTo("[VSWR]") == 0)
                    {
                        typ = 8;
                    }
                    if (inData.CompareTo("[STABILITY]") == 0)
                    {
                        typ = 16;
                    }
                    if (inData.CompareTo("[GAIN]") == 0)
                    {
                        typ = 32;
                    }
                    if (inData.CompareTo("[NOISE]") == 0)
                    {
                        typ = 1024;
                    }
                    if (inData.CompareTo("[GRAPHICAL OBJECTS]") == 0)
                    {
                        typ = 4096;
                    }
                    if (inData.CompareTo("[HISTORY]") == 0)
                    {
                        typ = 256;
                    }
                    if (inData.CompareTo("[Z0]") == 0)
                    {
                        typ = 512;
                    }


                    //Datapoints
                    if (typ == 1)
                    {
                        // START is tested before R because "START" contains an R. Its number is
                        // 1-based, so START=3 gives startnumber 2, which marks the third point.
                        if (!inData.Contains("NR"))
                        {
                            if (inData.Contains("START"))
                            {
                                startnumber = Convert.ToInt32(inData.Substring(inData.IndexOf("=",
                                                                        StringComparison.CurrentCulture) + 1), CultureInfo.CurrentCulture) - 1;
                            }
                            else if (inData.Contains("R"))
                            {
                                // An R line starts a new point, and the value is the text after
                                // the first comma. StartDatapoint is 1 only for the point whose
                                // index equals startnumber.
                                tempDP = new Datapoint
                                {
                                    R = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo),
                                    IndexOfDP = nummerOfDP,
                                    StartDatapoint = startnumber == nummerOfDP ? 1 : 0,
                                    IsRealDP = 1
                                };
                                nummerOfDP++;
                            }
                            else if (inData.Contains("X"))
                            {
                                // X and F lines fill in the most recent point, so an R line must
                                // come before them. The point joins the list only on its F line.
                                tempDP.X = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                            }
                            else if (inData.Contains("F"))
                            {
                                tempDP.Frequency = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);

                                CArrayList.Datapoint.Add(tempDP);
                            }
                        }
                    }
                    //  VSWR
                    if (typ == 8)
                    {
                        if (inData.Contains("VSWR="))
                        {
                            // VSWR and Q values are kept as trimmed strings from the second comma
                            // field.
                            string[] split = inData.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            CArrayList.VSWR.Add(split[1].Trim());
                        }
                    }
                    // Q
                    if (typ == 4)
                    {
                        if (inData.Contains("Q="))
                        {
                            string[] split = inData.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            CArrayList.Q.Add(split[1].Trim());
                        }
                    }
                    // Stability
                    if (typ == 16)
                    {
                        // A stability circle starts at its TYP= line, collects the following
                        // fields and is added on its S22IM line. Values are narrowed to float, and
                        // the tests are independent ifs, so one line can set more than one field.
                        string[] split = inData.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (inData.Contains("TYP="))
                        {
                            tempStabCircle = new Stability();
                            if (split[1].Contains("INPUT"))
                            {
                                tempStabCircle.Typ = 1;
                            }
                            else if (split[1].Contains("OUTPUT"))
                            {
                                tempStabCircle.Typ = 2;
                            }
                        }
                        if (inData.Contains("STABLE="))
                        {
                            if (split[1].Contains("OUTSIDE"))
                            {
                                tempStabCircle.Stable = 2;
                            }
                            else if (split[1].Contains("INSIDE"))
                            {
                                tempStabCircle.Stable = 1;
                            }
                        }
                        if (inData.Contains("K="))
                        {
                            tempStabCircle.K = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        if (inData.Contains("S11RE"))
                        {
                            tempStabCircle.S11Re = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        if (inData.Contains("S11IM"))
                        {
                            tempStabCircle.S11Im = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        if (inData.Contains("S12RE"))
                        {
                            tempStabCircle.S12RE = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        if (inData.Contains("S12IM"))
                        {
                            tempStabCircle.S12IM = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        if (inData.Contains("S21RE"))
                        {
                            tempStabCircle.S21RE = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        if (inData.Contains("S21IM"))
                        {
                            tempStabCircle.S21IM = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        if (inData.Contains("S22RE"))
                        {
                            tempStabCircle.S22RE = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        if (inData.Contains("S22IM"))
                        {
                            tempStabCircle.S22IM = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                            CArrayList.Stability.Add(tempStabCircle);
                        }
                    }
                    // Gain
                    if (typ == 32)
                    {
                        // Gain lines use an else-if chain, so each line sets at most one field.
                        // The circle is added on its S22IM line, with GainType set to 3.
                        string[] split = inData.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (inData.Contains("TYP="))
                        {
                            tempGainCircle = new Gain();
                            if (split[1].Contains("INPUT"))
                            {
                                tempGainCircle.Typ = 1;
                            }
                            else if (split[1].Contains("OUTPUT"))
                            {
                                tempGainCircle.Typ = 2;
                            }
                        }
                        else if (inData.Contains("P="))
                        {
                            tempGainCircle.P = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("G="))
                        {
                            tempGainCircle.Gmax = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("S11RE"))
                        {
                            tempGainCircle.S11re = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("S11IM"))
                        {
                            tempGainCircle.S11im = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("S12RE"))
                        {
                            tempGainCircle.S12re = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("S12IM"))
                        {
                            tempGainCircle.S12im = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("S21RE"))
                        {
                            tempGainCircle.S21re = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("S21IM"))
                        {
                            tempGainCircle.S21im = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("S22RE"))
                        {
                            tempGainCircle.S22re = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                        }
                        else if (inData.Contains("S22IM"))
                        {
                            tempGainCircle.S22im = (float)Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                            tempGainCircle.GainType = 3;
                            CArrayList.Gain.Add(tempGainCircle);
                        }
                    }
                    // Noisecircle
                    if (typ == 1024)
                    {
                        // A noise circle starts at its NFMIN= line and is added on its NF= line.
                        // RNF_MIN= carries two values, for the real and imaginary parts.
                        string[] split = inData.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (inData.Contains("NFMIN="))
                        {
                            tempNoiseCircle = new Noise
                            {
                                NFmin = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo)
                            };
                        }
                        if (inData.Contains("RNF_MIN="))
                        {
                            tempNoiseCircle.RNFminRE = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                            tempNoiseCircle.RNFminIM = Convert.ToDouble(split[2], NumberFormatInfo.InvariantInfo);
                        }
                        // R= is tested on the first two characters rather than by Contains, so
                        // lines such as RNF_MIN= that merely contain R are not taken as Rnoise.
                        if (inData.Length > 2)
                        {
                            if (inData[0].Equals('R'))
                            {
                                if (inData[1].Equals('='))
                                {
                                    tempNoiseCircle.Rnoise = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                                }
                            }
                        }
                        if (inData.Contains("NF="))
                        {
                            tempNoiseCircle.NF = Convert.ToDouble(split[1], NumberFormatInfo.InvariantInfo);
                            CArrayList.Noise.Add(tempNoiseCircle);
                        }
                    }
                    if (typ == 512)
                    {
                        if (inData.Contains("Z0"))
                        {
                            // The "[Z0]" header itself contains "Z0", so the line right after the
                            // header is read here and its text after '=' becomes Element.Z0. For
                            // example, "Z0=50" gives 50.
                            inData = objReader.ReadLine();
                            Element.Z0 = Convert.ToDouble(inData.Substring(inData.IndexOf("=", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                        }
                    }

                    //Components
                    if (typ == 2)
                    {
                        if (!inData.Contains("NR"))
                        {
                            // A TYP line starts a new element. The type tests are independent ifs,
                            // so when a line holds more than one token the last match in this
                            // order wins. For example, a line with both CS and TR ends with 20.
                            if (inData.Contains("TYP"))
                            {
                                tempCComp = new Element();
                                if (inData.Contains("CS"))
                                {
                                    tempCComp.Typ = 2;
                                }
                                if (inData.Contains("LS"))
                                {
                                    tempCComp.Typ = 8;
                                }
                                if (inData.Contains("RS"))
                                {
                                    tempCComp.Typ = 6;
                                }
                                if (inData.Contains("IS"))
                                {
                                    tempCComp.Typ = 4;
                                }
                                if (inData.Contains("CP"))
                                {
                                    tempCComp.Typ = 3;
                                }
                                if (inData.Contains("LPS"))
                                {
                                    tempCComp.Typ = 30;
                                }
                                if (inData.Contains("LPO"))
                                {
                                    tempCComp.Typ = 9;
                                }
                                if (inData.Contains("RP"))
                                {
                                    tempCComp.Typ = 7;
                                }
                                if (inData.Contains("IP"))
                                {
                                    tempCComp.Typ = 5;
                                }
                                if (inData.Contains("TR"))
                                {
                                    tempCComp.Typ = 20;
                                }
                                if (inData.Contains("RLC SERIES"))
                                {
                                    tempCComp.Typ = 12;
                                }
                                if (inData.Contains("RLC PARALLEL"))
                                {
                                    tempCComp.Typ = 13;
                                }
                            }
                            else if (inData.Contains("VAL"))
                            {
                                tempCComp.Value = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                            }
                            else if (!inData.Contains("RLC_RESISTOR") && !inData.Contains("RLC_INDUCTIVITY")
                                     && !inData.Contains("RLC_CAPACITY"))
                            {
                                if (inData.Contains("IMP"))
                                {
                                    tempCComp.LineImp = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                                }
                                else if (inData.Contains("ER"))
                                {
                                    tempCComp.Er = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                                }
                                else if (inData.Contains("RBEGIN"))
                                {
                                    tempCComp.Rbegin = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                                }
                                else if (inData.Contains("XBEGIN"))
                                {
                                    tempCComp.Xbegin = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                                }
                                else if (inData.Contains("REND"))
                                {
                                    tempCComp.Rend = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                                }
                                else if (inData.Contains("XEND"))
                                {
                                    // XEND completes an element, which is added to the list. A
                                    // synthetic datapoint (IsRealDP 0) is added at the element's
                                    // end R and X, using the frequency of the last datapoint read
                                    // and the current count as its index, so a datapoint must come
                                    // before any element.
                                    tempCComp.Xend = Convert.ToDouble(inData.Substring(inData.IndexOf(",", StringComparison.CurrentCulture) + 1), NumberFormatInfo.InvariantInfo);
                                    CArrayList.Components.Add(tempCComp);

                                    // Insert datapoints for components added
                                    Datapoint help = new Datapoint
                                    {
                                        IsRealDP = 0,
                                        R = tempCComp.Rend,
                                        X = tempCComp.Xend,
                                        Frequency = tempDP.Frequency,
                                        IndexOfDP = CArrayList.Datapoint.Count
                                    };

                                    CArrayList.Datapoint.Add(help);
                                }
                            }
                        }
                    }
                }
            }
            return 0;

        }
    }
}
