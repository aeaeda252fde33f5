/*
 * DID holds an OID/LID pair of longs and copies it to and from XML. Eksportuj writes the pair as
 * attributes of a DID element, and the two Importuj overloads read it back from an XmlReader or an
 * XmlNode. Each method returns true on success and false on null input or when no usable DID
 * element is found. The two-argument constructor keeps LID at zero whenever OID is zero, but the
 * property setters and imports do not enforce this.
 */
using System.Linq;

namespace com.qualelix.System7.Obiekt
{
    /// <summary>
    ///     <para>
    ///         Końcówka Identyfikatora Obiektu IO
    ///     </para>
    /// </summary>
    public class DID
    {

        private long _Oid = 0;
        private long _Lid = 0;

        public DID()
        {
            this._Oid = 0;
            this._Lid = 0;
        }

        public DID(long _Oid, long _Lid)
        {
            this._Oid = _Oid;
            this._Lid = _Lid;
            // A zero OID forces LID to zero: new DID(0, 5) yields Lid 0, while new DID(3, 5) keeps
            // both values.
            if (_Oid == 0)
            {
                this._Lid = 0;
            }
        }

        public long Oid
        {
            get
            {
                return this._Oid;
            }
            set
            {
                this._Oid = value;
            }
        }

        public long Lid
        {
            get
            {
                return this._Lid;
            }
            set
            {
                this._Lid = value;
            }
        }

        public bool Eksportuj(System.Xml.XmlNode _xml)
        {
            if (_xml != null)
            {

                System.Xml.XmlNode nodDID = null;

                // The target is the passed node itself when it is named DID; otherwise it is the
                // first direct child named DID.
                if (_xml.Name == "DID") nodDID = _xml;
                if (nodDID == null)
                {
                    System.Xml.XmlNodeList nodDIDs = _xml.SelectNodes("DID");
                    if (nodDIDs.Count >= 1)
                    {

                        nodDID = nodDIDs.Item(0);
                    }
                }
                if (nodDID == null)
                {
                    // With no DID element found, a new one is appended under _xml, so a later
                    // export to the same node reuses it instead of adding another.
                    nodDID = _xml.OwnerDocument.CreateElement("DID");
                    _xml.AppendChild(nodDID);
                }
                if (nodDID != null)
                {
                    System.Xml.XmlAttribute attOID = nodDID.Attributes["OID"];
                    if (attOID == null)
                    {
                        attOID = _xml.OwnerDocument.CreateAttribute("OID");
                        nodDID.Attributes.Append(attOID);
                    }
                    // Existing OID and LID attribute values are overwritten, not merged.
                    attOID.Value = this._Oid.ToString();

                    System.Xml.XmlAttribute attLID = nodDID.Attributes["LID"];
                    if (attLID == null)
                    {
                        attLID = _xml.OwnerDocument.CreateAttribute("LID");
                        nodDID.Attributes.Append(attLID);
                    }
                    attLID.Value = this._Lid.ToString();

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///     <para>
        ///         Odczyt właściwości Oid i Lid z pliku XML
        ///     </para>
        /// </summary>
        public bool Importuj(System.Xml.XmlReader xml)
        {
            if (xml != null)
            {
                bool bDID_jest = true;
                if (xml.Name != "DID")
                {
                    // ReadToDescendant moves the reader forward to the next DID element inside the
                    // current one and returns false if there is none.
                    bDID_jest = xml.ReadToDescendant("DID");
                }
                if (bDID_jest)
                {
                    string propOID = xml.GetAttribute("OID");
                    // A missing or empty OID or LID leaves both fields unchanged and returns
                    // false.
                    if (!string.IsNullOrEmpty(propOID))
                    {
                        string propLID = xml.GetAttribute("LID");
                        if (!string.IsNullOrEmpty(propLID))
                        {
                            // XmlConvert.ToInt64 throws on non-integer or out-of-range text, and
                            // _Oid is assigned before LID is parsed.
                            this._Oid = System.Xml.XmlConvert.ToInt64(propOID);
                            this._Lid = System.Xml.XmlConvert.ToInt64(propLID);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool Importuj(System.Xml.XmlNode _xml)
        {
            if (_xml != null)
            {
                System.Xml.XmlNode nodDID = null;

                if (_xml.Name == "DID") nodDID = _xml;
                if (nodDID == null)
                {
                    System.Xml.XmlNodeList nodDIDs = _xml.SelectNodes("DID");
                    if (nodDIDs.Count >= 1)
                    {

                        nodDID = nodDIDs.Item(0);
                    }
                }
                if (nodDID != null)
                {
                    System.Xml.XmlAttribute attOID = nodDID.Attributes["OID"];
                    if (attOID != null)
                    {
                        System.Xml.XmlAttribute attLID = nodDID.Attributes["LID"];
                        if (attLID != null)
                        {
                            // Unlike the reader overload, an empty attribute value here makes
                            // long.Parse throw rather than return false.
                            this._Oid = long.Parse(attOID.Value);
                            this._Lid = long.Parse(attLID.Value);
                            return true;
                        }
                    }
                }
            }
            return false;
        }


    }
}
