/*
 * Stores one named footer entry with text content that belongs to the online-shop settings object
 * given to the public constructor. Name and content start as empty strings rather than null.
 * Validation rejects a name longer than 100 characters, while the content has no length limit.
 */
using System;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.SklepInternetowy
{
	/// <summary>
	/// Objid: {23175638-d35e-453f-a747-eba0f74d9f57}
	/// </summary>
	public class ElementStopki : ObiektTrwaly
	{
		private UstawieniaSklepuInternetowego _UstawieniaSklepuInternetowego;
			
		public virtual UstawieniaSklepuInternetowego UstawieniaSklepuInternetowego { get { return _UstawieniaSklepuInternetowego; } set { _UstawieniaSklepuInternetowego = value; } }
		[StringLengthValidator(100, MessageTemplate = "Name cannot have more than 100 characters")]
		public virtual String Nazwa { get { return _Nazwa; } set { _Nazwa = value; } }
		public virtual String Tresc { get { return _Tresc; } set { _Tresc = value; } }

		private String _Nazwa = "";
		private String _Tresc = "";

		/// <summary>
		/// Leaves the settings reference null, and only derived classes can call it.
		/// </summary>
		protected ElementStopki() {}
		
		public ElementStopki(UstawieniaSklepuInternetowego _USI)
		{
			this._UstawieniaSklepuInternetowego = _USI;
		}
	}
} // com.qualelix.System7.LB
