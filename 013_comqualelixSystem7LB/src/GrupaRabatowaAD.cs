/*
 * Holds a code, a translatable name and a decimal Rabat for an ObiektTrwaly record. Nazwa reads
 * and writes only the current-language text of the TekstTlumaczony, while NazwaTrStr exposes its
 * whole XML definition for storage.
 */
using System;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Newtonsoft.Json;

namespace com.qualelix.System7.LB
{
	public class GrupaRabatowaAD : ObiektTrwaly
	{
		private decimal _Rabat;
		private string _Kod = "";
		protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
		protected string _NazwaTrStr = string.Empty;
	
		public GrupaRabatowaAD()
			: base()
		{
		}

		[StringLengthValidator(50, MessageTemplate = "Field cannot have more than 50 characters")]
		public virtual string Kod { get { return _Kod; } set { _Kod = value; } }

		public virtual string Nazwa { get { return _NazwaTr.TekstBiezacegoJezyka; } set { _NazwaTr.TekstBiezacegoJezyka = value; } }

		public decimal Rabat { get { return _Rabat; } set { _Rabat = value; } }

		[JsonIgnore]
		public TekstTlumaczony NazwaTr { get { return _NazwaTr; } set { _NazwaTr = value; } }

		/// <summary>
		/// The getter refreshes the cached field from the XML on every read; assigning null is
		/// ignored, so the existing translations stay in place.
		/// </summary>
		public virtual string NazwaTrStr { get { _NazwaTrStr = _NazwaTr.DefinicjaXml; return _NazwaTrStr; } set { if (value != null) { _NazwaTrStr = value; NazwaTr.DefinicjaXml = _NazwaTrStr; } } }

		public override bool Waliduj()
		{
			// Valid only when both Kod and the current-language name are non-empty; Rabat is not
			// checked.
			return  !String.IsNullOrEmpty(this.Kod) && !String.IsNullOrEmpty(this.Nazwa);
		}

		public override string ToString()
		{
			return this.Nazwa;
		}

	}
}
