/*
 * Describes a short element record whose name is held as translated text: Nazwa reads and writes
 * the current-language text of a TekstTlumaczony built lazily from a stored XML definition string.
 * NazwaTr and NazwaTrHbm hand that definition back and forth so only one of them holds it at a
 * time. The other properties are plain flags, identifiers and references, and ToString shows index
 * and name.
 */
using System;
using System.Xml.Serialization;


using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    /// <summary>
	/// Obiekt Element Krotki.
	/// </summary>
	public class ElementKrotki : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
        #region Public properties

        protected bool _WyrobGotowy;
        public virtual bool WyrobGotowy
        {
            get { return this._WyrobGotowy; }
            set { this._WyrobGotowy = value; }
        }

        protected bool _Wirtualny;
        public virtual bool Wirtualny
        {
            get { return this._Wirtualny; }
            set { this._Wirtualny = value; }
        }

        protected bool _Wycofany;
        public virtual bool Wycofany
        {
            get { return this._Wycofany; }
            set { this._Wycofany = value; }
        }

        protected bool _Zestaw;
        public virtual bool Zestaw
        {
            get { return this._Zestaw; }
            set { this._Zestaw = value; }
        }

        protected string _Indeks = "";
        /// <summary>
        /// The validator attribute takes effect only when validation is run on the object; the
        /// setter itself accepts strings of any length.
        /// </summary>
        [StringLengthValidatorAttribute(50, MessageTemplate = "Index cannot have more than 50 characters")]
        public virtual string Indeks
        {
            get { return this._Indeks; }
            set { this._Indeks = value; }
        }

        public virtual string Nazwa
        {
            get { return NazwaTr.TekstBiezacegoJezyka; }
            set { NazwaTr.TekstBiezacegoJezyka = value; }
        }
        private TekstTlumaczony _NazwaTr;
        public TekstTlumaczony NazwaTr
        {
            get
            {
                // On first access the object is built from the stored definition and the string is
                // then emptied, so the object alone holds the text until NazwaTrHbm is set again.
                if (_NazwaTr == null)
                {
                    _NazwaTr = new TekstTlumaczony();
                    _NazwaTr.DefinicjaXml = this._NazwaTrHbm;
                    this._NazwaTrHbm = string.Empty;
                }
                return this._NazwaTr;
            }
        }

        protected virtual string NazwaTrHbm
        {
            get
            {
                // While the object exists its current definition is returned, so name edits made
                // through Nazwa show up here; before that the raw string is returned unchanged.
                if (_NazwaTr != null)
                    return _NazwaTr.DefinicjaXml;
                else return _NazwaTrHbm;
            }
            set
            {
                _NazwaTrHbm = value;
                // Dropping the object forces the next NazwaTr read to rebuild it from the new
                // string; otherwise an old object would keep hiding the new definition.
                _NazwaTr = null;
            }
        }
        private string _NazwaTrHbm;

        protected TypProdukcyjnyWSystem7 _TypProdukcyjny;
        public TypProdukcyjnyWSystem7 TypProdukcyjny
        {
            get { return this._TypProdukcyjny; }
            set { this._TypProdukcyjny = value; }
        }

        private bool _DozwolonyWPozycjiZamowienia;
        public virtual bool DozwolonyWPozycjiZamowienia
        {
            get { return this._DozwolonyWPozycjiZamowienia; }
            set { this._DozwolonyWPozycjiZamowienia = value; }
        }

        public bool WyswietlajNazwySkladnikowWPozycjiZamowienia
        {
            get;
            set;
        }

        protected long? _UidZakladuKompletacji;
        public virtual long? UidZakladuKompletacji
        {
            get { return this._UidZakladuKompletacji; }
            set { this._UidZakladuKompletacji = value; }
        }

        private string _DidAsocjacyjny = "";
        public virtual string DidAsocjacyjny
        {
            get { return this._DidAsocjacyjny; }
            set { this._DidAsocjacyjny = value; }
        }

        private long? _WersjaWezla;
        public virtual long? WersjaWezla
        {
            get { return this._WersjaWezla; }
            set { this._WersjaWezla = value; }
        }

        #endregion

        #region ctor

        public ElementKrotki()
        {
        }

        #endregion

        /// <summary>
        /// Formats as "(Indeks) Nazwa", for example Indeks "A1" and name "Blat" give "(A1) Blat";
        /// reading Nazwa here also triggers the lazy build of NazwaTr.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0}) {1}", this._Indeks, this.Nazwa);
        }
    }
}
