/*
 * A KontrahentAbst subtype with the same members as DyrektorBiuraRegionalnego: a
 * KodBiuraRegionalnego text that starts empty and an Aktywny flag that starts false.
 */
namespace com.qualelix.System7.LB.SIA
{
    public class Marketingowiec : KontrahentAbst
    {
                        
                        #region PolaOnly

        string _KodBiuraRegionalnego = string.Empty;

                        #endregion

                        #region PolaWlas

        bool _Aktywny = false;

                                   #endregion

                        #region Wlasc

        /// <summary>
        /// Holds the code as plain text. Nothing here checks that a BiuroRegionalne with that Kod
        /// exists, and this property is not virtual.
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
