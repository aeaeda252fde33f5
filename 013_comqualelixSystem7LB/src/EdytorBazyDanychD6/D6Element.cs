using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
    /// <summary>
    /// Element z segmentu D6, rozpoznawany po indeksie katalogowym.
    /// </summary>
    public class D6Element : ObiektTrwaly
    {
        private string _Indeks = "";
        public virtual string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }
    }

    /// <summary>
    /// Biblioteka programu PZ, rozpoznawana po kodzie.
    /// </summary>
    public class D6PZBibl : ObiektTrwaly
    {
        private string _Kod = "";
        public virtual string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }
    }

    /// <summary>
    /// Materiał PZ w kryteriach składnika receptury; dane i kopiowanie ma wspólne z D6PZMat.
    /// </summary>
    public class D6PZMatKrotki : D6PZMat
    {
    }

    /// <summary>
    /// Punkt elementu (punkt pomiarowy mocowania, punkt pomiaru odległości wariantu).
    /// </summary>
    public class PunktElementu
    {
        public PunktElementu()
        {
        }

        /// <summary>
        /// Kopiuje dane punktu z podanego; punkt nie ma jeszcze własnych danych.
        /// </summary>
        public void KopiujZ(PunktElementu punkt)
        {
        }
    }

    /// <summary>
    /// Cennik D6 (materiałów lub montażu).
    /// </summary>
    public interface ID6Cennik
    {
    }

    /// <summary>
    /// Strona elementu, do której mocowany jest element (zapisywana jako znak, D6PZZach.BokAsChar).
    /// </summary>
    public enum EnumStronaMocowania
    {
        Lewa,
        Prawa,
        Dolna,
        Gorna,
        Tylna,
        Przednia
    }

    public enum EnumAxis
    {
    }

    public enum EnumTypMocowania
    {
    }

    public enum TypWarstwyDrzewaGenerowaniaElementowEnum
    {
    }
}
