/*
 * Stores a persistent postal code together with four place fields, each as a plain string property
 * that validation requires to be non-null.
 */
namespace com.qualelix.System7.LB
{
	using System;
	using com.qualelix.System7.Obiekt;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

	/// <summary>
	/// Komentarz opisujacy klase KodPocztowy.
	/// </summary>
	public class KodPocztowy : ObiektTrwaly
	{
		#region pola
		/// <summary>
		/// All five fields start as null, so a new instance fails every NotNullValidator below,
		/// when validation is run, until each property is assigned.
		/// </summary>
		private string _Kod;
		private string _Miejscowosc;
		private string _Gmina;
		private string _Powiat;
		private string _Wojewodztwo;
		#endregion

		#region wlasnosci

        /// <summary>
        /// NotNullValidator rejects only null. An empty string passes, so a value of "" is not
        /// caught here.
        /// </summary>
        [NotNullValidator(MessageTemplate = "Pole 'KodPocztowy' nie może być puste")]
		virtual public System.String Kod
		{
			get { return _Kod; }
			set { _Kod = value; }
		}
		

        [NotNullValidator(MessageTemplate = "Pole 'Miejscowosc' nie może być puste")]
		virtual public System.String Miejscowosc
		{
			get { return _Miejscowosc; }
			set { _Miejscowosc = value; }
		}

		
		[NotNullValidator(MessageTemplate = "Pole 'Gmina' nie może być puste")]
		virtual public System.String Gmina
		{
			get { return _Gmina; }
			set { _Gmina = value; }
		}

		
		[NotNullValidator(MessageTemplate = "Pole 'Powiat' nie może być puste")]
		virtual public System.String Powiat
		{
			get { return _Powiat; }
			set { _Powiat = value; }
		}

		
		[NotNullValidator(MessageTemplate = "Pole 'Wojewodztwo' nie może być puste")]
		virtual public System.String Wojewodztwo
		{
			get { return _Wojewodztwo; }
			set { _Wojewodztwo = value; }
		}

		#endregion

		
	} // end of Qualelix.System7.LB.KodPocztowy
}
