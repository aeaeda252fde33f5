using System.Collections.Generic;
using com.qualelix.System7.LB;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Reprezentuje pojedynczy arkusz surowca po optymalizacji.
    /// </summary>
    public class ArkuszPoOptymalizacji
    {
        /// <summary>
        /// Konstruktor tworzący obiekt 
        /// </summary>
        /// <param name="_wymiar1">
        /// Wymiar 1 arkusza surowca.
        /// </param>
        /// <param name="_wymiar2">
        /// Wymiar 2 arkusza surowca.
        /// </param>
        /// <param name="_orientacjaWymagana">
        /// Czy orientacja surowca jest ustalona.
        /// </param>
        /// <param name="_pelnowymiarowy">
        /// Czy ma być zastosowany format pełnowymiarowy.
        /// </param>
        /// <param name="_dane">
        /// Definicja danych do optymalizacji.
        /// </param>
        /// <param name="_surowiecNPW">
        /// Surowiec NPW, do którego ten obiekt się odnosi.
        /// </param>
        /// <param name="_odpad">
        /// Wartość wykorzystania surowca dla tego arkusza.
        /// </param>
        public ArkuszPoOptymalizacji(
            decimal _wymiar1, decimal _wymiar2, bool _orientacjaWymagana, short orientacjaUstalona,
            bool _pelnowymiarowy, string _dane, SurowiecNPW _surowiecNPW, decimal _odpad)
        {
            // The fields are set straight from the arguments, with no checks, so null data or a
            // null material is accepted.
            this._Wymiar1 = _wymiar1;
            this._Wymiar2 = _wymiar2;
            this._OrientacjaWymagana = _orientacjaWymagana;
            this._OrientacjaUstalona = orientacjaUstalona;
            this._Pelnowymiarowy = _pelnowymiarowy;
            this._Dane = _dane;
            this._SurowiecNPW = _surowiecNPW;
            this._Odpad = _odpad;
        }

        private decimal _Wymiar1;
        /// <summary>
        /// Wymiar 1 surowca.
        /// </summary>
        public virtual decimal Wymiar1
        {
            get { return _Wymiar1; }
            set { _Wymiar1 = value; }
        }

        private decimal _Wymiar2;
        /// <summary>
        /// Wymiar 2 surowca.
        /// </summary>
        public virtual decimal Wymiar2
        {
            get { return _Wymiar2; }
            set { _Wymiar2 = value; }
        }

        private bool _OrientacjaWymagana;
        /// <summary>
        /// Czy orientacja surowca jest wymagana.
        /// </summary>
        public virtual bool OrientacjaWymagana
        {
            get { return _OrientacjaWymagana; }
            set { _OrientacjaWymagana = value; }
        }
        
        /// <summary>
        /// Unlike OrientacjaWymagana this is a short rather than a bool, so it can take values
        /// other than two.
        /// </summary>
        private short _OrientacjaUstalona;
        /// <summary>
        /// Czy wymiary surowca zmieniają się w zależności od orientacji.
        /// </summary>
        public virtual short OrientacjaUstalona
        {
            get { return _OrientacjaUstalona; }
            set { _OrientacjaUstalona = value; }
        }

        private string _Dane;
        /// <summary>
        /// Zapisane wszystkie dane używane do optymalizacji.
        /// </summary>
        public string Dane
        {
            get { return _Dane; }
            set { _Dane = value; }
        }
    
        private bool _Pelnowymiarowy;
        /// <summary>
        /// Czy ma być zastosowany format pełnowymiarowy.
        /// </summary>
        public bool Pelnowymiarowy
        {
            get { return _Pelnowymiarowy; }
            set { _Pelnowymiarowy = value; }
        }
    
        private SurowiecNPW _SurowiecNPW;
        /// <summary>
        /// Surowiec w oparciu o który wykonano optymalizację.
        /// </summary>
        public SurowiecNPW SurowiecNPW
        {
            get { return _SurowiecNPW; }
            set { _SurowiecNPW = value; }
        }
    
        /// <summary>
        /// Starts as an empty list and cannot be replaced from outside; callers add panels to this
        /// same instance.
        /// </summary>
        private List<ProduktDoOptymalizacji> _Formatki=new List<ProduktDoOptymalizacji>();
        /// <summary>
        /// Lista formatek obecnych w tym arkuszu.
        /// </summary>
        public List<ProduktDoOptymalizacji> Formatki
        {
            get { return _Formatki; }
            private set { _Formatki = value; }
        }

        /// <summary>
        /// Set only through the constructor; the name suggests waste, but the value passed in is
        /// described as utilisation.
        /// </summary>
        private decimal _Odpad;
        /// <summary>
        /// Wykorzystanie zakupionego arkusza surowca, wyrażone jako stosunek wartości dostarczonych produktów
        /// do wartości zakupionego surowca.
        /// </summary>
        public decimal Odpad
        {
            get { return _Odpad; }
        }
    }
}
