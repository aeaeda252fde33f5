/*
 * Stores a permission's names and a Parametryzowalne flag, and converts parameter dictionaries to
 * and from XML. SerializujParametryUprawnienia writes a ps root with one p element per key holding
 * id, nazwa and ust children, and DeserializujParametryUprawnienia reads that shape back into a
 * Dictionary keyed by id.
 */
using System;
using System.Xml;
using com.qualelix.System7.Obiekt;
using System.Collections.Generic;

namespace com.qualelix.System7.LB.Uprawnienia
{
    /// <summary>
    /// Przechowuje uprawnienia do poszczeglnych funkcji (np. dostęp do modułu Pracownicy)
    /// </summary>
    [Serializable]
    public class Uprawnienie :  ObiektTrwaly
    {
        #region constructors

        public Uprawnienie()
        {
        }

        #endregion

        #region public methods

        public static Dictionary<int, ParametrUprawnienia> DeserializujParametryUprawnienia(string zserializowaneParametry)
        {
            var deserializowane = new Dictionary<int, ParametrUprawnienia>();
            // Null or empty input gives an empty dictionary.
            if (string.IsNullOrEmpty(zserializowaneParametry))
            {
                return deserializowane;
            }
            var k = new XmlDocument();
            // With no resolver, external resources referenced by the string are not fetched during
            // LoadXml.
            k.XmlResolver = null;
            k.LoadXml(zserializowaneParametry);

            int id;
            string nazwa;
            bool ustawione;
            ParametrUprawnienia wazny;
            // Matches p elements at any depth, in document order.
            XmlNodeList lsNodes = k.GetElementsByTagName("p");

            foreach (XmlNode n in lsNodes)
            {
                // A missing id, nazwa or ust child makes the indexer return null and throws
                // NullReferenceException; a non-numeric id throws FormatException.
                id = int.Parse(n["id"].InnerText);
                nazwa = n["nazwa"].InnerText;
                // Only the exact text 1 is true; 0, true or an empty element all give false.
                ustawione = n["ust"].InnerText == "1" ? true : false;
                wazny = new ParametrUprawnienia(id, nazwa, ustawione);
                // A repeated id throws ArgumentException, aborting the whole call. Example:
                // <p><id>7</id><nazwa>A</nazwa><ust>1</ust></p> becomes key 7 with
                // ParametrUprawnienia(7, "A", true).
                deserializowane.Add(id, wazny);
            }

            return deserializowane;
        }

        /// <summary>
        /// Serializuje wybrany zestaw paramentrów do uprawnienia
        /// </summary>
        /// <param name="wybraneParametry">Wybrane parametry. Kluczem jest id parametru, 
        /// wartością parametr z informacją, czy jest dopuszczony czy nie</param>
        /// <returns></returns>
        public static string SerializujParametryUprawnienia(Dictionary<int, 
            ParametrUprawnienia> wybraneParametry)
        {
            string paramsString = string.Empty;

            XmlDocument k = new XmlDocument();

            string xmlString = "<?xml version='1.0'?><ps></ps>";
            k.LoadXml(xmlString);

            XmlNode root = k.GetElementsByTagName("ps")[0];

            // A null dictionary returns just the declaration and an empty ps root.
            if (wybraneParametry == null)
                return k.OuterXml;

            foreach (int id in wybraneParametry.Keys)
            {
                XmlNode paramter = k.CreateElement("p");

                XmlNode idParametru = k.CreateElement("id");
                // The id written is the dictionary key, not the value's IdParametru, so after a
                // round trip IdParametru always equals its key.
                idParametru.InnerText = id.ToString();

                XmlNode nazwaParametry = k.CreateElement("nazwa");
                // InnerText escapes characters such as < and &, so such names survive a round
                // trip.
                nazwaParametry.InnerText = wybraneParametry[id].NazwaParametru;

                XmlNode ustawione = k.CreateElement("ust");
                ustawione.InnerText = wybraneParametry[id].UstawnioneUprawnienie ? "1" : "0";

                paramter.AppendChild(idParametru);
                paramter.AppendChild(nazwaParametry);
                paramter.AppendChild(ustawione);

                root.AppendChild(paramter);
            }

            paramsString = k.OuterXml;

            return paramsString;
        }

        #endregion

        #region properties

        public virtual string NazwaFunkcjiWizualnej
        {
            get { return _NazwaFunkcjiWizualnej; }
            set { _NazwaFunkcjiWizualnej = value; }
        }

        public virtual string NazwaUprawnienia
        {
            get { return _NazwaUprawnienia; }
            set { _NazwaUprawnienia = value; }
        }

        public virtual bool Parametryzowalne
        {
            get { return _Parametryzowalne; }
            set { _Parametryzowalne = value; }
        }

        #endregion

        #region private properties

        private string _NazwaFunkcjiWizualnej = "";
        private string _NazwaUprawnienia = "";
        private bool _Parametryzowalne = false;

        #endregion
    }
}
