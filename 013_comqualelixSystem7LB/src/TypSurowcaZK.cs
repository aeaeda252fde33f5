/*
 * Links a SurowiecZK to a PlikSurowcow under a type code. At construction it copies the file's
 * DidAsocjacyjny into PlikSurowcowDid so the identifier is kept as a string. The string setters
 * intern their values, so equal codes across many instances share one string object.
 */
using System;

using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class TypSurowcaZK : ObiektTrwaly
    {
        public TypSurowcaZK()
        {

        }

        /// <summary>
        /// PlikSurowcowDid is copied only here and only when plik is non-null. Reassigning
        /// PlikSurowcow later does not refresh it, and with a null plik it stays String.Empty.
        /// </summary>
        public TypSurowcaZK(SurowiecZK szk, PlikSurowcow plik, String kodTypu)
        {
            KodTypu = kodTypu;

            PlikSurowcow = plik;
            SurowiecZK = szk;

            if (PlikSurowcow != null)
            {
                PlikSurowcowDid = PlikSurowcow.DidAsocjacyjny;
            }
        }

        private String _KodTypu = String.Empty;
        public String KodTypu
        {
            get { return _KodTypu; }
            // The null check is needed because String.Intern throws on null; a null value is
            // stored as is.
            set { _KodTypu = value == null ? null : String.Intern(value); }
        }

        private SurowiecZK _SurowiecZK;
        public SurowiecZK SurowiecZK
        {
            get { return _SurowiecZK; }
            set { _SurowiecZK = value; }
        }

        private PlikSurowcow _PlikSurowcow;
        public PlikSurowcow PlikSurowcow
        {
            get { return _PlikSurowcow; }
            set { _PlikSurowcow = value; }
        }

        private String _PlikSurowcowDid = String.Empty;
        public String PlikSurowcowDid
        {
            get { return _PlikSurowcowDid; }
            set { _PlikSurowcowDid = value == null ? null : String.Intern(value); }
        }

        private bool _WycofanySurowiecZK;
        public bool WycofanySurowiecZK
        {
            get { return _WycofanySurowiecZK; }
            set { _WycofanySurowiecZK = value; }
        }
    }
}
