/*
 * A KontrahentAbst subtype with an Aktywny flag, two ZZSKK role flags and a ZakladKompletacji
 * reference. Every flag starts false.
 */
namespace com.qualelix.System7.LB.SIA
{
    public class PrezesZarzadu : KontrahentAbst
    {
                        #region Konstruktory

        public PrezesZarzadu():base()
            { }

        /// <summary>
        /// Runs the base constructor, then stores the given ZakladKompletacji. The parameterless
        /// form leaves the reference null.
        /// </summary>
        public PrezesZarzadu(ZakladKompletacji _ZK):base()
            {
                _ZakladKompletacji = _ZK;
            }

        #endregion

                        #region Wlasc

        private bool _Aktywny = false;

        virtual public bool Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }

        /// <summary>
        /// The two ZZSKK flags are separate fields, and nothing here stops both from being true at
        /// once.
        /// </summary>
        private bool _CzyPrzewodniczacyZZSKK = false;

        virtual public bool CzyPrzewodniczacyZZSKK
        {
            get { return _CzyPrzewodniczacyZZSKK; }
            set { _CzyPrzewodniczacyZZSKK = value; }
        }

        private bool _CzyWicePrzewodniczacyZZSKK = false;

        virtual public bool CzyWicePrzewodniczacyZZSKK
        {
            get { return _CzyWicePrzewodniczacyZZSKK; }
            set { _CzyWicePrzewodniczacyZZSKK = value; }
        }

        /// <summary>
        /// Has private access by default and no initializer, so it is null until the constructor or
        /// the setter assigns it.
        /// </summary>
        ZakladKompletacji _ZakladKompletacji;

        virtual public ZakladKompletacji ZakladKompletacji 
        {
            get { return _ZakladKompletacji; }
            set { _ZakladKompletacji = value; }
        }
                                                              

        #endregion

    }
}
