/*
 * Holds the same record shape as D6CiagWymiarowy, but Wymiar is text here. It also has two string
 * arrays, TablicaWymiarow and TablicaMnemonikow, which start null and are stored and returned
 * exactly as given.
 */
using System;
using com.qualelix.System7.LB;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
	public class D6CiagWymiarowyGroup : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		private string _Kod = string.Empty;
		private string _Nazwa = string.Empty;
		private string _Wymiar = string.Empty;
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
		
		public virtual string  Wymiar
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
				// Seeds the base text from Nazwa only when that text is empty and no translations
				// exist, so a name loaded with translations keeps its empty base.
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
				_NazwaTrStr = _NazwaTr.DefinicjaXml;
				return _NazwaTrStr;
			}
			set
			{
				// A null value is ignored and the previous XML stays. A non-null one goes through
				// the NazwaTr property, so the Nazwa seeding runs before DefinicjaXml is assigned.
				if (value != null)
				{
					_NazwaTrStr = value;
					NazwaTr.DefinicjaXml = _NazwaTrStr;
				}
			}
		}
		
		private string[] _TablicaWymiarow;
		private string[] _TablicaMnemonikow;
		public string[] TablicaWymiarow
		{
			get
			{
				return _TablicaWymiarow;
			}
			set
			{
				_TablicaWymiarow = value;
			}
		}
		
		public string[] TablicaMnemonikow
		{
			get
			{
				return _TablicaMnemonikow;
			}
			set
			{
				_TablicaMnemonikow = value;
			}
		}
	}
	
}
