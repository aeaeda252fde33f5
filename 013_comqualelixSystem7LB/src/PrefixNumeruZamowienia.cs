/*
 * Persistent order-number prefix, a Prefix text plus its TypPrefixu, starting as an empty string
 * with type S7. ToString returns the bare prefix, so any display of the object shows just that
 * text.
 */
#region using
#endregion

namespace com.qualelix.System7.LB
{
	using Obiekt;
	public class PrefixNumeruZamowienia : ObiektTrwaly
	{
		#region public virtual Prefix
		public virtual string Prefix
		{
			get
			{
				return this._Prefix;
			}
			set
			{
				this._Prefix = value;
			}
		}
		#endregion

		#region public TypPrefixu Typ
		public TypPrefixu Typ
		{
			get
			{
				return this._Typ;
			}
			set
			{
				this._Typ = value;
			}
		}
		#endregion

		private string _Prefix = "";

		private TypPrefixu _Typ = TypPrefixu.S7;

		public PrefixNumeruZamowienia()
		{
		}

		#region public override string ToString()
		public override string ToString()
		{
			 return this._Prefix;
		}
		#endregion
	}
}
