/*
 * Describes one persistent, serializable post-processing step: a code, a class name with its
 * description, XML parameters held as text, and a link to a TypProduktu2TypOperacji.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Komentarz opisujący klase KrokPostProcesowy.
    /// </summary>
    [Serializable]
    public class KrokPostProcesowy : ObiektTrwaly
    {
        #region pola
        private string _Kod;
        string _NazwaKlasyPostProcesora = string.Empty;
        string _ParametryXML = string.Empty;
        string _OpisKlasyPostProcesora = string.Empty;
        TypProduktu2TypOperacji _TypProduktu2TypOperacji;

        #endregion
        #region wlasnosci
        public string Kod
        {
            // Reading has a side effect: a null or empty code is replaced by a new GUID string.
            // Two reads therefore return the same value, and an explicit empty assignment is
            // overwritten on the next read.
            get {
                if (String.IsNullOrEmpty(_Kod))
                    _Kod = Guid.NewGuid().ToString();
                return _Kod; }
            set { _Kod = value; }
        }

        virtual public string NazwaKlasyPostProcesora
        {
            get { return _NazwaKlasyPostProcesora; }
            set { _NazwaKlasyPostProcesora = value; }
        }

        virtual public string ParametryXML
        {
            get { return _ParametryXML; }
            set { _ParametryXML = value; }
        }

        virtual public string OpisKlasyPostProcesora
        {
            get { return _OpisKlasyPostProcesora; }
            set { _OpisKlasyPostProcesora = value; }
        }

        virtual public TypProduktu2TypOperacji TypProduktu2TypOperacji
        {
            get { return _TypProduktu2TypOperacji; }
            set { _TypProduktu2TypOperacji = value; }
        }

        #endregion

        #region konstruktor
        public KrokPostProcesowy()
        {
        }
        /// <summary>
        /// Copies field by field. The linked TypProduktu2TypOperacji is shared by reference, and a
        /// null argument throws NullReferenceException.
        /// </summary>
        public KrokPostProcesowy(KrokPostProcesowy krok)
        {
            // This reads through krok.Kod, so a source with no code first gets a GUID and the copy
            // receives the same one, leaving both steps with equal codes.
            _Kod = krok.Kod;
            _NazwaKlasyPostProcesora = krok.NazwaKlasyPostProcesora;
            _ParametryXML = krok.ParametryXML;
            _OpisKlasyPostProcesora = krok.OpisKlasyPostProcesora;
            _TypProduktu2TypOperacji = krok.TypProduktu2TypOperacji;            
        }
        #endregion
    }
}
