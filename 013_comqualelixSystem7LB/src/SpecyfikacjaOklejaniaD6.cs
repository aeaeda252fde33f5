/*
 * SpecyfikacjaOklejania subtype storing one optional Obrzeze per side, A to D, and listing the
 * ones that are set through DajObrzeza.
 */
using com.qualelix.System7.Narzedzia;
using System.Collections.Generic;

namespace com.qualelix.System7.LB
{
/*	***************************
 *	** SpecyfikacjaOklejaniaD6 
 *	***************************
 */
	[System.Serializable]
	public class SpecyfikacjaOklejaniaD6 : SpecyfikacjaOklejania
	{
		#region Property

		private Obrzeze _ObrzezeA;
		public Obrzeze ObrzezeA
		{
            get { return _ObrzezeA; }
            set { _ObrzezeA = value; }
		}
		private Obrzeze _ObrzezeB;
		public Obrzeze ObrzezeB
		{
            get { return _ObrzezeB; }
            set { _ObrzezeB = value; }
		}
		private Obrzeze _ObrzezeC;
		public Obrzeze ObrzezeC
		{
			get { return _ObrzezeC; }
            set { _ObrzezeC = value; }
		}
		private Obrzeze _ObrzezeD;
		public Obrzeze ObrzezeD
		{
			get { return _ObrzezeD; }
            set { _ObrzezeD = value; }
		}
		#endregion

        #region Metody

        public override List<Obrzeze> DajObrzeza()
        {
            // Builds a new list on each call in A, B, C, D order, skipping null sides, so a
            // position does not identify a side: with only A and C set, the result is [A, C]. The
            // same Obrzeze on two sides appears twice, and changing the list leaves the
            // specification untouched.
            List<Obrzeze> obrzeza = new List<Obrzeze>();
            if (_ObrzezeA != null) obrzeza.Add(_ObrzezeA);
            if (_ObrzezeB != null) obrzeza.Add(_ObrzezeB);
            if (_ObrzezeC != null) obrzeza.Add(_ObrzezeC);
            if (_ObrzezeD != null) obrzeza.Add(_ObrzezeD);
            return obrzeza;
        }
        #endregion

		#region Constructor
		public SpecyfikacjaOklejaniaD6() : base()
		{}

        public SpecyfikacjaOklejaniaD6(Obrzeze A, Obrzeze B, Obrzeze C, Obrzeze D)
        {
            this._ObrzezeA = A;
            this._ObrzezeB = B;
            this._ObrzezeC = C;
            this._ObrzezeD = D;
        }
		#endregion
	}
}
