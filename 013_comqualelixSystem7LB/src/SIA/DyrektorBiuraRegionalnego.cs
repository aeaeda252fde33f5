/*
 * A KontrahentAbst subtype holding a KodBiuraRegionalnego text, which starts empty, and an Aktywny
 * flag, which starts false.
 */
namespace com.qualelix.System7.LB.SIA
{
    public class DyrektorBiuraRegionalnego : KontrahentAbst
    {
                        #region PolaOnly

        string _KodBiuraRegionalnego = string.Empty;

        #endregion

                        #region PolaWlas

        bool _Aktywny = false;

                        #endregion

                        #region Wlasc

        /// <summary>
        /// Keeps only the code text, not a BiuroRegionalne reference, so any match to
        /// BiuroRegionalne.Kod is by value and is not checked here. Unlike Aktywny, it is not
        /// virtual.
        /// </summary>
        public string KodBiuraRegionalnego
        {
            get { return _KodBiuraRegionalnego; }
            set { _KodBiuraRegionalnego = value; ; }
        }

        virtual public bool Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }

                    #endregion
    }
}
