/*
 * Describes a unit of measure with a code, a second code, a symbol, a name, translated variants of
 * the symbol and name, a dimensional flag and a conversion factor. The code and name setters trim
 * and intern the text, so equal values share one string instance. The translated texts are created
 * lazily and, while empty, seeded from the code or the name. Their XML form is exposed through
 * SymbolTrStr and NazwaTrStr. Waliduj accepts the unit only when both the code and the name are
 * non-empty.
 */
using System;


using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Newtonsoft.Json;

namespace com.qualelix.System7.LB
{
    public sealed class JednostkaMiary : ObiektTrwaly
    {
        bool _Aktywny = true;
        public bool Aktywny
        {
            get { return _Aktywny; }
            set
            {
                _Aktywny = value;
            }
        }

        string _Kod = string.Empty;
        [StringLengthValidator(1, 10, MessageTemplate = "Code must be between 1 and 10 characters")]
        public string Kod
        {
            get { return _Kod; }
            set 
            {
                // Null is stored as null rather than trimmed, so no NullReferenceException is
                // raised here.
                if (value == null)
                {
                    _Kod = null;
                    return;
                }
                
                
                // For example, " KG " is stored as "KG".
                string _Kod1 = value.Trim();
                _Kod = string.Intern(_Kod1); 
            
            }
        }
        string _KodAX = string.Empty;
        [StringLengthValidator(1, 10, MessageTemplate = "Code must be between 1 and 10 characters")]
        public string KodAX
        {
            get { return _KodAX; }
            set 
            {
                // Interned but, unlike Kod, not trimmed.
                _KodAX = value == null ? null : string.Intern(value); 
            }
        }



        string _Symbol = string.Empty;
        public string Symbol
        {
            get { return _Symbol; }
            set 
            { 
                _Symbol = value; 
            }
        }

        TekstTlumaczony _SymbolTr = null;
        [JsonIgnore]
        public TekstTlumaczony SymbolTr
        {
            get
            {
                if (_SymbolTr == null)
                    _SymbolTr = new TekstTlumaczony();

                // Seeds the base text from Kod, not Symbol, and only while the object holds
                // nothing.
                if (string.IsNullOrEmpty(_SymbolTr.TekstBazowy) && _SymbolTr.Tlumaczenia.Count == 0)
                    _SymbolTr.TekstBazowy = Kod;

                return _SymbolTr;
            }
            set
            {
                _SymbolTr = value;
            }
        }
        public string SymbolTrStr
        {
            // Returns an empty string instead of null when no XML exists. Because it goes through
            // SymbolTr, the seeding above runs first.
            get { return SymbolTr.DefinicjaXml ?? string.Empty; }

            set
            {
                // Null leaves the current translations untouched.
                if (value != null)
                    SymbolTr.DefinicjaXml = value;
            }
        }

        string _Nazwa = string.Empty;
        [StringLengthValidator(1, 50, MessageTemplate = "Field Name musi mieć do 1 do 50 znaków")]
        public string Nazwa
        {
            get { return _Nazwa; }
            set 
            {
                // " Metre " becomes "Metre"; null stays null.
                _Nazwa = value == null ? null : string.Intern(value.Trim()); 
            }
        }


        TekstTlumaczony _NazwaTr = null;
        [JsonIgnore]
        public TekstTlumaczony NazwaTr
        {
            get
            {
                if (_NazwaTr == null)
                    _NazwaTr = new TekstTlumaczony();

                // Seeded from Nazwa while the object is still empty, the same way SymbolTr is
                // seeded from Kod.
                if (string.IsNullOrEmpty(_NazwaTr.TekstBazowy) && _NazwaTr.Tlumaczenia.Count == 0)
                    _NazwaTr.TekstBazowy = Nazwa;

                return _NazwaTr;
            }
            set
            {
                _NazwaTr = value;
            }
        }
        public string NazwaTrStr
        {
            get { return NazwaTr.DefinicjaXml ?? string.Empty; }

            set
            {
                if (value != null)
                    NazwaTr.DefinicjaXml = value;
            }
        }

        bool _JednostkaWymiarowa;
        public bool JednostkaWymiarowa
        {
            get { return _JednostkaWymiarowa; }
            set { _JednostkaWymiarowa = value; }
        }

        double _Przelicznik;
        public double Przelicznik
        {
            get { return _Przelicznik; }
            set { _Przelicznik = value; }
        }

        
        public override string ToString()
        {
            // Can return null when Kod was set to null.
            return Kod;
        }

        public override bool Waliduj()
        {
            // A code made only of spaces fails, because the Kod setter has already trimmed it to
            // an empty string.
            return !string.IsNullOrEmpty(Kod) && !string.IsNullOrEmpty(Nazwa);
        }
    }
}
