/*
 * Extends KontrahentAbst with only an Aktywny flag, which defaults to false and is stored without
 * checks.
 */
namespace com.qualelix.System7.LB
{
    public class ProjektantKrotki:KontrahentAbst
    {
        #region properties

        private bool _Aktywny;
        public virtual bool Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }
        #endregion // properties

        public ProjektantKrotki()
        {
        }
    }
}
