using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Operacja produkcyjna; klasy pochodne (montaż, okuwanie, optymalizacja rozkroju...) ustawiają
    /// swój typ w konstruktorze.
    /// </summary>
    public class Operacja : ObiektTrwaly
    {
        private TypOperacjiEnum _TypOperacjiEnum = TypOperacjiEnum.BRAK;
        public virtual TypOperacjiEnum TypOperacjiEnum
        {
            get { return _TypOperacjiEnum; }
            set { _TypOperacjiEnum = value; }
        }

        public Operacja()
        {
        }
    }
}
