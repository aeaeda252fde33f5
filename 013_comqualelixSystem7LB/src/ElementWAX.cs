/*
 * Holds a persistent record of six text fields: a name, an item code, a size, a colour and two
 * unit names. Each property only reads or writes its field and carries no validation attribute.
 */
namespace com.qualelix.System7.LB
{
	using com.qualelix.System7.Obiekt;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

	/// <summary>
	/// Komentarz opisujacy klase ElementWAX.
	/// </summary>
	public class ElementWAX : ObiektTrwaly
	{
		#region pola
		/// <summary>
		/// Every field starts as null, not empty, unlike the similar codes in ElementAX, which
		/// start empty. Callers reading a fresh instance must therefore handle null strings.
		/// </summary>
		private string _Nazwa;
        private string _KodTowaru;
        private string _Rozmiar;
        private string _Kolor;
        private string _JednotkaSprzedazy;
        private string _JednostkaMagazynowa;
		#endregion

		#region wlasnosci
        
		public string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

        public string KodTowaru
        {
            get { return _KodTowaru; }
            set { _KodTowaru = value; }
        }

        public string Rozmiar
        {
            get { return _Rozmiar; }
            set { _Rozmiar = value; }
        }

        public string Kolor
        {
            get { return _Kolor; }
            set { _Kolor = value; }
        }

        public string JednotkaSprzedazy
        {
            get { return _JednotkaSprzedazy; }
            set { _JednotkaSprzedazy = value; }
        }
        public string JednostkaMagazynowa
        {
            get { return _JednostkaMagazynowa; }
            set { _JednostkaMagazynowa = value; }
        }
		#endregion
	} // end of Qualelix.System7.LB.ElementWAX
}
