/*
 * Mutable record of one stability entry: a frequency F, the numbers K, Typ and Stable, the four
 * S-parameters as float real and imaginary parts, and the Visible and Highlight flags. Every
 * property passes its value straight to a backing field with no check. Visible starts true, and
 * everything else starts at zero or false.
 */
namespace SmithChart
{
    public class Stability
    {
        bool _visible=true;
        bool _highlight;

        double _f;
        int _typ;
        int _stable;
        float _k;

        /// <summary>
        /// All four parameters are real and imaginary float pairs, unlike SPara, which holds S12
        /// and S21 as magnitude and angle. Copying from SPara's doubles needs that conversion plus
        /// an explicit (float) cast, which keeps about seven significant digits.
        /// </summary>
        float _s11re;
        float _s11im;
        float _s12re;
        float _s12im;
        float _s21re;
        float _s21im;
        float _s22re;
        float _s22im;



        public bool Visible
        {
                get
                {
                     return _visible;
                }
                set
                {
                    _visible=value;
               }

        }
        public bool Highlight
        {

        get
        {
        return _highlight;
        }
        set
        {
        _highlight=value;
        }

        }
        public double F
        {
        get
        {
        return _f;
        }
        set
        {
        _f=value;
        }
        }

        public int Typ
        {

        get
        {
        return _typ;
        }
        set
        {
        _typ=value;
        }
        }


        public float K
        {
        get
        {
        return _k;
        }
        set
        {
        _k=value;
        }
        }


        /// <summary>
        /// Stable is an int, not a bool, so it can hold more than two states; this class gives its
        /// values no meaning.
        /// </summary>
        public int Stable
        {

        get
        {
        return _stable;
        }

        set
        {
        _stable=value;
        }
        }

        public float S11Re
        {
        get
        {
        return _s11re;
        }
        set
        {
        _s11re=value;
        }
        }


        public float S11Im
        {
        get
        {
        return _s11im;
        }
        set
        {
        _s11im=value;
        }
        }



        /// <summary>
        /// From S12 on, the property names switch to upper-case RE and IM; references must match
        /// that exact casing.
        /// </summary>
        public float S12RE
        {
        get
        {
        return _s12re;
        }
        set
        {
        _s12re=value;
        }
        }


        public float S12IM
        {
        get
        {
        return _s12im;
        }
        set
        {
        _s12im=value;
        }
        }


        public float S21RE
        {
        get
        {
        return _s21re;
        }
        set
        {
        _s21re=value;
        }
        }

        public float S21IM
        {
        get
        {
        return _s21im;
        }
        set
        {
        _s21im=value;
        }
        }

        public float S22RE
        {
        get
        {
        return _s22re;
        }
        set
        {
        _s22re=value;
        }
        }

        public float S22IM
        {
        get
        {
        return _s22im;
        }
        set
        {
        _s22im=value;
        }
        }

    }
}
