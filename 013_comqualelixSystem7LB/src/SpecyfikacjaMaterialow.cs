/*
 * Defines a material specification of an order line that, besides the shared fields, carries two
 * edging services, straight and curved, each with a service Element, discount, price and quantity,
 * plus a waste quantity. Okleina is derived from whether either service is set. DajKopie produces
 * a new instance holding all these values with recreated VAT entries, and Accept routes the object
 * to the matching visitor overload.
 */
using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
	public class SpecyfikacjaMaterialow : SpecyfikacjaPozycjiZamowienia
	{
		/// <summary>
		/// The straight and curved groups are independent: price, discount and quantity are stored
		/// even when the matching service Element is null, and nothing here clears them when the
		/// service is removed.
		/// </summary>
		private Element _UslugaOklejaniaProstoliniowego;
        public virtual Element UslugaOklejaniaProstoliniowego
        {
			get { return _UslugaOklejaniaProstoliniowego; }
			set { _UslugaOklejaniaProstoliniowego = value; }
		}

        private decimal _RabatUslugiOklejaniaProstoliniowego;
        public virtual decimal RabatUslugiOklejaniaProstoliniowego
        {
            get { return _RabatUslugiOklejaniaProstoliniowego; }
            set { _RabatUslugiOklejaniaProstoliniowego = value; }
        }

        private decimal _CenaUslugiOklejaniaProstoliniowego;
        public virtual decimal CenaUslugiOklejaniaProstoliniowego
        {
            get { return _CenaUslugiOklejaniaProstoliniowego; }
            set { _CenaUslugiOklejaniaProstoliniowego = value; }
        }

        private decimal _IloscUslugiOklejaniaProstoliniowego;
        public virtual decimal IloscUslugiOklejaniaProstoliniowego
        {
            get { return _IloscUslugiOklejaniaProstoliniowego; }
            set { _IloscUslugiOklejaniaProstoliniowego = value; }
        }

        private Element _UslugaOklejaniaKrzywoliniowego;
        public virtual Element UslugaOklejaniaKrzywoliniowego
        {
            get { return _UslugaOklejaniaKrzywoliniowego; }
            set { _UslugaOklejaniaKrzywoliniowego = value; }
        }

        private decimal _RabatUslugiOklejaniaKrzywoliniowego;
        public virtual decimal RabatUslugiOklejaniaKrzywoliniowego
        {
            get { return _RabatUslugiOklejaniaKrzywoliniowego; }
            set { _RabatUslugiOklejaniaKrzywoliniowego = value; }
        }

        private decimal _CenaUslugiOklejaniaKrzywoliniowego;
        public virtual decimal CenaUslugiOklejaniaKrzywoliniowego
        {
            get { return _CenaUslugiOklejaniaKrzywoliniowego; }
            set { _CenaUslugiOklejaniaKrzywoliniowego = value; }
        }

        private decimal _IloscUslugiOklejaniaKrzywoliniowego;
        public virtual decimal IloscUslugiOklejaniaKrzywoliniowego
        {
            get { return _IloscUslugiOklejaniaKrzywoliniowego; }
            set { _IloscUslugiOklejaniaKrzywoliniowego = value; }
        }

        /// <summary>
        /// True when at least one of the two service Elements is set; price, discount and quantity
        /// play no part, so a service with quantity 0 still counts.
        /// </summary>
        public virtual bool Okleina
        {
            get
            {
                if (UslugaOklejaniaKrzywoliniowego != null
                    || UslugaOklejaniaProstoliniowego != null)
                    return true;
                else return false;
            }
        }

        private decimal _IloscOdpadu;
        public virtual decimal IloscOdpadu
        {
            get { return _IloscOdpadu; }
            set { _IloscOdpadu = value; }
        }

		/// <summary>
		/// Assigns the shared fields, IloscOdpadu and all eight edging fields from this instance to
		/// a new one, then recreates each VAT entry through DodajVatSpecyfikacjiPozycji with the
		/// same KodVat and Wartosc. A property left out of this list comes back at its default in
		/// the copy. Okleina needs no assignment because it is computed from the copied service
		/// Elements.
		/// </summary>
		public override SpecyfikacjaPozycjiZamowienia DajKopie()
        {
			var materialowka = new LB.SpecyfikacjaMaterialow();

            materialowka.PozycjaZamowienia = this.PozycjaZamowienia;
            materialowka.Surowiec = this.Surowiec;
            materialowka.Element = this.Element;

            materialowka.Ilosc = this.Ilosc;
            materialowka.JednostkaMiary = this.JednostkaMiary;
            materialowka.Cena = this.Cena;
            materialowka.Wartosc = this.Wartosc;
            materialowka.Rabat = this.Rabat;
            materialowka.DefinicjaVatPozycji = this.DefinicjaVatPozycji;
            materialowka.KierunekVat = this.KierunekVat;
            materialowka.Nazwa = this.Nazwa;
            materialowka.WartoscRabatu = this.WartoscRabatu;
            materialowka.WartoscVat = this.WartoscVat;
            materialowka.WartoscVatPoRabacie = this.WartoscVatPoRabacie;
            materialowka.IloscOdpadu = this.IloscOdpadu;
            materialowka.Indeks = this.Indeks;

            materialowka.UslugaOklejaniaProstoliniowego = this.UslugaOklejaniaProstoliniowego;
            materialowka.CenaUslugiOklejaniaProstoliniowego = this.CenaUslugiOklejaniaProstoliniowego;
            materialowka.RabatUslugiOklejaniaProstoliniowego = this.RabatUslugiOklejaniaProstoliniowego;
            materialowka.IloscUslugiOklejaniaProstoliniowego = this.IloscUslugiOklejaniaProstoliniowego;

            materialowka.UslugaOklejaniaKrzywoliniowego = this.UslugaOklejaniaKrzywoliniowego;
            materialowka.CenaUslugiOklejaniaKrzywoliniowego = this.CenaUslugiOklejaniaKrzywoliniowego;
            materialowka.RabatUslugiOklejaniaKrzywoliniowego = this.RabatUslugiOklejaniaKrzywoliniowego;
            materialowka.IloscUslugiOklejaniaKrzywoliniowego = this.IloscUslugiOklejaniaKrzywoliniowego;

            // One new VAT entry is added per source entry, so an empty source set gives a copy
            // with no VAT entries.
            foreach (var vat in this.VatySpecyfikacjiPozycji)
            {
                var doplatkaVat = materialowka.DodajVatSpecyfikacjiPozycji();
                doplatkaVat.KodVat = vat.KodVat;
                doplatkaVat.Wartosc = vat.Wartosc;
            }

            return materialowka;
        }

		/// <summary>
		/// Double dispatch: the visitor's Visit overload for SpecyfikacjaMaterialow runs.
		/// </summary>
		public override void Accept(ISpecyfikacjaPozycjiZamowieniaVisitor visitor) { visitor.Visit(this); }
	}
}
