
/*
 * ProduktOperacji subtype that adds a shape, a CelFormatki value and an Mpr string as unchecked
 * properties, and answers DajKsztalt with the stored shape.
 */
namespace com.qualelix.System7.LB
{
    public class FormatkaPlyty : ProduktOperacji
    {
        #region Constructor

        public FormatkaPlyty()
            : base()
        {
        }
        #endregion Constructor

        #region Property

        private Ksztalt _Ksztalt;
        public virtual Ksztalt Ksztalt
        {
            get { return _Ksztalt; }
            set { _Ksztalt = value; }
        }


        private CelFormatki _Cel;
        public virtual CelFormatki Cel
        {
            get { return _Cel; }
            set { _Cel = value; }
        }


        private string _Mpr;
        public string Mpr
        {
            get { return _Mpr; }
            set { _Mpr = value; }
        }
        #endregion Property

        /// <summary>
        /// Returns the backing field rather than the virtual Ksztalt property, so a subclass
        /// overriding that property does not change this result; it is null if no shape was set.
        /// </summary>
        public override Ksztalt DajKsztalt()
        {
            return _Ksztalt;
        }
    }
}
