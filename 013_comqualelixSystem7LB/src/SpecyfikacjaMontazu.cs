/*
 * Persistent pair of a name and a byte array, both freely settable.
 */
namespace com.qualelix.System7.LB
{
	public class SpecyfikacjaMontazu : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		#region Pola
		private string _Nazwa = string.Empty;
		private byte[] _InstrukcjaMontowania;
		#endregion
		#region Wlasciwosci
		public byte[] InstrukcjaMontowania
		{
			get { return _InstrukcjaMontowania; }
			set { _InstrukcjaMontowania = value; }
		}
        public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }
		#endregion

		#region Konstruktor
		/// <summary>
		/// Stores the caller's array reference itself, so later changes to that array show through
		/// InstrukcjaMontowania. The parameterless constructor leaves the name empty and the array
		/// null.
		/// </summary>
		public SpecyfikacjaMontazu(string nazwa, byte[] instrukcja)
		{
			_Nazwa = nazwa;
			_InstrukcjaMontowania = instrukcja;
		}
		public SpecyfikacjaMontazu()
		{}
		#endregion
	}
}
