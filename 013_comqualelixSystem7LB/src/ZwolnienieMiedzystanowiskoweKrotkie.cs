#region Using

using System;using System.Collections.Generic;
using System.Linq;using System.Text;using System.Diagnostics;
using System.Collections;using System.Xml;using System.Globalization;
using com.qualelix.System7.Obiekt;using com.qualelix.System7.Interfejsy;

#endregion //Using 
namespace com.qualelix.System7.LB
{
    /// <summary>
    /// A release between stations for one operation product. Apart from the identifiers, it holds
    /// one bool flag per release condition, and all of them start as false.
    /// </summary>
    public class ZwolnienieMiedzystanowiskoweKrotkie : ObiektTrwaly
    {
        #region Deklaracje właściwości
        private long _UidProduktuOperacji;
        /// <summary>
        /// Obiekt UID Produktu operacji
        /// </summary>
        public long UidProduktuOperacji
        {
            get { return _UidProduktuOperacji; }
            set { _UidProduktuOperacji = value; }
        }

        private long _UidOperacji;
        /// <summary>
        /// Obiekt UID Operacji
        /// </summary>
        public long UidOperacji
        {
            get { return _UidOperacji; }
            set { _UidOperacji = value; }
        }
        /// <summary>
        /// Uses the operation kind enumeration nested in ZwolnienieMiedzystanowiskowe, so both
        /// types share the same values.
        /// </summary>
        private ZwolnienieMiedzystanowiskowe.RodzajOperacji _Rodzaj;
        /// <summary>
        /// Obiekt rodzaj zwolnienia
        /// </summary>
        public ZwolnienieMiedzystanowiskowe.RodzajOperacji Rodzaj
        {
            get { return _Rodzaj; }
            set { _Rodzaj = value; }
        }
        private long _UidBleduProdukcyjnego;
        /// <summary>
        /// Obiekt - UID Błędu produkcyjnego
        /// </summary>
        public long UidBleduProdukcyjnego
        {
            get { return _UidBleduProdukcyjnego; }
            set { _UidBleduProdukcyjnego = value; }
        }

        /// <summary>
        /// The flags come in pairs: a name ending in W marks a condition as required, and the
        /// matching OK flag marks it as met.
        /// </summary>
        private bool _LBWW;
        /// <summary>
        /// Obiekt - Lewa burta wymagane parametry wejścia z lewej burty
        /// </summary>
        public bool LBWW
        {
            get { return _LBWW; }
            set { _LBWW = value; }
        }

        private bool _LBWOK;
        /// <summary>
        /// Obiekt - Lewa burta - wymagane parametry wyjściowe
        /// </summary>
        public bool LBWOK
        {
            get { return _LBWOK; }
            set { _LBWOK = value; }
        }
        private bool _AWW;
        /// <summary>
        /// Obiekt - Atrapa modułu W. - wymagane parametry wejściowe
        /// </summary>
        public bool AWW
        {
            get { return _AWW; }
            set { _AWW = value; }
        }

        private bool _AWOK;
        /// <summary>
        /// Obiekt - Atrapa modułu W. - wymagane parametry wyjściowe
        /// </summary>
        public bool AWOK
        {
            get { return _AWOK; }
            set { _AWOK = value; }
        }

        /// <summary>
        /// These flags are stored independently. No rule here links a required flag to its OK flag.
        /// </summary>
        private bool _R;
        /// <summary>
        /// Obiekt - operacja rozkroju "prawa burta wchodzi"
        /// </summary>
        public bool R
        {
            get { return _R; }
            set { _R = value; }
        }

        private bool _KJW;
        /// <summary>
        /// Obiekt - operacja "Kompletacja z WWC - wymagane"
        /// </summary>
        public bool KJW
        {
            get { return _KJW; }
            set { _KJW = value; }
        }

        private bool _KJOK;
        /// <summary>
        /// Obiekt - operacja "Kompletacja z WWC - gotowa"
        /// </summary>
        public bool KJOK
        {
            get { return _KJOK; }
            set { _KJOK = value; }
        }

        private bool _LBKJW;
        /// <summary>
        /// Obiekt - Lewa burta wyjście  /kompletacja z WWC wymagane"
        /// </summary>
        public bool LBKJW
        {
            get { return _LBKJW; }
            set { _LBKJW = value; }
        }

        private bool _LBKJOK;
        /// <summary>
        /// Obiekt - lewa burta wyjście / kompletacja z WWC wymagane
        /// </summary>
        public bool LBKJOK
        {
            get { return _LBKJOK; }
            set { _LBKJOK = value; }
        }

        /// <summary>
        /// Each of the last three flags combines several sources: right side, dummy module or WWC
        /// completion.
        /// </summary>
        private bool _BAW;
        /// <summary>
        /// Obiekt - prawa burta wyjście lub atrapa modułu W. - wymagane wejściowe
        /// </summary>
        public bool BAW
        {
            get { return _BAW; }
            set { _BAW = value; }
        }

        private bool _BKJ;
        /// <summary>
        /// Obiekt - prawa burta wyjście / kompletacja z WWC
        /// </summary>
        public bool BKJ
        {
            get { return _BKJ; }
            set { _BKJ = value; }
        }

        private bool _BLBKJ;
        /// <summary>
        /// Oboekt - prawa burta wyjście/ lewa burta wyjście / kompletacja z WWC
        /// </summary>
        public bool BLBKJ
        {
            get { return _BLBKJ; }
            set { _BLBKJ = value; }
        }
        #endregion //Deklaracje właściwości

    }
}
