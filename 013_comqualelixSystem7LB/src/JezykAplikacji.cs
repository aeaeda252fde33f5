/*
 * Process-wide static holder for the Kod string, empty until something assigns it.
 */
using System;

namespace com.qualelix.System7.LB
{
	public static class JezykAplikacji
	{
		public static string Kod 
		{
			get { return _Kod; }
			set {_Kod = value; }
		}
		private static string _Kod = String.Empty;
	}
}
