/*
 * Models a group of elements that may name a parent group by code and name, with translatable
 * names for both. Membership lives in a private set of D6Element2Grupa links. DodajElement finds
 * or creates a link matched by Indeks, UsunElement detaches and removes one, and DajElementyGrupy
 * hands out a copy of the set. KopiujZ copies another group's own values but not its members.
 */
using System;
using System.Collections.Generic;
using com.qualelix.System7.LB;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.EdytorBazyDanychD6
{
	public class D6Grupa : com.qualelix.System7.Obiekt.ObiektTrwaly
	{
		private string _Nazwa;
		private string _Kod;
		private string _KodNadGrupy;
		private string _NazwaNadGrupy;
		/// <summary>
		/// Starts as an empty set. The add methods match entries by Indeks rather than by the set's
		/// own equality.
		/// </summary>
		private ISet<D6Element2Grupa> _Elementy = new HashSet<D6Element2Grupa>();
		private bool _GrupaSystemowa;
		private bool _FormatkiWZamowieniu;
		
		protected TekstTlumaczony _NazwaTr = new TekstTlumaczony();
		protected string _NazwaTrStr = string.Empty;
		
		protected TekstTlumaczony _NazwaNadGrupyTr = new TekstTlumaczony();
		protected string _NazwaNadGrupyTrStr = string.Empty;
		
		public bool FormatkiWZamowieniu
		{
			get
			{
				return _FormatkiWZamowieniu;
			}
			set
			{
				_FormatkiWZamowieniu = value;
			}
		}
		
		[StringLengthValidator(255, MessageTemplate = "Group name cannot have more than 255 characters")]
		public virtual string  Nazwa
		{
			get
			{
				return _Nazwa;
			}
			set
			{
				_Nazwa = value;
			}
		}
		
		[StringLengthValidator(20, MessageTemplate = "Group name cannot have more than 20 characters")]
		public virtual string  Kod
		{
			get
			{
				return _Kod;
			}
			set
			{
				_Kod = value;
			}
		}
		
		// Nazwa grupy nadrzędnej
		[StringLengthValidator(255, MessageTemplate = "Group name cannot have more than 255 characters")]
		public virtual string  NazwaNadGrupy
		{
			get
			{
				return _NazwaNadGrupy;
			}
			set
			{
				_NazwaNadGrupy = value;
			}
		}
		
		// Kod grupy nadrzędnej
		[StringLengthValidator(20, MessageTemplate = "Group name cannot have more than 20 characters")]
		public virtual string  KodNadGrupy
		{
			get
			{
				return _KodNadGrupy;
			}
			set
			{
				_KodNadGrupy = value;
			}
		}
		
		protected virtual ISet<D6Element2Grupa> Elementy
		{
			get
			{
				return _Elementy;
			}
			set
			{
				_Elementy = value;
			}
		}
		
		public virtual bool GrupaSystemowa
		{
			get
			{
				return _GrupaSystemowa;
			}
			set
			{
				_GrupaSystemowa = value;
			}
		}
		
		public TekstTlumaczony NazwaTr
		{
			get
			{
				if (String.IsNullOrEmpty(_NazwaTr.TekstBazowy) && _NazwaTr.Tlumaczenia.Count == 0)
				{
					_NazwaTr.TekstBazowy = Nazwa;
				}
				return _NazwaTr;
			}
			set
			{
				_NazwaTr = value;
			}
		}
		
		public virtual string NazwaTrStr
		{
			get
			{
				_NazwaTrStr = _NazwaTr.DefinicjaXml;
				return _NazwaTrStr;
			}
			set
			{
				if (value != null)
				{
					_NazwaTrStr = value;
					NazwaTr.DefinicjaXml = _NazwaTrStr;
				}
			}
		}
		
		public TekstTlumaczony NazwaNadGrupyTr
		{
			get
			{
				if (String.IsNullOrEmpty(_NazwaNadGrupyTr.TekstBazowy) && _NazwaNadGrupyTr.Tlumaczenia.Count == 0)
				{
					_NazwaNadGrupyTr.TekstBazowy = NazwaNadGrupy;
				}
				return _NazwaNadGrupyTr;
			}
			set
			{
				_NazwaNadGrupyTr = value;
			}
		}
		
		public virtual string NazwaNadGrupyTrStr
		{
			get
			{
				_NazwaNadGrupyTrStr = _NazwaNadGrupyTr.DefinicjaXml;
				return _NazwaNadGrupyTrStr;
			}
			set
			{
				if (value != null)
				{
					_NazwaNadGrupyTrStr = value;
					NazwaNadGrupyTr.DefinicjaXml = _NazwaNadGrupyTrStr;
				}
			}
		}
		
		/// <summary>
		/// Returns a new set holding the same link objects. Adding to or removing from it leaves
		/// the group unchanged, but edits to a link still reach the group.
		/// </summary>
		public virtual ISet<D6Element2Grupa> DajElementyGrupy()
		{
			return new HashSet<D6Element2Grupa>(_Elementy);
		}
		
		/// <summary>
		/// Scans the links one by one. If any link's Indeks equals elem.Indeks, that link is
		/// returned and nothing is added; otherwise a new link to this group is created and stored.
		/// </summary>
		public virtual D6Element2Grupa DodajElement(D6Element elem)
		{
			foreach(D6Element2Grupa elemNaTej_grupie in _Elementy)
				if(elemNaTej_grupie.Indeks.Equals(elem.Indeks))
					return elemNaTej_grupie;
			
			D6Element2Grupa e2g = new D6Element2Grupa(elem, this);
			_Elementy.Add(e2g);
			return e2g;
		}
		
		public virtual D6Element2Grupa DodajElement(D6Element2Grupa elem)
		{
			foreach(D6Element2Grupa elemNaTej_grupie in _Elementy)
				if(elemNaTej_grupie.Indeks.Equals(elem.Indeks))
					return elemNaTej_grupie;
			
			// Reached only when no link with the same Indeks exists. When a match exists, the
			// existing link is returned and the passed one is left unchanged.
			elem.Grupa = this;
			_Elementy.Add(elem);
			return elem;
		}
		
		public virtual bool UsunElement(D6Element2Grupa elem)
		{
			// A link that is not in the set returns false and keeps its Element and Grupa. A link
			// in the set has both cleared before it is removed.
			if (!_Elementy.Contains(elem))
				return false;
			else
			{
				elem.Element = null;
				elem.Grupa = null;
				return _Elementy.Remove(elem);
			}
		}
		
		public void WyczyscElementyGrupy()
		{
			// Unlike UsunElement, this drops the links without clearing their Element or Grupa.
			_Elementy.Clear();
		}
		
		/// <summary>
		/// Example: Kod "G1" and Nazwa "Frames" give "G1, Frames". A null part joins as empty text.
		/// </summary>
		public override string ToString()
		{
			return Kod + ", " + Nazwa;
		}
		
		public void KopiujZ(D6Grupa ob)
		{
			Kod = ob.Kod;
			Nazwa = ob.Nazwa;
			NazwaNadGrupy = ob.NazwaNadGrupy;
			KodNadGrupy = ob.KodNadGrupy;
			GrupaSystemowa = ob.GrupaSystemowa;
			FormatkiWZamowieniu = ob.FormatkiWZamowieniu;
			// Fresh TekstTlumaczony objects are made, so the groups do not share them. The
			// Str line that follows then writes ob's XML into this group's own object.
			NazwaTr = new TekstTlumaczony();
			// Takes ob's XML as it is. If that is null, the setter ignores it and this group keeps
			// the fresh empty object.
			NazwaTrStr = ob.NazwaTrStr;
			NazwaNadGrupyTr = new TekstTlumaczony();
			NazwaNadGrupyTrStr = ob.NazwaNadGrupyTrStr;
		}
		
	}
}
