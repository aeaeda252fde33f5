/*
 * Models one material component as a tree: each node holds an index, quantity, unit, three
 * dimensions, a waste quantity and a list of child components. DajKopie deep-copies a tree.
 * Eksportuj writes it as nested SKLADNIK elements, with a LISTA_SKLADNIKOW wrapper for children,
 * and Importuj reads that same shape back, so the two XML methods must keep element and attribute
 * names in step. Decimals go out through ToString and come back through ParsujDecimal, which
 * accepts a comma or a point as separator.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using com.qualelix.System7.Obiekt;
using com.qualelix.System7.Interfejsy;

#endregion //Using 
namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Klasa do wybudowania składników materiałów dla budowy formatki HTML
    /// </summary>
    public class SkladnikFormatki
    {
        #region Deklaracja właściwości

        #region Indeks
        private string _Indeks = string.Empty;//indeks
        /// <summary>
        /// Indeks - informuje o indeksie składnika
        /// </summary>
        public string Indeks
        {
            get { return _Indeks; }
            set { _Indeks = value; }
        }
        #endregion //Indeks

        #region Ilosc
        private decimal _Ilosc = 0M;//ilosc
        /// <summary>
        /// Ilosc - informuje o ilosci składnika wymaganego w formatce 
        /// </summary>
        public decimal Ilosc
        {
            get { return _Ilosc; }
            set { _Ilosc = value; }
        }
        #endregion //Ilosc

        #region ListaSkladnikow 
        /// <summary>
        /// ListaSkladnikow - lista składników podrzędnych
        /// </summary>
        private List<SkladnikFormatki> _ListaSkladnikow = new List<SkladnikFormatki>();

        /// <summary>
        /// ListaSkladnikow - lista składników podrzędnych
        /// </summary>
        public List<SkladnikFormatki> ListaSkladnikow
        {
            // DajKopie and Eksportuj both enumerate this list, so it must not be replaced with
            // null; the setter stores the given list itself, not a copy.
            get { return _ListaSkladnikow; }
            set { _ListaSkladnikow = value; }
        }
        #endregion //ListaSkladnikow 

        #region JednostkaMiary 
     
        /// <summary>
        /// JednostkaMiary - informuje o jendostce miary składnika
        /// </summary>
        private string _JednostkaMiary = string.Empty;

        /// <summary>
        /// JednostkaMiary - informuje o jendostce miary składnika
        /// </summary>
        public string JednostkaMiary
        {
            // Exported as attribute Jm, not JednostkaMiary, and imported under the same short
            // name.
            get { return _JednostkaMiary; }
            set { _JednostkaMiary = value; }
        }
        #endregion //JednostkaMiary 

        #region Wymiar1
        private decimal _Wymiar1 = 0;//Wymiar 1
        /// <summary>
        /// Wymiar1 - informuje o wymiarze 1
        /// </summary>
        public decimal Wymiar1
        {
            get { return _Wymiar1; }
            set { _Wymiar1 = value; }
        }
        #endregion //Wymiar1

        #region Wymiar2
        private decimal _Wymiar2 = 0;//Wymiar 2
        /// <summary>
        /// Wymiar2 - informuje o wymiarze 2
        /// </summary>
        public decimal Wymiar2
        {
            get { return _Wymiar2; }
            set { _Wymiar2 = value; }
        }
        #endregion //Wymiar2

        #region Wymiar3
        private decimal _Wymiar3 = 0;//Wymiar 3
        /// <summary>
        /// Wymiar3 - informuje o wymiarze 3
        /// </summary>
        public decimal Wymiar3
        {
            get { return _Wymiar3; }
            set { _Wymiar3 = value; }
        }
        #endregion //Wymiar3

        #region IloscOdpadu
        private decimal _IloscOdpadu = 0;//Ilosc odpadu
        /// <summary>
        /// IloscOdpadu - informuje o ilosci odpadu
        /// </summary>
        public decimal IloscOdpadu
        {
            get { return _IloscOdpadu; }
            set { _IloscOdpadu = value; }
        }
        #endregion //IloscOdpadu
        #endregion //Deklaracja właściwości

        #region DajKopie
        /// <summary>
        /// Tworzy kopię obiektu
        /// </summary>     
        /// <returns>Skopiowany obiekt SkładnikFormatki</returns>
        public SkladnikFormatki DajKopie() 
        {
            // Builds a new node field by field instead of using MemberwiseClone, so the copy gets
            // its own child list rather than sharing this one.
            SkladnikFormatki sfResult = new SkladnikFormatki();
            sfResult.Indeks = Indeks;
            sfResult.Ilosc = Ilosc;
            sfResult.JednostkaMiary = JednostkaMiary;
            sfResult.Wymiar1 = Wymiar1;
            sfResult.Wymiar2 = Wymiar2;
            sfResult.Wymiar3 = Wymiar3;
            sfResult.IloscOdpadu = IloscOdpadu;

            // Recurses into each child, so every descendant is duplicated and no node is shared
            // between the two trees.
            foreach (SkladnikFormatki sf in ListaSkladnikow)
            {
                sfResult.ListaSkladnikow.Add(sf.DajKopie());
            }
            return sfResult;
        }
	    #endregion //DajKopie

        #region Eksportuj
        /// <summary>
        /// Eksportuje obiekt do XML
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public bool Eksportuj(XmlNode node)
        {
            // The new element is created in the owner document of node, so node must already
            // belong to a document; an XmlDocument passed directly has a null OwnerDocument.
            XmlDocument doc = node.OwnerDocument;
            XmlElement xmlSkladnik = doc.CreateElement("SKLADNIK");

            XmlAttribute xmlAttr = doc.CreateAttribute("Indeks");
            xmlAttr.Value = Indeks;
            xmlSkladnik.Attributes.Append(xmlAttr);

            xmlAttr = doc.CreateAttribute("Ilosc");
            // Decimals are written with the current culture, without group separators, so the one
            // comma or point in a value is its decimal separator; Importuj reads either.
            xmlAttr.Value = Ilosc.ToString();
            xmlSkladnik.Attributes.Append(xmlAttr);

            xmlAttr = doc.CreateAttribute("IloscOdpadu");
            xmlAttr.Value = IloscOdpadu.ToString();
            xmlSkladnik.Attributes.Append(xmlAttr);

            xmlAttr = doc.CreateAttribute("Jm");
            xmlAttr.Value = _JednostkaMiary;
            xmlSkladnik.Attributes.Append(xmlAttr);

            xmlAttr = doc.CreateAttribute("Wymiar1");
            xmlAttr.Value = Wymiar1.ToString();
            xmlSkladnik.Attributes.Append(xmlAttr);

            xmlAttr = doc.CreateAttribute("Wymiar2");
            xmlAttr.Value = Wymiar2.ToString();
            xmlSkladnik.Attributes.Append(xmlAttr);

            xmlAttr = doc.CreateAttribute("Wymiar3");
            xmlAttr.Value = Wymiar3.ToString();
            xmlSkladnik.Attributes.Append(xmlAttr);


            // The LISTA_SKLADNIKOW wrapper is written only when there are children, so a leaf
            // exports with no child element; Importuj treats a missing wrapper as no children.
            if (ListaSkladnikow.Count > 0)
            {
                #region  ListaSkladnikow
                XmlElement xmlSkladnikiFormatek = doc.CreateElement("LISTA_SKLADNIKOW");
                foreach (SkladnikFormatki skladnik in ListaSkladnikow)
                {
                    // Each child appends its own SKLADNIK to the wrapper, so the recursion adds
                    // one wrapper per level of the tree.
                    skladnik.Eksportuj(xmlSkladnikiFormatek);
                }
                xmlSkladnik.AppendChild(xmlSkladnikiFormatek);
                #endregion //ListaSkladnikow
            }
            // The element is appended last, after its children are built, so node receives one
            // complete SKLADNIK per call; the method always returns true.
            node.AppendChild(xmlSkladnik);

            return true;
        }
	    #endregion //Eksportuj     

        #region Importuj
        /// <summary>
        /// Importuje dane z XMLa
        /// </summary>
        /// <param name="_xml"></param>
        /// <returns></returns>
        public bool Importuj(XmlNode _xml)
        {
            // Looks only for a direct child named LISTA_SKLADNIKOW, so _xml must be the SKLADNIK
            // element itself, not its parent.
            XmlNode nodeSkladnikiFormatek = _xml.SelectSingleNode("LISTA_SKLADNIKOW");
            if (nodeSkladnikiFormatek != null)
            {
                // Every child node of the wrapper becomes a component, because the recursive
                // Importuj always returns true. New children are appended to any already in the
                // list, which is not cleared first.
                foreach (XmlNode node in nodeSkladnikiFormatek.ChildNodes)
                {
                    SkladnikFormatki sf = new SkladnikFormatki();
                    if (sf.Importuj(node))
                    {
                        _ListaSkladnikow.Add(sf);
                    }
                }
            }

            // Attributes are matched by exact name; unknown ones are ignored, and missing ones
            // leave the current values, which start at zero or empty.
            foreach (XmlAttribute attr in _xml.Attributes)
            {
                if (attr.NodeType == XmlNodeType.Attribute)
                {
                    switch (attr.Name)
                    {
                        case "Indeks" : Indeks = attr.Value;break;
                        case "Jm": JednostkaMiary = attr.Value; break;

                        // Numeric attributes go through ParsujDecimal, so a value written as
                        // "12,5" under a comma culture reads back as 12.5.
                        case "Ilosc": Ilosc = ParsujDecimal(attr.Value); break;
                        case "Wymiar1": Wymiar1 = ParsujDecimal(attr.Value); break;
                        case "Wymiar2": Wymiar2 = ParsujDecimal(attr.Value); break;
                        case "Wymiar3": Wymiar3 = ParsujDecimal(attr.Value); break;
                        case "IloscOdpadu": IloscOdpadu = ParsujDecimal(attr.Value); break;

                        default:break;
                    }
                }
            }
            return true;
        }

        internal static decimal ParsujDecimal(string tekst)
        {
            decimal wynik;
            // Replaces every comma with a point and parses with the invariant culture and
            // NumberStyles.Float, which allows a sign, an exponent and surrounding white space but
            // no group separators. For example, "12,5" becomes "12.5" and gives 12.5, while
            // "1,234.5" becomes "1.234.5" and fails here.
            if (decimal.TryParse(tekst.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out wynik))
            {
                return wynik;
            }
            // Falls back to the current culture; if that parse also fails, decimal.Parse throws
            // FormatException, and a null tekst already fails at Replace.
            return decimal.Parse(tekst);
        }
	    #endregion //Importuj

    }
}
