/*
 * An Operacja subtype that tags itself with TypOperacjiEnum.OPTYMALIZACJAROZKROJU on construction
 * and carries a material index limited to 50 characters plus a free-text state string.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
namespace com.qualelix.System7.LB
{	
	public class OptymalizacjaRozkroju : Operacja
	{
		private string _IndeksMaterialu = "";
        /// <summary>
        /// Specyfikacja producenta odnośnie materiału
        /// </summary>
		[StringLengthValidator(50, MessageTemplate="Field IndexMaterialu cannot have more than 50 characters")]
		public virtual string IndeksMaterialu {
			get { return _IndeksMaterialu; }
			set { _IndeksMaterialu = value; }
		}

        private string _StanOptymalizacji;

        public virtual string StanOptymalizacji
        {
            get { return _StanOptymalizacji; }
            set { _StanOptymalizacji = value; }
        }
        
		public OptymalizacjaRozkroju():base()
		{
			// Assigned after base() has run, so this value replaces whatever the base constructor
			// set.
			TypOperacjiEnum = TypOperacjiEnum.OPTYMALIZACJAROZKROJU;
		}
	}
}
