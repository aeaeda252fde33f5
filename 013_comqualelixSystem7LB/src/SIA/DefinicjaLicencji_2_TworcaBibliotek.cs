/*
 * Links a DefinicjaLicencji to a TworcaBibliotek, persisted through ObiektTrwaly. It holds direct
 * object references, not uids. The two-argument constructor stores both as given, including null,
 * and the parameterless one leaves both null until the virtual properties are set.
 */
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.LB.LANLENOR;

namespace com.qualelix.System7.LB.SIA
{
    public class DefinicjaLicencji_2_TworcaBibliotek : ObiektTrwaly
		{
        public DefinicjaLicencji_2_TworcaBibliotek(DefinicjaLicencji definicjaLicencji, TworcaBibliotek tworcaBibliotek)
			: base()
        {
            _DefinicjaLicencji = definicjaLicencji;
            _TworcaBibliotek = tworcaBibliotek;
        }
        public DefinicjaLicencji_2_TworcaBibliotek()
            : base()
        {
        }

        public virtual DefinicjaLicencji DefinicjaLicencji
        {
            get { return _DefinicjaLicencji; }
            set { _DefinicjaLicencji = value; }
        }

        public virtual TworcaBibliotek TworcaBibliotek
        {
            get { return _TworcaBibliotek; }
            set { _TworcaBibliotek = value; }
        }

        private DefinicjaLicencji _DefinicjaLicencji;
        private TworcaBibliotek _TworcaBibliotek;
		}
}
