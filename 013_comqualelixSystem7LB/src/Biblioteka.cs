/*
 * Holds a persistent library record: descriptive fields, a validity date range, a discount, a lead
 * time, preferential VAT settings and a set of Element2Biblioteka links. Elements enter through
 * DodajElement, which builds the link with this library as its owner, and leave through
 * UsunElement, which clears both ends of the link before dropping it from the set.
 * DajElementyBiblioteki hands out a copy, so code outside the class hierarchy changes the set only
 * through those two methods. Waliduj checks the two fields the record cannot do without.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.qualelix.System7.Obiekt;

namespace com.qualelix.System7.LB
{
    public class Biblioteka:ObiektTrwaly
    {
        private string _Nazwa="";
        private string _Opis="";

        private WlascicielBibliotek _WlascicielBibliotek;

        private byte[] _Obrazek;

        /// <summary>
        /// Both validity dates default to the day the object is constructed, so a fresh record has
        /// equal start and end dates until they are set.
        /// </summary>
        private DateTime _DataWaznosciOd=DateTime.Today;
        private DateTime _DataWaznosciDo=DateTime.Today;
        private decimal _Rabat=0.0m;

        private int _CzasRealizacji=14;

        private string _OpisZmian="";

        private int _VatPreferencyjnyDozwolony;
        private DefinicjaVat _DefinicjaVatPreferencyjny;

        /// <summary>
        /// Backing set for the library's elements; the public methods here change it only by adding
        /// or removing single links, while the protected Elementy property can replace it outright.
        /// </summary>
        private ISet<Element2Biblioteka> _Elementy=new HashSet<Element2Biblioteka>();

        public virtual WlascicielBibliotek WlascicielBibliotek
        {
            get { return _WlascicielBibliotek; }
            set
            { _WlascicielBibliotek = value; }
        }

        public virtual string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }
        
        public virtual byte[] Obrazek
        {
            get { return _Obrazek; }
            set { _Obrazek = value; }
        }
        
        public virtual string Opis
        {
            get { return _Opis; }
            set { _Opis = value; }
        }

        public virtual decimal Rabat
        {
            get { return _Rabat; }
            set { _Rabat=value; }
        }

        public virtual DateTime DataWaznosciOd
        {
            get { return _DataWaznosciOd; }
            set { _DataWaznosciOd=value; }
        }

        public virtual DateTime DataWaznosciDo
        {
            get { return _DataWaznosciDo; }
            set { _DataWaznosciDo=value; }
        }

        public virtual string OpisZmian
        {
            get { return _OpisZmian; }
            set { _OpisZmian=value; }
        }

        public virtual int CzasRealizacji
        {
            get { return _CzasRealizacji; }
            set { _CzasRealizacji=value; }
        }

        public virtual int VatPreferencyjnyDozwolony
        {
            get { return _VatPreferencyjnyDozwolony; }
            set { _VatPreferencyjnyDozwolony=value; }
        }

        public virtual DefinicjaVat DefinicjaVatPreferencyjny
        {
            get { return _DefinicjaVatPreferencyjny; }
            set { _DefinicjaVatPreferencyjny=value; }
        }


        /// <summary>
        /// Ustawia lub zwraca elementy biblioteki.
        /// </summary>
        protected virtual ISet<Element2Biblioteka> Elementy
        {
            get { return _Elementy; }
            set { _Elementy=value; }
        }


        /// <summary>
        /// Konstruktor utrwalany.
        /// </summary>
        public Biblioteka()
        {
        }

        /// <summary>
        /// Symuluje do wyczytywanej relacje.
        /// </summary>
        /// <returns></returns>
        public virtual ISet<Element2Biblioteka> DajElementyBiblioteki()
        {
            // Returns a new HashSet holding the same element references, so adding to or removing
            // from the result leaves the library's own set untouched while the elements themselves
            // stay shared.
            return new HashSet<Element2Biblioteka>(_Elementy);
        }
        
        /// <summary>
        /// Metoda dodająca wskazany element krótki do biblioteki.
        /// </summary>
        /// <param name="elem">Element krótki do dodania.</param>
        /// <returns>
        /// Utworzony element biblioteki.
        /// </returns>
        public virtual Element2Biblioteka DodajElement(ElementKrotki elem)
        {
            // The link is created with this library as its owner before it is stored, and the new
            // object is returned whatever the set's Add reports.
            var el=new Element2Biblioteka(elem,this);
            _Elementy.Add(el);
            return el;
        }

        /// <summary>
        /// Usuwa wskazany element biblioteki.
        /// </summary>
        /// <param name="elem">Element do usunięcia.</param>
        /// <returns>
        /// Wartość true jeżeli operacja przebiegła pomyślnie, false gdy operacja zakończyła się niepowodzeniem.
        /// </returns>
        public virtual bool UsunElement(Element2Biblioteka elem)
        {
            // An element this library does not hold is rejected before anything changes, so its
            // Element and Biblioteka references stay as they were.
            if( !_Elementy.Contains(elem) )
                return false;
            elem.Element = null;
            elem.Biblioteka = null;
            return _Elementy.Remove(elem);
        }

        public override string ToString()
        {
            return Nazwa;
        }
        
        public override bool Waliduj()
        {
            // Valid only with a non-empty name and an owner: a null or "" Nazwa, or a null
            // WlascicielBibliotek, gives false.
            if(string.IsNullOrEmpty(Nazwa))
                return false;
            if (WlascicielBibliotek == null)
                return false;
            return true;
        }
    }
}
