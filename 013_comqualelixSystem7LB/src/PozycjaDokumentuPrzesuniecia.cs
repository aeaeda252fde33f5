using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// One line of a transfer document. The back reference DokumentPrzesuniecia is separate from
    /// the parent's PozycjeDokumentuPrzesuniecia set, so adding the line to one does not update the
    /// other and both sides must be set.
    /// </summary>
    public class PozycjaDokumentuPrzesuniecia : ObiektTrwaly
    {
        private DokumentPrzesuniecia _DokumentPrzesuniecia;

        /// <summary>
        /// Odwolanie do dokumentu przesunięcia
        /// </summary>
        public virtual DokumentPrzesuniecia DokumentPrzesuniecia
        {
            get { return _DokumentPrzesuniecia; }
            set { _DokumentPrzesuniecia = value; }
        }

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string _Klient = string.Empty;
        /// <summary>
        /// Wartość klienta. Pole ma inny sens, ale obsługugje funkcjonalność
        /// Jest to wartość pola Skid po stronie produkcji
        /// </summary>
        public virtual string Klient
        {
            get { return _Klient; }
            set { _Klient = value; }
        }

        private Element _Element;
        /// <summary>
        /// Odwolanie do elementu
        /// </summary>
        public virtual Element Element
        {
            get { return _Element; }
            set { _Element = value; }
        }

        private JednostkaMiary _JednostkaMiary;
        /// <summary>
        /// Odwolanie do jednostki miary
        /// </summary>
        public virtual JednostkaMiary JednostkaMiary
        {
            get { return _JednostkaMiary; }
            set { _JednostkaMiary = value; }
        }

        /// <summary>
        /// SurowiecNPW, Element and JednostkaMiary are null until assigned.
        /// </summary>
        private SurowiecNPW _SurowiecNPW;
        public virtual SurowiecNPW SurowiecNPW
        {
            get { return _SurowiecNPW; }
            set { _SurowiecNPW = value; }
        }


        /// <summary>
        /// Each of the three quantities starts at 0 and is set on its own. This class does not link
        /// needed, sent and received amounts to each other.
        /// </summary>
        private decimal _IloscPotrzebna;
        /// <summary>
        /// Ilość potrzebna
        /// </summary>
        public virtual decimal IloscPotrzebna
        {
            get { return _IloscPotrzebna; }
            set { _IloscPotrzebna = value; }
        }


        private decimal _IloscWyslana;
        /// <summary>
        /// Ilość wysłana
        /// </summary>
        public virtual decimal IloscWyslana
        {
            get { return _IloscWyslana; }
            set { _IloscWyslana = value; }
        }

        private decimal _IloscOdebrana;
        /// <summary>
        /// Ilość odebrana
        /// </summary>
        public virtual decimal IloscOdebrana
        {
            get { return _IloscOdebrana; }
            set { _IloscOdebrana = value; }
        }
    }
}
