/*
 * Holds a named binary file tied by a long identifier to a product operation. The parameterless
 * constructor leaves the name empty and the content null, while the three-argument constructor
 * stores all three values as given.
 */
using System;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
	/// <summary>
	/// ObjId: {d773ee15-0fde-479c-bab7-d492efb18046}
	/// </summary>
	public class PlikProdukcyjny : ObiektTrwaly
	{
		public virtual long UidProduktuOperacji { get { return _UidProduktuOperacji; } set { _UidProduktuOperacji = value; } }
		public virtual String NazwaPliku { get { return _NazwaPliku; } set { _NazwaPliku = value; } }
		public virtual byte[] Plik { get { return _Plik; } set { _Plik = value; } } 
		
		//pola prywatne
		private long	_UidProduktuOperacji;
		private string	_NazwaPliku = String.Empty;
		private byte[]	_Plik;
		
		public PlikProdukcyjny() {}
		
		public PlikProdukcyjny(Int64 uidProduktuOperacji, String nazwaPliku, byte[] plik)
		{
			this._UidProduktuOperacji = uidProduktuOperacji;
			this._NazwaPliku = nazwaPliku;
			// Only the array reference is stored, not a copy, so later writes to the caller's
			// array show through Plik.
			this._Plik = plik;
		}
	} // PlikProdukcyjny
}
