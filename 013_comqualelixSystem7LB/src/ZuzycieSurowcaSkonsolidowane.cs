using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Referenced by ZuzycieSurowca, ZuzycieSurowcaKrotkie, ZamowienieSurowcow, DostawaSurowcow and
    /// ZuzycieSurowcaSkonsolidowaneSurowcowOptymalizowanych. It holds no collection of them, so
    /// those links are followed only from their side.
    /// </summary>
    public class ZuzycieSurowcaSkonsolidowane : ObiektTrwaly
    {
        /// <summary>
        /// This defaults to the moment the object is built.
        /// </summary>
        private DateTime _DataZapotrzebowania = DateTime.Now;
        /// <summary>
        /// Data zapotrzebowania tego surowca do produkcji
        /// </summary>
        public virtual DateTime DataZapotrzebowania
        {
            get { return _DataZapotrzebowania; }
            set { _DataZapotrzebowania = value; }
        }

        /// <summary>
        /// The amount is expressed in JednostkaMiary and starts at 0.
        /// </summary>
        private decimal _IloscPotrzebna;
        /// <summary>
        /// Ilość tego surowca potrzebna do produkcji
        /// </summary>
        public virtual decimal IloscPotrzebna
        {
            get { return _IloscPotrzebna; }
            set { _IloscPotrzebna = value; }
        }

        private Element _Element;
        /// <summary>
        /// Odwołanie do surowca
        /// </summary>
        public virtual Element Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        private StanowiskoProdukcyjne _StanowiskoProdukcyjne;
        /// <summary>
        /// Odwołanie do stanowiska produkcyjnego
        /// </summary>
        public virtual StanowiskoProdukcyjne StanowiskoProdukcyjne
        {
            get { return _StanowiskoProdukcyjne; }
            set { _StanowiskoProdukcyjne = value; }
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
    }
}
