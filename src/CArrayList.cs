/*
 * Holds shared lists and data shapes used across the program. TuneArray is an ArrayList that
 * raises Change after each Add. CArrayList exposes static ArrayLists through properties, so every
 * part of the program works on the same lists rather than on per-instance copies.
 * CSmithChartDesign bundles lists and sweep parameters with XML serialization attributes. CCITI
 * and CEZNEC keep static per-column lists, alongside small magnitude-and-angle classes S11 to
 * NFmin.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SmithChart
{
    #region tuneArray class

    /// <summary>
    /// tuneArray class
    /// </summary>
    public class TuneArray : System.Collections.ArrayList
    {
        /// <summary>
        /// Static, so this list is shared by all TuneArray instances and is separate from the items
        /// each instance holds through its own base list.
        /// </summary>
        public static System.Collections.ArrayList ArrayListtuneArray = new System.Collections.ArrayList();
        public event EventHandler Change;

        /// <summary>
        /// Only Add is overridden, so Insert, AddRange, Remove and indexer writes change the list
        /// without raising Change; the index from base.Add is passed back unchanged.
        /// </summary>
        public override int Add(object value)
        {
            int x = base.Add(value);
            OnChange();
            return x;

        }

        /// <summary>
        /// Handlers get this TuneArray as sender and an empty EventArgs, so they must read the list
        /// itself to see what was added.
        /// </summary>
        protected void OnChange()
        {
            // Is there anyone there?
            if (Change != null)
                // Yes; alert them.
                Change(this, new EventArgs());
        }
    }
    #endregion

    public class CArrayList
    {
       // Make a shallow copy.
        public CArrayList Clone()
        {
            // All lists in this class are static, so the copy shares them with the original; the
            // only instance field is the Change event's delegate, which both objects then
            // reference.
            return (CArrayList)this.MemberwiseClone();
        }

        public event EventHandler Change;
       

        /// <summary>
        /// Setters replace the list object, so code that kept a reference to the previous list
        /// keeps working on that old one.
        /// </summary>
        public static ArrayList Attenuation
        {
            get { return ALattenuation; }
            set { ALattenuation = value; }
        }

        public static ArrayList Datapoint
        {
            get { return datapoint; }
            set { datapoint = value; }
        }

        public static ArrayList SweepElement
        {
            get { return Sweepelement; }
            set { Sweepelement = value; }
        }

        public static ArrayList SweepDatapoint
        {
            get { return Sweepdatapoint; }
            set { Sweepdatapoint = value; }
        }

        public static ArrayList Stability
        {
            get { return stability; }
            set { stability = value; }
        }
        public static ArrayList Gain
        {
            get { return gain; }
            set { gain = value; }
        }

        public static ArrayList VSWR
        {
            get { return vswr; }
            set { vswr = value; }
        }

        public static ArrayList Q
        {
            get { return q; }
            set { q = value; }
        }

        public static ArrayList Noise
        {
            get { return noiseList; }
            set { noiseList = value; }
        }

        public static ArrayList Undo
        {
            get { return undo; }
            set { undo = value; }
        }

        public static ArrayList Components
        {
            get { return components; }
            set { components = value; }
        }

        private static ArrayList datapoint = new ArrayList();
        private static ArrayList Sweepdatapoint = new ArrayList();
        /// <summary>
        /// A public field with no property wrapper, kept as a second list next to Sweepdatapoint.
        /// </summary>
        public static ArrayList BackupSweepdatapoint = new ArrayList();
        private static ArrayList Sweepelement = new ArrayList();
        private static ArrayList q = new ArrayList();
        private static ArrayList vswr = new ArrayList();
        private static ArrayList components = new ArrayList();
        private static ArrayList stability = new ArrayList();
        private static ArrayList noiseList = new ArrayList();
        private static ArrayList gain = new ArrayList();
        private static ArrayList undo = new ArrayList();
        public static ArrayList CUndoElement = new ArrayList();
        private static ArrayList ALattenuation = new ArrayList();
        public static ArrayList FrequencySweepParameters = new ArrayList();
    }

    /// <summary>
    /// Each XmlElement(Type=...) tells XmlSerializer which item type an untyped ArrayList holds;
    /// the items are written as repeated elements named after the field, with no wrapping element,
    /// and items of another type can't be serialized. The Serializable attribute itself is not used
    /// by XmlSerializer.
    /// </summary>
    [Serializable]
    public class CSmithChartDesign
    {
        [XmlElement(Type=typeof(Datapoint))]
        public ArrayList CDatapoint = new ArrayList();

        [XmlElement(Type=typeof(Element))]
        public ArrayList CComponent = new ArrayList();

        [XmlElement(Type=typeof(FrequencySweepParams))]
        public FrequencySweepParams CSweepDatapointParameters;

        /// <summary>
        /// String items only, so Q and VSWR values are stored as text in the XML.
        /// </summary>
        [XmlElement(Type=typeof(System.String))]
        public ArrayList QList = new ArrayList();

        [XmlElement(Type=typeof(System.String))]
        public ArrayList VSWRList = new ArrayList();

        [XmlElement(Type=typeof(Stability))]
        public ArrayList CStabilityCircles = new ArrayList();

        [XmlElement(Type=typeof(Noise))]
        public ArrayList CNoiseList = new ArrayList();

        [XmlElement(Type=typeof(Gain))]
        public ArrayList CGainCirclesList = new ArrayList();

        [XmlElement(Type=typeof(Datapoint))]
        public ArrayList CSweepDatapoint = new ArrayList();
    }



    #region Class: CCITI
    /// <summary>
    /// Clss CCITI
    /// </summary>
    internal class CCITI
    {
        public static ArrayList Frequencies = new ArrayList();
        public static ArrayList S11 = new ArrayList();
        public static ArrayList S12 = new ArrayList();
        public static ArrayList S21 = new ArrayList();
        public static ArrayList S22 = new ArrayList();
        public static ArrayList Sopt1 = new ArrayList();
        public static ArrayList Sopt2 = new ArrayList();
        public static ArrayList Rn = new ArrayList();
        public static ArrayList NFmin = new ArrayList();
        /// <summary>
        /// Instance field, unlike the static lists, so each CCITI object has its own.
        /// </summary>
        public string[] sVar;

        /// <summary>Empties the lists before a CITI file is read.</summary>
        public static void Clear()
        {
            // The array is built fresh each call but holds the same nine shared list objects, so
            // clearing through it empties the static data every reader sees.
            foreach (ArrayList list in new[] { Frequencies, S11, S12, S21, S22, Sopt1, Sopt2, Rn, NFmin })
                list.Clear();
        }

        private string sName;

        public string Name
        {
            get { return sName; }
            set { sName = value; }
        }

    }

    #endregion


    #region Class: CEZNEC
    /// <summary>
    /// Clss CEZNEC
    /// </summary>
    internal class CEZNEC
    {
        /// <summary>
        /// Static like the CCITI lists, and this class has no Clear method, so emptying them before
        /// refilling is left to the caller.
        /// </summary>
        public static ArrayList Frequencies = new ArrayList();
        public static ArrayList S11 = new ArrayList();

        private string sName;

        public string Name
        {
            get { return sName; }
            set { sName = value; }
        }
    }

    #endregion


    #region Class: S11
    /// <summary>
    /// Clss S11
    /// </summary>
    internal class S11
    {
        /// <summary>
        /// A magnitude and an angle; S12, S21, S22 and Sopt repeat the same two fields as separate
        /// types.
        /// </summary>
        public double MAG;
        public double Angle;
    }

    #endregion

    #region Class: S12
    /// <summary>
    /// Clss S12
    /// </summary>
    internal class S12
    {
        public double MAG;
        public double Angle;
    }

    #endregion

    #region Class: S21
    /// <summary>
    /// Clss S21
    /// </summary>
    internal class S21
    {
        public double MAG;
        public double Angle;
    }

    #endregion

    #region Class: S22
    /// <summary>
    /// Clss S22
    /// </summary>
    internal class S22
    {
        public double MAG;
        public double Angle;
    }

    #endregion

    #region Class: Sopt
    /// <summary>
    /// Clss Sopt
    /// </summary>
    internal class Sopt
    {
        public double MAG;
        public double Angle;
    }

    #endregion

    #region Class: Rn
    /// <summary>
    /// Clss Rn
    /// </summary>
    internal class Rn
    {
        /// <summary>
        /// Only a magnitude, with no angle field, as in NFmin.
        /// </summary>
        public double MAG;

    }

    #endregion

    #region Class: NFmin
    /// <summary>
    /// Clss NFmin
    /// </summary>
    internal class NFmin
    {

        public double MAG;

    }

    #endregion


}
