/*
 * Defines a service specification of an order line that adds a required TypUslugi to the shared
 * fields, can copy itself with its VAT entries and passes itself to the matching visitor overload.
 */
using System.Xml.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


namespace com.qualelix.System7.LB
{
	public class SpecyfikacjaUslug : SpecyfikacjaPozycjiZamowienia
	{
		private TypUslugi _TypUslugi;
        /// <summary>
        /// The not-null rule is enforced only when validation runs; the setter itself still accepts
        /// null.
        /// </summary>
        [NotNullValidator(MessageTemplate="Typ uslugi musi być wskazany")]
        public virtual TypUslugi TypUslugi
        {
			get { return _TypUslugi; }
			set { _TypUslugi = value; }
		}

		/// <summary>
		/// Same copy pattern as the other specification kinds, with TypUslugi also assigned; VAT
		/// entries are recreated one per source entry with the same KodVat and Wartosc.
		/// </summary>
		public override SpecyfikacjaPozycjiZamowienia DajKopie()
        {
			var usluga = new LB.SpecyfikacjaUslug();

            usluga.PozycjaZamowienia = this.PozycjaZamowienia;
            usluga.Surowiec = this.Surowiec;
            usluga.Element = this.Element;

            usluga.Ilosc = this.Ilosc;
            usluga.JednostkaMiary = this.JednostkaMiary;
            usluga.Cena = this.Cena;
            usluga.Wartosc = this.Wartosc;
            usluga.Rabat = this.Rabat;
            usluga.DefinicjaVatPozycji = this.DefinicjaVatPozycji;
            usluga.KierunekVat = this.KierunekVat;
            usluga.Nazwa = this.Nazwa;
            usluga.Indeks = this.Indeks;
            usluga.TypUslugi = this.TypUslugi;
            usluga.WartoscRabatu = this.WartoscRabatu;
            usluga.WartoscVat = this.WartoscVat;
            usluga.WartoscVatPoRabacie = this.WartoscVatPoRabacie;

            foreach (var vat in this.VatySpecyfikacjiPozycji)
            {
                var doplatkaVat = usluga.DodajVatSpecyfikacjiPozycji();
                doplatkaVat.KodVat = vat.KodVat;
                doplatkaVat.Wartosc = vat.Wartosc;
            }

            return usluga;
        }

		public override void Accept(ISpecyfikacjaPozycjiZamowieniaVisitor visitor) { visitor.Visit(this); }
	}
}
