/*
 * Extends KontrahentAbst with an active flag and two codes, Kod and KodUmowyTB, exposed through
 * plain virtual properties.
 */
namespace com.qualelix.System7.LB.SIA
{
	using System;
	using com.qualelix.System7.Obiekt;

	/// <summary>
	/// Komentarz opisujacy klase ProgramistaBibliotek.
	/// </summary>
	public class ProgramistaBibliotek : KontrahentAbst
	{
        #region konstruktor

        #endregion
		#region pola
        /// <summary>
        /// The flag starts false and both codes start null. Nothing here validates them or limits
        /// their length.
        /// </summary>
        private bool _Aktywny;
        private string _KodUmowyTB;
		private string _Kod;

		#endregion

		#region wlasnosci
        virtual public System.Boolean Aktywny
        {
            get { return _Aktywny; }
            set { _Aktywny = value; }
        }
        virtual public string KodUmowyTB
        {
            get { return _KodUmowyTB; }
            set { _KodUmowyTB = value; }
        }
        virtual public string Kod
        {
            get { return _Kod; }
            set { _Kod = value; }
        }
		#endregion

        #region wlasnosci roszerzenia
        #endregion

        #region metody
        #endregion
        #region metody roszerzone
        #endregion

	} // end of Qualelix.System7.LB.SIA.ProgramistaBibliotek
}
