using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Xml;

namespace com.qualelix.System7.Narzedzia
{
    /// <summary>
    /// Odczyt XML: przechodzenie po podelementach i zamiana wartości atrybutów (w formacie XmlConvert,
    /// niezależnym od kultury) na liczby, wartości logiczne i wyliczenia z wartością domyślną.
    /// </summary>
    public static class NarzedziaXML
    {
        /// <summary>
        /// Wywołuje f dla każdego podelementu elementu, na którym stoi czytnik. f dostaje czytnik
        /// ograniczony do tego podelementu i może go przeczytać w całości lub wcale. Po powrocie
        /// czytnik stoi na końcu elementu.
        /// </summary>
        public static void IterujPodelementy(XmlReader xml, Action<XmlReader> f)
        {
            IterujPodelementy(xml, null, f);
        }

        /// <summary>
        /// Jak wyżej, ale tylko dla podelementów o podanej nazwie; pozostałe są pomijane.
        /// </summary>
        public static void IterujPodelementy(XmlReader xml, string nazwa, Action<XmlReader> f)
        {
            if (xml.NodeType != XmlNodeType.Element)
                xml.MoveToElement();
            if (xml.IsEmptyElement)
                return;
            using (XmlReader element = xml.ReadSubtree())
            {
                element.Read();
                element.Read();
                while (!element.EOF && element.Depth > 0)
                {
                    if (element.NodeType != XmlNodeType.Element)
                    {
                        element.Read();
                    }
                    else if (nazwa != null && element.Name != nazwa)
                    {
                        element.Skip();
                    }
                    else
                    {
                        using (XmlReader podelement = element.ReadSubtree())
                        {
                            podelement.Read();
                            f(podelement);
                        }
                        element.Read();
                    }
                }
            }
        }

        public static bool ToBooleanDef(string s, bool domyslna)
        {
            if (string.IsNullOrEmpty(s))
                return domyslna;
            try
            {
                return XmlConvert.ToBoolean(s);
            }
            catch (FormatException)
            {
                return domyslna;
            }
        }

        public static int ToIntDef(string s, int domyslna)
        {
            int wynik;
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out wynik) ? wynik : domyslna;
        }

        public static long ToLongDef(string s, long domyslna)
        {
            long wynik;
            return long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out wynik) ? wynik : domyslna;
        }

        public static short ToShortDef(string s, short domyslna)
        {
            short wynik;
            return short.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out wynik) ? wynik : domyslna;
        }

        public static decimal ToDecimalDef(string s, decimal domyslna)
        {
            decimal wynik;
            return decimal.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out wynik) ? wynik : domyslna;
        }

        /// <summary>
        /// Zamienia nazwę członka wyliczenia na jego wartość. Zwraca false i daje wartość domyślną,
        /// gdy napis jest pusty lub nie jest nazwą (ani liczbą) członka.
        /// </summary>
        public static bool ToEnumDef<T>(string s, out T wynik, T domyslna) where T : struct
        {
            if (!string.IsNullOrEmpty(s) && Enum.TryParse(s, out wynik) && Enum.IsDefined(typeof(T), wynik))
                return true;
            wynik = domyslna;
            return false;
        }

        /// <summary>
        /// Zapisuje wiersze czytnika (np. SqlDataReader) do pliku w formacie "s7", strumieniowo,
        /// bez wczytywania całej tabeli:
        /// <code>
        /// &lt;s7 tabela="KONTAKT"&gt;
        ///   &lt;kolumna nazwa="Kod" typ="System.String" /&gt;   (jedna na kolumnę, w kolejności czytnika)
        ///   &lt;w&gt;&lt;k&gt;A1&lt;/k&gt;&lt;n /&gt;&lt;/w&gt;               (wiersz: k - wartość, n - NULL)
        /// &lt;/s7&gt;
        /// </code>
        /// Wartości są w formacie XmlConvert, niezależnym od kultury; byte[] w Base64.
        /// </summary>
        public static void EksportujSqlDataReader(this DbDataReader r, string nazwaTabeli, string plikXml)
        {
            var ustawienia = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter xml = XmlWriter.Create(plikXml, ustawienia))
            {
                xml.WriteStartElement("s7");
                xml.WriteAttributeString("tabela", nazwaTabeli);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    xml.WriteStartElement("kolumna");
                    xml.WriteAttributeString("nazwa", r.GetName(i));
                    xml.WriteAttributeString("typ", r.GetFieldType(i).FullName);
                    xml.WriteEndElement();
                }
                while (r.Read())
                {
                    xml.WriteStartElement("w");
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        if (r.IsDBNull(i))
                            xml.WriteElementString("n", null);
                        else
                            xml.WriteElementString("k", WartoscXml(r.GetValue(i)));
                    }
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
        }

        /// <summary>
        /// Kolumna pliku "s7": nazwa i typ, zamiana tekstu z pliku na wartość tego typu (odwrotność
        /// zapisu w EksportujSqlDataReader).
        /// </summary>
        public class KonwerterDanych
        {
            public string Nazwa;
            public Type Typ;

            public object Konwertuj(string s)
            {
                if (Typ == typeof(string))
                    return s;
                if (Typ == typeof(byte[]))
                    return Convert.FromBase64String(s);
                if (Typ == typeof(DateTime))
                    return XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind);
                if (Typ == typeof(bool))
                    return XmlConvert.ToBoolean(s);
                if (Typ == typeof(double))
                    return XmlConvert.ToDouble(s);
                if (Typ == typeof(float))
                    return XmlConvert.ToSingle(s);
                if (Typ == typeof(Guid))
                    return new Guid(s);
                if (Typ == typeof(TimeSpan))
                    return TimeSpan.Parse(s, CultureInfo.InvariantCulture);
                if (Typ == typeof(DateTimeOffset))
                    return DateTimeOffset.Parse(s, CultureInfo.InvariantCulture);
                return Convert.ChangeType(s, Typ, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Dane dla funkcji importu: r - bieżący wiersz (object[] w kolejności kolumn; ta sama tablica
        /// dla każdego wiersza), konwertery - kolumny według indeksu, w kolejności indeksów.
        /// </summary>
        public class ImportujDataTableArg
        {
            public object r;
            public IDictionary<int, KonwerterDanych> konwertery;
        }

        /// <summary>
        /// NullObj - wartość wstawiana za NULL; fStruktura - wywoływana raz, po odczytaniu kolumn, przed
        /// pierwszym wierszem (także gdy wierszy nie ma); fRekord - wywoływana dla każdego wiersza.
        /// </summary>
        public class ParametryImportujDataTable
        {
            public object NullObj;
            public Action<ImportujDataTableArg> fStruktura;
            public Action<ImportujDataTableArg> fRekord;
        }

        /// <summary>
        /// Czyta strumieniowo plik w formacie "s7" (zob. EksportujSqlDataReader) i podaje jego kolumny
        /// i wiersze funkcjom z parametrów.
        /// </summary>
        public static void ImportujDataTable(string plikXml, ParametryImportujDataTable p)
        {
            var a = new ImportujDataTableArg { konwertery = new SortedDictionary<int, KonwerterDanych>() };
            object[] wiersz = null;
            using (XmlReader xml = XmlReader.Create(plikXml, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true }))
            {
                xml.MoveToContent();
                if (xml.Name != "s7")
                    throw new XmlException("Plik " + plikXml + " nie jest w formacie s7");
                IterujPodelementy(xml, e =>
                {
                    if (e.Name == "kolumna")
                    {
                        a.konwertery.Add(a.konwertery.Count, new KonwerterDanych { Nazwa = e.GetAttribute("nazwa"), Typ = Type.GetType(e.GetAttribute("typ")) ?? typeof(string) });
                    }
                    else if (e.Name == "w")
                    {
                        if (wiersz == null)
                        {
                            wiersz = new object[a.konwertery.Count];
                            a.r = wiersz;
                            p.fStruktura(a);
                        }
                        int i = 0;
                        IterujPodelementy(e, k =>
                        {
                            wiersz[i] = k.Name == "n" ? p.NullObj : a.konwertery[i].Konwertuj(k.ReadElementContentAsString());
                            i++;
                        });
                        p.fRekord(a);
                    }
                });
            }
            if (wiersz == null)
            {
                a.r = new object[a.konwertery.Count];
                p.fStruktura(a);
            }
        }

        private static string WartoscXml(object o)
        {
            if (o is byte[])
                return Convert.ToBase64String((byte[])o);
            if (o is DateTime)
                return XmlConvert.ToString((DateTime)o, XmlDateTimeSerializationMode.RoundtripKind);
            if (o is bool)
                return XmlConvert.ToString((bool)o);
            if (o is double)
                return XmlConvert.ToString((double)o);
            if (o is float)
                return XmlConvert.ToString((float)o);
            return Convert.ToString(o, CultureInfo.InvariantCulture);
        }
    }
}
