/*
 * Maps an XML document rooted at GRUPYPODATKUAX to a list of tax groups, each with a code and a
 * description. It also holds a settings block with a default tax rate and the list of rates used
 * in Poland. CzyPodatekJestZagraniczny checks a rate against that list to decide whether it is
 * foreign.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace com.qualelix.System7.LB {
    [Serializable()]
    [XmlRootAttribute("GRUPYPODATKUAX")]
    public class GrupyPodatkuAX {

        private List<GrupaPodatku> _Grupy;

        private PodatkiD6 _PodatkiD6;

        /// <summary>
        /// Both members start non-null. A new object, or one read from XML that lacks these
        /// elements, still has an empty list and default settings.
        /// </summary>
        public GrupyPodatkuAX() {
            _Grupy = new List<GrupaPodatku>();
            _PodatkiD6 = new PodatkiD6();
        }

        /// <summary>
        /// [XmlElement] writes the groups inline, one element per item, with no wrapping list
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public List<GrupaPodatku> Grupy { get { return _Grupy; } set { _Grupy = value; } }
        
        [System.Xml.Serialization.XmlElement]
        public PodatkiD6 PodatkiD6 { get { return _PodatkiD6; } set { _PodatkiD6 = value; } }
    }

    [XmlTypeAttribute("GRUPA")]
    public class GrupaPodatku {

        private string _Kod = string.Empty;

        private string _Opis = string.Empty;

        public GrupaPodatku() { 
        
        }

        public GrupaPodatku(string kod, string opis) {
            
            _Kod = kod;

            _Opis = opis;
        }

        [XmlAttribute("Kod")]
        public string Kod {
            get {
                return _Kod;
            }
            set {
                _Kod = value;
            }
        }

        [XmlAttribute("Opis")]
        public string Opis {
            get {
                return _Opis;
            }
            set {
                _Opis = value;
            }
        }

        /// <summary>
        /// Joins code and description with " - ", so kod "A" and opis "B" give "A - B".
        /// </summary>
        public override string ToString() {
            return string.Format("{0} - {1}", _Kod, _Opis);
        }
    }

    [XmlTypeAttribute("PODATKI_D6")]
    public class PodatkiD6 {

        private decimal _DomyslnyPodatekAD = 0.0m;

        private List<PolskiPodatek> _PodatkiUzywaneWPolsce = new List<PolskiPodatek>();

        public PodatkiD6() {
            
        }

        public decimal DomyslnyPodatekAD {
            get {
                return _DomyslnyPodatekAD;
            }
            set {
                _DomyslnyPodatekAD = value;
            }
        }

        [System.Xml.Serialization.XmlElement]
        public List<PolskiPodatek> PodatkiUzywaneWPolsce {
            get {
                return _PodatkiUzywaneWPolsce;
            }
            set {
                _PodatkiUzywaneWPolsce = value;
            }
        }

        /// <summary>
        /// An empty list yields false, so no rate counts as foreign until the list is filled.
        /// Otherwise a rate is foreign only when it equals none of the listed values. Decimal
        /// equality ignores trailing zeros, so with {23, 8} the value 8.00 returns false and 19
        /// returns true.
        /// </summary>
        public bool CzyPodatekJestZagraniczny(decimal podatek) {

            if (_PodatkiUzywaneWPolsce.Count == 0) {
                return false;
            }

            foreach (PolskiPodatek podatekUzywanyWPolsce in _PodatkiUzywaneWPolsce) {

                if(podatek == podatekUzywanyWPolsce.Wartosc) {
                    return false;
                }
            }

            return true;
        }
    }

    [XmlTypeAttribute("POLSKIPODATEK")]
    public class PolskiPodatek {

        /// <summary>
        /// A parameterless instance holds -1 until Wartosc is set, for example from the "_Wartosc"
        /// XML attribute.
        /// </summary>
        private decimal _Wartosc = -1;

        public PolskiPodatek() { 
        
        }

        public PolskiPodatek(decimal wartosc) { 

            _Wartosc = wartosc;
        }

        [XmlAttribute("_Wartosc")]
        public decimal Wartosc {
            get {
                return _Wartosc;
            }
            set {
                _Wartosc = value;
            }
        }
    }
}
