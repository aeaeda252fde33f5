/*
 * Represents a shop category that holds only a name. The name starts null, and the attached
 * validator rejects it while it stays null. ElementSklepowy refers to categories through
 * ElementSklepowy_2_Kategoria links and matches them by Uid.
 */
using System;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.SklepInternetowy
{
	/// <summary>
	/// Objid: {b6f3317f-4cfb-4b91-94fb-c31e178e1638}
	/// </summary>
	public class Kategoria : ObiektTrwaly
	{
		[NotNullValidator(MessageTemplate = "Pole 'Nazwa' nie może być puste")]
		public virtual String Nazwa { get { return _Nazwa; } set { _Nazwa = value; } }

		private String _Nazwa;

		public Kategoria() {}
	}
} // com.qualelix.System7.LB
