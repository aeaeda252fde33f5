/** \file
 *  Implementacja klasy Zapotrzebowanie
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /** \brief Encja reprezentująca zapotrzebowanie.
     */
    public class Zapotrzebowanie : ObiektTrwaly
    {
        #region Deklaracje Prywatne
        private TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        private TekstTlumaczony _OpisTr = new TekstTlumaczony();
        private ObservableCollection<ZapotrzebowaniePozycja> _Pozycje = new ObservableCollection<ZapotrzebowaniePozycja>();
        private ISet<ZapotrzebowaniePozycja> _PozycjeHbm = new HashSet<ZapotrzebowaniePozycja>();
        /// <summary>
        /// Set when a new persisted set is injected. It makes the next read of Pozycje rebuild the
        /// list from that set.
        /// </summary>
        private bool _UaktualnijPozycje = false;
        #endregion //Deklaracje Prywatne

        #region Konstruktory
        /** \brief Konstruktor domyślny.
         */
        public Zapotrzebowanie() {
            // Subscribed in the constructor so every add or remove on the list also updates the
            // persisted set.
            _Pozycje.CollectionChanged += _Pozycje_CollectionChanged;
        }
        #endregion //Konstruktory

        #region Właściwości
        /** \brief Właściwość reprezentująca nazwę zapotrzebowania.
         */
        public string Nazwa {
            get { return _NazwaTr.TekstBiezacegoJezyka; }
            set { _NazwaTr.TekstBiezacegoJezyka = value; }
        }
        /** \brief Właściwość umożliwiająca uzyskanie dostępu do właściwości tłumaczonych.
         */
        public TekstTlumaczony NazwaTr { get { return _NazwaTr; } }
        /** \brief Właściwość reprezentująca mapowanie udostępniające funkcjonalność tłumaczenia NazwaTr dla biblioteki odwzorowania relacyjnego NHibernate.
         */
        protected virtual string NazwaTrHbm { 
            get { return _NazwaTr.DefinicjaXml; } 
            set { _NazwaTr.DefinicjaXml = value; } 
        }

        /** \brief Właściwość reprezentująca opis zapotrzebowania.
         */
        public string Opis
        {
            get { return _OpisTr.TekstBiezacegoJezyka; }
            set { _OpisTr.TekstBiezacegoJezyka = value; }
        }
        /** \brief Właściwość umożliwiająca uzyskanie dostępu do właściwości tłumaczonych.
         */
        public TekstTlumaczony OpisTr { get { return _OpisTr; } }
        /** \brief Właściwość reprezentująca mapowanie udostępniające funkcjonalność tłumaczenia OpisTr dla biblioteki odwzorowania relacyjnego NHibernate.
         */
        protected virtual string OpisTrHbm { 
            get { return _OpisTr.DefinicjaXml; } 
            set { _OpisTr.DefinicjaXml = value; } 
        }

        /** \brief Właściwość reprezentująca pozycje zapotrzebowania.
         */
        public IList<ZapotrzebowaniePozycja> Pozycje { 
            get {
                if (_UaktualnijPozycje)
                {
                    _UaktualnijPozycje = false;
                    _Pozycje.Clear();
                    // Clear raises Reset without OldItems, so the set is not emptied by the clear.
                    // Items re-added to the list are already in the set, which keeps it
                    // unchanged.
                    foreach (var poz in new List<ZapotrzebowaniePozycja>(_PozycjeHbm))
                    {
                        _Pozycje.Add(poz);
                    }
                }
                return _Pozycje; 
            }
        }
        protected virtual ISet<ZapotrzebowaniePozycja> PozycjeHbm { 
            get { return _PozycjeHbm; } 
            set { 
                // Only marks the list as stale. The list is rebuilt the next time Pozycje is read.
                _PozycjeHbm = value;
                _UaktualnijPozycje = true;
            } 
        }
	#endregion //Właściwości    

        #region Prywatne metody
        /** \brief Metoda wywoływana przy każdej zmianie w kolekcji Pozycji.
         *  \param sender Obiekt wywołujący zdarzenie.
         *  \param e Argument zdarzenia.
         */
        private void _Pozycje_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Added items get this as their owner. The setter sees the item already in Pozycje and
            // does not add it a second time.
            if (e.NewItems != null)
            {
                foreach (ZapotrzebowaniePozycja item in e.NewItems)
                {
                    item.Zapotrzebowanie = this;
                    _PozycjeHbm.Add(item);
                }
            }
            if (e.OldItems != null)
            {
                foreach (ZapotrzebowaniePozycja item in e.OldItems)
                {
                    // Setting null on a removed item detaches it. Its setter then skips the
                    // removal because it has already cleared its own reference.
                    item.Zapotrzebowanie = null;
                    _PozycjeHbm.Remove(item);
                }
            }
        }
        #endregion //Prywatne metody
    }
}
