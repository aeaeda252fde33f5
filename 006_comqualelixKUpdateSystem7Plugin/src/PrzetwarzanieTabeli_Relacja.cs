/*
 * Holds one configured relation while rows are processed: its components, the target table's
 * instance, the key-to-Uid lookup built for it, and the row position that receives the resolved
 * Uid (-1 until set).
 */
using System;
using System.Collections.Generic;
using com.qualelix.ZentaRo.ExcelGenerator;

namespace com.qualelix.KUpdate.System7Plugin
{
	class PrzetwarzanieTabeli_Relacja
	{
		private List<PrzetwarzanieTabeli_Skladnik> _Skladniki = new List<PrzetwarzanieTabeli_Skladnik>();
		public readonly Relacja Relacja;
		public IDictionary<string, Int64> Klucz;
		public PrzetwarzanieTabeli TabelaDocelowaPT;
		public int KolumnaZrodlowaUIDIndeks = -1;

		public PrzetwarzanieTabeli_Relacja(Relacja _relacja)
		{
			Relacja = _relacja;
			foreach (SkladnikRelacji sr in Relacja.Skladniki)
			{
				_Skladniki.Add(new PrzetwarzanieTabeli_Skladnik(sr));
			}
		}

		public List<PrzetwarzanieTabeli_Skladnik> Skladniki
		{
			get { return _Skladniki; }
		}
	}
}
