/*
 * Holds a persistent link to one BiuroRegionalne together with an active flag, with no logic of
 * its own.
 */
namespace com.qualelix.System7.LB.SIA
{
	using System;
	using com.qualelix.System7.Obiekt;

	/// <summary>
	/// Komentarz opisujacy klase KsiegowyBiuraRegionalnego.
	/// </summary>
	public class KsiegowyBiuraRegionalnego : ObiektTrwaly
	{
		#region pola
		private BiuroRegionalne _BiuroRegionalne;
		/// <summary>
		/// Starts false, so a new instance is inactive until this is set.
		/// </summary>
		private bool _Aktywny;
		#endregion

		#region wlasnosci
		public BiuroRegionalne BiuroRegionalne
		{
			get { return _BiuroRegionalne; }
			set { _BiuroRegionalne = value; }
		}

		virtual public System.Boolean Aktywny
		{
			get { return _Aktywny; }
			set { _Aktywny = value; }
		}

		#endregion

		#region metody
		#endregion

	} // end of Qualelix.System7.LB.SIA.KsiegowyBiuraRegionalnego
}
