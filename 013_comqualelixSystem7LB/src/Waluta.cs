/*
 * Stores a currency with a code, a symbol and a translatable name. Reading Nazwa asks _NazwaTr for
 * the current application language and falls back to the plain _Nazwa, which is all the setter
 * changes. NazwaTrStr exposes the translations as XML and routes writes through NazwaTr. NazwaTr
 * first seeds an empty translation object with the current name.
 */
using System;
using com.qualelix.System7.Obiekt;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


namespace com.qualelix.System7.LB
{
    [Serializable]
    public class Waluta : ObiektTrwaly
    {
        string _Kod = "";
        [StringLengthValidator(10, MessageTemplate = "Field cannot have more than 10 characters")]
        public virtual string Kod { get { return _Kod; } set { _Kod = value; } }

        string _Symbol = string.Empty;
        [StringLengthValidator(10, MessageTemplate = "Field cannot have more than 10 characters")]
        public virtual string Symbol { get { return _Symbol; } set { _Symbol = value; } }

        string _Nazwa = "";
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        protected string _NazwaTrStr = string.Empty;

        [StringLengthValidator(50, MessageTemplate = "Field cannot have more than 50 characters")]
        public virtual string Nazwa
        {
            get
            {
                string _TxTr = _NazwaTr.Tekst(JezykAplikacji.Kod);
                // With _Nazwa "A" and no text for the language code, Nazwa returns "A"; a
                // translation, once present, takes precedence.
                return (string.IsNullOrEmpty(_TxTr)) ? _Nazwa : _TxTr;
            }

            set
            {
                _Nazwa = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public TekstTlumaczony NazwaTr
        {
            get
            {
                // Seeds the base text only while both the base text and the translations are
                // empty.
                if (string.IsNullOrEmpty(_NazwaTr.TekstBazowy) && _NazwaTr.Tlumaczenia.Count == 0)
                    _NazwaTr.TekstBazowy = Nazwa;

                return _NazwaTr;
            }
            set
            {
                _NazwaTr = value;
            }
        }
        public virtual string NazwaTrStr
        {
            get
            {
                // Reads the field directly, skipping the seeding that the NazwaTr getter performs.
                _NazwaTrStr = _NazwaTr.DefinicjaXml;
                return _NazwaTrStr;
            }
            set
            {
                // Null is ignored and the existing translations stay.
                if (value != null)
                {
                    _NazwaTrStr = value;
                    NazwaTr.DefinicjaXml = this._NazwaTrStr;
                }
            }
        }

        public Waluta() { }

        public override string ToString()
        {
            // Returns the code, not the name.
            return _Kod;
        }
    }
}
