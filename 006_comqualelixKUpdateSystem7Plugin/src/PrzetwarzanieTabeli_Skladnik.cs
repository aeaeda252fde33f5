/*
 * Holds one relation component and what initialization resolves for it: the optional dictionary
 * table's instance, its value-to-Uid lookup, and the source column position with its case flag.
 */
using System;
using System.Collections.Generic;
using com.qualelix.ZentaRo.ExcelGenerator;

namespace com.qualelix.KUpdate.System7Plugin
{
	class PrzetwarzanieTabeli_Skladnik
	{
		public readonly SkladnikRelacji Skladnik;
		public PrzetwarzanieTabeli TabelaSlownikaPT;
		public IDictionary<string, Int64> KluczTabeliSlownika;
		public PrzetwarzanieTabeli_Kolumna KolumnaZrodlowa;

		public PrzetwarzanieTabeli_Skladnik(SkladnikRelacji _skladnik)
		{
			Skladnik = _skladnik;
		}
	}
}
