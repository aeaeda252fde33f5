/*
 * Holds one persisted colour entry: code, name, symbol, integer RGB and Transparent values, and an
 * optional texture stored as raw bytes with a decimal width and height. It also has a Specjalny
 * flag and a translatable name kept in step with its XML form through NazwaTrStr.
 */
using System;
using com.qualelix.System7.LB;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
	public class D6Kolor : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		private string _Kod = string.Empty;
		/// <summary>
		/// Nazwa starts empty. Seeding NazwaTr from it leaves the base text still empty, so each
		/// read of NazwaTr retries the copy until Nazwa is non-empty.
		/// </summary>
		private string _Nazwa = "";
		private int _RGB;
		private int _Transparent;
		/// <summary>
		/// Null until assigned. The setter and getter store and return the same array, with no
		/// copy.
		/// </summary>
		private byte[] _Tekstura;
		private string _Symbol = "";
		private decimal _SzerokoscTekstury;
		private decimal _WysokoscTekstury;
		private bool _Specjalny;
		
		protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
		protected string _NazwaTrStr = string.Empty;
		
		[StringLengthValidator(50, MessageTemplate = "Colour kod cannot have more than 50 characters")]
		public virtual string Kod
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
		
		[StringLengthValidator(255, MessageTemplate = "Colour name cannot have more than 255 characters")]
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
		
		public int RGB
		{
			get
			{
				return _RGB;
			}
			set
			{
				_RGB = value;
			}
		}
		
		public int Transparent
		{
			get
			{
				return _Transparent;
			}
			set
			{
				_Transparent = value;
			}
		}
		
		public virtual byte[] Tekstura
		{
			get
			{
				return _Tekstura;
			}
			set
			{
				_Tekstura = value;
			}
		}
		
		[StringLengthValidator(40, MessageTemplate = "Symbol cannot have more than 40 characters")]
		public virtual string Symbol
		{
			get
			{
				return _Symbol;
			}
			set
			{
				_Symbol = value;
			}
		}
		
		public decimal SzerokoscTekstury
		{
			get
			{
				return _SzerokoscTekstury;
			}
			set
			{
				_SzerokoscTekstury = value;
			}
		}
		
		public decimal WysokoscTekstury
		{
			get
			{
				return _WysokoscTekstury;
			}
			set
			{
				_WysokoscTekstury = value;
			}
		}
		
		public bool Specjalny
		{
			get
			{
				return _Specjalny;
			}
			set
			{
				_Specjalny = value;
			}
		}
		
		public TekstTlumaczony NazwaTr
		{
			get
			{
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
				// Refreshes the cached string from the current translation object on every read,
				// so any earlier value in _NazwaTrStr is replaced here.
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
