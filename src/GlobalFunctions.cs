/*
 * Static helpers for the chart program. CheckLicence reads a key file, sets
 * SmithGlobals.DemoVersion, and keeps three text lines that GetLicenceText returns. CheckKomma and
 * CheckValue check number input and show message boxes on failure. The lookup methods search the
 * shared CArrayList.Datapoint list. Three calculations push an impedance through the shared
 * Components list in order. RecalculateCircuit writes begin and end values onto each element and
 * overwrites datapoints from the first IsRealDP == 0 point onward. The two sweeps instead refill
 * SweepDatapoint with the final impedance per input datapoint or per frequency. All three read the
 * start impedance and frequency through FindStartDatapoint.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using static SmithChart.CArrayList;

namespace SmithChart
{
    internal static class GlobalFunctions
    {
        /// <summary>
        /// Filled by CheckLicence with the first three non-empty key-file lines. They stay null
        /// until CheckLicence runs and are reset to empty strings at its start.
        /// </summary>
        private static string szLizenzZeile1;
        private static string szLizenzZeile2;
        private static string szLizenzZeile3;

        /// <summary>
        /// Returns the three stored lines in order as a new ArrayList. The entries are null if
        /// CheckLicence has not run yet, and empty strings if the key file was missing or had zero
        /// length.
        /// </summary>
        public static ArrayList GetLicenceText()
        {
            var arrayList = new ArrayList { szLizenzZeile1, szLizenzZeile2, szLizenzZeile3 };
            return arrayList;
        }


        /// <summary>
        /// Parses with the invariant culture, so only '.' can be a decimal separator; whether
        /// signs, exponents or group separators are accepted depends on style. Example: "1.5"
        /// returns true with value 1.5. "1,5" with NumberStyles.Float fails and shows
        /// MessageOnlyNumbersAreAllowed.
        /// </summary>
        public static bool CheckKomma(string s, out double value, NumberStyles style)
        {
            if (double.TryParse(s, style, NumberFormatInfo.InvariantInfo, out value))
                return true;

            // A comma gets its own message because it cannot act as the invariant decimal
            // separator. Any other rejected text gets MessageCharacterNotAllowed.
            if (s.Contains(","))
                MessageBox.Show(Smith_Chart.Settings.Default.MessageOnlyNumbersAreAllowed, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
                MessageBox.Show(Smith_Chart.Settings.Default.MessageCharacterNotAllowed, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);

            // When parsing fails, value is left at 0, which is what TryParse sets.
            return false;
        }
        /// <summary>
        /// Sets SmithGlobals.DemoVersion to true when the file is absent or has zero length.
        /// Otherwise it decides at the end of the fourth line: false if the digit string built from
        /// that line equals the numbers derived from the first three lines, true if not. If the
        /// file has fewer than four line ends, DemoVersion is not assigned here and keeps its
        /// previous value.
        /// </summary>
        public static void CheckLicence()
        {
            //first clear every Licencetext
            szLizenzZeile1 = "";
            szLizenzZeile2 = "";
            szLizenzZeile3 = "";

            // A relative path, so the file is looked up in the process's current working
            // directory.
            var licencefile = ".//smith.key";
            // Added to each of the first three lines' byte sums before the remainders are taken.
            var ModifyValue = 759;
            //first 6 mods can be modified to new mods for a new licence
            var mods1 = new[] { 1, 1, 1, 1, 1, 1 };
            // Each array holds one modulus per derived number: six for the first line, seven for
            // the second, eight for the third. The lengths must be at least MaxMod1, MaxMod2 and
            // MaxMod3, which the loops below use as bounds.
            var mods2 = new[] { 1, 1, 1, 1, 1, 1, 1 };
            //7 can be modified to get a new r value for a new licence
            var mods3 = new[] { 1, 1, 1, 1, 1, 1, 1, 1 };
            // Holds the byte just read, cast to char.
            char r;
            // Character_n collects the numbers derived from lines one to three as decimal text.
            // Char_n_String collects the decimal codes of the bytes read once j has reached 4.
            // Both start null, and string concatenation treats null as empty.
            string Character_n = null;
            string Char_n_String = null;
            // Running sum of the current line's bytes. It is reset after each of the first three
            // lines.
            var K_Cast = 0;
            // One-based number of the current line. It advances on every '\n', so blank lines
            // count as lines.
            Int16 j = 1;
            Int16 i;
            // Loop bounds for the three reductions. They decide how many numbers each of the first
            // three lines contributes to Character_n.
            Int16 MaxMod1 = 6;
            Int16 MaxMod2 = 7;
            Int16 MaxMod3 = 8;
            long divResult;

            // Licence File check
            var fi = new FileInfo(licencefile);
            // With no key file, nothing is read and the program runs as demo.
            if (!fi.Exists)
            {
                SmithGlobals.DemoVersion = true;
                return;
            }


            // File length in bytes. A zero length also means demo mode, before any byte is read.
            var intSize = fi.Length;  // byte size of file
            FileStream fs = new FileStream(licencefile, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (intSize == 0)
            {
                SmithGlobals.DemoVersion = true;
                return;
            }

            // Any start value other than 65535 enters the loop. ReadByte returns -1 at the end of
            // the file, and casting -1 to char gives 65535, which ends the loop after that pass.
            r = '0';
            while (r != 65535)
            {
                // Each byte becomes one char, so a character stored as several bytes is handled as
                // several separate chars.
                r = (char)fs.ReadByte();
                switch (r)
                {
                    // Line-end bytes leave the switch and reach the evaluation below. Every other
                    // byte is handled in the default branch, which continues straight to the next
                    // read.
                    case '\n':
                    case '\r':
                        break;
                    default:
                        {
                            // Bytes of the first three lines are both summed and appended to the
                            // matching stored text line.
                            if (j < 4)
                            {
                                // Casting to SByte makes bytes above 127 count as negative in the
                                // default unchecked context. For example, byte 200 adds -56 to the
                                // sum.
                                K_Cast += (SByte)r;
                                switch (j)
                                {
                                    case 1:
                                        szLizenzZeile1 += r;
                                        continue;
                                    case 2:
                                        szLizenzZeile2 += r;
                                        continue;
                                    case 3:
                                        szLizenzZeile3 += r;
                                        continue;
                                }
                                continue;
                            }
                            // From the fourth line on, each byte is appended as its decimal code.
                            // For example, '7' (code 55) appends "55", so the fourth line is
                            // compared as a string of digits.
                            Char_n_String += Convert.ToInt32(r, NumberFormatInfo.InvariantInfo);
                            continue;
                        }
                }
                //Hier wird ausgewertet
                if (r != '\n')
                    continue;
                // Only '\n' reaches this point, because '\r' is skipped just above. So "\r\n" and
                // "\n" endings both count as a single line end.
                switch (j)
                {
                    // The line's sum plus ModifyValue is reduced modulo each entry of the array.
                    // Each remainder is doubled while below 33 and halved (integer division) while
                    // above 126, which brings it into 33..126, and is then appended as decimal
                    // text. Examples: a remainder of 5 gives 10, 20, 40 and appends "40"; a
                    // remainder of 300 gives 150, 75 and appends "75".
                    case 1:
                        K_Cast += ModifyValue;
                        for (i = 0; i < MaxMod1; i++)
                        {
                            Math.DivRem(K_Cast, mods1[i], out divResult);
                            // A zero remainder would never leave the doubling loop below, so it is
                            // replaced by 33 first.
                            if (divResult == 0)
                                divResult = 33;
                            while (divResult < 33)
                                divResult *= 2;

                            while (divResult > 126)
                                divResult /= 2;
                            Character_n += divResult;
                        }
                        // Reset so the next line's sum starts from zero.
                        K_Cast = 0;
                        break;
                    // Same reduction as for the first line, but with the seven moduli of mods2, so
                    // this line adds seven numbers.
                    case 2:
                        K_Cast += ModifyValue;
                        for (i = 0; i < MaxMod2; i++)
                        {
                            Math.DivRem(K_Cast, mods2[i], out divResult);
                            if (divResult == 0)
                                divResult = 33;

                            while (divResult < 33)
                                divResult *= 2;

                            while (divResult > 126)
                                divResult /= 2;
                            Character_n += divResult;
                        }
                        K_Cast = 0;
                        break;
                    // Same reduction again with the eight moduli of mods3, which makes 21 derived
                    // numbers in all.
                    case 3:
                        K_Cast += ModifyValue;
                        for (i = 0; i < MaxMod3; i++)
                        {
                            Math.DivRem(K_Cast, mods3[i], out divResult);
                            if (divResult == 0)
                                divResult = 33;

                            while (divResult < 33)
                                divResult *= 2;

                            while (divResult > 126)
                                divResult /= 2;
                            Character_n += divResult;
                        }
                        K_Cast = 0;
                        break;
                    // At the end of the fourth line, the digit string from its bytes must match
                    // the concatenated derived numbers exactly. Lines after the fourth are read
                    // but match no case.
                    case 4:
                        if (string.Compare(Character_n, Char_n_String, StringComparison.CurrentCulture) == 0)
                        {
                            SmithGlobals.DemoVersion = false;
                        }
                        else
                        {
                            SmithGlobals.DemoVersion = true;
                        }
                        break;
                }
                // Advances on every '\n', including the fourth and later line ends.
                j++;
            }
            fs.Close();
        }
        /// <summary>
        /// Returns the entry at the list position that FindStartDatapointNumber reports. This
        /// relies on IndexOfDP matching the point's position in CArrayList.Datapoint. With no
        /// flagged point it falls back to position 0, which throws on an empty list.
        /// </summary>
        public static Datapoint FindStartDatapoint()
        {
            var dp = new Datapoint();
            var iIndex = FindStartDatapointNumber();
            dp = (Datapoint)CArrayList.Datapoint[iIndex];

            return dp;
        }

        /// <summary>
        /// Scans the whole list and keeps the last point with IsRealDP == 0. If there is none, a
        /// new default Datapoint is returned rather than null.
        /// </summary>
        public static Datapoint FindLastTP()
        {
            var dp = new Datapoint();
            foreach (Datapoint datapoint in CArrayList.Datapoint)
            {
                if (datapoint.IsRealDP == 0)
                {
                    dp = datapoint;
                }
            }
            return dp;
        }
        /// <summary>
        /// Returns the IndexOfDP of the last point flagged with StartDatapoint == 1. It returns 0
        /// when no point is flagged, so a missing flag cannot be told apart from a start point at
        /// index 0.
        /// </summary>
        public static int FindStartDatapointNumber()
        {
            var iReturn = 0;
            foreach (Datapoint datapoint in CArrayList.Datapoint)
            {
                if (datapoint.StartDatapoint == 1)
                    iReturn = datapoint.IndexOfDP;
            }

            return iReturn;
        }

        /// <summary>
        /// Checks tb.Text, and uses text as the value to restore. On failure it shows a message,
        /// puts focus back on tb and resets tb.Text to text. On success nothing changes, and the
        /// parsed number is not kept.
        /// </summary>
        public static void CheckValue(string text, TextBox tb)
        {
            double value;
            // Only a leading sign and a decimal point are allowed. There is no leading or trailing
            // whitespace, no group separator and no exponent, so " 5" and "1e3" both fail.
            const NumberStyles style = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
            var cult = CultureInfo.CurrentUICulture;
            // Parsing uses the number format of the de-CH specific culture, whatever the user's
            // own culture is.
            cult = CultureInfo.CreateSpecificCulture("de-CH");
            // Convert.ToString on a string returns that string, so the value parsed is tb.Text
            // itself; the text parameter is only used for restoring.
            if (!double.TryParse(Convert.ToString(tb.Text, NumberFormatInfo.InvariantInfo).ToString(CultureInfo.CurrentCulture), style, cult, out value))
            {
                MessageBox.Show(Smith_Chart.Settings.Default.MessageCharacterNotAllowed, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                tb.Focus();
                tb.Text = text;
            }
        }

        /// <summary>
        /// Returns the list position of the first point with IsRealDP == 0, or -1 if there is none.
        /// RecalculateCircuit starts overwriting datapoints at this position.
        /// </summary>
        public static int FindFirstTP()
        {
            for (var i = 0; i < CArrayList.Datapoint.Count; i++)
            {
                if (((Datapoint)CArrayList.Datapoint[i]).IsRealDP == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Starts from the start datapoint's R and X and pushes them through Components in list
        /// order. For each handled Typ, it stores the incoming pair in Rbegin and Xbegin and the
        /// result in Rend and Xend, then passes the result on to the next component. It also
        /// replaces the datapoint at DataPointNumber with one carrying the new R and X. From the
        /// position FindFirstTP returns, there must be one datapoint per handled component.
        /// </summary>
        public static void RecalculateCircuit(int iStartElement)
        {
            CComplex tmp;
            var CZ = new CComplex();
            var CN = new CComplex();

            var dp = new Datapoint();
            float Lcomponent, Cparallel, Rcomponent;
            int i;
            var iElement = 0;
            var dpi = 0;
            // Every frequency-dependent term below uses this start point's frequency, so the whole
            // chain is evaluated at a single frequency.
            dp = FindStartDatapoint();
            double w1;
            // The running pair: each branch reads newR and newX as its input and overwrites them
            // with its output.
            var newR = dp.R;
            var newX = dp.X;
            // List position of the datapoint that receives the current component's result. It
            // starts at the first IsRealDP == 0 point and advances by one per handled component.
            var DataPointNumber = FindFirstTP();
            var Tmp_Component = new Element();

            //Recalculate Elements with new imp. values
            for (i = 0; i < Components.Count; i++)
            {
                var Tmp_Component_old = (Element)Components[i];
                var Tmp_Datapoint_old = (Datapoint)CArrayList.Datapoint[dpi];
                // Lcomponent = 2πf·LValueRLC − 1/(2πf·CValueRLC), narrowed to float. Example at f
                // = 1e6 with LValueRLC 1e-6 and CValueRLC 1e-9: 6.283 − 159.15 ≈ −152.87.
                if (Tmp_Component_old.Typ == 12)
                {
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;
                    Lcomponent = (float)(2 * Math.PI * dp.Frequency *
                                          Tmp_Component_old.LValueRLC -
                                         1 / (2 * Math.PI * dp.Frequency *
                                              Tmp_Component_old.CValueRLC));
                    CZ.x = 1;
                    CZ.y = 0;
                    CN.x = Tmp_Component_old.RValueRLC;
                    CN.y = Lcomponent;
                    // CDiv of (1, 0) by (RValueRLC, Lcomponent). CN is reused for the incoming
                    // pair right after, so this call must come first.
                    var z_rl = CComplex.CDiv(CZ, CN);
                    CN.x = newR;
                    CN.y = newX;
                    tmp = CComplex.CDiv(CZ, CN);
                    var a = CComplex.CAdd(tmp, z_rl);
                    // The sum of the two CDiv results is passed through CDiv with (1, 0) again.
                    // Its x and y become Rend and Xend.
                    tmp = CComplex.CDiv(CZ, a);
                    Tmp_Component_old.Rend = tmp.x;
                    Tmp_Component_old.Xend = tmp.y;
                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    // Removing and then inserting at the same position keeps the list length and
                    // order. Only the entry at DataPointNumber changes.
                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    // The three counters move together, so the next handled component writes to
                    // the following list entry.
                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
                // Rcomponent = 1/RValueRLC and Cparallel = 2πf·CValueRLC − 1/(2πf·LValueRLC), both
                // as float. Example at f = 1e6 with CValueRLC 1e-9 and LValueRLC 1e-6: 0.006283 −
                // 0.15915 ≈ −0.15287.
                if (Tmp_Component_old.Typ == 13)
                {
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;
                    Rcomponent = (float)(1 / Tmp_Component_old.RValueRLC);
                    Cparallel = (float)(2 * Math.PI * dp.Frequency *
                                         Tmp_Component_old.CValueRLC -
                                        1 / (2 * Math.PI * dp.Frequency *
                                             Tmp_Component_old.LValueRLC));
                    CZ.x = 1;
                    CZ.y = 0;
                    CN.x = Rcomponent;
                    CN.y = Cparallel;
                    // CZ still holds (1, 0) at this point. It is then overwritten with the
                    // incoming pair, so this CDiv has to run before that.
                    var z_rc = CComplex.CDiv(CZ, CN);
                    CZ.x = newR;
                    CZ.y = newX;
                    // Unlike Typ 12, the incoming pair is added directly to z_rc without a CDiv of
                    // its own.
                    var z_ges = CComplex.CAdd(CZ, z_rc);
                    Tmp_Component_old.Rend = z_ges.x;
                    Tmp_Component_old.Xend = z_ges.y;
                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
                // Adds w1 = −1/(2πf·Value) to X and leaves R unchanged. Example at f = 1e6 with
                // Value 1e-9: w1 ≈ −159.15, so X = 0 becomes −159.15. A Value of 0 makes w1 an
                // infinity in double arithmetic.
                if (Tmp_Component_old.Typ == 2)
                {
                    w1 = -1 / (2 * Math.PI * dp.Frequency * Tmp_Component_old.Value);
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;
                    Tmp_Component_old.Rend = newR;
                    Tmp_Component_old.Xend = newX + w1;
                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    // The result is copied from Tmp_Component, which is fetched by iElement, into
                    // the datapoint that replaces the list entry.
                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
                // Adds w1 = 2πf·Value to X. Example at f = 1e6 with Value 1e-6: w1 ≈ 6.283.
                if (Tmp_Component_old.Typ == 4)
                {
                    w1 = 2 * Math.PI * dp.Frequency * Tmp_Component_old.Value;
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;
                    Tmp_Component_old.Rend = newR;
                    Tmp_Component_old.Xend = newX + w1;
                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
                // Adds Value to R and leaves X unchanged; frequency plays no part here. Example: R
                // 50 with Value 10 gives 60.
                if (Tmp_Component_old.Typ == 6)
                {
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;
                    Tmp_Component_old.Rend = newR + Tmp_Component_old.Value;
                    Tmp_Component_old.Xend = newX;
                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
                // An Alpha of exactly 0.0 takes a closed form. Any other Alpha samples the lossy
                // expression and also redraws SmithGlobals.Path.
                if (Tmp_Component_old.Typ == 8)
                {
                    // Value enters only as the angle θ = 2π·Value. Example with LineImp 50, Rbegin
                    // 100, Xbegin 0 and Value 0.25: cos θ ≈ 0 and sin θ = 1, so Nenner = 10000 and
                    // Rend = 100·2500/10000 = 25. With Value 0.5, Nenner reduces to LineImp² and
                    // the input comes back unchanged.
                    if (Tmp_Component_old.Alpha == 0.0)
                    {
                        Tmp_Component_old.Rbegin = newR;
                        Tmp_Component_old.Xbegin = newX;
                        //Input
                        var Nenner = Tmp_Component_old.Rbegin * Tmp_Component_old.Rbegin +
                                     Tmp_Component_old.Xbegin * Tmp_Component_old.Xbegin -
                                     2 * Tmp_Component_old.Xbegin * Tmp_Component_old.LineImp *
                                     Math.Sin(2 * Math.PI * Tmp_Component_old.Value) *
                                     Math.Cos(2 * Math.PI * Tmp_Component_old.Value) -
                                     (Tmp_Component_old.Xbegin * Tmp_Component_old.Xbegin +
                                Tmp_Component_old.Rbegin * Tmp_Component_old.Rbegin -
                                      Tmp_Component_old.LineImp * Tmp_Component_old.LineImp) *
                                     Math.Cos(2 * Math.PI * Tmp_Component_old.Value) *
                                     Math.Cos(2 * Math.PI * Tmp_Component_old.Value);

                        //output
                        Tmp_Component_old.Rend = Tmp_Component_old.Rbegin * Tmp_Component_old.LineImp *
                                                  Tmp_Component_old.LineImp / Nenner;
                        // Xend uses the same Nenner. At Value 0.25 its numerator reduces to
                        // −Xbegin·LineImp². Example with Rbegin 100, Xbegin 20 and LineImp 50:
                        // Nenner = 10400, Rend ≈ 24.04 and Xend = −50000/10400 ≈ −4.81.
                        Tmp_Component_old.Xend = Tmp_Component_old.LineImp * (2 * Tmp_Component_old.Xbegin *
                                                                               Tmp_Component_old.LineImp *
                                                                               Math.Cos(2 * Math.PI *
                                                                                        Tmp_Component_old.Value) *
                                                                               Math.Cos(2 * Math.PI *
                                                                                        Tmp_Component_old.Value) -
                                                                               (Tmp_Component_old.Xbegin *
                                                                                Tmp_Component_old.Xbegin +
                                                                                Tmp_Component_old.Rbegin *
                                                                                Tmp_Component_old.Rbegin -
                                                                                Tmp_Component_old.LineImp *
                                                                                Tmp_Component_old.LineImp) *
                                                                               Math.Sin(2 * Math.PI *
                                                                                        Tmp_Component_old.Value) *
                                                                               Math.Cos(2 * Math.PI *
                                                                                        Tmp_Component_old.Value) -
                                                                               Tmp_Component_old.Xbegin *
                                                                               Tmp_Component_old.LineImp) / Nenner;
                        newR = Tmp_Component_old.Rend;
                        newX = Tmp_Component_old.Xend;

                        var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                        Tmp_Component = (Element)Components[iElement];
                        Tmp_Datapoint_old = dataPoint;
                        var NewRektDatapoint = new Datapoint();
                        NewRektDatapoint = Tmp_Datapoint_old;
                        NewRektDatapoint.R = Tmp_Component.Rend;
                        NewRektDatapoint.X = Tmp_Component.Xend;

                        CArrayList.Datapoint.RemoveAt(DataPointNumber);
                        CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                        dpi = dpi + 1;
                        iElement = iElement + 1;
                        DataPointNumber++;
                    }
                    else
                    {
                        // Copies the line data into ActualPart. It then samples the impedance
                        // along the line, draws those samples into SmithGlobals.Path, and takes
                        // the end value from the last sample.
                        Tmp_Component_old.Rbegin = newR;
                        Tmp_Component_old.Xbegin = newX;

                        ActualPart.Er = Tmp_Component_old.Er;
                        ActualPart.LineImp = Tmp_Component_old.LineImp;
                        ActualPart.Alpha = Tmp_Component_old.Alpha;
                        ActualPart.LambdaMax = Tmp_Component_old.Lambda;
                        double rekt_r = 0;
                        double rekt_x = 0;
                        double rekt_r1 = 0;
                        double rekt_x1 = 0;
                        var dp1 = new Datapoint();
                        dp1 = FindStartDatapoint();
                        // Loop1 is set to 0 just before the test below, so the Attenuation list is
                        // rebuilt on every pass through this branch.
                        SmithGlobals.Loop1 = 0;

                        var alpha = ActualPart.Alpha;

                        // The constant is divided by the start point's frequency, so 1e9 gives
                        // 0.2998. alpha1 scales Alpha by that value over √Er and divides by 8.686.
                        // The result is the real part of the tanh argument per unit of i1.
                        var lambda = 2.998E8 / dp1.Frequency;
                        var alpha1 = alpha * lambda / Math.Sqrt(ActualPart.Er) / 8.686;
                        var CZin = new CComplex(Tmp_Component_old.Rbegin, Tmp_Component_old.Xbegin);
                        var CZ0 = new CComplex(ActualPart.LineImp, 0);
                        CComplex CZe;
                        double i1 = 0;

                        // Samples i1 from 0 up to LambdaMax in steps of 0.002777777777 (about
                        // 1/360), so a LambdaMax of 0.25 gives about 91 samples. If LambdaMax is
                        // negative there are no samples, rekt_r and rekt_x stay 0, and Rend and
                        // Xend become 0.
                        if (SmithGlobals.Loop1 == 0)
                        {
                            Attenuation.Clear();
                            while (i1 <= ActualPart.LambdaMax)
                            {
                                var CNLine = new CComplex(alpha1 * i1, 2 * Math.PI * i1);
                                // Each sample is CZ0·(CZin + CZ0·tanh γ)/(CZ0 + CZin·tanh γ), with
                                // γ = (alpha1·i1, 2π·i1) as a CComplex.
                                CZe = CZ0 * ((CZin + CZ0 * CComplex.Tanh(CNLine)) /
                                             (CZ0 + CZin * CComplex.Tanh(CNLine)));
                                rekt_r = CComplex.real(CZe);
                                rekt_x = CComplex.imaginary(CZe);
                                // Both parts are divided by Element.Z0 before going to SmithMath.U
                                // and V. The results are scaled by RadiusSmithChart, and the
                                // second coordinate is negated. The pair is stored with K = i1.
                                rekt_r1 = SmithGlobals.RadiusSmithChart * SmithMath.U(rekt_r / Element.Z0,
                                               rekt_x / Element.Z0);
                                rekt_x1 = -(SmithGlobals.RadiusSmithChart *
                                            SmithMath.V(rekt_r / Element.Z0, rekt_x / Element.Z0));
                                var Ds1 = new Dataset();
                                Ds1.X1 = rekt_r1;
                                Ds1.Y1 = rekt_x1;
                                Ds1.K = i1;
                                Attenuation.Add(Ds1);
                                i1 = i1 + 0.002777777777;
                            }
                            SmithGlobals.Loop1 = 1;
                        }
                        SmithGlobals.Loop1 = 1;
                        // The path is cleared and rebuilt from the samples. The first sample only
                        // sets OldX and OldY as Loop3 goes from 0 to 1; each later sample adds a
                        // segment from the previous point, so n samples give n − 1 segments.
                        SmithGlobals.Path.Reset();
                        var j1 = 0;
                        SmithGlobals.Loop3 = 0;

                        while (j1 < Attenuation.Count)
                        {
                            var Ds1 = (Dataset)Attenuation[j1];
                            j1++;
                            if (SmithGlobals.Loop3 == 1)
                            {
                                // Coordinates are rounded to whole units by Convert.ToInt32, which
                                // rounds halves to the even neighbour.
                                SmithGlobals.Path.AddLine(SmithGlobals.OldX, SmithGlobals.OldY,
                                    Convert.ToInt32(Ds1.X1, NumberFormatInfo.InvariantInfo), Convert.ToInt32(Ds1.Y1));
                                SmithGlobals.OldX = Convert.ToInt32(Ds1.X1, NumberFormatInfo.InvariantInfo);
                                SmithGlobals.OldY = Convert.ToInt32(Ds1.Y1, NumberFormatInfo.InvariantInfo);
                            }
                            else
                            {
                                SmithGlobals.OldX = Convert.ToInt32(Ds1.X1, NumberFormatInfo.InvariantInfo);
                                SmithGlobals.OldY = Convert.ToInt32(Ds1.Y1, NumberFormatInfo.InvariantInfo);
                                SmithGlobals.Loop3++;
                            }
                        }
                        SmithGlobals.Loop2 = 1;
                        // The end impedance is the last sample's, taken at the largest step not
                        // above LambdaMax rather than at LambdaMax exactly.
                        Tmp_Component_old.Rend = rekt_r;
                        Tmp_Component_old.Xend = rekt_x;

                        newR = Tmp_Component_old.Rend;
                        newX = Tmp_Component_old.Xend;

                        var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                        Tmp_Component = (Element)Components[iElement];
                        Tmp_Datapoint_old = dataPoint;
                        var NewRektDatapoint = new Datapoint();
                        NewRektDatapoint = Tmp_Datapoint_old;
                        NewRektDatapoint.R = Tmp_Component.Rend;
                        NewRektDatapoint.X = Tmp_Component.Xend;

                        CArrayList.Datapoint.RemoveAt(DataPointNumber);
                        CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);
                        dpi = dpi + 1;
                        iElement = iElement + 1;
                        DataPointNumber++;
                    }
                }
                // g comes from G_ of the incoming pair. b is B_ plus 1/−w1, which equals
                // 2πf·Value; for example, Value 1e-9 at f = 1e6 adds about 0.006283. R_ and X_
                // then turn (g, b) into Rend and Xend. B_ receives R and X narrowed to float,
                // while G_ receives them as double.
                if (Tmp_Component_old.Typ == 3)
                {
                    w1 = -1 / (2 * Math.PI * dp.Frequency * Tmp_Component_old.Value);
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;

                    double g = SmithMath.G_(Tmp_Component_old.Rbegin, Tmp_Component_old.Xbegin);
                    double b = SmithMath.B_((float)Tmp_Component_old.Rbegin, (float)Tmp_Component_old.Xbegin) +
                               1 / -w1;
                    Tmp_Component_old.Rend = SmithMath.R_(g, b);
                    Tmp_Component_old.Xend = SmithMath.X_(g, b);

                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
                // Typ 9 adds tan(2π·Value)/LineImp to b, and Typ 30 subtracts
                // 1/(LineImp·tan(2π·Value)). Example with Value 0.125 and LineImp 50: tan = 1, so
                // b changes by +0.02 or −0.02. Near Value 0.25 the tangent becomes very large.
                if (Tmp_Component_old.Typ == 30 || Tmp_Component_old.Typ == 9)
                {
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;
                    double g = SmithMath.G_(Tmp_Component_old.Rbegin, Tmp_Component_old.Xbegin);

                    double b;
                    if (Tmp_Component_old.Typ == 9)
                    {
                        b = SmithMath.B_((float)Tmp_Component_old.Rbegin, (float)Tmp_Component_old.Xbegin) +
                            1 / (Tmp_Component_old.LineImp / Math.Tan(2 * Math.PI * Tmp_Component_old.Value));
                    }
                    else
                    {
                        // In this term Math.PI is narrowed to float before the tangent is taken.
                        b = SmithMath.B_((float)Tmp_Component_old.Rbegin, (float)Tmp_Component_old.Xbegin) -
                            1 / (Tmp_Component_old.LineImp *
                                 Math.Tan(2.0 * (float)Math.PI * Tmp_Component_old.Value));
                    }
                    Tmp_Component_old.Rend = SmithMath.R_(g, b);
                    Tmp_Component_old.Xend = SmithMath.X_(g, b);

                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi++;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
                // Adds 1/Value to g and leaves b as B_ gives it. Example: Value 100 adds 0.01.
                // Here G_ receives float arguments as well.
                if (Tmp_Component_old.Typ == 7)
                {
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;

                    double g = SmithMath.G_((float)Tmp_Component_old.Rbegin, (float)Tmp_Component_old.Xbegin) + 1 / Tmp_Component_old.Value;
                    double b = SmithMath.B_((float)Tmp_Component_old.Rbegin, (float)Tmp_Component_old.Xbegin);
                    Tmp_Component_old.Rend = SmithMath.R_(g, b);
                    Tmp_Component_old.Xend = SmithMath.X_(g, b);

                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;

                }
                // Same as Typ 3, except that 1/−w1 here equals −1/(2πf·Value). For example, Value
                // 1e-6 at f = 1e6 subtracts about 0.159 from b.
                if (Tmp_Component_old.Typ == 5)
                {
                    w1 = 2 * Math.PI * dp.Frequency * Tmp_Component_old.Value;
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;

                    double g = SmithMath.G_((float)Tmp_Component_old.Rbegin, (float)Tmp_Component_old.Xbegin);
                    double b = SmithMath.B_((float)Tmp_Component_old.Rbegin, (float)Tmp_Component_old.Xbegin) +
                               1 / -w1;
                    Tmp_Component_old.Rend = SmithMath.R_(g, b);
                    Tmp_Component_old.Xend = SmithMath.X_(g, b);


                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
                // pol = 1/Value, and dividing by pol² multiplies both R and X by Value². Example:
                // Value 2 turns R 50, X 10 into R 200, X 40. Frequency plays no part here.
                if (Tmp_Component_old.Typ == 20)
                {
                    double pol = 1 / (Tmp_Component_old.Value);
                    Tmp_Component_old.Rbegin = newR;
                    Tmp_Component_old.Xbegin = newX;

                    Tmp_Component_old.Rend = Tmp_Component_old.Rbegin / (pol * pol);
                    Tmp_Component_old.Xend = Tmp_Component_old.Xbegin / (pol * pol);

                    newR = Tmp_Component_old.Rend;
                    newX = Tmp_Component_old.Xend;

                    var dataPoint = (Datapoint)CArrayList.Datapoint[DataPointNumber];
                    Tmp_Component = (Element)Components[iElement];
                    Tmp_Datapoint_old = dataPoint;
                    var NewRektDatapoint = new Datapoint();
                    NewRektDatapoint = Tmp_Datapoint_old;
                    NewRektDatapoint.R = Tmp_Component.Rend;
                    NewRektDatapoint.X = Tmp_Component.Xend;

                    CArrayList.Datapoint.RemoveAt(DataPointNumber);
                    CArrayList.Datapoint.Insert(DataPointNumber, NewRektDatapoint);

                    dpi = dpi + 1;
                    iElement = iElement + 1;
                    DataPointNumber++;
                }
            }
        }


        /// <summary>
        /// Refills SweepDatapoint with one entry per datapoint whose IsRealDP is 1. The entry is
        /// that point's R and X pushed through every component in order at the point's own
        /// frequency. Only the result after the last component is stored, numbered 0, 1, 2 and so
        /// on through NewDatapointNumber. Components are only read here, never written.
        /// </summary>
        public static void CalculateCircuitDatapointSweep(int iStartElement)
        {
            var NewDatapointNumber = 0;
            double w1;
            Datapoint dp = new Datapoint();
            @SweepDatapoint.Clear();

            //Alle Elemente neu berechnen
            foreach (Datapoint datapoint in CArrayList.Datapoint)
            {
                if (datapoint.IsRealDP == 1)
                {
                    // j counts the components handled for this datapoint. The result is stored
                    // only when j reaches Components.Count, so an empty chain or a component of an
                    // unhandled Typ leaves this datapoint out of SweepDatapoint.
                    int j = 0;
                    // dp carries the running R and X from one component to the next, starting from
                    // this datapoint's values.
                    dp = datapoint.Clone();
                    dp = datapoint.Clone();
                    foreach (Element component in Components)
                    {
                        if (component.Typ == 2)
                        {
                            j++;
                            // Same series term as in RecalculateCircuit, but taken at this
                            // datapoint's own frequency. For example, Value 1e-9 at 2e6 gives
                            // about −79.58.
                            w1 = -1 / (2 * Math.PI * datapoint.Frequency * component.Value);
                            var NewRekt = new Datapoint();
                            NewRekt.R = dp.R;
                            NewRekt.X = dp.X + w1;
                            NewRekt.Frequency = datapoint.Frequency;
                            // Only the last component's result is kept. Intermediate results exist
                            // only in dp.
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }

                        // Adds 2π·f·Value to B_ of the running pair and maps (g, b) back through
                        // R_ and X_. The frequency comes from this datapoint.
                        if (component.Typ == 3)
                        {
                            j = j + 1;
                            w1 = -1 / (2 * Math.PI * datapoint.Frequency * component.Value);
                            var NewRekt = new Datapoint();
                            var g = SmithMath.G_(dp.R, dp.X);
                            var b = SmithMath.B_((float)dp.R, (float)dp.X) + 1 / -w1;
                            NewRekt.R = SmithMath.R_(g, b);
                            NewRekt.X = SmithMath.X_(g, b);
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }

                        // Adds 2π·f·Value to X at this datapoint's frequency.
                        if (component.Typ == 4)
                        {
                            j = j + 1;
                            w1 = 2 * Math.PI * datapoint.Frequency * component.Value;
                            var NewRekt = new Datapoint();
                            NewRekt.R = dp.R;
                            NewRekt.X = dp.X + w1;
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }

                        // Adds −1/(2π·f·Value) to the B_ value before mapping back through R_ and
                        // X_.
                        if (component.Typ == 5)
                        {
                            j = j + 1;
                            w1 = 2 * Math.PI * datapoint.Frequency * component.Value;
                            var NewRekt = new Datapoint();
                            var g = SmithMath.G_(dp.R, dp.X);
                            var b = SmithMath.B_((float)dp.R, (float)dp.X) + 1 / -w1;
                            NewRekt.R = SmithMath.R_(g, b);
                            NewRekt.X = SmithMath.X_(g, b);
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }

                        // Same branch-and-CDiv sequence as RecalculateCircuit's Typ 12. The
                        // reactance is recomputed for this datapoint's frequency and narrowed to
                        // float.
                        if (component.Typ == 12)
                        {
                            j = j + 1;
                            var CZ = new CComplex();
                            var CN = new CComplex();
                            float z_l = (float)(2 * Math.PI * datapoint.Frequency *
                                                 component.LValueRLC -
                                                1 / (2 * Math.PI * datapoint.Frequency *
                                                     component.CValueRLC));
                            CZ.x = 1;
                            CZ.y = 0;
                            CN.x = component.RValueRLC;
                            CN.y = z_l;
                            var z_rl = CComplex.CDiv(CZ, CN);
                            CN.x = dp.R;
                            CN.y = dp.X;
                            var z_ges = CComplex.CAdd(CComplex.CDiv(CZ, CN), z_rl);
                            var z_in = CComplex.CDiv(CZ, z_ges);
                            var NewRekt = new Datapoint();
                            NewRekt.R = z_in.x;
                            NewRekt.X = z_in.y;
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }
                        // CZ starts as (1, 0) for the CDiv and is then reused to hold the running
                        // pair, so the order of these steps matters.
                        if (component.Typ == 13)
                        {
                            j = j + 1;
                            var CZ = new CComplex(1, 0);
                            var CN = new CComplex();
                            var R_comp = (float)(1 / component.RValueRLC);
                            float C_parallel;
                            C_parallel = (float)(2 * Math.PI * datapoint.Frequency * component.CValueRLC -
                                                 1 / (2 * Math.PI * datapoint.Frequency *
                                                      component.LValueRLC));
                            CN.x = R_comp;
                            CN.y = C_parallel;
                            var z_rc = CComplex.CDiv(CZ, CN);
                            CZ.x = dp.R;
                            CZ.y = dp.X;
                            var z_ges = CComplex.CAdd(CZ, z_rc);
                            var NewRekt = new Datapoint();
                            NewRekt.R = z_ges.x;
                            NewRekt.X = z_ges.y;
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }

                        // Adds Value to R, independent of frequency.
                        if (component.Typ == 6)
                        {
                            j = j + 1;
                            var NewRekt = new Datapoint();
                            NewRekt.R = dp.R + component.Value;
                            NewRekt.X = dp.X;
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }

                        // Adds 1/Value to the G_ value and keeps the B_ value.
                        if (component.Typ == 7)
                        {
                            j = j + 1;
                            var g = SmithMath.G_((float)dp.R, (float)dp.X) + 1 / component.Value;
                            var b = SmithMath.B_((float)dp.R, (float)dp.X);
                            var NewRekt = new Datapoint();
                            NewRekt.R = SmithMath.R_(g, b);
                            NewRekt.X = SmithMath.X_(g, b);
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }

                        // Scales R and X by Value²; for example, Value 0.5 quarters both.
                        if (component.Typ == 20)
                        {
                            j = j + 1;
                            var NewRekt = new Datapoint();
                            var pol = 1 / component.Value;
                            NewRekt.R = dp.R / (pol * pol);
                            NewRekt.X = dp.X / (pol * pol);
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }
                        // Always uses the tanh expression, even when Alpha is 0. The scale comes
                        // from the start datapoint's frequency f0: the angle reduces to
                        // 2π·Lambda·f/f0, and the real part is Alpha/8.686·√(f/f0)·lambda_eff.
                        // Example: Lambda 0.25 at f = 2·f0 gives an angle of π.
                        if (component.Typ == 8)
                        {
                            double r1 = 0;
                            double x2 = 0;
                            j = j + 1;
                            var NewRekt = new Datapoint();
                            // NewRekt only supplies f0 here. The computed result goes into
                            // NewRekt2.
                            NewRekt = FindStartDatapoint();
                            var CZin2 = new CComplex(dp.R, dp.X);
                            var lambda1 = component.Lambda;
                            var alpha1 = component.Alpha;
                            var lambda = 2.998E8 / NewRekt.Frequency;
                            var lambda_d = lambda / Math.Sqrt(component.Er);
                            var lambda_eff = lambda * lambda1 / Math.Sqrt(component.Er);
                            var alpha_Meter = alpha1 / 8.686;
                            var ff2 = datapoint.Frequency;
                            var CZ0 = new CComplex(component.LineImp, 0);
                            var lrest2 = (lambda_eff) * ff2 / (NewRekt.Frequency);
                            var CN = new CComplex(alpha_Meter * Math.Sqrt(ff2 / NewRekt.Frequency) * lambda_eff,
                                2 * Math.PI * lrest2 / lambda_d);
                            var CZe2 = CZ0 * ((CZin2 + CZ0 * CComplex.Tanh(CN)) / (CZ0 + CZin2 * CComplex.Tanh(CN)));
                            r1 = CComplex.real(CZe2);
                            x2 = CComplex.imaginary(CZe2);
                            var NewRekt2 = new Datapoint();
                            NewRekt2.R = r1;
                            NewRekt2.X = x2;
                            NewRekt2.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt2.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt2);
                            }
                            dp.R = NewRekt2.R;
                            dp.X = NewRekt2.X;
                            dp.Frequency = datapoint.Frequency;
                        }
                        // lrest scales Value by f/f0. For example, 0.125 at 2·f0 becomes 0.25,
                        // where tan(2π·lrest) is very large.
                        if (component.Typ == 30 || component.Typ == 9) //Leitung
                        {
                            j = j + 1;
                            var lrest = (component.Value) * (dp.Frequency / FindStartDatapoint().Frequency);

                            var NewRekt = new Datapoint();
                            var g = SmithMath.G_(dp.R, dp.X);
                            double B;
                            //Wenn die Augangsline eine OCL, dann Normierung auf Leerlauf
                            if (component.Typ == 9)
                            {
                                B = SmithMath.B_((float)dp.R, (float)dp.X) +
                                    1 / (component.LineImp / Math.Tan(2 * Math.PI * lrest));
                            }
                            else
                            {
                                B = SmithMath.B_((float)dp.R, (float)dp.X) -
                                    1 / (component.LineImp * Math.Tan(2.0 * (float)Math.PI * lrest));
                            }
                            NewRekt.R = SmithMath.R_(g, B);
                            NewRekt.X = SmithMath.X_(g, B);
                            NewRekt.Frequency = datapoint.Frequency;
                            if (j == Components.Count)
                            {
                                NewRekt.IndexOfDP = NewDatapointNumber;
                                NewDatapointNumber++;
                                @SweepDatapoint.Add(NewRekt);
                            }
                            dp.R = NewRekt.R;
                            dp.X = NewRekt.X;
                            dp.Frequency = datapoint.Frequency;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Sweeps the chain from start to stop in steps of step Hz, always beginning at the start
        /// datapoint's impedance. The values are truncated to whole Hz. A step below 1 is raised
        /// to 1 Hz.
        /// </summary>
        public static void CalculateCircuitFrequencySweep(double start, double stop, double step)
        {
            // DP is read once. Every frequency restarts from a clone of it, and Typ 8, 30 and 9
            // scale their lengths by f divided by DP.Frequency.
            var DP = (Datapoint)CArrayList.Datapoint[FindStartDatapointNumber()];
            double w1;
            var iIndex = 0;
            var dp = new Datapoint();
            @SweepDatapoint.Clear();

            //Alle Elemente neu berechnen
            var j = 0;
            // Example: start 1e6, stop 2e6 and step 5e5 give f = 1e6, 1.5e6 and 2e6. A stop below
            // start gives no passes, which leaves SweepDatapoint empty.
            for (ulong f = (ulong)start; f <= stop; f = f + Math.Max((ulong)1, (ulong)step))
            {
                // j restarts for each frequency, so the Components.Count test picks out the last
                // component of this pass.
                j = 0;
                dp = (Datapoint)DP.Clone();

                foreach (Element component in Components)
                {

                    // Series term −1/(2πf·Value) at the swept frequency. For example, Value 1e-9
                    // at f = 2e6 gives about −79.58.
                    if (component.Typ == 2)
                    {
                        j = j + 1;
                        w1 = -1 / (2 * Math.PI * f * component.Value);
                        var NewRekt = new Datapoint();
                        NewRekt.R = dp.R;
                        NewRekt.X = dp.X + w1;
                        NewRekt.Frequency = f;
                        // Each frequency yields at most one SweepDatapoint entry. iIndex numbers
                        // the entries consecutively across all frequencies.
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }

                    // Adds 2πf·Value to the B_ value at the swept f before mapping back through R_
                    // and X_.
                    if (component.Typ == 3)
                    {
                        j = j + 1;
                        w1 = -1 / (2 * Math.PI * f * component.Value);
                        var NewRekt = new Datapoint();
                        var g = SmithMath.G_(dp.R, dp.X);
                        var b = SmithMath.B_((float)dp.R, (float)dp.X) + 1 / -w1;
                        NewRekt.R = SmithMath.R_(g, b);
                        NewRekt.X = SmithMath.X_(g, b);
                        NewRekt.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }

                    // Adds 2πf·Value to X. For example, Value 1e-6 at f = 2e6 adds about 12.566.
                    if (component.Typ == 4)
                    {
                        j = j + 1;
                        w1 = 2 * Math.PI * f * component.Value;
                        var NewRekt = new Datapoint();
                        NewRekt.R = dp.R;
                        NewRekt.X = dp.X + w1;
                        NewRekt.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }

                    // Adds −1/(2πf·Value) to the B_ value at the swept f.
                    if (component.Typ == 5)
                    {
                        j = j + 1;
                        w1 = 2 * Math.PI * f * component.Value;
                        var NewRekt = new Datapoint();
                        var g = SmithMath.G_(dp.R, dp.X);
                        var b = SmithMath.B_((float)dp.R, (float)dp.X) + 1 / -w1;
                        NewRekt.R = SmithMath.R_(g, b);
                        NewRekt.X = SmithMath.X_(g, b);
                        NewRekt.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }

                    // Adds Value to R at every frequency alike.
                    if (component.Typ == 6)
                    {
                        j = j + 1;
                        var NewRekt = new Datapoint();
                        NewRekt.R = dp.R + component.Value;
                        NewRekt.X = dp.X;
                        NewRekt.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }

                    // Adds 1/Value to the G_ value; this does not depend on f.
                    if (component.Typ == 7)
                    {
                        j = j + 1;
                        var g = SmithMath.G_((float)dp.R, (float)dp.X) + 1 / component.Value;
                        var b = SmithMath.B_((float)dp.R, (float)dp.X);
                        var NewRekt = new Datapoint();
                        NewRekt.R = SmithMath.R_(g, b);
                        NewRekt.X = SmithMath.X_(g, b);
                        NewRekt.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }

                    // Multiplies R and X by Value² at every frequency alike.
                    if (component.Typ == 20)
                    {
                        j = j + 1;
                        var NewRekt = new Datapoint();
                        var pol = 1 / component.Value;
                        NewRekt.R = dp.R / (pol * pol);
                        NewRekt.X = dp.X / (pol * pol);
                        NewRekt.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }

                    // f0 here is the start datapoint's frequency, which is the same point as DP.
                    // The angle becomes 2π·Lambda·f/f0, so the line's electrical length grows in
                    // step with the swept frequency.
                    if (component.Typ == 8)
                    {
                        double r1 = 0;
                        double x2 = 0;
                        j = j + 1;
                        var NewRekt = new Datapoint();
                        NewRekt = FindStartDatapoint();
                        var CZin2 = new CComplex(dp.R, dp.X);
                        var lambda1 = component.Lambda;
                        var alpha1 = component.Alpha;
                        var lambda = 2.998E8 / NewRekt.Frequency;
                        var lambda_d = lambda / Math.Sqrt(component.Er);
                        var lambda_eff = lambda * lambda1 / Math.Sqrt(component.Er);
                        var alpha_Meter = alpha1 / 8.686;
                        var ff2 = f;
                        var CZ0 = new CComplex(component.LineImp, 0);
                        // lrest2 divided by lambda_d reduces to Lambda·f/f0. For example, Lambda
                        // 0.25 at f = 1.5·f0 gives 0.375.
                        var lrest2 = (lambda_eff) * ff2 / (NewRekt.Frequency);
                        var CN = new CComplex(alpha_Meter * Math.Sqrt(ff2 / NewRekt.Frequency) * lambda_eff,
                            2 * Math.PI * lrest2 / lambda_d);
                        var CZe2 = CZ0 * ((CZin2 + CZ0 * CComplex.Tanh(CN)) / (CZ0 + CZin2 * CComplex.Tanh(CN)));
                        r1 = CComplex.real(CZe2);
                        x2 = CComplex.imaginary(CZe2);
                        var NewRekt2 = new Datapoint();
                        NewRekt2.R = r1;
                        NewRekt2.X = x2;
                        NewRekt2.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt2.IndexOfDP = iIndex;
                            iIndex++;
                            NewRekt2.Frequency = f;
                            @SweepDatapoint.Add(NewRekt2);
                        }
                        dp.R = NewRekt2.R;
                        dp.X = NewRekt2.X;
                    }

                    if (component.Typ == 30 || component.Typ == 9) //Leitung
                    {
                        j = j + 1;
                        // Example: Value 0.125 at f = 1.5·f0 gives lrest 0.1875 and tan(2π·0.1875)
                        // ≈ 2.414. With LineImp 50, Typ 9 then adds about 0.0483 to B.
                        var lrest = (component.Value) * (f / DP.Frequency);

                        var NewRekt = new Datapoint();
                        var g = SmithMath.G_(dp.R, dp.X);
                        double B;
                        //Wenn die Augangsline eine OCL, dann Normierung auf Leerlauf
                        if (component.Typ == 9)
                        {
                            B = SmithMath.B_((float)dp.R, (float)dp.X) +
                                1 / (component.LineImp / Math.Tan(2 * Math.PI * lrest));
                        }
                        else
                        {
                            B = SmithMath.B_((float)dp.R, (float)dp.X) -
                                1 / (component.LineImp * Math.Tan(2.0 * (float)Math.PI * lrest));
                        }
                        NewRekt.R = SmithMath.R_(g, B);
                        NewRekt.X = SmithMath.X_(g, B);
                        NewRekt.Frequency = dp.Frequency;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            // The stored entry is stamped with the swept frequency f.
                            NewRekt.Frequency = f;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                    }

                    // Same sequence as RecalculateCircuit's Typ 12, with the reactance recomputed
                    // at each swept f. For example, LValueRLC 1e-6 and CValueRLC 1e-9 at f = 2e6
                    // give about 12.566 − 79.58 ≈ −67.01.
                    if (component.Typ == 12)
                    {
                        j = j + 1;
                        var CZ = new CComplex();
                        var CN = new CComplex();
                        float z_l = (float)(2 * Math.PI * f *
                                             component.LValueRLC -
                                            1 / (2 * Math.PI * f *
                                                 component.CValueRLC));
                        CZ.x = 1;
                        CZ.y = 0;
                        CN.x = component.RValueRLC;
                        CN.y = z_l;
                        var z_rl = CComplex.CDiv(CZ, CN);
                        CN.x = dp.R;
                        CN.y = dp.X;
                        var z_ges = CComplex.CAdd(CComplex.CDiv(CZ, CN), z_rl);
                        var z_in = CComplex.CDiv(CZ, z_ges);
                        var NewRekt = new Datapoint();
                        NewRekt.R = z_in.x;
                        NewRekt.X = z_in.y;
                        NewRekt.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }

                    // Same sequence as RecalculateCircuit's Typ 13 at the swept f. CZ holds (1, 0)
                    // for the CDiv before it is reused for the running pair.
                    if (component.Typ == 13)
                    {
                        j = j + 1;
                        var CZ = new CComplex(1, 0);
                        var CN = new CComplex();
                        var R_comp = (float)(1 / component.RValueRLC);
                        float C_parallel;
                        C_parallel = (float)(2 * Math.PI * f * component.CValueRLC - 1 / (2 * Math.PI * f * component.LValueRLC));
                        CN.x = R_comp;
                        CN.y = C_parallel;
                        var z_rc = CComplex.CDiv(CZ, CN);
                        CZ.x = dp.R;
                        CZ.y = dp.X;
                        var z_ges = CComplex.CAdd(CZ, z_rc);
                        var NewRekt = new Datapoint();
                        NewRekt.R = z_ges.x;
                        NewRekt.X = z_ges.y;
                        NewRekt.Frequency = f;
                        if (j == Components.Count)
                        {
                            NewRekt.IndexOfDP = iIndex;
                            iIndex++;
                            @SweepDatapoint.Add(NewRekt);
                        }
                        dp.R = NewRekt.R;
                        dp.X = NewRekt.X;
                        dp.Frequency = f;
                    }
                }
            }
        }
    }
}
