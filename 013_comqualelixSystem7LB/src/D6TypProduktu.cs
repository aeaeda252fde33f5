
/*
 * Persistent record tying an integer type identifier to a TypProduktu object and a name. All three
 * are plain get/set properties with no checks, so IdTypu is 0 and the other two are null until
 * they are assigned.
 */
namespace com.qualelix.System7.LB
{
    public class D6TypProduktu : com.qualelix.System7.Obiekt.ObiektTrwaly
    {
        #region Pola

        private int _IdTypu;

        private TypProduktu _TypProduktuS7;

        private string _Nazwa;

        #endregion

        #region Wlasciwosci

        public int IdTypu
        {
            get { return _IdTypu; }
            set { _IdTypu = value; }
        }

        public TypProduktu TypProduktuS7
        {
            get { return _TypProduktuS7; }
            set { _TypProduktuS7 = value; }
        }

        public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        #endregion
    }
}
