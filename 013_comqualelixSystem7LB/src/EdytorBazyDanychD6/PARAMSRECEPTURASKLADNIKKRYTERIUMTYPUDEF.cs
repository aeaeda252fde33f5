using System.Xml.Serialization;
namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
	/// <summary>
	/// Kryterium typu dekoru do produkcji
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute("Def")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class PARAMSRECEPTURASKLADNIKKRYTERIUMTYPUDEF {
		
		private string idField;
		
		private string siDeField;

		/// <summary>
		/// Identyfikator dekoru, jeśli podany sprawdzana jest zgodność typu dekoru z krytetium.
		/// Struktura: Kod_Logiczny
		/// </summary>
		[XmlAttribute()]
		public string ID_TYPU
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}
		
		/// <summary>
		/// Strona dekoru. Możliwe wartości: "P", "W"
		/// </summary>
		[XmlAttribute()]
		public string SIDE
		{
			get
			{
				return this.siDeField;
			}
			set
			{
				this.siDeField = value;
			}
		}

		public void KopiujZ(PARAMSRECEPTURASKLADNIKKRYTERIUMTYPUDEF kr)
		{
			ID_TYPU = kr.ID_TYPU;
			SIDE = kr.SIDE;
		}
	}
}
