/*
 * Keeps a persistent record of three strings, Powiat, Zaklad and Email, each marked non-null for
 * validation.
 */
namespace com.qualelix.System7.LB
{
    using com.qualelix.System7.Obiekt;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

	/// <summary>
	/// Komentarz opisujacy klase KodZakladu.
	/// </summary>
	public class KodZakladu : ObiektTrwaly
	{
		#region pola
		/// <summary>
		/// The fields start null, so a fresh instance fails validation until all three are set.
		/// Empty strings still pass, since only null is checked.
		/// </summary>
		private string _Powiat;
		private string _Zaklad;
		private string _Email;
		#endregion
		#region wlasnosci

		[NotNullValidator(MessageTemplate="Pole 'Powiat' nie może być puste")]
		virtual public string Powiat
		{
			get { return _Powiat; }
			set { _Powiat = value; }
		}

		
		[NotNullValidator(MessageTemplate="Pole 'Zaklad' nie może być puste")]
		virtual public string Zaklad
		{
			get { return _Zaklad; }
			set { _Zaklad = value; }
		}

		
		[NotNullValidator(MessageTemplate="Pole 'Email' nie może być puste")]
		virtual public string Email
		{
			get { return _Email; }
			set { _Email = value; }
		}

		#endregion

	} // end of Qualelix.System7.LB.KodZakladu
}
