/*
 * Describes a catalogue element with an index, a translatable name, units of measure, prices, VAT
 * definitions and links to related records. The name is stored as XML in NazwaTrHbm and becomes a
 * TekstTlumaczony object only on first access through NazwaTr. From then on the object is the
 * source of truth, and NazwaTrHbm reads from it. The static _ImportSurowcowJson switch, shared by
 * every instance, decides whether the main-warehouse and supplier units fall back to the base unit
 * when unset. Most other members are plain stored values.
 */
using System;
using System.Collections.Generic;

using com.qualelix.System7.Obiekt;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Newtonsoft.Json;


namespace com.qualelix.System7.LB
{
    public class Element : ObiektTrwaly
    {
        /// <summary>
        /// Static, so switching it changes unit fallback for all Element instances at once, not
        /// just one object.
        /// </summary>
        public static bool _ImportSurowcowJson = false;

        protected string _Indeks="";
        [StringLengthValidator(50, MessageTemplate = "Index cannot have more than 50 characters")]
        public virtual string Indeks
        {
            get { return _Indeks; }
            set{ _Indeks=value;}
        }

        public virtual string Nazwa
        {
            // Goes through NazwaTr, so reading or writing the name forces any pending XML in
            // NazwaTrHbm to be parsed first.
            get { return NazwaTr.TekstBiezacegoJezyka; }
            set { NazwaTr.TekstBiezacegoJezyka = value; }
        }

        TekstTlumaczony _NazwaTr;
        [JsonIgnore]
        public TekstTlumaczony NazwaTr
        {
            get
            {
                // Lazy build: the stored XML is handed to the new object and then cleared, so from
                // here on only the object holds the name data.
                if (_NazwaTr == null)
                {
                    _NazwaTr = new TekstTlumaczony();
                    _NazwaTr.DefinicjaXml = _NazwaTrHbm;
                    _NazwaTrHbm = string.Empty;
                }
                    
                return _NazwaTr;
            }
        }

        /// <summary>
        /// Pending name XML, read back only while _NazwaTr is null.
        /// </summary>
        string _NazwaTrHbm;
        public virtual string NazwaTrHbm
        {
            get
            {
                // While the object exists it is asked for fresh XML, so changes made through Nazwa
                // are what this returns.
                if (_NazwaTr != null)
                    return _NazwaTr.DefinicjaXml;
                else
                    return _NazwaTrHbm;
            }

            set
            {
                _NazwaTrHbm = value;
                // Dropping the object makes the next NazwaTr access rebuild from the new XML. For
                // example, setting a string S and then reading Nazwa parses S and leaves
                // _NazwaTrHbm empty again.
                _NazwaTr = null;
            }
        }

        
        JednostkaMiary _JednostkaMiary;
        public JednostkaMiary JednostkaMiary
        {
            get { return _JednostkaMiary; }
            set { _JednostkaMiary = value; }
        }

        protected TypProdukcyjnyWSystem7 _TypProdukcyjny;
        public TypProdukcyjnyWSystem7 TypProdukcyjny
        {
            get { return _TypProdukcyjny; }
            set { _TypProdukcyjny = value; }
        }

        protected bool _Wycofany;
        public virtual bool Wycofany
        {
            get { return _Wycofany; }
            set { _Wycofany = value; }
        }

        protected bool _Zestaw;
        public virtual bool Zestaw
        {
            get { return _Zestaw; }
            set { _Zestaw = value; }
        }

        protected bool _WyrobGotowy;
        public virtual bool WyrobGotowy
        {
            get { return _WyrobGotowy; }
            set { _WyrobGotowy = value; }
        }


        protected bool _Wirtualny;
        public virtual bool Wirtualny
        {
            get { return _Wirtualny; }
            set { _Wirtualny = value; }
        }

        protected ZakladKompletacji _ZakladKompletacji;
        [JsonIgnore]
        public virtual ZakladKompletacji ZakladKompletacji
        {
            get { return _ZakladKompletacji; }
            set { _ZakladKompletacji = value; }
        }
		
        bool _DozwolonyWPozycjiZamowienia;
        public virtual bool DozwolonyWPozycjiZamowienia
        {
            get { return _DozwolonyWPozycjiZamowienia; }
            set { _DozwolonyWPozycjiZamowienia = value; }
        }

        long? _WersjaWezla = null;
        public virtual long? WersjaWezla { get { return _WersjaWezla; } set { _WersjaWezla = value; } }

        DefinicjaVat _DefinicjaVatElementu;
        public virtual DefinicjaVat DefinicjaVatElementu { get { return _DefinicjaVatElementu; } set { _DefinicjaVatElementu = value; } }
		
        DefinicjaVat _DefinicjaVatMontazu;
        public virtual DefinicjaVat DefinicjaVatMontazu { get { return _DefinicjaVatMontazu; } set { _DefinicjaVatMontazu = value; } }
        
        decimal _CenaElementu;
        /// <summary>
        /// The lower bound is 0 inclusive and there is no upper bound, so 0 passes and -0.01 fails.
        /// </summary>
        [RangeValidator(typeof(decimal), "0.0", RangeBoundaryType.Inclusive, "0.0", RangeBoundaryType.Ignore, MessageTemplate = "Price cannot be less than zero.")]
        public decimal CenaElementu { get { return _CenaElementu; } set { _CenaElementu = value; } }

        decimal _CenaMontazu;
        /// <summary>
        /// Same check as CenaElementu: zero and any positive amount are accepted.
        /// </summary>
        [RangeValidator(typeof(decimal), "0.0", RangeBoundaryType.Inclusive, "0.0", RangeBoundaryType.Ignore, MessageTemplate = "Installation price cannot be less than zero.")]
        public decimal CenaMontazu { get { return _CenaMontazu; } set { _CenaMontazu = value; } }

        /// <summary>
        /// Starts at 1 rather than 0.
        /// </summary>
        int _KierunekVat = 1;
        public virtual int KierunekVat { get { return _KierunekVat; } set { _KierunekVat = value; } }

        public bool WyswietlajNazwySkladnikowWPozycjiZamowienia { get; set; }

        public decimal PrzelicznikJednostkiPodstawowejNaJednostkeMagazynuGlownego { get; set; }

        public decimal PrzelicznikJednostkiMagazynuGlownegoNaJednostkeDostawcy { get; set; }

        Waluta _Waluta;
        public virtual Waluta Waluta { get { return _Waluta; } set { _Waluta = value; } }

        string _KodStatystyczny=string.Empty;
        [StringLengthValidator(50, MessageTemplate = "StatiscticCode cannot have more than 50 characters")]
        public virtual string KodStatystyczny { get { return _KodStatystyczny; } set { _KodStatystyczny = value; } }

        /// <summary>
        /// The array reference is stored and returned as is, so edits made to the returned array
        /// change this element's data.
        /// </summary>
        byte[] _Obrazek;
        public virtual byte[] Obrazek { get { return _Obrazek; } set { _Obrazek = value; } }

        string _DidAsocjacyjny = "";
        public virtual string DidAsocjacyjny
        {
            get { return _DidAsocjacyjny; }
            set { _DidAsocjacyjny = value; }
        }

        /// <summary>
        /// Typed as object, so the set accepts entries of any type. The internal setter lets only
        /// this assembly replace the set, while other code can still add or remove entries through
        /// it.
        /// </summary>
        ISet<object> _VatMontazu = new HashSet<object>();
        public virtual ISet<object> VatMontazu { get { return _VatMontazu; } internal set { _VatMontazu = value; } }

        ISet<object> _VatElementu = new HashSet<object>();
        public virtual ISet<object> VatElementu { get { return _VatElementu; } internal set { _VatElementu = value; } }

        PlikSurowcow _PlikSurowcow;
        public virtual PlikSurowcow PlikSurowcow
        {
            get { return _PlikSurowcow; }
            set { _PlikSurowcow = value; }
        }

        GrupaRabatowaAD _GrupaRabatowaAD;
        public virtual GrupaRabatowaAD GrupaRabatowaAD
        {
            get { return _GrupaRabatowaAD; }
            set { _GrupaRabatowaAD = value; }
        }

        Surowiec _Surowiec;
        public virtual Surowiec Surowiec
        {
            get { return _Surowiec; }
            set { _Surowiec = value; }
        }

        /// <summary>
        /// Outside JSON import an unset value falls back to the base unit: with this field null and
        /// JednostkaMiary "kg", the getter returns "kg". During import it returns null.
        /// </summary>
        JednostkaMiary _JednostkaMagazynuGlownego;
        public JednostkaMiary JednostkaMagazynuGlownego
        {
            get
            {
                // While the import switch is on, the stored value is returned unchanged, even when
                // null.
                if (_ImportSurowcowJson)
                    return _JednostkaMagazynuGlownego;
                else if (_JednostkaMagazynuGlownego != null)
                    return _JednostkaMagazynuGlownego;
                else
                    return _JednostkaMiary;
            }

            set { _JednostkaMagazynuGlownego = value; }
        }

        JednostkaMiary _JednostkaDostawcy;
        public JednostkaMiary JednostkaDostawcy
        {
            get 
            {
                // Same rule as JednostkaMagazynuGlownego: the base unit is the fallback, except
                // while _ImportSurowcowJson is set.
                if (_ImportSurowcowJson)
                    return _JednostkaDostawcy;
                else if (_JednostkaDostawcy != null)
                    return _JednostkaDostawcy;
                else
                    return _JednostkaMiary; 
            }

            set { _JednostkaDostawcy = value; }
        }

        public Element() { }
		/// <summary>
		/// Callers get an obsolete warning. Only the two VAT definitions are set; every other field
		/// keeps its default.
		/// </summary>
		[Obsolete("Definicje VAT dla elementu nie powinny być używane")]
        public Element(DefinicjaVat _DVE, DefinicjaVat _DVM)
        {
			_DefinicjaVatElementu=_DVE;
			_DefinicjaVatMontazu=_DVM;
        }

        public override bool Waliduj()
        {
            // Reports valid without checking any field.
            return true;
        }
    }
}
