/*
 * Stores a persistent advertising e-mail as a name, an HTML body and a date, through plain virtual
 * properties.
 */
namespace com.qualelix.System7.LB
{
	using System;
    using com.qualelix.System7.Obiekt;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

	/// <summary>
	/// Komentarz opisujacy klase EmailReklamowy.
	/// </summary>
	public class EmailReklamowy : ObiektTrwaly
	{
		#region pola
		private string _Nazwa = "";
		private string _TrescHTML = "";
		/// <summary>
		/// Set once at construction to the current local date with the time at midnight, so each
		/// new instance is stamped with the day it was created.
		/// </summary>
		private DateTime _Data = DateTime.Today;

		#endregion
        
        #region wlasnosci
        [StringLengthValidator(100, MessageTemplate = "Name cannot have more than 100 characters")]	
		virtual public System.String Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

		virtual public System.String TrescHTML
		{
			get { return _TrescHTML; }
			set { _TrescHTML = value; }
		}

		virtual public System.DateTime Data
		{
			get { return _Data; }
			set { _Data = value; }
		}

		#endregion
	} // end of Qualelix.System7.LB.EmailReklamowy
}
