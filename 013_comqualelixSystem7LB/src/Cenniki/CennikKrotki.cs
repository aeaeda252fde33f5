/*
 * Holds a short price list record: name, shortcut, wholesale flag, a net assembly minimum and a
 * ZakladKompletacjiKrotki reference. The name lives in two places, the plain _Nazwa string and the
 * translatable _NazwaTr. Reads of Nazwa, NazwaTr, NazwaTrStr and ToString can write into _NazwaTr,
 * so even a getter may change state. NazwaTrStr exposes _NazwaTr as its XML definition, so all
 * translations can be stored as one string.
 */
using System;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.Cenniki
{
    /// <summary>
    /// Cennik
    /// </summary>
    [Serializable()]
    public class CennikKrotki : ObiektTrwaly
    {
        #region POLA PRYWATNE
		private string _Nazwa = "";
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        protected string _NazwaTrStr = string.Empty;
        private string _Skrot = "";
        private ZakladKompletacjiKrotki _ZakladKompletacjiKrotki;
        private bool _Hurtowy = false;
        #endregion

        /// <summary>
        /// Nazwa
        /// </summary>
        /// <returns></returns>
        [StringLengthValidator(50, MessageTemplate = "Shortcut cannot have more than 200 characters")]
        public virtual string Nazwa
        {
            get {
                // Example: _Nazwa is "Cennik A" and there is no text for JezykAplikacji.Kod. The
                // first read copies "Cennik A" into TekstBazowy and into the translations under
                // that code, then returns it. Later reads take the branch that returns t.
                string t = _NazwaTr.Tekst(JezykAplikacji.Kod);
                if (String.IsNullOrEmpty(t) && !String.IsNullOrEmpty(_Nazwa))
                {
                    _NazwaTr.TekstBazowy = _Nazwa;
                    _NazwaTr.Tlumaczenia.Add(JezykAplikacji.Kod, _Nazwa);
                    return _Nazwa;
                }
                else
                {
                    // Also reached when both t and _Nazwa are empty, so the result is then
                    // whatever Tekst returned.
                    return t;
                }
            }
			
			set
            {
                // The setter writes _Nazwa and also replaces the current-language translation
                // when that translation is the copy of the old plain name made by the getter.
                _NazwaTr.ZastapKopieNazwy(_Nazwa, value);
                _Nazwa = value;}
		}

        /// <summary>
        /// Skrot
        /// </summary>
        /// <returns></returns>
        [StringLengthValidator(50, MessageTemplate = "Shortcut cannot have more than 50 characters")]
        public virtual string Skrot
        {
			get { return _Skrot; }
			set { _Skrot=value;}
		}

        /// <summary>
        /// ZakladKompletacjiKrotki
        /// </summary>
        /// <returns></returns>
        public virtual ZakladKompletacjiKrotki ZakladKompletacjiKrotki
        {
			get { return _ZakladKompletacjiKrotki; }
			set { _ZakladKompletacjiKrotki=value;}
		}

        /// <summary>
        /// Hurtowy
        /// </summary>
        /// <returns></returns>
        public virtual bool Hurtowy
        {
            get
            {
                return _Hurtowy;
            }
            set
            {
                _Hurtowy = value;
            }
        }

        public override string ToString()
        {
            return this.Nazwa;
        }

        public decimal MinimalnaWartoscMontazuZamowieniaNetto { get; set; }

        public TekstTlumaczony NazwaTr
        {
            get
            {
                // Seeding through this.Nazwa can itself add the current-language translation, so
                // afterwards both TekstBazowy and Tlumaczenia may be filled.
                if (String.IsNullOrEmpty(_NazwaTr.TekstBazowy) && _NazwaTr.Tlumaczenia.Count == 0)
                {
                    _NazwaTr.TekstBazowy = this.Nazwa;
                }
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
                // Rebuilt from _NazwaTr on every read, so a string given to the setter is not
                // returned verbatim.
                _NazwaTrStr = _NazwaTr.DefinicjaXml;
                return _NazwaTrStr;
            }

            set
            {
                // A null value is ignored, and the current translations stay as they were.
                if (value != null)
                {
                    _NazwaTrStr = value;
                    // Goes through the NazwaTr getter, which may seed TekstBazowy from Nazwa
                    // before the XML definition replaces it.
                    this.NazwaTr.DefinicjaXml = _NazwaTrStr;
                }
            }
        }
    }
}
