/*
 * ObiektTrwaly record pairing a TypObrobki string with a RecepturaObrobki string. Both start
 * empty, and the setters store any value, including null or overlong text. The length attributes
 * take effect only when a validator is run over the object.
 */
using System;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.LB;
using com.qualelix.System7.Interfejsy;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


namespace com.qualelix.System7.LB
{
	public class PowiazanieObrobki : ObiektTrwaly
	{
		protected string _typObrobki = String.Empty;
		protected string _recepturaObrobki = String.Empty;

		[StringLengthValidator(50, MessageTemplate = "Field cannot have more than 50 characters")]
		public string TypObrobki
		{ 
			get {return _typObrobki;}  
			set 
			{
				_typObrobki = value; 
			} 
		}

		[StringLengthValidator(200, MessageTemplate = "Field cannot have more than 200 characters")]
		public string RecepturaObrobki 
		{ 
			get { return _recepturaObrobki;} 
			set
			{
				_recepturaObrobki = value;
			}
		}


	}
}
