/*
 * Holds one formatka's shape, dimensions, layer and edging materials, edging lengths and counts,
 * pricing and an owned list of SkladnikFormatki. Eksportuj writes these values as attributes of
 * one XML node, with the components under a LISTA_SKLADNIKOW child element, and Importuj reads the
 * same attribute names back, so a name changed in one method must be changed in the other.
 * Materials travel only as their index strings, and the SurowiecWPliku objects set those indices
 * when assigned. Rysunek, PozycjaZamowienia and GenerujPozycje are never written to XML. DajKopie
 * builds a new instance property by property and copies each component through its own DajKopie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Narzedzia;

namespace com.qualelix.System7.LB
{
	using System.Xml;

	public class Formatka : ObiektTrwaly
    {
        /// <summary>
        /// Chooses the letter ToString prints (P, K or U) and is exported as an integer under the
        /// attribute name TypKsztaltu, not Typ.
        /// </summary>
        private TypKsztaltu _Typ;

        /// <summary>
        /// Kept only in memory: the XML methods carry just IndeksMaterialuWarstwy, so after
        /// Importuj this object is still whatever it was before.
        /// </summary>
        private SurowiecWPliku _MaterialWarstwy;

        private SurowiecWPliku _MaterialWarstwy2;

        private SurowiecWPliku _MaterialOkleiny;

        /// <summary>
        /// Wymiar1 and Wymiar2 are printed by ToString as whole numbers through the "0" format,
        /// while export writes the full decimal.
        /// </summary>
        private decimal _Wymiar1;

        private decimal _Wymiar2;

        private decimal _Wymiar3;

        private int _LiczbaOklejenWym1;

        private int _LiczbaOklejenWym2;

        /// <summary>
        /// Stored with full precision; only the getter rounds, so Eksportuj and DajKopie, which
        /// read through the getter, see the rounded price.
        /// </summary>
        private decimal _CenaJednostkowa;

        private int _NumerPozycji;

        private int _P1;

        private int _P2;

        private int _R1;

        private int _R2;

        private int _R3;

        private int _R4;

        private int _R5;

        private int _R6;

        private int _NumerKatalogowyKsztaltu;

        /// <summary>
        /// Exported as its integer value; Importuj maps only 0, 1 and 2 back to Brak, Calosc and
        /// Czesc.
        /// </summary>
        private TypOklejeniaFormatki _Oklejana;

        /// <summary>
        /// Cache of the total edging length: the DlugoscOkleiny getter overwrites it with the
        /// curved plus straight sum on every read, so a value stored here by Importuj or DajKopie
        /// lasts only until the next read.
        /// </summary>
        private decimal _DlugoscOkleiny;

        private int _Orientacja;

        private int _Orientowalna;

        private decimal _DlugoscOkleinyKrzywoliniowej;

        private decimal _DlugoscOkleinyProstoliniowej;

        private int _IloscOklejenKrzywoliniowych;

        private int _IloscOklejenProstoliniowych;

        private decimal _Doplata;

        /// <summary>
        /// Exported with ToString and read back with long.Parse, so a non-integer attribute makes
        /// Importuj throw.
        /// </summary>
        private long _WersjaWezla;

        /// <summary>
        /// Not exported, imported or copied by DajKopie.
        /// </summary>
        private byte[] _Rysunek;

        /// <summary>
        /// Not written to XML, not read from it and not set by DajKopie, so a copy has it null.
        /// </summary>
        private PozycjaZamowienia _PozycjaZamowienia;

        private decimal _Wartosc;

        public bool GenerujPozycje
        {
            get { return _GenerujPozycje; }
            set { _GenerujPozycje = value; }
        }

        public PozycjaZamowienia PozycjaZamowienia
        {
            get
            {
                return _PozycjaZamowienia;
            }
            set
            {
                _PozycjaZamowienia = value;
            }
        }
        public string Nazwa
        {
            get { return _Nazwa; }
            set { _Nazwa = value; }
        }

        public int LiczbaWarstw
        {
            get { return this._LiczbaWarstw; }
            set { this._LiczbaWarstw = value; }
        }

        public TypOklejeniaFormatki Oklejana
        {
            get
            {
                return _Oklejana;
            }
            set
            {
            	_Oklejana = value;
            }
        }
        public int Orientacja
        {
            get { return this._Orientacja; }
            set { this._Orientacja = value; }
        }
        public int Orientowalna
        {
            get { return this._Orientowalna; }
            set { this._Orientowalna = value; }
        }

        public string UstawieniaParametrow
        {
            get
            {
                return this._UstawieniaParametrow;
            }
            set
            {
                this._UstawieniaParametrow = value;
            }
        }

        public int NumerKatalogowyKsztaltu
        {
            get { return _NumerKatalogowyKsztaltu; }
            set { _NumerKatalogowyKsztaltu = value; }
        }

        public int NumerPozycji
        {
            get { return this._NumerPozycji; }
            set { this._NumerPozycji = value; }
        }
        public int P1
        {
            get { return this._P1; }
            set { this._P1 = value; }
        }
        public int P2
        {
            get { return this._P2; }
            set { this._P2 = value; }
        }
        public int R1
        {
            get { return this._R1; }
            set { this._R1 = value; }
        }
        public int R2
        {
            get { return this._R2; }
            set { this._R2 = value; }
        }
        public int R3
        {
            get { return this._R3; }
            set { this._R3 = value; }
        }
        public int R4
        {
            get { return this._R4; }
            set { this._R4 = value; }
        }
        public int R5
        {
            get { return this._R5; }
            set { this._R5 = value; }
        }
        public int R6
        {
            get { return this._R6; }
            set { this._R6 = value; }
        }
        public String Ksztalt
        {
            get { return _Ksztalt ; }
            set { _Ksztalt = value; }
        }
        public string DID
        {
            get { return _DID; }
            set { _DID = value; }
        }

        public SurowiecWPliku MaterialWarstwy
        {
            get { return _MaterialWarstwy; }
            set
            {
                _MaterialWarstwy = value;

                // Assigning null, or a material whose Surowiec is null, leaves the previous
                // IndeksMaterialuWarstwy in place; MaterialWarstwy2 below behaves the same way.
                if (_MaterialWarstwy != null && _MaterialWarstwy.Surowiec != null)
                    IndeksMaterialuWarstwy = _MaterialWarstwy.Surowiec.Indeks;
            }
        }
        public SurowiecWPliku MaterialWarstwy2
        {
            get
            {
                return _MaterialWarstwy2;
            }
            set
            {
                _MaterialWarstwy2 = value;

                if (_MaterialWarstwy2 != null && _MaterialWarstwy2.Surowiec != null)
                    IndeksMaterialuWarstwy2 = _MaterialWarstwy2.Surowiec.Indeks;

            }
        }

        public SurowiecWPliku MaterialOkleiny
        {
            get { return _MaterialOkleiny; }
            set
            {
                _MaterialOkleiny = value;

                // Unlike the two layer setters, this one clears the index to null when no Surowiec
                // is available.
                if (_MaterialOkleiny != null && _MaterialOkleiny.Surowiec != null)
                    IndeksMaterialuOkleiny = _MaterialOkleiny.Surowiec.Indeks;
                else
                    IndeksMaterialuOkleiny = null;
            }
        }

        public string IndeksMaterialuWarstwy
        {
            get { return _IndeksMaterialuWarstwy; }
            set { _IndeksMaterialuWarstwy = value; }
        }
        public string IndeksMaterialuWarstwy2
        {
            get { return _IndeksMaterialuWarstwy2; }
            set { _IndeksMaterialuWarstwy2 = value; }
        }
        public string IndeksMaterialuOkleiny
        {
            get { return _IndeksMaterialuOkleiny; }
            set { _IndeksMaterialuOkleiny = value; }
        }
        
        public int IloscSztuk
        {
            get { return _IloscSztuk; }
            set { _IloscSztuk = value; }
        }
        public string Opis
        {
            get { return _Opis; }
            set { _Opis = value; }
        }
        public String OpisKsztaltu
        {
            get { return _OpisKsztaltu; }
            set { _OpisKsztaltu = value; }
        }
        public TypKsztaltu Typ
        {
            get { return _Typ; }
            set { _Typ = value; }
        }
        public decimal Wymiar1
        {
            get { return _Wymiar1; }
            set { _Wymiar1 = value; }
        }
        public decimal Wymiar2
        {
            get { return _Wymiar2; }
            set { _Wymiar2 = value; }
        }
        public decimal Wymiar3
        {
            get { return _Wymiar3; }
            set { _Wymiar3 = value; }
        }
        public int LiczbaOklejenWym1
        {
            get { return _LiczbaOklejenWym1; }
            set { _LiczbaOklejenWym1 = value; }
        }
        public int LiczbaOklejenWym2
        {
            get { return _LiczbaOklejenWym2; }
            set { _LiczbaOklejenWym2 = value; }
        }
        public decimal Wartosc
        {
            get { return _Wartosc; }
            set { _Wartosc = value; }
        }
        public decimal CenaJednostkowa
        {
            // Rounds to two places with decimal.Round's default to-even rule: a stored 12.345
            // reads as 12.34 and 12.355 as 12.36.
            get { return decimal.Round(_CenaJednostkowa,2); }
            set { _CenaJednostkowa = value; }
        }

        public decimal DlugoscOkleiny {
            get
            {
                // Derived on every read: with 1200.5 curved and 800 straight it returns 2000.5 and
                // stores that in the field. There is no setter, so Importuj and DajKopie write the
                // field directly.
                _DlugoscOkleiny = _DlugoscOkleinyKrzywoliniowej + _DlugoscOkleinyProstoliniowej;
                return _DlugoscOkleiny; 
                }
        }

        public decimal DlugoscOkleinyKrzywoliniowej
        {
            get { return _DlugoscOkleinyKrzywoliniowej; }
            set { _DlugoscOkleinyKrzywoliniowej = value; }
        }

        public decimal DlugoscOkleinyProstoliniowej
        {
            get { return _DlugoscOkleinyProstoliniowej; }
            set { _DlugoscOkleinyProstoliniowej = value; }
        }

        public int IloscOklejenKrzywoliniowych
        {
            get { return _IloscOklejenKrzywoliniowych; }
            set { _IloscOklejenKrzywoliniowych = value; }
        }

        public int IloscOklejenProstoliniowych
        {
            get { return _IloscOklejenProstoliniowych; }
            set { _IloscOklejenProstoliniowych = value; }
        }

        public decimal Doplata
        {
            // The same to-even rounding as CenaJednostkowa: a stored 3.125 reads as 3.12.
            get { return decimal.Round(_Doplata,2); }
            set { _Doplata = value; }
        }

        public long WersjaWezla
        {
            get { return _WersjaWezla; }
            set { _WersjaWezla = value; }
        }

        public byte[] Rysunek
        {
            get { return _Rysunek; }
            set { _Rysunek = value; }
        }

        public string AdnotacjeProdukcyjne
        {
            get
            {
                return _AdnotacjeProdukcyjne;
            }
            set
            {
                _AdnotacjeProdukcyjne = value;
            }
        }

        public string AdnotacjeMontazowe
        {
            get
            {
                return _AdnotacjeMontazowe;
            }
            set
            {
                _AdnotacjeMontazowe = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller's Add or Remove changes this formatka and
        /// what Eksportuj writes.
        /// </summary>
        public List<SkladnikFormatki> DajListeSkladnikow()
        {
            return this._ListaSkladnikow;
        }

        //to jest metoda fabrykująca obiekt powiązany
        public SkladnikFormatki DodajSkladnikFormatki()
        {
            // The new component is appended before it is returned, so the caller fills it in
            // place; Importuj relies on this to populate each imported component.
            SkladnikFormatki _MF = new SkladnikFormatki();
            this._ListaSkladnikow.Add(_MF);
            return _MF;
        }

        /// <summary>
        /// Adds without checking for null or duplicates; the same object added twice is exported
        /// twice.
        /// </summary>
        public void DodajSkladnikFormatki(SkladnikFormatki mf)
        {
            this._ListaSkladnikow.Add(mf);
        }

        public bool UsunSkladnikFormatki(SkladnikFormatki mf)
        {
            // List.Remove drops only the first matching entry and returns false when the component
            // is not in the list.
            return this._ListaSkladnikow.Remove(mf);
        }
        
        public void WyczyscListeSkladnikow()
        {
            this._ListaSkladnikow.Clear();
        }

        public override string ToString()
        {
            // Placeholder shown when no first-layer material is set; a material whose Surowiec is
            // null keeps the placeholder too.
            string tS = "???material???";
            if (this._MaterialWarstwy != null && this._MaterialWarstwy.Surowiec != null)
                tS = this._MaterialWarstwy.Surowiec.Nazwa;

            // The second layer's name is appended even when the first layer kept the placeholder,
            // giving text such as "???material??? + B".
            if (this._MaterialWarstwy2 != null && this._MaterialWarstwy2.Surowiec != null)
                tS += " + " + this._MaterialWarstwy2.Surowiec.Nazwa;
			// Starts as P, so a Typ value outside the three cases still prints P.
			var tKsztalt = "P";
			switch(this.Typ)
			{
				case TypKsztaltu.Prostokat: tKsztalt = "P";	break;
				case TypKsztaltu.Katalogowy: tKsztalt = "K";	break;
				case TypKsztaltu.Uzytkownika: tKsztalt = "U";	break;
			}
            // For Typ Katalogowy, 600 x 400, edging counts 2 and 1, layer names A and B and Opis X
            // the result is "K 600 x 400,  2 x 1, A + B X", with two spaces after the first comma.
            return tKsztalt+" " + this.Wymiar1.ToString("0") + " x " + this.Wymiar2.ToString("0") + ",  "
                + this.LiczbaOklejenWym1.ToString("0") + " x " + this.LiczbaOklejenWym2.ToString("0") + ", "
                + tS + " " + this.Opis;
        }

		//zapisuje formatkę do XML'a
		public bool Eksportuj(ref XmlNode _Node)
		{
			// Attributes are created by the node's owner document, so _Node must already belong to
			// a document. The method never reassigns _Node despite the ref; all output goes onto
			// the node passed in.
			XmlDocument _XMLDok = _Node.OwnerDocument;
			System.Xml.XmlAttribute _XMLAtr = null;
			_XMLAtr = _XMLDok.CreateAttribute("DID");
			_XMLAtr.Value = this.DID;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("WersjaWezla");
			// Numbers use the current culture's ToString; Importuj reads a decimal with either a
			// comma or a point as its separator.
			_XMLAtr.Value = this.WersjaWezla.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("UstawieniaParametrow");
			_XMLAtr.Value = this.UstawieniaParametrow;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Opis");
			_XMLAtr.Value = this.Opis;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("OpisKsztaltu");
			_XMLAtr.Value = this.OpisKsztaltu;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Ksztalt");
			_XMLAtr.Value = this.Ksztalt;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("IloscSztuk");
			_XMLAtr.Value = this.IloscSztuk.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Wymiar1");
			_XMLAtr.Value = this.Wymiar1.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Wymiar2");
			_XMLAtr.Value = this.Wymiar2.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Wymiar3");
			_XMLAtr.Value = this.Wymiar3.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("LiczbaOklejenWym1");
			_XMLAtr.Value = this.LiczbaOklejenWym1.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("LiczbaOklejenWym2");
			_XMLAtr.Value = this.LiczbaOklejenWym2.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("NumerPozycji");
			_XMLAtr.Value = this.NumerPozycji.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("P1");
			_XMLAtr.Value = this.P1.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("P2");
			_XMLAtr.Value = this.P2.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("R1");
			_XMLAtr.Value = this.R1.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("R2");
			_XMLAtr.Value = this.R2.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("R3");
			_XMLAtr.Value = this.R3.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("R4");
			_XMLAtr.Value = this.R4.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("R5");
			_XMLAtr.Value = this.R5.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("R6");
			_XMLAtr.Value = this.R6.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("LiczbaWarstw");
			_XMLAtr.Value = this.LiczbaWarstw.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Oklejana");
			// Enums are written as integers, Oklejana here and Typ under the name TypKsztaltu
			// below, matching the int parsing in Importuj.
			_XMLAtr.Value = ((int)this.Oklejana).ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("DlugoscOkleiny");
			// Writes the freshly summed length from the getter, not the cached field.
			_XMLAtr.Value = this.DlugoscOkleiny.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Orientacja");
			_XMLAtr.Value = this.Orientacja.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Orientowalna");
			_XMLAtr.Value = this.Orientowalna.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("DlugoscOkleinyKrzywoliniowej");
			_XMLAtr.Value = this.DlugoscOkleinyKrzywoliniowej.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("DlugoscOkleinyProstoliniowej");
			_XMLAtr.Value = this.DlugoscOkleinyProstoliniowej.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("IloscOklejenKrzywoliniowych");
			_XMLAtr.Value = this.IloscOklejenKrzywoliniowych.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("IloscOklejenProstoliniowych");
			_XMLAtr.Value = this.IloscOklejenProstoliniowych.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("TypKsztaltu");
			_XMLAtr.Value = ((int)this.Typ).ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Nazwa");
			_XMLAtr.Value = this.Nazwa;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Doplata");
			_XMLAtr.Value = this.Doplata.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("IndeksMaterialuWarstwy");
			_XMLAtr.Value = this.IndeksMaterialuWarstwy;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("IndeksMaterialuWarstwy2");
			_XMLAtr.Value = this.IndeksMaterialuWarstwy2;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("IndeksMaterialuOkleiny");
			_XMLAtr.Value = this.IndeksMaterialuOkleiny;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("CenaJednostkowa");
			// Written through the rounding getter, so only two decimal places reach the XML.
			_XMLAtr.Value = this.CenaJednostkowa.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("Wartosc");
			_XMLAtr.Value = this.Wartosc.ToString();
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("NumerKatalogowyKsztaltu");
			// The only value written with XmlConvert, so it does not depend on culture; Importuj
			// reads it back with XmlConvert.ToInt32.
			_XMLAtr.Value = XmlConvert.ToString(this.NumerKatalogowyKsztaltu);
			_Node.Attributes.Append(_XMLAtr);
			// The child element is added only for a non-empty list, and Importuj treats a missing
			// LISTA_SKLADNIKOW as no components. Each component writes itself into that element.
			if (this._ListaSkladnikow.Count > 0)
			{
				System.Xml.XmlElement _XMLEl = _XMLDok.CreateElement("LISTA_SKLADNIKOW");
				foreach (SkladnikFormatki _MF in this._ListaSkladnikow)
				{
					_MF.Eksportuj(_XMLEl);
				}
				_Node.AppendChild(_XMLEl);
			}
			// These attributes are appended after the child element, but attributes are kept apart
			// from child nodes, so Importuj finds them the same way.
			_XMLAtr = _XMLDok.CreateAttribute("AdnotacjeProd");
			_XMLAtr.Value = this.AdnotacjeProdukcyjne;
			_Node.Attributes.Append(_XMLAtr);
			_XMLAtr = _XMLDok.CreateAttribute("AdnotacjeMon");
			_XMLAtr.Value = this.AdnotacjeMontazowe;
			_Node.Attributes.Append(_XMLAtr);
			// Always returns true; the result carries no status.
			return true;
		}
		public bool Importuj(XmlNode _xml)
		{
			// A bare name in SelectSingleNode matches only a direct child called LISTA_SKLADNIKOW.
			XmlNode xn = _xml.SelectSingleNode("LISTA_SKLADNIKOW");
			if(xn != null)
			{
				// Every child node becomes a component, with no filter on node type. Components
				// are appended to the existing list, so importing into a formatka that already has
				// components keeps the old ones as well.
				foreach (System.Xml.XmlNode _XMLNode in xn.ChildNodes)
				{
					SkladnikFormatki _SkladnikFormatki = this.DodajSkladnikFormatki();
					_SkladnikFormatki.Importuj(_XMLNode);
				}
			}
			
			// oczytaj atrybuty formatki
			foreach (System.Xml.XmlAttribute _XMLAtr in _xml.Attributes)
			{
				if (_XMLAtr.NodeType == XmlNodeType.Attribute)
				{
					// Attribute names not listed here are ignored. A malformed number makes
					// int.Parse or long.Parse throw, and the attributes handled before it and the
					// components added above stay applied.
					switch (_XMLAtr.Name)
					{
					case "DID":
						this.DID = _XMLAtr.Value;
						break;
					case "WersjaWezla":
						this.WersjaWezla = long.Parse(_XMLAtr.Value);
						break;
					case "UstawieniaParametrow":
						this.UstawieniaParametrow = _XMLAtr.Value;
						break;
					case "Opis":
						this.Opis = _XMLAtr.Value;
						break;
					case "OpisKsztaltu":
						this.OpisKsztaltu = _XMLAtr.Value;
						break;
					case "Ksztalt":
						this.Ksztalt = _XMLAtr.Value;
						break;
					case "IloscSztuk":
						this.IloscSztuk = int.Parse(_XMLAtr.Value);
						break;
					case "Wymiar1":
						this.Wymiar1 = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "Wymiar2":
						this.Wymiar2 = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "Wymiar3":
						this.Wymiar3 = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "LiczbaOklejenWym1":
						this.LiczbaOklejenWym1 = int.Parse(_XMLAtr.Value);
						break;
					case "LiczbaOklejenWym2":
						this.LiczbaOklejenWym2 = int.Parse(_XMLAtr.Value);
						break;
					case "NumerPozycji":
						this.NumerPozycji = int.Parse(_XMLAtr.Value);
						break;
					case "P1":
						this.P1 = int.Parse(_XMLAtr.Value);
						break;
					case "P2":
						this.P2 = int.Parse(_XMLAtr.Value);
						break;
					case "R1":
						this.R1 = int.Parse(_XMLAtr.Value);
						break;
					case "R2":
						this.R2 = int.Parse(_XMLAtr.Value);
						break;
					case "R3":
						this.R3 = int.Parse(_XMLAtr.Value);
						break;
					case "R4":
						this.R4 = int.Parse(_XMLAtr.Value);
						break;
					case "R5":
						this.R5 = int.Parse(_XMLAtr.Value);
						break;
					case "R6":
						this.R6 = int.Parse(_XMLAtr.Value);
						break;
					case "LiczbaWarstw":
						this.LiczbaWarstw = int.Parse(_XMLAtr.Value);
						break;
					case "Oklejana":
						// Values other than 0, 1 and 2 match no case and leave Oklejana unchanged.
						switch (int.Parse(_XMLAtr.Value))
						{
							case 0: this.Oklejana = TypOklejeniaFormatki.Brak; break;
							case 1: this.Oklejana = TypOklejeniaFormatki.Calosc; break;
							case 2: this.Oklejana = TypOklejeniaFormatki.Czesc; break;
						} break;
					case "TypKsztaltu":
						// Any integer is cast without a range check, so an undefined value is
						// stored as it is and ToString then prints P.
						this.Typ =  (TypKsztaltu)int.Parse(_XMLAtr.Value);
						break;
					case "DlugoscOkleiny":
						// Goes to the field because DlugoscOkleiny has no setter; the getter later
						// replaces it with the sum of the curved and straight lengths read below.
						this._DlugoscOkleiny = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "Orientacja":
						this.Orientacja = int.Parse(_XMLAtr.Value);
						break;
					case "Orientowalna":
						this.Orientowalna = int.Parse(_XMLAtr.Value);
						break;
					case "DlugoscOkleinyKrzywoliniowej":
						this.DlugoscOkleinyKrzywoliniowej = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "DlugoscOkleinyProstoliniowej":
						this.DlugoscOkleinyProstoliniowej = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "IloscOklejenKrzywoliniowych":
						this.IloscOklejenKrzywoliniowych = int.Parse(_XMLAtr.Value);
						break;
					case "IloscOklejenProstoliniowych":
						this.IloscOklejenProstoliniowych = int.Parse(_XMLAtr.Value);
						break;
					case "Nazwa":
						this.Nazwa = _XMLAtr.Value;
						break;
					case "Doplata":
						this.Doplata = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "IndeksMaterialuOkleiny":
						// Only the index strings are restored here; the SurowiecWPliku properties
						// are left untouched, and assigning a material afterwards may overwrite
						// these indices.
						this.IndeksMaterialuOkleiny = _XMLAtr.Value;
						break;
					case "IndeksMaterialuWarstwy":
						this.IndeksMaterialuWarstwy = _XMLAtr.Value;
						break;
					case "IndeksMaterialuWarstwy2":
						this.IndeksMaterialuWarstwy2 = _XMLAtr.Value;
						break;
					case "CenaJednostkowa":
						// Stores the unrounded parsed value; the getter still rounds on read.
						this.CenaJednostkowa = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "Wartosc":
						this.Wartosc = SkladnikFormatki.ParsujDecimal(_XMLAtr.Value);
						break;
					case "NumerKatalogowyKsztaltu":
						this.NumerKatalogowyKsztaltu = XmlConvert.ToInt32(_XMLAtr.Value);
						break;
					case "AdnotacjeProd":
						// Both annotations are written straight to their fields, which is what
						// their property setters do as well.
						_AdnotacjeProdukcyjne = _XMLAtr.Value;
						break;
					case "AdnotacjeMon":
						_AdnotacjeMontazowe = _XMLAtr.Value;
						break;
					}
				}
			}
			return true;
		}
		public Formatka DajKopie()
		{
			// Starts from a new Formatka, so GenerujPozycje, PozycjaZamowienia and Rysunek keep
			// their defaults of true, null and null rather than this object's values.
			Formatka kop = new Formatka();
			kop.Typ = this.Typ;
			// The materials are shared by reference, not cloned.
			kop.MaterialWarstwy = this.MaterialWarstwy;
			kop.MaterialWarstwy2 = this.MaterialWarstwy2;
			kop.MaterialOkleiny = this.MaterialOkleiny;
			// The indices are copied after the materials so they match this object even where a
			// material setter skipped or cleared the index.
			kop.IndeksMaterialuOkleiny = this.IndeksMaterialuOkleiny;
			kop.IndeksMaterialuWarstwy = this.IndeksMaterialuWarstwy;
			kop.IndeksMaterialuWarstwy2 = this.IndeksMaterialuWarstwy2;
			kop.Opis = this.Opis;
			kop.IloscSztuk = this.IloscSztuk;
			kop.Wymiar1 = this.Wymiar1;
			kop.Wymiar2 = this.Wymiar2;
			kop.Wymiar3 = this.Wymiar3;
			kop.LiczbaOklejenWym1 = this.LiczbaOklejenWym1;
			kop.LiczbaOklejenWym2 = this.LiczbaOklejenWym2;
			// Reads through the rounding getter, so the copy holds a two-decimal price; Doplata
			// below is copied the same way.
			kop.CenaJednostkowa = this.CenaJednostkowa;
			kop.Wartosc = this.Wartosc;
			kop.DID = this.DID;
			kop.NumerPozycji = this.NumerPozycji;
			kop.Ksztalt = this.Ksztalt;
			kop.P1 = this.P1;
			kop.P2 = this.P2;
			kop.R1 = this.R1;
			kop.R2 = this.R2;
			kop.R3 = this.R3;
			kop.R4 = this.R4;
			kop.R5 = this.R5;
			kop.R6 = this.R6;
			kop.NumerKatalogowyKsztaltu = this.NumerKatalogowyKsztaltu;
			kop.UstawieniaParametrow = this.UstawieniaParametrow;
			kop.LiczbaWarstw = this.LiczbaWarstw;
			kop.Oklejana = this.Oklejana;
			// Copies the summed value, which the copy's getter recomputes anyway from the two
			// lengths set below.
			kop._DlugoscOkleiny = this.DlugoscOkleiny;
			kop.Orientacja = this.Orientacja;
			kop.Orientowalna = this.Orientowalna;
			kop.DlugoscOkleinyKrzywoliniowej = this.DlugoscOkleinyKrzywoliniowej;
			kop.DlugoscOkleinyProstoliniowej = this.DlugoscOkleinyProstoliniowej;
			kop.IloscOklejenKrzywoliniowych = this.IloscOklejenKrzywoliniowych;
			kop.IloscOklejenProstoliniowych = this.IloscOklejenProstoliniowych;
			kop.Nazwa = this.Nazwa;
			kop.OpisKsztaltu = this.OpisKsztaltu;
			kop.Doplata = this.Doplata;
			kop.WersjaWezla = this.WersjaWezla;
			foreach(SkladnikFormatki mf in this._ListaSkladnikow)
			{
				// Each component is duplicated with its own DajKopie into the copy's separate
				// list.
				kop.DodajSkladnikFormatki(mf.DajKopie());
			}
			kop.AdnotacjeMontazowe = this.AdnotacjeMontazowe;
			kop.AdnotacjeProdukcyjne = this.AdnotacjeProdukcyjne;

			return kop;
		}

        /// <summary>
        /// The index strings default to empty; only the MaterialOkleiny setter can later set its
        /// index to null.
        /// </summary>
        private string _IndeksMaterialuWarstwy = String.Empty;

        private string _IndeksMaterialuWarstwy2 = String.Empty;

        private string _IndeksMaterialuOkleiny = String.Empty;

        private string _Opis = "";

        private String _OpisKsztaltu = "";

        /// <summary>
        /// A new formatka counts one piece, and _LiczbaWarstw below also starts at one layer.
        /// </summary>
        private int _IloscSztuk = 1;

        private string _AdnotacjeProdukcyjne = "";

        private string _AdnotacjeMontazowe = "";

        private string _DID = "";

        private String _Ksztalt = "";

        private string _UstawieniaParametrow = "";

        private int _LiczbaWarstw = 1;

        private string _Nazwa = "";

        /// <summary>
        /// Defaults to true; only its property reads or writes it, and it is neither exported nor
        /// copied.
        /// </summary>
        private bool _GenerujPozycje = true;

        /// <summary>
        /// Created once and never reassigned in this class; every list method above works on this
        /// same instance.
        /// </summary>
        private List<SkladnikFormatki> _ListaSkladnikow = new List<SkladnikFormatki>();
    }
}
