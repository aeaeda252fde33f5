/*
 * Carries per-process data passed to functions: the user session, the DAO controller and the
 * starting process name, all fixed by the internal constructor. KontekstUI stays writable so
 * KontekstFunkcji can swap and restore it. Autoryzacja is also writable.
 */
using com.qualelix.System7.IntegratorUslug.Interfejsy;
using com.qualelix.System7.DAO;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
    public class KontekstProcesu
    {
        public IKontekstUI KontekstUI { get; set; }
        public string NazwaProcesuStartowego { get; private set; }
        public SesjaUzytkownika SesjaUzytkownika { get; private set; }        
        public IKontrolerDAO KontrolerDAO { get; private set; }
        public bool Autoryzacja { get; set; }

        internal KontekstProcesu(IKontrolerDAO _kontrolerDAO,SesjaUzytkownika _SesjaUzytkownika,string _NazwaProcesuStartowego)
        {
            // Authorization starts enabled for every new context.
            this.Autoryzacja=true;
            this.SesjaUzytkownika=_SesjaUzytkownika;
            this.NazwaProcesuStartowego=_NazwaProcesuStartowego;
            this.KontrolerDAO=_kontrolerDAO;
        }
    }
}
