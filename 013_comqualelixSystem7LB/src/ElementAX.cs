/*
 * Holds one persistent record that ties an ElementKrotki to four text codes and three decimal
 * factors. Every member is a plain get/set pair with no logic, so nothing here checks values on
 * assignment; the four string properties carry Enterprise Library length validators that only take
 * effect when validation is run over the object.
 */
namespace com.qualelix.System7.LB
{
	using com.qualelix.System7.Obiekt;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

	/// <summary>
	/// Komentarz opisujacy klase ElementAX.
	/// </summary>
	public class ElementAX : ObiektTrwaly
	{
		#region pola
        /// <summary>
        /// Declared with no access modifier, so this field is private like the others. Unlike the
        /// strings below, it starts as null.
        /// </summary>
        ElementKrotki _Element;        
        private string _KodWgSurowca = string.Empty;
        private string _KodTowaru = "";
        private string _Rozmiar = "";
        private string _Kolor = "";
        /// <summary>
        /// The three factors start at 1 rather than the decimal default of 0, so a new record that
        /// never sets them holds 1 for each.
        /// </summary>
        private decimal _PrzelicznikNaJednostkeMagazynowa = 1;
        private decimal _PrzelicznikNaJednostkeZakupu = 1;
        private decimal _PrzelicznikNaJednostkeSprzedazowa = 1;

		#endregion

		#region wlasnosci

		virtual public ElementKrotki Element
		{
			get { return _Element; }
			set { _Element = value; }
		}

        /// <summary>
        /// The 50-character limit is checked when validation runs, not by the setter, so longer
        /// text can still be stored until then.
        /// </summary>
        [StringLengthValidator(50, MessageTemplate = "Field cannot have more than 50 characters")]
        public string KodWgSurowca
        {
            get { return _KodWgSurowca; }
            set { _KodWgSurowca = value; }
        }
        
        [StringLengthValidator(50, MessageTemplate = "Field cannot have more than 50 characters")]
        public string KodTowaru
        {
            get { return _KodTowaru; }
            set { _KodTowaru = value; }
        }

        [StringLengthValidator(50, MessageTemplate = "Field cannot have more than 50 characters")]
        public string Rozmiar
        {
            get { return _Rozmiar; }
            set { _Rozmiar = value; }
        }

        [StringLengthValidator(50, MessageTemplate = "Field cannot have more than 50 characters")]
        public string Kolor
        {
            get { return _Kolor; }
            set { _Kolor = value; }
        }

        public decimal PrzelicznikNaJednostkeMagazynowa
        {
            get { return _PrzelicznikNaJednostkeMagazynowa; }
            set { _PrzelicznikNaJednostkeMagazynowa = value; }
        }

        public decimal PrzelicznikNaJednostkeZakupu
        {
            get { return _PrzelicznikNaJednostkeZakupu; }
            set { _PrzelicznikNaJednostkeZakupu = value; }
        }

        public decimal PrzelicznikNaJednostkeSprzedazowa
        {
            get { return _PrzelicznikNaJednostkeSprzedazowa; }
            set { _PrzelicznikNaJednostkeSprzedazowa = value; }
        }
		#endregion

	} // end of Qualelix.System7.LB.ElementAX
}
