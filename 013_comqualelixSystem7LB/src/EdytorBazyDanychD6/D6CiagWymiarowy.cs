/*
 * Holds one persisted record with a code, a name, a decimal Wymiar and a mnemonic, plus a
 * translatable name whose XML form NazwaTrStr reads and writes.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
	public class D6CiagWymiarowy : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		private string _Kod = string.Empty;
		private string _Nazwa = string.Empty;
		private decimal _Wymiar;
		private string _Mnemonik = string.Empty;
		protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
		protected string _NazwaTrStr = string.Empty;
		
		[StringLengthValidator(50, MessageTemplate = "Kod cannot have more than 50 characters")]
		public virtual string  Kod
		{
			get
			{
				return _Kod;
			}
			set
			{
				_Kod = value;
			}
		}
		
		public virtual string  Nazwa
		{
			get
			{
				return _Nazwa;
			}
			set
			{
				_Nazwa = value;
			}
		}
		
		public virtual decimal Wymiar
		{
			get
			{
				return _Wymiar;
			}
			set
			{
				_Wymiar = value;
			}
		}
		
		public virtual string  Mnemonik
		{
			get
			{
				return _Mnemonik;
			}
			set
			{
				_Mnemonik = value;
			}
		}
		
		public TekstTlumaczony NazwaTr
		{
			get
			{
				// While the base text is empty and there are no translations, each read copies
				// Nazwa in again. Once a non-empty name is seeded it stays: Nazwa "A" read, then
				// Nazwa "B", still leaves base text "A".
				if (String.IsNullOrEmpty(_NazwaTr.TekstBazowy) && _NazwaTr.Tlumaczenia.Count == 0)
				{
					_NazwaTr.TekstBazowy = Nazwa;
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
				// Reads the field, not NazwaTr, so the Nazwa seeding above reaches this XML only
				// after NazwaTr has been read.
				_NazwaTrStr = _NazwaTr.DefinicjaXml;
				return _NazwaTrStr;
			}
			set
			{
				if (value != null)
				{
					_NazwaTrStr = value;
					NazwaTr.DefinicjaXml = _NazwaTrStr;
				}
			}
		}
	}
}
