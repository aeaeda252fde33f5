/*
 * Defines one kind of order-line specification that can make a copy of itself with its VAT entries
 * and pass itself to a visitor.
 */
using System.Xml.Serialization;

namespace com.qualelix.System7.LB
{
	public class SpecyfikacjaDoplat : SpecyfikacjaPozycjiZamowienia
	{
		/// <summary>
		/// Assigns each shared property from this instance to a new one, then adds one VAT entry
		/// per source entry with the same KodVat and Wartosc; a property missing from this list
		/// comes back at its default in the copy.
		/// </summary>
		public override SpecyfikacjaPozycjiZamowienia DajKopie()
        {
            var doplatka = new LB.SpecyfikacjaDoplat();

            doplatka.PozycjaZamowienia = this.PozycjaZamowienia;
            doplatka.Surowiec = this.Surowiec;
            doplatka.Element = this.Element;

            doplatka.Ilosc = this.Ilosc;
            doplatka.JednostkaMiary = this.JednostkaMiary;
            doplatka.Cena = this.Cena;
            doplatka.Wartosc = this.Wartosc;
            doplatka.Rabat = this.Rabat;
            doplatka.DefinicjaVatPozycji = this.DefinicjaVatPozycji;
            doplatka.KierunekVat = this.KierunekVat;
            doplatka.Nazwa = this.Nazwa;
            doplatka.Indeks = this.Indeks;
            doplatka.WartoscRabatu = this.WartoscRabatu;
            doplatka.WartoscVat = this.WartoscVat;
            doplatka.WartoscVatPoRabacie = this.WartoscVatPoRabacie;

            foreach(var vat in this.VatySpecyfikacjiPozycji)
            {
                var doplatkaVat = doplatka.DodajVatSpecyfikacjiPozycji();
                doplatkaVat.KodVat = vat.KodVat;
                doplatkaVat.Wartosc = vat.Wartosc;
            }

            return doplatka;
        }

		/// <summary>
		/// Calls the visitor's Visit overload for this exact type.
		/// </summary>
		public override void Accept(ISpecyfikacjaPozycjiZamowieniaVisitor visitor) { visitor.Visit(this); }
	}
}
