using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB.Cenniki
{
    /// <summary>
    /// Wersja cennika; plik surowców trzyma ceny pod jej skrótem.
    /// </summary>
    public class CennikWersja : ObiektTrwaly
    {
        private string _Skrot = "";
        public virtual string Skrot
        {
            get { return _Skrot; }
            set { _Skrot = value; }
        }
    }
}
