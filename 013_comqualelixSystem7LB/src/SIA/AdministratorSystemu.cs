using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.SIA
{
    /// <summary>
    /// Administrator systemu z punktu widzenia SIA
    /// </summary>
    public class AdministratorSystemu : ObiektTrwaly
    {
        /// <summary>
        /// This stays null when the protected constructor is used.
        /// </summary>
        private Uzytkownik _Uzytkownik;
        /// <summary>
        /// Zmienna składowa klasy. Używana w operacjach w petli aby używać konkretnego obiektu klasy.
        /// </summary>
        public Uzytkownik Uzytkownik { get { return _Uzytkownik; } set { _Uzytkownik = value; } }
        /// <summary>
        /// Inicjalizuje obiekt bez definiowania obiektu Uzytkownik. Składowa Uzytkownik będzie mialą wartość NULL.
        /// </summary>
        protected AdministratorSystemu() : base() 
        { 
        }
        /// <summary>
        /// Konstruktor domniemany.
        /// </summary>
        /// <param name="_U">Obiekt Użytkownik, na którym będą wykonywane operacje robocze.</param>
        public AdministratorSystemu(Uzytkownik _U)
            : base()
        {
            _Uzytkownik = _U;
        }
    }
}
