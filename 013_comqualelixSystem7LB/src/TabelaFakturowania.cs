/*
 * Lookup table of invoicing rules, built in the constructor and queried through DajPozycje. Each
 * instance holds its own list of twelve PozycjaTabeliFakturowania rows, keyed by TypWykonawcy,
 * TypStawkiVat, TypZamowienia and the Formatki flag. The first row matching all four keys supplies
 * the description type, the net-includes-assembly flag, the invoice VAT type and the invoiced
 * contact type.
 */
using System.Collections.Generic;

namespace com.qualelix.System7.LB
{
	public class TabelaFakturowania
	{
		public enum TypZamowienia { S7 = 0, D6 = 1 };

	private List<PozycjaTabeliFakturowania> Pozycje = new List<PozycjaTabeliFakturowania>();
		
		/// <summary>
		/// AD rows cover both VAT types with D6 and S7, have Formatki true only with S7 (Opis4) and
		/// always invoice at Podstawowa. Projektant rows never set Formatki and carry their own VAT
		/// type through to the invoice. ZK rows exist only for Podstawowa with S7.
		/// </summary>
		public TabelaFakturowania()
		{
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.AD, TypStawkiVat.Podstawowa, TypZamowienia.D6, false, TypOpisuDoFaktury.Opis2, false, TypStawkiVat.Podstawowa, TypKontaktuFakturowanego.Wykonawca));
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.AD, TypStawkiVat.Podstawowa, TypZamowienia.S7, false, TypOpisuDoFaktury.Opis2, false, TypStawkiVat.Podstawowa, TypKontaktuFakturowanego.Wykonawca));
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.AD, TypStawkiVat.Podstawowa, TypZamowienia.S7, true,  TypOpisuDoFaktury.Opis4, false, TypStawkiVat.Podstawowa, TypKontaktuFakturowanego.Wykonawca));
				
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.AD, TypStawkiVat.Obnizona, TypZamowienia.D6, false, TypOpisuDoFaktury.Opis2, false, TypStawkiVat.Podstawowa, TypKontaktuFakturowanego.Wykonawca));
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.AD, TypStawkiVat.Obnizona, TypZamowienia.S7, false, TypOpisuDoFaktury.Opis2, false, TypStawkiVat.Podstawowa, TypKontaktuFakturowanego.Wykonawca));
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.AD, TypStawkiVat.Obnizona, TypZamowienia.S7, true,  TypOpisuDoFaktury.Opis4, false, TypStawkiVat.Podstawowa, TypKontaktuFakturowanego.Wykonawca));
				
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.Projektant, TypStawkiVat.Podstawowa, TypZamowienia.D6, false, TypOpisuDoFaktury.Opis3, true,  TypStawkiVat.Podstawowa,  TypKontaktuFakturowanego.Klient));
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.Projektant, TypStawkiVat.Podstawowa, TypZamowienia.S7, false, TypOpisuDoFaktury.Opis3, true,  TypStawkiVat.Podstawowa,  TypKontaktuFakturowanego.Klient));
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.Projektant, TypStawkiVat.Obnizona,   TypZamowienia.D6, false, TypOpisuDoFaktury.Opis1, true,  TypStawkiVat.Obnizona,  TypKontaktuFakturowanego.Klient));
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.Projektant, TypStawkiVat.Obnizona,   TypZamowienia.S7, false, TypOpisuDoFaktury.Opis1, true,  TypStawkiVat.Obnizona,  TypKontaktuFakturowanego.Klient));

				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.ZK, TypStawkiVat.Podstawowa, TypZamowienia.S7, false, TypOpisuDoFaktury.Opis2, false, TypStawkiVat.Podstawowa, TypKontaktuFakturowanego.Klient));
				Pozycje.Add(new PozycjaTabeliFakturowania(TypWykonawcy.ZK, TypStawkiVat.Podstawowa, TypZamowienia.S7, true, TypOpisuDoFaktury.Opis4, false, TypStawkiVat.Podstawowa, TypKontaktuFakturowanego.Klient));

		


		}

		/// <summary>
		/// Linear scan in insertion order, so for duplicate keys the earlier row wins. For example,
		/// (AD, Obnizona, S7, true) stops at the sixth row, giving Opis4 and invoice VAT
		/// Podstawowa.
		/// </summary>
		public PozycjaTabeliFakturowania DajPozycje( TypWykonawcy typWykonawcy, TypStawkiVat typStawkiVat, TypZamowienia typZamowienia, bool formatki )
		{
			foreach (PozycjaTabeliFakturowania poz in Pozycje)
			{
				if (poz.TypWykonawcy == typWykonawcy && poz.TypStawkiVat == typStawkiVat && poz.TypZamowienia == typZamowienia && poz.Formatki == formatki)
					return poz;
			}

			// Reached for key combinations with no row, such as ZK with D6 or Obnizona, or
			// Projektant with formatki true, so callers must handle null.
			return null;
		}

	}
}
