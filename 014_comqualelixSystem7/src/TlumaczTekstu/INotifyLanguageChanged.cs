/*
 * Declares an event that implementers raise when the language changes.
 */
using com.qualelix.System7.LB;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using System;


namespace com.qualelix.System7.TlumaczTekstu
{
	public interface INotifyLanguageChanged
	{
		event EventHandler LanguageChanged;
	} 
}
