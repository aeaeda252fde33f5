/*
 * Defines two persistent records. ElementZewnetrzny stores a code, a location up to 255 characters
 * and a translatable name held either as raw XML or as a live TekstTlumaczony, switching forms on
 * demand. Ekspres describes an express surcharge tier, computes its surcharge from an order value
 * and piece counts, and builds a display label.
 */
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
#pragma warning disable 1591

    /// <summary>
    /// Element modelu lokalizowany na dysk lokalny
    /// </summary>
    public class ElementZewnetrzny : ObiektTrwaly
    {
        private string _Kod = string.Empty;
        [StringLengthValidator(50, MessageTemplate = "Field cannot have more than 50 characters")]
        public string Kod
        {
            get { return _Kod;}
            set {_Kod=value;}
        }

        private TekstTlumaczony _NazwaTr;
        private string _NazwaTrHbm;
        public virtual string Nazwa
        {
            get { return NazwaTr.TekstBiezacegoJezyka;}
            set { NazwaTr.TekstBiezacegoJezyka=value;}
        }

        /// <summary>
        /// Built lazily on first access from the XML in _NazwaTrHbm, which is then emptied so the
        /// object alone holds the name; reading or setting Nazwa also triggers this.
        /// </summary>
        public TekstTlumaczony NazwaTr
        {
            get
            {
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
        /// Returns the live object's XML once it exists, otherwise the raw string; setting drops
        /// the object so the next NazwaTr access rebuilds it from the new XML.
        /// </summary>
        protected virtual string NazwaTrHbm
        {
            get
            {
                if (_NazwaTr != null)
                    return _NazwaTr.DefinicjaXml;
                return _NazwaTrHbm;
            }
            set
            {
                _NazwaTrHbm = value;
                _NazwaTr = null;
            }
        }

        private string _Lokalizacja = "";
        [StringLengthValidator(255, MessageTemplate = "Field cannot have more than 255 characters")]
        public string Lokalizacja
        {
            get { return _Lokalizacja; }
            set { _Lokalizacja = value; }
        }
    }

    public class Ekspres:ObiektTrwaly
    {
        public string Kod { get; set; }

        public bool SuperEkspres { get; set; }

        public int LiczbaDniOd { get; set; }

        public int LiczbaDniDo { get; set; }

        public decimal DoplataProcent { get; set; }

        public decimal DoplataKwota { get; set; }

        public decimal DoplataKwotaZaFormatkeProstoliniowa { get; set; }

        public decimal DoplataKwotaZaFormatkeKrzywoliniowa { get; set; }

        public int MaksymalnaLiczbaFormatek { get; set; }

        public Ekspres()
        {
        }

        public Ekspres(int liczbaDniOd,int liczbaDniDo,decimal procentowyWspolczynnikDoplaty,decimal kwotaDoplaty)
        {
            this.LiczbaDniOd = liczbaDniOd;
            this.LiczbaDniDo = liczbaDniDo;
            this.DoplataProcent = procentowyWspolczynnikDoplaty;
            this.DoplataKwota = kwotaDoplaty;
        }

        public decimal ObliczWartoscDoplaty(decimal wartoscZamowienia)
        {
            // Percentage of the order value plus the fixed amount: 1000 at 5 percent with 20 fixed
            // gives 50 + 20 = 70.
            decimal wartoscDoplaty = wartoscZamowienia * this.DoplataProcent / 100 + this.DoplataKwota;

            return wartoscDoplaty;
        }

        public decimal ObliczWartoscDoplaty(decimal wartoscZamowienia, int liczbaFormatekProstoliniowych, int liczbaFormatekKrzywoliniowych)
        {
            // Adds per-piece charges to the base surcharge: with that 70, three straight pieces at
            // 2 and one curved at 5 give 70 + 6 + 5 = 81.
            decimal wartoscDoplaty = this.ObliczWartoscDoplaty(wartoscZamowienia)
                + liczbaFormatekProstoliniowych * this.DoplataKwotaZaFormatkeProstoliniowa
                + liczbaFormatekKrzywoliniowych * DoplataKwotaZaFormatkeKrzywoliniowa;

            return wartoscDoplaty;
        }

        public override string ToString()
        {
            // The format #.#### shows up to four decimals without trailing zeros, so 5 prints as 5
            // and 0 prints nothing in the parentheses; a super express label leaves the percentage
            // out.
            if (!SuperEkspres)
                return string.Format("Ekspres {0} ({1:#.####}%)", this.Kod, this.DoplataProcent);
            else
                return string.Format("Ekspres {0}", this.Kod); 
        }
    }
}
