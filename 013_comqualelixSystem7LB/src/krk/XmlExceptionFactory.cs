using System;
using System.Xml;

namespace com.qualelix.krk
{
    /// <summary>
    /// Tworzy wyjątki błędnego XML z miejscem (wiersz, kolumna), w którym stoi czytnik.
    /// </summary>
    public static class XmlExceptionFactory
    {
        public static Exception Create(string message, XmlReader reader)
        {
            var pozycja = reader as IXmlLineInfo;
            if (pozycja != null && pozycja.HasLineInfo())
            {
                return new XmlException(message, null, pozycja.LineNumber, pozycja.LinePosition);
            }
            return new XmlException(message);
        }
    }
}
