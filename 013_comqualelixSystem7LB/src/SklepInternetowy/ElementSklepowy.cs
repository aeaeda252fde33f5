/*
 * Models a shop item that wraps an Element and carries teaser text, three int flags and a gross
 * price, plus two many-to-many links: to categories and to places of use, each held as a set of
 * link objects. Adding creates a link that points back to this item and puts it in the set.
 * Removing finds the first link whose target has a matching Uid, clears both of its ends, then
 * takes it out of the set. The Daj methods hand out a separate set, so adding to or removing from
 * it leaves the item's own set unchanged.
 */
using System;
using System.Collections.Generic;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB.SklepInternetowy
{
	public class ElementSklepowy : ObiektTrwaly
	{
		private Element _Element;
		private int _CzyPromocja;
		private int _CzyNowosc;
		private int _CzyWyprzedaz;
		private Decimal _CenaBrutto;

		private string _OpisZajawka ="";
		public virtual Element Element { get { return _Element; } set { _Element = value; } }
		/// <summary>
		/// Enterprise Library validation rejects teaser text longer than 100 characters; there is
		/// no lower bound, so an empty string passes.
		/// </summary>
		[StringLengthValidator(100, MessageTemplate = "Name cannot have more than 100 characters")]
		public virtual String OpisZajawka { get { return _OpisZajawka; } set { _OpisZajawka = value; } }
		public virtual int CzyPromocja    { get { return _CzyPromocja; } set { _CzyPromocja = value; } }
		public virtual int CzyNowosc      { get { return _CzyNowosc; } set { _CzyNowosc = value; } }
		public virtual int CzyWyprzedaz   { get { return _CzyWyprzedaz; } set { _CzyWyprzedaz = value; } }
		/// <summary>
		/// The gross price must not be negative; there is no upper bound.
		/// </summary>
		[RangeValidator(typeof(decimal), "0", RangeBoundaryType.Inclusive, "0", RangeBoundaryType.Ignore, MessageTemplate = "Gross price cannot be negative")]
		public virtual Decimal CenaBrutto { get { return _CenaBrutto; } set { _CenaBrutto = value; } }
		
		/// <summary>
		/// Assigning a new set replaces the old one entirely, so later adds and removals work only
		/// on the assigned set.
		/// </summary>
		public virtual ISet<ElementSklepowy_2_Kategoria> Kategorie { get { return _Kategorie; } set { _Kategorie = value; } }
		public virtual ISet<ElementSklepowy_2_Kategoria> DajKategorieElementuSklepowego()
		{
      		// Only the set is copied; the link objects inside are shared, so clearing their ends
      		// through the copy also affects the item. If Kategorie was set to null, the HashSet
      		// constructor throws ArgumentNullException.
      		return new HashSet<ElementSklepowy_2_Kategoria>(_Kategorie);
		}
		public virtual ElementSklepowy_2_Kategoria DodajKategoriee(Kategoria k)
		{
			// A new link is built on every call, without checking for an existing link to k.
			ElementSklepowy_2_Kategoria ESK = new ElementSklepowy_2_Kategoria(this,k);
			_Kategorie.Add(ESK);
    		return ESK;
		}	
		
		
		public virtual bool UsunKategorie(Kategoria k)
		{
			ElementSklepowy_2_Kategoria znaleziony = null;
			// Matches on Uid rather than on reference, so a different Kategoria instance with the
			// same Uid still finds the link. A null k, or a link whose Kategoria is null, causes a
			// NullReferenceException.
			foreach (ElementSklepowy_2_Kategoria o in _Kategorie)
			{
				if (o.Kategoria.Uid == k.Uid)
				{
					znaleziony = o;
					break;
				}			
			}
			
			if (znaleziony == null) return false;
			// Both ends are cleared before removal, so the detached link no longer refers to
			// either object.
			znaleziony.Kategoria = null;
			znaleziony.ElementSklepowy = null;
			
    		// The result is whatever Remove reports, so false here means a link was found but was
    		// not taken out of the set.
    		return _Kategorie.Remove(znaleziony);
		}
		
		public virtual ISet<ElementSklepowy_2_MiejsceUzytkowania> MiejscaUzytkowania { get { return _MiejscaUzytkowania; } set { _MiejscaUzytkowania = value; } }
		public virtual ISet<ElementSklepowy_2_MiejsceUzytkowania> DajMiejscaUzytkowaniaElementuSklepowego()
		{
      		return new HashSet<ElementSklepowy_2_MiejsceUzytkowania>(_MiejscaUzytkowania);
		}
		public virtual ElementSklepowy_2_MiejsceUzytkowania DodajMiejsceUzytkowania(MiejsceUzytkowania k)
		{
			ElementSklepowy_2_MiejsceUzytkowania MU = new ElementSklepowy_2_MiejsceUzytkowania(this,k);
			_MiejscaUzytkowania.Add(MU);
    		return MU;
		}	
		
		/// <summary>
		/// Uses the same Uid lookup and unlinking steps as UsunKategorie, applied to places of use.
		/// </summary>
		public virtual bool UsunMiejsceUzytkowania(MiejsceUzytkowania k)
		{
			ElementSklepowy_2_MiejsceUzytkowania znaleziony = null;
			foreach (ElementSklepowy_2_MiejsceUzytkowania o in _MiejscaUzytkowania)
			{
				if (o.MiejsceUzytkowania.Uid == k.Uid)
				{
					znaleziony = o;
					break;
				}			
			}
			
			if (znaleziony == null) return false;
			znaleziony.MiejsceUzytkowania = null;
			znaleziony.ElementSklepowy = null;
			
    		return _MiejscaUzytkowania.Remove(znaleziony);
		}
		
		/// <summary>
		/// Both sets start empty, so a new item can add and remove links without assigning them
		/// first.
		/// </summary>
		private ISet<ElementSklepowy_2_Kategoria> _Kategorie = new HashSet<ElementSklepowy_2_Kategoria>();
		private ISet<ElementSklepowy_2_MiejsceUzytkowania> _MiejscaUzytkowania = new HashSet<ElementSklepowy_2_MiejsceUzytkowania>();

		/// <summary>
		/// Leaves Element null; only derived classes can call it.
		/// </summary>
		protected ElementSklepowy() {}
		
		public ElementSklepowy(Element _E)
		{
			this._Element = _E;
		}
		
	} // ElementSklepowy
	
	/// <summary>
	/// Joins one shop item to one category. UsunKategorie clears both ends when unlinking.
	/// </summary>
	public class ElementSklepowy_2_Kategoria : ObiektTrwaly
	{
		protected ElementSklepowy_2_Kategoria() {}
		
		public ElementSklepowy_2_Kategoria(ElementSklepowy elementsklepowy, Kategoria kategoria)
		{
			_ElementSklepowy = elementsklepowy;
			_Kategoria = kategoria;
		}
		
		public Kategoria Kategoria { get { return _Kategoria; } set { _Kategoria = value; } } 		
		public ElementSklepowy ElementSklepowy { get { return _ElementSklepowy; } set { _ElementSklepowy = value; } } 		
		
		private Kategoria _Kategoria;
		private ElementSklepowy _ElementSklepowy;
	}
	/// <summary>
	/// Joins one shop item to one place of use. UsunMiejsceUzytkowania clears both ends when
	/// unlinking.
	/// </summary>
	public class ElementSklepowy_2_MiejsceUzytkowania : ObiektTrwaly
	{
		protected ElementSklepowy_2_MiejsceUzytkowania() {}
		
		public ElementSklepowy_2_MiejsceUzytkowania(ElementSklepowy elementsklepowy, MiejsceUzytkowania miejscieuzytkowania)
		{
			_ElementSklepowy = elementsklepowy;
			_MiejsceUzytkowania = miejscieuzytkowania;
		}
		
		public MiejsceUzytkowania MiejsceUzytkowania { get { return _MiejsceUzytkowania; } set { _MiejsceUzytkowania = value; } } 																
		public ElementSklepowy ElementSklepowy { get { return _ElementSklepowy; } set { _ElementSklepowy = value; } } 		
		
		private MiejsceUzytkowania _MiejsceUzytkowania;
		private ElementSklepowy _ElementSklepowy;
	}
	
} // com.qualelix.System7.LB
