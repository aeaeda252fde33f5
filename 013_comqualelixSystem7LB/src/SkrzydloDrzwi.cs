/*
 * ProduktOperacji subtype holding one SpecyfikacjaOkuwania reference, null by default or given to
 * the second constructor.
 */
using com.qualelix.System7.Narzedzia;

namespace com.qualelix.System7.LB
{
/*	**************
 *	** SkrzydloDrzwi 
 *	**************
 */
	public class SkrzydloDrzwi : ProduktOperacji
	{
		#region Pola

		private SpecyfikacjaOkuwania _SpecyfikacjaOkuwania;

		#endregion Pola

		#region Wlasciwosci

		public SpecyfikacjaOkuwania SpecyfikacjaOkuwania
		{
            get { return _SpecyfikacjaOkuwania; }
            set { _SpecyfikacjaOkuwania = value; }
		}
		#endregion Wlasciwosci

		#region Konstruktor
		public SkrzydloDrzwi() : base()
		{}

        /// <summary>
        /// Has no explicit base call, but C# still runs the parameterless base constructor before
        /// the specification is stored.
        /// </summary>
        public SkrzydloDrzwi(SpecyfikacjaOkuwania specyfikacjaOkuwania)
        {
            _SpecyfikacjaOkuwania = specyfikacjaOkuwania;
        }
		#endregion Konstruktor
	}
}
