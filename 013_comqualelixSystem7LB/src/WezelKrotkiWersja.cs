/*
 * Describes one version of a recipe: its DID, version number, price, edit state and status, plus
 * the class, editor and schema taken from its first Wezel element. WczytajZPliku opens a file,
 * stores its path in LocalPath and calls ReadXml, which reads the RECEPTURA root attributes and
 * the first Wezel's attributes and then stops. The class derives side-file paths by appending
 * fixed suffixes to LocalPath, and Sp, Pgf and Prn check whether those files exist on disk.
 * Equality and hashing use the recipe data but not LocalPath.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using com.qualelix.System7.Obiekt.Statusy;

namespace com.qualelix.System7.LB
{
    [XmlRoot("RECEPTURA")]
    public class WezelKrotkiWersja : com.qualelix.System7.Obiekt.ObiektTrwaly
    {
      
        #region const
        public const string SpSuffix = "(sp)";
        public const string UsrSuffix = "(usr)";
        public const string PgfSuffix = ".pgf";
        public const string PrnSuffix = "(prn)";

        //static

        public static string GetRecipeFileName(string did, long version)
        {
            // For example, did "A1" with version 3 gives "A1(3)"; GetPgfFile and GetSpFile then
            // give "A1(3).pgf" and "A1(3)(sp)".
            return did + "(" + version + ")";
        }

        public static string GetPgfFile(string recipeFileName)
        {
            return recipeFileName + PgfSuffix;
        }

        public static string GetSpFile(string recipeFileName)
        {
            return recipeFileName + SpSuffix;
        }
        #endregion const

        private string _DID = string.Empty;

        private StanEdycjiEnum _StanEdycji;
        private StatusyEdycjiEnum _StatusEdycji;
        private long _Wersja;
        private StanDystrybucjiEnum _StanDystrybucji;
        private string _LocalPathSpecProd = string.Empty;
        private decimal _Cena;
        private string _Klasa = string.Empty;
        private string _Edytor = string.Empty;
        private string _Schema = string.Empty;

        public WezelKrotkiWersja()
        {
        }

        [XmlAttribute("StanEdycji")]
        public StanEdycjiEnum StanEdycji
        {
            get { return _StanEdycji; }
            set { _StanEdycji = value; }
        }

        [XmlAttribute("StatusEdycji")]
        public StatusyEdycjiEnum StatusEdycji
        {
            get { return _StatusEdycji; }
            set { _StatusEdycji = value; }
        }

        [XmlAttribute("DID")]
        public string DID
        {
            get { return _DID; }
            set { _DID = value; }
        }

        [XmlAttribute("Wersja")]
        public long Wersja
        {
            get { return _Wersja; }
            set { _Wersja = value; }
        }

        [XmlIgnore]
        public StanDystrybucjiEnum StanDystrybucji
        {
            get { return _StanDystrybucji; }
            set { _StanDystrybucji = value; }
        }

        /// <summary>
        /// The only stored path; every derived path below is rebuilt from it on each read. If it is
        /// null, the suffix properties return just the suffix, such as "(sp)", and FolderReceptury
        /// returns null.
        /// </summary>
        public string LocalPath { get; set; }

        public string LocalPathSpecProd
        {
            get { return GetSpFile(LocalPath); }
        }

        public string LocalPathPgf
        {
            get { return GetPgfFile(LocalPath); }
        }

        public string LocalPathPrn
        {
            get { return LocalPath + PrnSuffix; }
        }

        public string Klasa
        {
            get { return _Klasa; }
            set { _Klasa = value == null ? null : String.Intern(value); }
        }

        /// <summary>
        /// Each read queries the file system, so the answer reflects the disk at that moment.
        /// File.Exists returns false for a missing or invalid path instead of throwing.
        /// </summary>
        public bool Sp
        {
            get { return System.IO.File.Exists(LocalPathSpecProd); }
        }

        public bool Pgf
        {
            get { return System.IO.File.Exists(LocalPathPgf); }
        }

        public bool Prn
        {
            get { return System.IO.File.Exists(LocalPath + PrnSuffix); }
        }

        public string FolderReceptury
        {
            get { return System.IO.Path.GetDirectoryName(LocalPath); }
        }

        public string Edytor
        {
            get { return _Edytor; }
            set { _Edytor = value == null ? null : String.Intern(value); }
        }

        public string Schema
        {
            get { return _Schema; }
            set { _Schema = value == null ? null : String.Intern(value); }
        }

        [XmlAttribute("Cena")]
        public decimal Cena
        {
            get { return _Cena; }
            set { _Cena = value; }
        }

        /// <summary>
        /// Compares every stored recipe field but not LocalPath, so the same recipe loaded from two
        /// locations compares equal.
        /// </summary>
        private bool Equals(WezelKrotkiWersja other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Equals(other._DID, _DID) && Equals(other._Wersja, _Wersja) && Equals(other._Cena, _Cena) && Equals(other._Klasa, _Klasa) && Equals(other._Edytor, _Edytor) && Equals(other._Schema, _Schema) && Equals(other._StanEdycji, _StanEdycji) && Equals(other._StanDystrybucji, _StanDystrybucji) && Equals(other._StatusEdycji, _StatusEdycji);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance, even with identical fields.
            if (obj.GetType() != GetType()) return false;
            return Equals((WezelKrotkiWersja)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-13-and-add steps wrap on overflow instead of
            // throwing. Every hashed field has a public setter, so an instance changed while it is
            // a key in a hash-based collection can no longer be found there.
            unchecked
            {
                // Throws if DID is null. Klasa is null when the file's node has no Class. Edytor
                // and Schema are left out of the hash, which is allowed because equal objects
                // still give equal hashes.
                int result = DID.GetHashCode();
                result = (result * 13) + Wersja.GetHashCode();
                result = (result * 13) + Cena.GetHashCode();
                result = (result * 13) + (Klasa != null ? Klasa.GetHashCode() : 0);
                result = (result * 13) + StanEdycji.GetHashCode();
                result = (result * 13) + StanDystrybucji.GetHashCode();
                result = (result * 13) + StatusEdycji.GetHashCode();
                return result;
            }
        }

        /// <summary>
        /// Copies the recipe fields and LocalPath but not StanDystrybucji, which keeps its previous
        /// value. _zrodlo must not be null.
        /// </summary>
        public void KopiujZ(WezelKrotkiWersja _zrodlo)
        {
            _DID = _zrodlo._DID;
            StanEdycji = _zrodlo.StanEdycji;
            StatusEdycji = _zrodlo.StatusEdycji;
            Wersja = _zrodlo.Wersja;
            _Cena = _zrodlo._Cena;
            _Klasa = _zrodlo._Klasa;
            _Edytor = _zrodlo._Edytor;
            _Schema = _zrodlo._Schema;
            LocalPath = _zrodlo.LocalPath;
        }

        /// <summary>
        /// Any failure, from a missing file to bad XML or an unparseable attribute, is rethrown as
        /// a plain Exception whose message is "Error loading file: ", the path, a newline and the
        /// original message.
        /// </summary>
        public static WezelKrotkiWersja WczytajZPliku(string filename)
        {
            try
            {
                // CloseInput makes disposing the reader also close the FileStream, so the using
                // block releases the file handle.
                using (var reader = System.Xml.XmlReader.Create(System.IO.File.OpenRead(filename), new System.Xml.XmlReaderSettings
                {
                    CloseInput = true,
                }))
                {
                    var result = new WezelKrotkiWersja
                    {
                        LocalPath = filename,
                    };
                    result.ReadXml(reader);
                    return result;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error loading file: " + filename + "\n" + exc.Message);
            }
        }

        private void ReadXml(System.Xml.XmlReader reader)
        {
            //skip to first element
            do
            {
            } while (reader.MoveToContent() != XmlNodeType.Element);

            if (reader.NodeType != XmlNodeType.Element || (reader.Name != "RECEPTURA"))
            {
                throw krk.XmlExceptionFactory.Create("Invalid XML. Root element should be named \"" + "RECEPTURA" + "\" and found: " + reader.Name, reader);
            }

            // Attributes may appear in any order, and unlisted names are ignored. StanDystrybucji
            // is read past without being stored. Wersja and Cena go through XmlConvert, so they
            // must use the invariant format, such as "12.50" and not "12,50".
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "StanDystrybucji":
                        break;

                    case "DID":
                        this.DID = reader.Value;
                        break;

                    case "Wersja":
                        this.Wersja = System.Xml.XmlConvert.ToInt64(reader.Value);
                        break;

                    case "StatusEdycji":
                        this.StatusEdycji = ParseEnum<StatusyEdycjiEnum>(reader.Value);
                        break;

                    case "Cena":
                        this.Cena = System.Xml.XmlConvert.ToDecimal(reader.Value);
                        break;

                    case "StanEdycji":
                        this.StanEdycji = ParseEnum<StanEdycjiEnum>(reader.Value);
                        break;
                }
            }

            // The reader still sits on the last attribute. ReadStartElement moves back to the
            // owning element, checks its name and steps inside, which is why the attributes must
            // be read first.
            reader.ReadStartElement("RECEPTURA");

            //skip to node
            do
            {
            } while (reader.MoveToContent() != XmlNodeType.Element && reader.Read());

            // Only the first element inside RECEPTURA is examined. GetAttribute yields null for an
            // absent attribute, and the interning setters keep that null.
            if (reader.Name == "Wezel")
            {
                Klasa = reader.GetAttribute("Class");
                Edytor = reader.GetAttribute("Edytor");
                Schema = reader.GetAttribute("Schema");
            }
            else
            {
                throw krk.XmlExceptionFactory.Create("Expected 'Wezel' element, found: " + reader.Name, reader);
            }
        }

        private static TEnum ParseEnum<TEnum>(string text) where TEnum : struct
        {
            // Enum.Parse is case-sensitive here, also accepts a numeric string even if no member
            // has that value, and throws for unknown text; WczytajZPliku then wraps that
            // exception.
            return (TEnum)Enum.Parse(typeof(TEnum), text);
        }
    }
}
