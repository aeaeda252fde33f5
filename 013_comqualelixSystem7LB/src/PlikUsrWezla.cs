/*
 * Describes a usr file by its path and by values encoded in its file name: a node id, a node
 * version and a file version. It also holds a minimum node version read from the file's XML root.
 * The path constructor only parses the name. WczytajZPliku opens the file, reads the root
 * attribute and then parses the name. Parsing fills the private fields that the read-only
 * properties expose.
 */
using System;
using System.IO;
using System.Xml;
using com.qualelix.krk;

namespace com.qualelix.System7.LB
{
    public class PlikUsrWezla : Obiekt.ObiektTrwaly
    {
        public PlikUsrWezla()
            : base()
        {
        }
        public PlikUsrWezla(string fileName)
            : base()
        {
            _UsrPath = fileName;
            ParsujUsrFileName();
        }
        public string UsrName
        {
            get
            {
                return Path.GetFileName(_UsrPath);
            }
        }

        public string UsrPath
        {
            get
            {
                return _UsrPath;
            }
        }
        
        public string DidWezla
        {
            get
            {
                return _DidWezla;
            }
        }

        public long WersjaWezla
        {
            get
            {
                return _WersjaWezla;
            }
        }

        public long WersjaPlikuUsr
        {
            get
            {
                return _WersjaPlikuUsr;
            }
        }

        public long MinWersjaWezla
        {
            get
            {
                return _MinWersjaWezla;
            }
            set
            {
                _MinWersjaWezla = value;
            }
        }

        private long _WersjaWezla = 0;
        private long _MinWersjaWezla = 0;
        private long _WersjaPlikuUsr = 0;
        private string _UsrPath = "";
        private string _UsrName = "";
        private string _DidWezla = "";

        /// <summary>
        /// The id is the text before the first '(', the node version is the text in the first
        /// parentheses and the file version is the text in the last parentheses, where "usr" means
        /// 0. For example "A(12)(3).xml" gives A, 12 and 3, while "A(usr)" gives A, 0 and 0 because
        /// both lookups hit the same pair. An empty name leaves all defaults. A name without a '('
        /// before a ')', or with non-numeric version text other than "usr", throws from Substring
        /// or long.Parse.
        /// </summary>
        private void ParsujUsrFileName()
        {
            string uw = UsrName;
            if (string.IsNullOrEmpty(uw))
                return;
            int il = uw.IndexOf('(');
            int ip = uw.IndexOf(')');
            string did = uw.Substring(0, il);
            string s_wersjaWezla = uw.Substring(il + 1, ip - il - 1);
            long wersjaWezla = (s_wersjaWezla == "usr") ? (0) : long.Parse(s_wersjaWezla);
            _DidWezla = did;
            _WersjaWezla = wersjaWezla;

            il = uw.LastIndexOf('(');
            ip = uw.LastIndexOf(')');
            s_wersjaWezla = uw.Substring(il + 1, ip - il - 1);
            _WersjaPlikuUsr = (s_wersjaWezla == "usr") ? (0) : long.Parse(s_wersjaWezla);
        }

        public static PlikUsrWezla WczytajZPliku(string filename)
        {
            try
            {
                XmlReaderSettings r_settings = new XmlReaderSettings();
                // CloseInput makes disposing the reader also close the file stream opened for it.
                r_settings.CloseInput = true;
                XmlReader reader = XmlReader.Create(File.OpenRead(filename), r_settings);
                using (reader)
                {
                    PlikUsrWezla uw = new PlikUsrWezla();
                    uw._UsrPath = filename;
                    uw.ReadXml(reader);
                    uw.ParsujUsrFileName();
                    return uw;
                }
            }
            catch (Exception e)
            {
                // Every failure, whether in opening, reading or name parsing, comes out as a plain
                // Exception whose message holds the path and the original message.
                throw new Exception("Error loading file: " + filename + '\n' + e.Message);
            }
        }

        private void ReadXml(System.Xml.XmlReader reader)
        {
            do
            {
            } while (reader.MoveToContent() != System.Xml.XmlNodeType.Element);
            if (reader.NodeType != XmlNodeType.Element || reader.Name != "WezelUsr")
                throw XmlExceptionFactory.Create("Invalid XML. Root element should be named \"WezelUsr\" and found: " + reader.Name, reader);
            // Only attributes of the root element are read. minVer is converted with
            // XmlConvert.ToInt64 and other attributes are ignored, so a missing minVer keeps 0.
            while(reader.MoveToNextAttribute())
            {
                switch(reader.Name)
                {
                    case "minVer":
                        _MinWersjaWezla = XmlConvert.ToInt64(reader.Value);
                        break;
                }
            }
        }
    }
}
