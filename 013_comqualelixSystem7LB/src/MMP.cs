/*
 * Models a persistent document made of header fields and a set of MMPPozycja lines that point back
 * to it. DodajPozycje and UsunPozycje keep each line's back reference in step with the set.
 * DajPozycje hands out a copy of the set, while Pozycje exposes the live one. DajPozycjeSprzezona
 * finds the counterpart of a line whose code differs by a leading "P-".
 */
using System;
using com.qualelix.System7.Obiekt;
using System.Collections.Generic;
using com.qualelix.System7.LB;

namespace com.qualelix.System7.LB
{
#pragma warning disable 1591
    /// <summary>
    /// Opis.
    /// </summary>
    public class MMP : ObiektTrwaly
    {
        #region pola
        private string _IdAX;
        private string _Numer;
        private DateTime _DataUtworzenia;
        private int _NumerKolejny;
        private string _Typ;
        private string _NumerProdukcji;
        private string _NumerZamowienia;
        /// <summary>
        /// Starts as an empty HashSet, so membership and duplicates follow the Equals and
        /// GetHashCode that MMPPozycja inherits.
        /// </summary>
        private ISet<MMPPozycja> _Pozycje = new HashSet<MMPPozycja>();

        #endregion
  
        public virtual MMPPozycja DodajPozycje()
        {
            MMPPozycja p = new MMPPozycja(this);
            this._Pozycje.Add(p);
            return p;
        }
        
        /// <summary>
        /// Returns false and changes nothing when the line is not in the set. Otherwise it clears
        /// the line's back reference before removing it.
        /// </summary>
        public virtual bool UsunPozycje(MMPPozycja pozycja)
        {
            if (!_Pozycje.Contains(pozycja))
                return false;
            else
            {
                pozycja.MMP = null;
                _Pozycje.Remove(pozycja);
                return true;
            }
        }
        
        /// <summary>
        /// Builds a new HashSet, so adding to or removing from the result leaves this MMP
        /// untouched; the line objects themselves are still shared.
        /// </summary>
        public virtual ISet<MMPPozycja> DajPozycje()
        {
            return new HashSet<MMPPozycja>( _Pozycje);
        }
        /// <summary>
        /// Toggles the "P-" prefix to get the partner code: "P-AB12" gives "AB12" and "AB12" gives
        /// "P-AB12". A partner also needs equal size and colour, the negated quantity (5 pairs with
        /// -5) and the opposite WierszBOM flag. A null KodTowaru on the argument throws, and null
        /// is returned when nothing matches.
        /// </summary>
        public MMPPozycja DajPozycjeSprzezona(MMPPozycja pozycja)
        {
            bool czyZawiera = pozycja.KodTowaru.StartsWith("P-");
            string pomString = czyZawiera ? pozycja.KodTowaru.Substring("P-".Length) : "P-" + pozycja.KodTowaru;



            foreach (MMPPozycja pom in _Pozycje)
            {
                // Returns the first match in HashSet order, which is not defined. The argument
                // never matches itself, since its WierszBOM cannot equal its own negation.
                if (
                    pom.KodTowaru == pomString
                 && pozycja.Rozmiar == pom.Rozmiar
                 && pozycja.Kolor == pom.Kolor
                 && pozycja.Ilosc == -pom.Ilosc
                 && pozycja.WierszBOM == !pom.WierszBOM) return pom;
            }
            
            return null;
        }
        #region wlasnosci

        public string IdAX
        {
            get { return _IdAX; }
            set { _IdAX = value; }
        }
 
        public string Numer
        {
            get { return _Numer; }
            set { _Numer = value; }
        }

        public DateTime DataUtworzenia
        {
            get { return _DataUtworzenia; }
            set { _DataUtworzenia = value; }
        }

        public int NumerKolejny
        {
            get { return _NumerKolejny; }
            set { _NumerKolejny = value; }
        }

        public string Typ
        {
            get { return _Typ; }
            set { _Typ = value; }
        }
        
        public string NumerProdukcji
        {
            get { return _NumerProdukcji; }
            set { _NumerProdukcji = value; }
        }

        public string NumerZamowienia
        {
            get { return _NumerZamowienia; }
            set { _NumerZamowienia = value; }
        }
        
        /// <summary>
        /// Unlike DajPozycje, this returns the live set, and the setter replaces it without
        /// updating the MMP reference of the lines.
        /// </summary>
        public ISet<MMPPozycja> Pozycje
        {
            get { return _Pozycje; }
            set { _Pozycje = value; }
        }



        #endregion
    }
#pragma warning restore 1591

    #region MMPPozycja
#pragma warning disable 1591
    public class MMPPozycja : ObiektTrwaly
    {
        #region pola
		private ElementKrotki _Element;
        private MMP _MMP;
        private String _KodTowaru;
        private String _Kolor;
        private String _Rozmiar;
        private String _Magazyn;
        private decimal _Ilosc;
        private bool _WierszBOM;
        private long _IdAX;

        #endregion

        #region wlasnosci

        protected MMPPozycja()
        {
        }
        public MMPPozycja(MMP mmp)
        {
            _MMP = mmp;
        }


        virtual public ElementKrotki Element
        {
            get { return _Element; }
            set { _Element = value; }
        }
        virtual public MMP MMP
		{
			get { return _MMP; }
			// The setter is internal, so code outside this assembly cannot re-point a line;
			// UsunPozycje uses it to clear the link.
			internal set { _MMP = value; }
        }

        public string KodTowaru
        {
            get { return _KodTowaru; }
            set { _KodTowaru = value; }
        }

        public string Kolor
        {
            get { return _Kolor; }
            set { _Kolor = value; }
        }

        public string Rozmiar
        {
            get { return _Rozmiar; }
            set { _Rozmiar = value; }
        }

        public string Magazyn
        {
            get { return _Magazyn; }
            set { _Magazyn = value; }
        }

        public decimal Ilosc
        {
            get { return _Ilosc; }
            set { _Ilosc = value; }
        }

        public bool WierszBOM
        {
            get { return _WierszBOM; }
            set { _WierszBOM = value; }
        }

        public Int64 IdAX
        {
            get { return _IdAX; }
            set { _IdAX = value; }
        }
        #endregion
    }
#pragma warning restore 1591
    #endregion //MMPPozycja
}
