/*
 * ProduktOperacji subtype that links to one SkrzydloDrzwi through an unchecked property, null
 * until assigned.
 */
namespace com.qualelix.System7.LB
{
	public class SystemyDlaSkrzydla : ProduktOperacji
	{
		#region Pola

        private SkrzydloDrzwi _SkrzydloDrzwi;
		#endregion Pola
		#region Wlasciwosci

        public SkrzydloDrzwi SkrzydloDrzwi { get { return _SkrzydloDrzwi; } set { _SkrzydloDrzwi = value; } }
        #endregion Wlasciwosci

		#region Konstruktor
		public SystemyDlaSkrzydla() : base()
		{}
		#endregion Konstruktor
	}
}
