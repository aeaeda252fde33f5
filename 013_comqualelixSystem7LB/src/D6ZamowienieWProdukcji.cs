/*
 * Extends ZamowienieWProdukcji with four int keys (DokNr, DokTyp, Rok, OddzialNr), a 64-bit
 * UidBazy and a link to a D6DaneZamowienia object; every accessor stores and returns its value
 * unchanged, with no validation or derived state.
 */
using System;
using com.qualelix.System7.Obiekt;
using Newtonsoft.Json;

namespace com.qualelix.System7.LB
{
    public class D6ZamowienieWProdukcji : ZamowienieWProdukcji
    {
        #region Zmienne prywatne

        private int _DokNr;
        private int _DokTyp;
        private int _Rok;
        private int _OddzialNr;
        /// <summary>
        /// Zero until set, because the parameterless constructor assigns nothing and every numeric
        /// field starts at its type default.
        /// </summary>
        private Int64 _UidBazy;

        private D6DaneZamowienia _DaneZamowieniaD6;

        #endregion


        #region Properties

        public virtual int DokNr
        {
            get
            {
                return _DokNr;
            }
            set
            {
                _DokNr = value;
            }
        }

        public virtual int DokTyp
        {
            get
            {
                return _DokTyp;
            }
            set
            {
                _DokTyp = value;
            }
        }

        public virtual int Rok
        {
            get
            {
                return _Rok;
            }
            set
            {
                _Rok = value;
            }
        }

        public virtual int OddzialNr
        {
            get
            {
                return _OddzialNr;
            }
            set
            {
                _OddzialNr = value;
            }
        }

        /// <summary>
        /// Unlike the int properties above, UidBazy is not virtual, so a subclass cannot override
        /// it.
        /// </summary>
        public Int64 UidBazy
        {
            get
            {
                return _UidBazy;
            }

            set
            {
                _UidBazy = value;
            }
        }


        public D6ZamowienieWProdukcji()
        {
        }


        #endregion

        #region Propertaes Nawigacyjne

        /// <summary>
        /// Not virtual either; it returns the same D6DaneZamowienia instance that was assigned, or
        /// null if none was.
        /// </summary>
        public D6DaneZamowienia DaneZamowieniaD6
        {
            get
            {
                return _DaneZamowieniaD6;
            }
            set
            {
                _DaneZamowieniaD6 = value;
            }
        }



        #endregion
    }
}
