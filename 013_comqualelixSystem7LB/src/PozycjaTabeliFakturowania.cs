/*
 * One row of the invoicing table. TabelaFakturowania.DajPozycje matches on the first four
 * properties: TypWykonawcy, TypStawkiVat, TypZamowienia and Formatki. The remaining four carry the
 * invoice settings returned for that match.
 */
namespace com.qualelix.System7.LB
{
	public class PozycjaTabeliFakturowania
	{
		
		public TypWykonawcy TypWykonawcy { get; set; }
		public TypStawkiVat TypStawkiVat {get;set;}
		public TabelaFakturowania.TypZamowienia TypZamowienia {get;set;}
		public bool Formatki {get;set;}
		public TypOpisuDoFaktury TypOpisuDoFaktury { get; set; }
		public bool WartoscNettoDoFakturyZawieraMontaz { get; set; }
		public TypStawkiVat TypStawkiVatDoFaktury { get; set; }
		public TypKontaktuFakturowanego TypKontaktuDoFaktury { get; set; }


		/// <summary>
		/// Arguments are positional, and TypStawkiVat and TypStawkiVatDoFaktury share a type, as do
		/// the two bools, so swapped arguments still compile and silently change the rule.
		/// </summary>
		public PozycjaTabeliFakturowania(	TypWykonawcy typWykonawcy,
											TypStawkiVat typStwawkiVat,
											TabelaFakturowania.TypZamowienia typZamowienia,
											bool formatki,
											TypOpisuDoFaktury typOpisuDoFaktury,
											bool wartoscNettoDoFakturyZawieraMontaz,
											TypStawkiVat typStawkiVatDoFaktury,
											TypKontaktuFakturowanego typKontaktuDoFaktury)
		{

			this.TypWykonawcy				= typWykonawcy;
			this.TypStawkiVat				= typStwawkiVat;
			this.TypZamowienia				= typZamowienia;
			this.Formatki					= formatki;
			this.TypOpisuDoFaktury			= typOpisuDoFaktury;
			this.WartoscNettoDoFakturyZawieraMontaz		= wartoscNettoDoFakturyZawieraMontaz;
			this.TypStawkiVatDoFaktury		= typStawkiVatDoFaktury;
			this.TypKontaktuDoFaktury		= typKontaktuDoFaktury;

		}


	}
}
