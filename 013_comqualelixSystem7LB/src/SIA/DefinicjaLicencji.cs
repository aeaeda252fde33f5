/*
 * Holds a license definition: name, code, parent license code, repository login, password and
 * address, a ZK number, an active flag, an expiry date and two revision numbers. Both revisions
 * start at -1, and ToString uses that value to tell whether a version is installed or available.
 * The enum field, set in the constructor or directly, chooses between that list text and the bare
 * name.
 */
using System;
using System.Linq;
using System.Text;

namespace com.qualelix.System7.LB.SIA
{
    public class DefinicjaLicencji : Obiekt.ObiektTrwaly
    {
        public DefinicjaLicencji()
            : base()
        {
        }

        /// <summary>
        /// The parameterless constructor keeps the field default, DaneDlaListyLicencji; this
        /// overload picks the ToString mode at creation.
        /// </summary>
        public DefinicjaLicencji(WartoscZwracanaPrzezToString WartoscZwracanaPrzezToString)
            : base()
        {
            _WartoscZwracanaPrzezToString = WartoscZwracanaPrzezToString;

        }

    public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        public virtual string KodLicencji
        {
            get { return _KodLicencji; }
            set { _KodLicencji = value; }
        }

        public virtual string LoginSVN
        {
            get { return _LoginSVN; }
            set { _LoginSVN = value; }
        }

        public virtual string HasloSVN
        {
            get { return _HasloSVN; }
            set { _HasloSVN = value; }
        }

        public virtual string AdresSVN
        {
            get { return _AdresSVN; }
            set { _AdresSVN = value; }
        }

        public virtual string KodLicencjiNadrzednej
        {
            get { return _KodLicencjiNadrzednej; }
            set { _KodLicencjiNadrzednej = value; }
        }

        /// <summary>
        /// -1 means no known server revision, and ToString then leaves out the downloadable
        /// version.
        /// </summary>
        private long _RewizjaNaSerwerze=-1;

        public long RewizjaNaSerwerze
        {
            get { return _RewizjaNaSerwerze; }
            set { _RewizjaNaSerwerze = value; }
        }
        /// <summary>
        /// -1 means not installed; any value of 0 or more is shown as the installed version.
        /// </summary>
        private long _Rewizja = -1;

        public long Rewizja
        {
            get { return _Rewizja; }
            set { _Rewizja = value; }
        }

        public virtual string NumerZK
        {
            get { return _NumerZK; }
            set { _NumerZK = value; }
        }

        public virtual bool Aktywna
        {
            get { return _Aktywna; }
            set { _Aktywna = value; }
        }

        public virtual DateTime DataWaznosci
        {
            get { return _DataWaznosci; }
            set { _DataWaznosci = value; }
        }

        private string _Nazwa;
        private string _KodLicencji;
        private string _LoginSVN;
        private string _HasloSVN;
        private string _AdresSVN;
        private string _KodLicencjiNadrzednej;
        private string _NumerZK;
        private bool _Aktywna;
        private DateTime _DataWaznosci;

        public enum WartoscZwracanaPrzezToString
        {
            Nazwa,
            DaneDlaListyLicencji
        }
        public WartoscZwracanaPrzezToString _WartoscZwracanaPrzezToString = WartoscZwracanaPrzezToString.DaneDlaListyLicencji;
        public override string ToString()
        {
            System.Text.StringBuilder sb;
            switch (_WartoscZwracanaPrzezToString)
            {
                // Builds the name followed by bracketed parts. For example Nazwa "X", Rewizja 5
                // and RewizjaNaSerwerze 7 give "X [Wersja: 5] [Wersja do pobrania: 7]", while both
                // revisions at -1 give "X [Nie zainstalowana]".
                case WartoscZwracanaPrzezToString.DaneDlaListyLicencji:
                    sb=new System.Text.StringBuilder();
                    sb.Append(_Nazwa);
                    if (Rewizja >= 0)
                    {
                        sb.Append(String.Format(" [{0}: {1}]", "Wersja", _Rewizja));
                    }
                    else
                    {
                        sb.Append(" [Nie zainstalowana]");
                    }
                    if (RewizjaNaSerwerze >= 0)
                    {
                        sb.Append(String.Format(" [{0}: {1}]", "Wersja do pobrania", _RewizjaNaSerwerze));
                    }

                    return sb.ToString();
                case WartoscZwracanaPrzezToString.Nazwa:
                    // Formatting turns a null name into an empty string instead of returning null.
                    return String.Format("{0}", _Nazwa);
                // Reached only for values outside the two named members, e.g. a cast integer.
                default: return "";
            }
        }
    }
}
