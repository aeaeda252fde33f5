/*
 * Holds a VAT definition whose display name can come from a translated text object, with a plain
 * name as the fallback. Reading Nazwa asks _NazwaTr for the text in the current application
 * language and falls back to _Nazwa. Writing Nazwa changes only that fallback. NazwaTrStr carries
 * the translations as XML, and setting it passes through NazwaTr, which first seeds an empty
 * translation object with the current name. Algorithm text, algorithm parameters, two codes and an
 * active flag are plain stored values.
 */
using System;
using com.qualelix.System7.Obiekt;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


namespace com.qualelix.System7.LB
{
    [Serializable]
    public class DefinicjaVat : ObiektTrwaly
    {
        /// <summary>
        /// Fallback name, returned by Nazwa only when no translation exists for the current
        /// language.
        /// </summary>
        string _Nazwa = "";
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        protected string _NazwaTrStr = string.Empty;

        [StringLengthValidator(50, MessageTemplate="Name cannot have more than 50 characters")]
        public virtual string Nazwa
        {
            get
            {
                string _TxTr = _NazwaTr.Tekst(JezykAplikacji.Kod);
                // With _Nazwa "X" and no text for the current language code, Nazwa yields "X".
                // Once a translation exists it wins, even after a new value is assigned through
                // the setter.
                return (string.IsNullOrEmpty(_TxTr)) ? _Nazwa : _TxTr;
            }
			
            set {
				
				_Nazwa = value; 
				
			}
        }

        [Newtonsoft.Json.JsonIgnore]
        public TekstTlumaczony NazwaTr
        {
            get
            {
                // Seeds the base text only while the object is still empty, so existing base text
                // or translations are not overwritten.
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
                // Reads the XML straight from the field, without the seeding that the NazwaTr
                // getter does.
                _NazwaTrStr = _NazwaTr.DefinicjaXml;
                return _NazwaTrStr;
            }
            set
            {
                // Null is ignored and the current translations stay in place.
                if (value != null)
                {
                    _NazwaTrStr = value;
                    NazwaTr.DefinicjaXml = this._NazwaTrStr;
                }
            }
        }

        string _Algorytm = "";
        [StringLengthValidator(200, MessageTemplate = "Algorithm cannot have more than 200 characters")]
        public virtual string Algorytm { get { return _Algorytm; } set { _Algorytm = value; } }

        string _ParametryAlgorytmu = "";
        public virtual string ParametryAlgorytmu { get { return _ParametryAlgorytmu; } set { _ParametryAlgorytmu = value; } }

        /// <summary>
        /// Has no default, so it stays null until a code is assigned.
        /// </summary>
        string _Kod;
        [StringLengthValidator(1, 10, MessageTemplate = "Code must be between 1 and 10 characters")]
        public string Kod { get { return _Kod; } set { _Kod = value; } }

        string _KodAX = string.Empty;
        public string KodAX { get { return _KodAX; } set { _KodAX = value; } }

        bool _Aktywny = true;
        public bool Aktywny { get { return _Aktywny; } set { _Aktywny = value; } }

        public DefinicjaVat() { }

        public DefinicjaVat(string _nazwa, string _algorytm, string _parametryAlgorytmu)
        {
            _Nazwa = _nazwa;
            _Algorytm = _algorytm;
            _ParametryAlgorytmu = _parametryAlgorytmu;
        }

        public override string ToString()
        {
            // Returns the stored fallback name, not the translated Nazwa.
            return _Nazwa;
        }
    }
}
