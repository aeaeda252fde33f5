using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Komentarz opisujący klase ProduktZliczany.
    /// </summary>
    public class ProduktZliczany : ObiektTrwaly
    {
        #region pola
        private ElementKrotki _Element;
        /// <summary>
        /// Defaults to one package, so an order with no explicit count still orders a single whole
        /// package.
        /// </summary>
        private int _LiczbaZamawianychOpakowan = 1;
        /// <summary>
        /// Left at zero unless set; code that divides by this count has to check for zero first.
        /// </summary>
        private int _LiczbaSztukWOpakowaniu;
        private int _LiczbaSztukNaProdukcji;

        #endregion

        #region wlasnosci

        public virtual ElementKrotki Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        /// <summary>
        /// Liczba sztuk danego produktu w opakowaniu
        /// </summary>
        public int LiczbaSztukWOpakowaniu
        {
            get { return _LiczbaSztukWOpakowaniu; }
            set { _LiczbaSztukWOpakowaniu = value; }
        }

        /// <summary>
        /// Liczba sztuk danego produktu na produkcjie, może odbiegać od liczba sztuk w opakowaniu np. przy opakowaniu wewnętrznym
        /// </summary>
        public int LiczbaSztukNaProdukcji
        {
            get { return _LiczbaSztukNaProdukcji; }
            set { _LiczbaSztukNaProdukcji = value; }
        }

        /// <summary>
        /// Liczba zamawianych opakowan umożliwia zamawianie całych opakowań
        /// </summary>
        public int LiczbaZamawianychOpakowan
        {
            get { return _LiczbaZamawianychOpakowan; }
            set { _LiczbaZamawianychOpakowan = value; }
        }

        #endregion
    }
}
