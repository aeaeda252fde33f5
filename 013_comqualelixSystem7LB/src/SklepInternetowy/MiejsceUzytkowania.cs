/*
 * Holds a single persistent name, which validation requires to be non-null.
 */
namespace com.qualelix.System7.LB.SklepInternetowy
{
	using com.qualelix.System7.Obiekt;

	/// <summary>
	/// Komentarz opisujacy klase MiejsceUzytkowania.
	/// </summary>
	public class MiejsceUzytkowania : ObiektTrwaly
	{
		#region pola
		/// <summary>
		/// Starts null, so a new instance fails validation until the name is set. An empty string
		/// would pass.
		/// </summary>
		private string _Nazwa;
		#endregion

		#region wlasnosci
		[Microsoft.Practices.EnterpriseLibrary.Validation.Validators.NotNullValidator(MessageTemplate="Pole 'Nazwa' nie może być puste")]
		virtual public string Nazwa
		{
			get { return _Nazwa; }
			set { _Nazwa = value; }
		}

		#endregion

		#region metody
		#endregion

	} // end of Qualelix.System7.LB.SklepInternetowy.MiejsceUzytkowania
}
