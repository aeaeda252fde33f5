/*
 * Declares a two-value enum, msdata and s7, naming XML file formats.
 */
using System.Xml.Serialization;


namespace com.qualelix.ZentaRo.ExcelGenerator
{
    public enum FormatPlikuXML
    {
        msdata,
        s7
    }
}
