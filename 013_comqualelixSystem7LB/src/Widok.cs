/*
 * Persistent view record with a name, an owning user's Uid, and its own Layout and Styl objects
 * created with each instance.
 */
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class Widok : com.qualelix.System7.Obiekt.ObiektTrwaly
    {
		#region Pola

        private string _Nazwa = "";
        private Layout _Layout = new Layout();
        private Styl _Styl = new Styl();
        private long _UidUzytkownika;
		#endregion Pola

		#region Wlasciwosci

        public virtual string Nazwa { get { return _Nazwa; } set { _Nazwa = value; } }
        public virtual Layout Layout { get { return _Layout; } set { _Layout = value; } }
        public virtual Styl Styl { get { return _Styl; } set { _Styl = value; } }
        public long UidUzytkownika { get { return _UidUzytkownika; } set { _UidUzytkownika = value; } }
        #endregion Wlasciwosci

		#region Konstruktory

		public Widok() : base()
		{
		}

        public Widok(string _nazwa, Uzytkownik uzytkownik)
        {
            _Nazwa = _nazwa;
            // uzytkownik must not be null. The style and layout get prefixed names: "Orders" gives
            // "Styl.Orders" and "Layout.Orders".
            _UidUzytkownika = ((ObiektTrwalySpecjalizowany)uzytkownik).Uid;
            _Styl.Nazwa = "Styl." + _nazwa;
            _Layout.Nazwa = "Layout." + _nazwa;
        }
		#endregion Konstruktory
    }
}
