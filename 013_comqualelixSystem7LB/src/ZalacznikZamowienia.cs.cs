/*
 * Models an attachment of an order that groups order items and carries a payload string, a name,
 * an attachment definition and helper objects looked up by name. Items are added in two ways:
 * DodajPozycjeZamowienia builds a new item from an Element, and DodajPozycje adopts an existing
 * one. Both put the item into one private hash set, which callers can read only as a copy.
 * UstawDaneJakoSkompresowane stores the payload through Zipper and PobierzDane reverses it, while
 * Dane gets and sets the stored form directly. The add and clear methods swallow exceptions and
 * report failure as null or false; removal does not.
 */
using System.Collections.Generic;
using com.qualelix.krk;
using com.qualelix.krk.Contracts;
using com.qualelix.System7.Obiekt;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace com.qualelix.System7.LB
{
    public class ZalacznikZamowienia : ObiektTrwaly
    {
        protected Zamowienie _Zamowienie;
        private string _Dane = "";
        private string _Nazwa = "";
        /// <summary>
        /// Starts empty, so the add and remove methods never see null. Membership and duplicate
        /// detection follow the equality of PozycjaZamowienia.
        /// </summary>
        private ISet<PozycjaZamowienia> _Pozycje = new HashSet<PozycjaZamowienia>();
        public Dictionary<string, object> ObiektyPomocnicze
        {
            get { return _ObiektyPomocnicze; }
            set { _ObiektyPomocnicze = value; }
        }
        /// <summary>
        /// Starts empty and uses the default comparer, so keys that differ only in case are
        /// separate keys.
        /// </summary>
        private Dictionary<string, object> _ObiektyPomocnicze = new Dictionary<string, object>();
        private DefinicjaZalacznika _DefinicjaZalacznika;
        private long _IdZalacznika;
        private int _Licznosc = 1;

        public long IdZalacznika
        {
            get { return _IdZalacznika; }
            set { _IdZalacznika = value; }
        }
            
        /// <summary>
        /// The lower bound is 0 inclusive and the upper bound is ignored. For example, 0 and 5 pass
        /// and -1 fails, but only when validation runs; the field itself starts at 1.
        /// </summary>
        [RangeValidator(typeof(int), "0", RangeBoundaryType.Inclusive,"0",RangeBoundaryType.Ignore, MessageTemplate = "Invalid field value")]
        public virtual int Licznosc
        {
            get { return _Licznosc; }
            set { _Licznosc = value; }
        }
        public virtual Zamowienie Zamowienie
        {
            get { return _Zamowienie; }
            internal set { _Zamowienie = value; }
        }

        /// <summary>
        /// Protected so that subclasses can replace the set; the validator flags a null set when
        /// validation runs.
        /// </summary>
        [NotNullValidator(MessageTemplate = "Niespójność. PozycjeZamowienia nie mogą byc null")]
        protected virtual ISet<PozycjaZamowienia> Pozycje
        {
            get { return _Pozycje; }
            set { _Pozycje = value; }
        }

        public DefinicjaZalacznika DefinicjaZalacznika
        {
            get { return _DefinicjaZalacznika; }
            set { _DefinicjaZalacznika = value; }
        }

        /// <summary>
        /// Only subclasses can call this constructor, and it leaves Zamowienie null, so public
        /// construction goes through the constructor that takes the order.
        /// </summary>
        protected ZalacznikZamowienia() { }
        public ZalacznikZamowienia(Zamowienie _Z)
        {
            this._Zamowienie = _Z;
        }

        public string Dane
        {
            get { return _Dane; }
            set { _Dane = value; }
        }

        public string Nazwa
        {
            get { return _Nazwa; }
            set
            {
                _Nazwa = value;
                // A null or empty value falls back to the definition's name. DefinicjaZalacznika
                // must therefore be assigned before an empty name is set; for example, setting ""
                // with a definition named "A" leaves Nazwa as "A".
                if (string.IsNullOrEmpty(this._Nazwa))
                {
                    this._Nazwa = DefinicjaZalacznika.Nazwa;
                }
            }
        }


        /// <summary>
        /// Builds an item bound to this attachment and seeds it from the element. Base prices, VAT
        /// definitions, index, unit, VAT direction and name come from the element, while both
        /// quantities and Licznosc start at 1. The new item is returned.
        /// </summary>
        public virtual PozycjaZamowienia DodajPozycjeZamowienia(Element element)
        {
            try
            {
                if (element == null)
                {
                    return null;
                }
                PozycjaZamowienia nowaPozycjaZamowienia = new PozycjaZamowienia(this, element);
                this._Pozycje.Add(nowaPozycjaZamowienia);
               
                nowaPozycjaZamowienia.CenaBazowaMontazu = element.CenaMontazu;
                nowaPozycjaZamowienia.CenaBazowaPozycji = element.CenaElementu;
                nowaPozycjaZamowienia.DefinicjaVatMontazu = element.DefinicjaVatMontazu;
                nowaPozycjaZamowienia.DefinicjaVatPozycji = element.DefinicjaVatElementu;
                nowaPozycjaZamowienia.Element = element;
                nowaPozycjaZamowienia.IloscCalkowita = 1;
                nowaPozycjaZamowienia.IloscJednostkowa = 1;
                nowaPozycjaZamowienia.Indeks = element.Indeks;
                nowaPozycjaZamowienia.JednostkaMiary = element.JednostkaMiary;
                nowaPozycjaZamowienia.KierunekVat = element.KierunekVat;
                // A null or empty code on the element becomes an empty string, so the item never
                // holds null here.
                if (string.IsNullOrEmpty(element.KodStatystyczny))
                {
                    nowaPozycjaZamowienia.KodStatystyczny = string.Empty;
                }
                else
                {
                    nowaPozycjaZamowienia.KodStatystyczny = element.KodStatystyczny;
                }
                nowaPozycjaZamowienia.Licznosc = 1;
                nowaPozycjaZamowienia.Nazwa = element.Nazwa;
                return nowaPozycjaZamowienia;
            }
            catch
            {
                // Any exception, for example one thrown by a setter, comes back as null, the same
                // result as a null element.
                return null;
            }
        }

        /// <summary>
        /// Adopts an existing item by pointing its ZalacznikZamowienia at this attachment and then
        /// adding it. It returns false only for null or an exception, and true even when an equal
        /// item was already present, because the result of Add is not checked.
        /// </summary>
        public virtual bool DodajPozycje(PozycjaZamowienia pozycja)
        {
            try
            {
                if (pozycja == null)
                {
                    return false;
                }
                pozycja.ZalacznikZamowienia = this;
                this._Pozycje.Add(pozycja);                
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the add methods, a null argument goes to Throw.If.ArgumentIsNull instead of
        /// returning a flag. The method returns false when the item was not in the set, and it
        /// leaves the item's ZalacznikZamowienia unchanged.
        /// </summary>
        public virtual bool UsunPozycjeZamowienia(PozycjaZamowienia pozycja)
        {            
            Throw.If.ArgumentIsNull(pozycja, "pozycja");
            bool wynik = this._Pozycje.Remove(pozycja);
            if (!wynik)
            {
                return false;
            }
            return true;
        }

        public ISet<PozycjaZamowienia> DajPozycjeZamowienia()
        {
            // Returns a new set holding the same item objects. Adding to or removing from it
            // leaves this attachment unchanged, but edits to an item are shared.
            return new HashSet<PozycjaZamowienia>(this._Pozycje);
        }

        /// <summary>
        /// Empties the set and returns false only if Clear throws; the removed items keep their
        /// ZalacznikZamowienia reference.
        /// </summary>
        public virtual bool WyczyscPozycjeZamowienia()
        {
            try
            {
                this._Pozycje.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the helper object stored under nazwa, cast to T, or default(T) when the key is
        /// missing (for example null for a class or 0 for int). A stored value of another type
        /// makes the cast throw, and a null nazwa makes the dictionary lookup throw.
        /// </summary>
        public T DajObiektPomocniczyLubDomyslny<T>(string nazwa)
        {
            object obj = null;
            if (this.ObiektyPomocnicze.TryGetValue(nazwa, out obj))
            {
                return (T)obj;
            }
            return default(T);
        }

        public void UstawDaneJakoSkompresowane(string dane)
        {
            // Keeps only the compressed form in Dane, so read the payload back through PobierzDane
            // rather than through Dane.
            this.Dane = Zipper.CompressXmlText(dane);
        }

        public string PobierzDane()
        {
            // Decompresses whatever Dane holds, including text that was assigned to Dane directly
            // without compression.
            return Zipper.DecompressXmlText(this.Dane);
        }        
    }
}
