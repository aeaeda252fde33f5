/*
 * Presentation data for a Surowiec: plain Material and Kolor strings plus a translatable version
 * of each. The translatable getters seed an untouched TekstTlumaczony with the plain string as its
 * base text. The TrStr properties round-trip the full XML definition for storage.
 */
using System;
using com.qualelix.System7.Obiekt;
using Newtonsoft.Json;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


namespace com.qualelix.System7.LB
{
	public class SurowiecPrezentacja : ObiektTrwaly
	{
		protected Surowiec _Surowiec;
		protected string _Material = String.Empty;
		protected string _Kolor = String.Empty;

		protected TekstTlumaczony _MaterialTr = new TekstTlumaczony();
		protected string _MaterialTrStr = string.Empty;
		protected TekstTlumaczony _KolorTr = new TekstTlumaczony();
		protected string _KolorTrStr = string.Empty;

		/// <summary>
		/// Enforced only when validation runs; the setter itself accepts null.
		/// </summary>
		[NotNullValidator(MessageTemplate = "Property 'Surowiec' can not be null")]
		public virtual Surowiec Surowiec { get { return _Surowiec; } set { _Surowiec = value; } }
		public virtual string Material { get { return _Material; } set { _Material = value; } }
		public virtual string Kolor { get { return _Kolor; } set { _Kolor = value; } }
		public TekstTlumaczony MaterialTr
		{
			get
			{
				// Seeds only when both the base text and the translations are empty, so loaded
				// translations are never overwritten; for example, Material "X" with no
				// translations gives base text "X".
				if (String.IsNullOrEmpty(_MaterialTr.TekstBazowy) && _MaterialTr.Tlumaczenia.Count == 0)
				{
					_MaterialTr.TekstBazowy = this.Material;
				}
				return _MaterialTr;
			}
			set { _MaterialTr = value; }
		}
		/// <summary>
		/// The getter reads _MaterialTr directly rather than MaterialTr, so the plain Material
		/// appears in the XML only after MaterialTr has been read once; null input is ignored.
		/// </summary>
		public virtual string MaterialTrStr { get { _MaterialTrStr = _MaterialTr.DefinicjaXml; return _MaterialTrStr; } set { if (value != null) { _MaterialTrStr = value; MaterialTr.DefinicjaXml = _MaterialTrStr; } } }
		/// <summary>
		/// Same seeding rule as MaterialTr, applied to Kolor.
		/// </summary>
		public TekstTlumaczony KolorTr { get { if (String.IsNullOrEmpty(_KolorTr.TekstBazowy) && _KolorTr.Tlumaczenia.Count == 0) { _KolorTr.TekstBazowy = this.Kolor; } return _KolorTr; } set { _KolorTr = value; } }
		public virtual string KolorTrStr { get { _KolorTrStr = _KolorTr.DefinicjaXml; return _KolorTrStr; } set { if (value != null) { _KolorTrStr = value; KolorTr.DefinicjaXml = _KolorTrStr; } } }


		public SurowiecPrezentacja()
		{
		}
	}
}
