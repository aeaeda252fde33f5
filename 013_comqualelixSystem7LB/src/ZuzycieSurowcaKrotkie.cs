using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// The same shape as ZuzycieSurowca, except that Element is an ElementKrotki and there is no
    /// MagazynProdukcyjnyAX. Values cannot be copied between the two Element properties without
    /// converting the type.
    /// </summary>
    public class ZuzycieSurowcaKrotkie : ObiektTrwaly
    {
        private Operacja _Operacja;
        /// <summary>
        /// Odwołanie do obiektu Operacja
        /// </summary>
        public virtual Operacja Operacja
        {
            get { return _Operacja; }
            set { _Operacja = value; }
        }

        private ProduktOperacji _ProduktOperacji;
        public virtual ProduktOperacji ProduktOperacji
        {
            get { return _ProduktOperacji; }
            set { _ProduktOperacji = value; }
        }

        /// <summary>
        /// The field is named _Element, yet it holds an ElementKrotki, not an Element.
        /// </summary>
        private ElementKrotki _Element;
        /// <summary>
        /// Odwołanie do obiektu klasy Element
        /// </summary>
        public virtual ElementKrotki Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        /// <summary>
        /// Ilosc is read in JednostkaMiary and starts at 0.
        /// </summary>
        private decimal _Ilosc;
        /// <summary>
        /// Ilość elementu
        /// </summary>
        public virtual decimal Ilosc
        {
            get { return _Ilosc; }
            set { _Ilosc = value; }
        }

        private JednostkaMiary _JednostkaMiary;
        /// <summary>
        /// Odwołanie do jednostki miary
        /// </summary>
        public virtual JednostkaMiary JednostkaMiary
        {
            get { return _JednostkaMiary; }
            set { _JednostkaMiary = value; }
        }

        private RodzajZuzycia _RodzajZuzycia;
        /// <summary>
        /// Odwołanie do obiektu rodzaju zużycia
        /// </summary>
        public virtual RodzajZuzycia RodzajZuzycia
        {
            get { return _RodzajZuzycia; }
            set { _RodzajZuzycia = value; }
        }

        private ArkuszOptymalizacji _ArkuszOptymalizacji;
        /// <summary>
        /// Odwołanie do obiektu arkusza, znajdującego się na magazynie głównym
        /// </summary>
        public virtual ArkuszOptymalizacji ArkuszOptymalizacji
        {
            get { return _ArkuszOptymalizacji; }
            set { _ArkuszOptymalizacji = value; }
        }

        /// <summary>
        /// The flag defaults to false and is independent of whether ArkuszOptymalizacji is set.
        /// </summary>
        private bool _ArkuszPelnowymiarowy;
        /// <summary>
        /// Jeżeli TRUE, arkusz jest pełnowymiarowy
        /// </summary>
        public virtual bool ArkuszPelnowymiarowy
        {
            get { return _ArkuszPelnowymiarowy; }
            set { _ArkuszPelnowymiarowy = value; }
        }

        private ZuzycieSurowcaSkonsolidowane _ZuzycieSurowcaSkonsolidowane;
        /// <summary>
        /// Odwołanie do obiektu zuzycie surowca skonsolidowane
        /// </summary>
        public virtual ZuzycieSurowcaSkonsolidowane ZuzycieSurowcaSkonsolidowane
        {
            get { return _ZuzycieSurowcaSkonsolidowane; }
            set { _ZuzycieSurowcaSkonsolidowane = value; }
        }
    }
}
