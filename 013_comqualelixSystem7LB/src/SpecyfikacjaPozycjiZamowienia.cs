/*
 * Persistent detail line of an order position, holding Surowiec and Element references, quantity,
 * unit, price, value, discount amounts, a VAT definition with its direction and an owned set of
 * VatSpecyfikacjiPozycji entries. Most properties simply store what they are given, but CenaBrutto
 * shares Cena's field, and Nazwa and Indeks fall back to the Element's values when empty. The
 * VAT-set setter and the removal method keep each entry's back-reference pointing at its current
 * owner. No amount is computed from another here; Accept passes the object to a visitor.
 */
#region using
using System;
using System.Linq;
using System.Collections.Generic;
#endregion
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
	public class SpecyfikacjaPozycjiZamowienia : Obiekt.ObiektTrwaly
		{
		#region private

		private PozycjaZamowienia _PozycjaZamowienia;

		private Surowiec _Surowiec;

		private Element _Element;

		private Decimal _Ilosc;

		private JednostkaMiary _JednostkaMiary;

		private Decimal _Cena;
		private Decimal _Wartosc;
		private Decimal _Rabat;

		private DefinicjaVat _DefinicjaVatPozycji;
		/// <summary>
		/// Starts at 1 rather than 0; nothing in this class interprets the value.
		/// </summary>
		private Int32 _KierunekVat = 1;
		private String _Nazwa = "";
		private String _Indeks = "";
		#endregion

		#region public virtual PozycjaZamowienia PozycjaZamowienia
		/// <summary>
		/// The Enterprise Library validator reports this message when PozycjaZamowienia is null,
		/// but only when validation is run; the setter itself accepts null.
		/// </summary>
		[NotNullValidator(MessageTemplate = "Pozycja Zamowienia musi być wskazana")]
		public virtual PozycjaZamowienia PozycjaZamowienia
		{
			get
			{
				return this._PozycjaZamowienia;
			}
			set
			{
				this._PozycjaZamowienia = value;
			}
		}
		#endregion

		#region public virtual Surowiec Surowiec
		public virtual Surowiec Surowiec
		{
			get
			{
				return this._Surowiec;
			}
			set
			{
				this._Surowiec = value;
			}
		}
		#endregion

		#region public virtual Element Element
		public virtual Element Element
		{
			get
			{
				return this._Element;
			}
			set
			{
				this._Element = value;
			}
		}
		#endregion

		#region public virtual Ilosc
		public virtual Decimal Ilosc
		{
			get
			{
				return this._Ilosc;
			}
			set
			{
				this._Ilosc = value;
			}
		}
		#endregion

		#region public virtual JednostkaMiary JednostkaMiary
		public virtual JednostkaMiary JednostkaMiary
		{
			get
			{
				return this._JednostkaMiary;
			}
			set
			{
				this._JednostkaMiary = value;
			}
		}
		#endregion

		#region public virtual Cena
		public virtual Decimal Cena
		{
			get
			{
				return this._Cena;
			}
			set
			{
				this._Cena = value;
			}
		}
		#endregion

		#region public virtual CenaBrutto
		/// <summary>
		/// Reads and writes the same _Cena as Cena, so the two always agree: setting Cena to 100
		/// and then CenaBrutto to 123 makes Cena return 123.
		/// </summary>
		public virtual Decimal CenaBrutto
		{
			get
			{
				return this._Cena;
			}
			set
			{
				this._Cena = value;
			}
		}
		#endregion

		#region public virtual Wartosc
		public virtual Decimal Wartosc
		{
			get
			{
				return this._Wartosc;
			}
			set
			{
				this._Wartosc = value;
			}
		}
		#endregion

		#region public virtual Rabat
		public virtual Decimal Rabat
		{
			get
			{
				return this._Rabat;
			}
			set
			{
				this._Rabat = value;
			}
		}
		#endregion

		#region public virtual DefinicjaVat DefinicjaVatPozycji
		public virtual DefinicjaVat DefinicjaVatPozycji
		{
			get
			{
				return this._DefinicjaVatPozycji;
			}
			set
			{
				this._DefinicjaVatPozycji = value;
			}
		}
		#endregion

		#region public virtual KierunekVat
		public virtual Int32 KierunekVat
		{
			get
			{
				return this._KierunekVat;
			}
			set
			{
				this._KierunekVat = value;
			}
		}
		#endregion

		#region public virtual Nazwa
		public virtual String Nazwa
		{
			get
			{
				// A null or empty stored name falls back to Element.Nazwa, so setting "" brings
				// the fallback back; with no Element the stored value is returned as it is.
				if (String.IsNullOrEmpty(this._Nazwa) && Element != null)
				{
					return Element.Nazwa;
				}
				return this._Nazwa;
				}
				set { _Nazwa = value; }
			}
		#endregion

		#region public virtual Indeks
		public virtual String Indeks
		{
			get
			{
				if (String.IsNullOrEmpty(this._Indeks) && Element != null)
				{
					return Element.Indeks;
				}
				return this._Indeks;
				}
				set { _Indeks = value; }
			}
		#endregion
		#region VatSpecyfikacjiPozycji

		/// <summary>
		/// The HashSet keeps equal entries only once, judged by the entries' own Equals and
		/// GetHashCode.
		/// </summary>
		private System.Collections.Generic.ISet<VatSpecyfikacjiPozycji> _VatySpecyfikacjiPozycji = new System.Collections.Generic.HashSet<VatSpecyfikacjiPozycji>();

		protected virtual System.Collections.Generic.ISet<VatSpecyfikacjiPozycji> VatySpecyfikacjiPozycji
		{
			get
			{
				return this._VatySpecyfikacjiPozycji;
			}
			set
			{
				// Old entries are detached before the swap and the new ones attached after it, so
				// each entry's SpecyfikacjaPozycjiZamowienia names the object whose set holds it.
				if (this._VatySpecyfikacjiPozycji != null)
						foreach (VatSpecyfikacjiPozycji _VatSpecyfikacjiPozycji in this._VatySpecyfikacjiPozycji)
						{
							_VatSpecyfikacjiPozycji.SpecyfikacjaPozycjiZamowienia = null;

						}
				this._VatySpecyfikacjiPozycji = value;

				if (this._VatySpecyfikacjiPozycji != null)
						foreach (VatSpecyfikacjiPozycji _VatSpecyfikacjiPozycji in this._VatySpecyfikacjiPozycji)
						{
							_VatSpecyfikacjiPozycji.SpecyfikacjaPozycjiZamowienia = this;

					}
			}
		}

		public virtual VatSpecyfikacjiPozycji DodajVatSpecyfikacjiPozycji()
		{
			// The entry is built with this as its owner and added to the set; the new object is
			// returned even when Add finds an equal entry and does not store it.
			VatSpecyfikacjiPozycji _VatSpecyfikacjiPozycji = new VatSpecyfikacjiPozycji(this);
			this._VatySpecyfikacjiPozycji.Add(_VatSpecyfikacjiPozycji);
			return _VatSpecyfikacjiPozycji;

		}

		public virtual Boolean UsunVatSpecyfikacjiPozycji(VatSpecyfikacjiPozycji _V)
		{
			// An entry not in the set is returned as false without touching it; otherwise its
			// back-reference is cleared before removal.
			if (!this._VatySpecyfikacjiPozycji.Contains(_V))
				return false;
			_V.SpecyfikacjaPozycjiZamowienia = null;
			this._VatySpecyfikacjiPozycji.Remove(_V);
			return true;
		}

		public virtual System.Collections.Generic.ISet<VatSpecyfikacjiPozycji> DajVatySpecyfikacjiPozycji()
		{
			// Returns a new HashSet, so adding to or removing from the result leaves the owned set
			// unchanged, though the entries themselves are shared.
			return new System.Collections.Generic.HashSet<VatSpecyfikacjiPozycji>(_VatySpecyfikacjiPozycji);
		}

		#endregion

		#region public virtual WartoscRabatu
		private decimal _WartoscRabatu;

		/// <summary>
		/// WartoscRabatu, WartoscVat and WartoscVatPoRabacie are plain stored amounts; nothing here
		/// derives them from Cena, Ilosc or Rabat.
		/// </summary>
		public virtual Decimal WartoscRabatu
		{
			get
			{
				return this._WartoscRabatu;
			}
			set
			{
				this._WartoscRabatu = value;
			}
		}
		#endregion

		#region public virtual WartoscVat
		private decimal _WartoscVat;

		public virtual Decimal WartoscVat
		{
			get
			{
				return this._WartoscVat;
			}
			set
			{
				this._WartoscVat = value;
			}
		}
		#endregion

		#region public virtual WartoscVatPoRabacie
		private decimal _WartoscVatPoRabacie;

		public virtual Decimal WartoscVatPoRabacie
		{
			get
			{
				return this._WartoscVatPoRabacie;
			}
			set
			{
				this._WartoscVatPoRabacie = value;
			}
		}
		#endregion

		public virtual SpecyfikacjaPozycjiZamowienia DajKopie()
		{
			return null;
		}

		public virtual void Accept(ISpecyfikacjaPozycjiZamowieniaVisitor visitor)
		{
			// Double dispatch: the visitor's Visit overload for this type runs with this object.
			visitor.Visit(this);
		}
	}
}
