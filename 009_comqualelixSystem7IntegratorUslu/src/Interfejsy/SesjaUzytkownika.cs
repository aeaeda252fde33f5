using com.qualelix.System7.Interfejsy;

namespace com.qualelix.System7.IntegratorUslug.Interfejsy
{
    /// <summary>
    /// Sesja zalogowanego użytkownika, tworzona przez IntegratorUslug po udanym logowaniu.
    /// </summary>
    public class SesjaUzytkownika
    {
        private IUzytkownik _Uzytkownik;

        public SesjaUzytkownika(IUzytkownik uzytkownik)
        {
            _Uzytkownik = uzytkownik;
        }

        public IUzytkownik Uzytkownik
        {
            get { return _Uzytkownik; }
        }
    }
}
