
/*
 * Persistent, cloneable product type holding a TypProdukcyjnyWSystem7 identifier, a class string,
 * a label definition, and a status that starts at DOSTEPNE_W_GUI. Its name is kept as a plain
 * string and as a TekstTlumaczony. Nazwa and NazwaTr use the same lazy translation seeding as
 * TypOperacji.NazwaTypu.
 */
namespace com.qualelix.System7.LB
{
/*	*************
 *	**							**
 *	** TypProduktu 
 *	**							**
 *	*************
 */
	[System.Serializable]
	public class TypProduktu : com.qualelix.System7.Obiekt.ObiektTrwaly, System.ICloneable
	{
		#region Property

		private TypProdukcyjnyWSystem7 _IdTypu;
		public virtual com.qualelix.System7.LB.TypProdukcyjnyWSystem7 IdTypu
		{
            get { return _IdTypu; }
            set { _IdTypu = value; }
		}

        private string _Nazwa;
        public virtual string Nazwa
        {
            get
            {
                if (!string.IsNullOrEmpty(com.qualelix.System7.LB.JezykAplikacji.Kod))
                {
                    string s = _NazwaTr.Tekst(com.qualelix.System7.LB.JezykAplikacji.Kod);
                    if (string.IsNullOrEmpty(s) && !string.IsNullOrEmpty(_Nazwa))
                    {
                        _NazwaTr.TekstBazowy = _Nazwa;
                        if (!_NazwaTr.Tlumaczenia.ContainsKey(com.qualelix.System7.LB.JezykAplikacji.Kod))
                            _NazwaTr.Tlumaczenia.Add(com.qualelix.System7.LB.JezykAplikacji.Kod, _Nazwa);
                        return _Nazwa;
                    }
                    return s;
                }
                return _Nazwa;
            }
            // Changes only _Nazwa. Unlike TypOperacji.NazwaTypu, it leaves any entry the getter
            // already copied into _NazwaTr as it was.
            set { _Nazwa = value; }
        }
        protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
        public TekstTlumaczony NazwaTr
        {
            get
            {
                if (string.IsNullOrEmpty(_NazwaTr.TekstBazowy) && _NazwaTr.Tlumaczenia.Count == 0)
                    _NazwaTr.TekstBazowy = Nazwa;
                return _NazwaTr;
            }
            set { _NazwaTr = value; }
        }
        protected string _NazwaTrStr = string.Empty;
		public virtual string NazwaTrStr
		{
			get { _NazwaTrStr = _NazwaTr.DefinicjaXml; return _NazwaTrStr; }
			// Goes through the NazwaTr property, so an empty TekstTlumaczony is first seeded from
			// Nazwa before DefinicjaXml is assigned.
			set { if (value != null) { _NazwaTrStr = value; NazwaTr.DefinicjaXml = _NazwaTrStr; } }
		}

		private string _Klasa;
		public virtual string Klasa
		{
			get { return _Klasa; }
			set { _Klasa = value; }
		}

        private DefinicjaEtykiety _DefinicjaEtykiety;
        public virtual DefinicjaEtykiety DefinicjaEtykiety
        {
            get { return _DefinicjaEtykiety; }
            set { _DefinicjaEtykiety = value; }
        }

		private StatusTypuProduktu _Status = StatusTypuProduktu.DOSTEPNE_W_GUI;
		public StatusTypuProduktu Status
		{
			get { return _Status; }
			set { _Status = value; }
		}
		#endregion
		#region Constructor
		public TypProduktu()
		{}
		#endregion
		
		#region Metody
		public object Clone()
		{
			// Shallow copy: _NazwaTr and _DefinicjaEtykiety are the same objects in both
			// instances.
			TypProduktu typProduktu = (TypProduktu)MemberwiseClone();
			return typProduktu;
		}
		#endregion
	}
}
