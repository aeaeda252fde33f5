/*
 * Holds application-wide numeric planning settings, a scheduling date range, the id of the user
 * locking the order schedule and an XML document for the troubleshooting manager. The document is
 * reachable both as an XmlDocument and, through MenadzerRozwiazywaniaProblemowHbm, as a string:
 * reading the string serializes the current document, and writing it reloads the same instance in
 * place. Apart from that reload, setters store values unchecked.
 */
using System;
using System.Xml;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class UstawieniaAplikacji : ObiektTrwaly
    {
        #region zmienne prywatne

        private int _CzasWylogowania;
        /// <summary>
        /// Double settings like this one accept any value, including negatives and NaN, as no
        /// setter validates.
        /// </summary>
        private double _PowierzchniaPlyty;
        private double _ObrzezeProstoliniowe;
        private double _ObrzezeKrzywoliniowe;
        private int _IloscFormatek;
        private int _IloscKrawedziOklejonych;
        private int _IloscSkrzydelDrzwi;
        /// <summary>
        /// Defaults of 5 and 3; nothing checks that the second stays below the first or that either
        /// is non-negative.
        /// </summary>
        private int _WyprzedzenieRealizacjiZamowienia = 5;
        private int _WyprzedzenieRealizacjiZamowieniaNaFormatki = 3;
        /// <summary>
        /// DateTime.Today is read when each instance is created, so both bounds start at the same
        /// local midnight and the range covers one day until set; no code checks that Od is not
        /// after Do.
        /// </summary>
        private DateTime _DataHarmonogramowaniaOd = DateTime.Today;
        private DateTime _DataHarmonogramowaniaDo = DateTime.Today;
        private int _NaddatekDlaFormatkiWarstwowej;
        private int _FrezOkleiniarki;

        private double _PowierzchniaSzkla;
        private int _IloscFormatekSzkla;

        private int _IloscFormatekKrzywolin;
        private int _IloscPolekRafix;
        /// <summary>
        /// Created empty per instance, so OuterXml is an empty string until content is loaded.
        /// </summary>
        private XmlDocument _MenadzerRozwiazywaniaProblemow = new XmlDocument();
        /// <summary>
        /// Null means no user holds the lock; unlike the field below, zero is a distinct non-null
        /// value here.
        /// </summary>
        private Int64? _UidUzytkownikaBlokujacegoHarmonogram = null;
        /// <summary>
        /// Not nullable, so it reads 0 until assigned.
        /// </summary>
        private Int64 _UidUzytkownikaZwalniajacegoHarmogram;
        #endregion

        #region Properties

        public virtual int CzasWylogowania
        {
            get { return _CzasWylogowania; }
            set { _CzasWylogowania = value; }
        }

        public virtual double PowierzchniaPlyty
        {
            get { return _PowierzchniaPlyty; }
            set { _PowierzchniaPlyty = value; }
        }

        public virtual double ObrzezeProstoliniowe
        {
            get { return _ObrzezeProstoliniowe; }
            set { _ObrzezeProstoliniowe = value; }
        }

        public virtual double ObrzezeKrzywoliniowe
        {
            get { return _ObrzezeKrzywoliniowe; }
            set { _ObrzezeKrzywoliniowe = value; }
        }

        public virtual int IloscFormatek
        {
            get { return _IloscFormatek; }
            set { _IloscFormatek = value; }
        }

        public virtual int IloscKrawedziOklejonych
        {
            get { return _IloscKrawedziOklejonych; }
            set { _IloscKrawedziOklejonych = value; }
        }

        public virtual int IloscSkrzydelDrzwi
        {
            get { return _IloscSkrzydelDrzwi; }
            set { _IloscSkrzydelDrzwi = value; }
        }

        /// <summary>
        /// Ile dni przed terminem realizacji zamowienia od klienta przeprowadzam kompletowanie i produkcję
        /// </summary>
        public virtual int WyprzedzenieRealizacjiZamowienia
        {
            get { return _WyprzedzenieRealizacjiZamowienia; }
            // Stored as given; a negative lead time is accepted.
            set { _WyprzedzenieRealizacjiZamowienia = value; }
        }

        /// <summary>
        /// Ile dni przed tem datą realiacji daje rzeczy na magazyn formatek
        /// </summary>
        public virtual int WyprzedzenieRealizacjiZamowieniaNaFormatki
        {
            get { return _WyprzedzenieRealizacjiZamowieniaNaFormatki; }
            set { _WyprzedzenieRealizacjiZamowieniaNaFormatki = value; }
        }

        /// <summary>
        /// Data od kiedy robimy zamówienia
        /// </summary>
        public virtual DateTime DataHarmonogramowaniaOd
        {
            get { return _DataHarmonogramowaniaOd; }
            set { _DataHarmonogramowaniaOd = value; }
        }

        /// <summary>
        /// Data do kiedy robimy zamówienia
        /// </summary>
        public virtual DateTime DataHarmonogramowaniaDo
        {
            get { return _DataHarmonogramowaniaDo; }
            set { _DataHarmonogramowaniaDo = value; }
        }
        /// <summary>
        /// Użwane przy planowaniu, przy wyliczaniu czasu formatki warstowej
        /// </summary>
        public virtual int NaddatekDlaFormatkiWarstwowej
        {
            get { return _NaddatekDlaFormatkiWarstwowej; }
            set { _NaddatekDlaFormatkiWarstwowej = value; }
        }
        /// <summary>
        /// Frez okleiniarki używany do remontu formatki na laminatorze (z problemami na okleniarce)
        /// </summary>
        public virtual int FrezOkleiniarki
        {
            get { return _FrezOkleiniarki; }
            set { _FrezOkleiniarki = value; }
        }

        /// <summary>
        /// Ustawienia projektu menadżera rozwiązywania problemów
        /// </summary>
        public virtual XmlDocument MenadzerRozwiazywaniaProblemow
        {
            get { return _MenadzerRozwiazywaniaProblemow; }
            // Replaces the instance: the Hbm property then works on the new document, and
            // references obtained earlier keep pointing at the old one.
            set { _MenadzerRozwiazywaniaProblemow = value; }
        }

        /// <summary>
        /// Ustawienia projektu menadżera rozwiązywania problemów do przechowywania w bazie danych
        /// </summary>
        public virtual string MenadzerRozwiazywaniaProblemowHbm
        {
            // Serializes the current document on each read, so changes made through
            // MenadzerRozwiazywaniaProblemow are reflected.
            get { return _MenadzerRozwiazywaniaProblemow.OuterXml; }
            set
            {
                // Clears the existing content first, so a null or empty value leaves an empty
                // document instead of keeping old settings; because the same instance is reused,
                // anyone holding it from the getter sees the new content.
                _MenadzerRozwiazywaniaProblemow.RemoveAll();
                // Set before loading so LoadXml resolves no external resources referenced by the
                // stored string.
                _MenadzerRozwiazywaniaProblemow.XmlResolver = null;
                // Malformed XML makes LoadXml throw XmlException after the old content has already
                // been removed.
                if (!String.IsNullOrEmpty(value))
                    _MenadzerRozwiazywaniaProblemow.LoadXml(value);
            }
        }

        /// <summary>
        /// Użytkownik, który aktualnie blokuje harmonogram zamówień - tworzy
        /// w nim zmiany a jeszcze ich nie zapisał do produkcji
        /// </summary>
        public virtual Int64? UidUzytkownikaBlokujacegoHarmonogram
        {
            // This class never assigns it except through this setter.
            get { return _UidUzytkownikaBlokujacegoHarmonogram; }
            set { _UidUzytkownikaBlokujacegoHarmonogram = value; }
        }

        public virtual double PowierzchniaSzkla
        {
            get
            {
                return _PowierzchniaSzkla;
            }

            set
            {
                _PowierzchniaSzkla = value;
            }
        }

        public virtual int IloscFormatekSzkla
        {
            get
            {
                return _IloscFormatekSzkla;
            }

            set
            {
                _IloscFormatekSzkla = value;
            }
        }

        public virtual int IloscFormatekKrzywolin
        {
            get
            {
                return _IloscFormatekKrzywolin;
            }

            set
            {
                _IloscFormatekKrzywolin = value;
            }
        }

        public virtual int IloscPolekRafix
        {
            get
            {
                return _IloscPolekRafix;
            }

            set
            {
                _IloscPolekRafix = value;
            }
        }

        /// <summary>
        /// Użytkownik, który w jakiś czas temu ostatnio zwolnił schemat harmonogramu
        /// </summary>
        public virtual long UidUzytkownikaZwalniajacegoHarmogram
        {
            // Declared as long, the same type as the Int64 field.
            get { return _UidUzytkownikaZwalniajacegoHarmogram; }
            set { _UidUzytkownikaZwalniajacegoHarmogram = value; }
        }

        #endregion

    }
}
