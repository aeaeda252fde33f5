/*
 * Persistent region with a name, a Dostepny flag that starts true and an integer SiaId that starts
 * at zero; ToString returns Nazwa, which stays empty until it is assigned.
 */
#region using
#endregion

namespace com.qualelix.System7.LB
{
	using Obiekt;
///////////////////////////////////////////////////////////
///Uwaga - biblioteka partnerów sprzedaży, pojęcie - region
///////////////////////////////////////////////////////////
	public class Region : ObiektTrwaly
	{
		#region public virtual Nazwa
		public virtual string Nazwa
		{
			get
			{
				return this._Nazwa;
			}
			set
			{
				this._Nazwa = value;
			}
		}
		#endregion

		#region public virtual Dostepny
		public virtual bool Dostepny
		{
			get
			{
				return this._Dostepny;
			}
			set
			{
				this._Dostepny = value;
			}
		}
		#endregion

		private string _Nazwa = "";

		private bool _Dostepny = true;

        /// <summary>
        /// Stored as given; nothing in this class reads or checks it beyond its property.
        /// </summary>
        private int _SiaId;

		public Region()
		{
		}

		#region public override string ToString()
		public override string ToString()
		{
			 return this.Nazwa;
		}
		#endregion

#region public int SiaId
public virtual int SiaId
{
get
{
return this._SiaId;
}
set
{
this._SiaId = value;
}
}
#endregion
}
}
