/*
 * Holds four text settings, NazwaWyswietlana, Klucz, KlasaObslugujaca and Receptura, as persisted
 * strings. Each starts as an empty string rather than null, so reading a fresh instance gives "".
 * The class only stores these values and does no parsing or lookup of KlasaObslugujaca.
 */
namespace com.qualelix.System7.LB
{
    public class ModyfikatorKsztaltu : Obiekt.ObiektTrwaly
    {
        public ModyfikatorKsztaltu()
            : base()
        {
        }
        public string NazwaWyswietlana
        {
            get { return _NazwaWyswietlana; }
            set { _NazwaWyswietlana = value; }
        }
        public string Klucz
        {
            get { return _Klucz; }
            set { _Klucz = value; }
        }
        public string KlasaObslugujaca
        {
            get { return _KlasaObslugujaca; }
            set { _KlasaObslugujaca = value; }
        }
        public string Receptura
        {
            get { return _Receptura; }
            set { _Receptura = value; }
        }
        private string _NazwaWyswietlana = string.Empty;
        private string _Klucz = string.Empty;
        private string _KlasaObslugujaca = string.Empty;
        private string _Receptura = string.Empty;
    }
}
