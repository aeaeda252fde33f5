/*
 * Checks that a DID's two numbers, OID and LID, survive a round trip to XML and back. The XML can
 * be read either as an XmlNode or through an XmlReader. A second test checks that incomplete input
 * returns false and leaves the object's values as they were.
 */
using System.IO;
using System.Xml;
using com.qualelix.System7.Obiekt;
using Xunit;

public class ObiektTests
{
    [Fact]
    public void DidIsExportedToXmlAndImportedBack()
    {
        var xml = new XmlDocument();
        var obiekt = xml.AppendChild(xml.CreateElement("Obiekt"));
        Assert.True(new DID(12, 34).Eksportuj(obiekt));
        // Exporting again into the same element replaces the earlier DID child instead of adding a
        // second one, as the expected XML shows.
        Assert.True(new DID(5, 6).Eksportuj(obiekt));

        Assert.Equal("<Obiekt><DID OID=\"5\" LID=\"6\" /></Obiekt>", xml.OuterXml);

        var zWezla = new DID();
        // Import takes the parent element and finds the DID child inside it.
        Assert.True(zWezla.Importuj(obiekt));
        var zCzytnika = new DID();
        using (var czytnik = XmlReader.Create(new StringReader(xml.OuterXml)))
        {
            // The reader starts at the beginning of the document, so import has to find the DID
            // element itself.
            Assert.True(zCzytnika.Importuj(czytnik));
        }
        Assert.Equal(new[] { 5L, 6L }, new[] { zWezla.Oid, zWezla.Lid });
        Assert.Equal(new[] { 5L, 6L }, new[] { zCzytnika.Oid, zCzytnika.Lid });
    }

    [Fact]
    public void AnIncompleteDidLeavesTheObjectUntouched()
    {
        var xml = new XmlDocument();
        xml.LoadXml("<Obiekt><DID OID=\"7\" /></Obiekt>");
        var did = new DID(1, 2);

        // The DID element has OID but no LID, so both import paths return false.
        Assert.False(did.Importuj(xml.DocumentElement));
        using (var czytnik = XmlReader.Create(new StringReader(xml.OuterXml)))
        {
            Assert.False(did.Importuj(czytnik));
        }
        // Exporting into a null node returns false instead of throwing.
        Assert.False(did.Eksportuj(null));
        Assert.Equal(new[] { 1L, 2L }, new[] { did.Oid, did.Lid });
        // When OID is 0, the constructor stores LID as 0, whatever value is passed.
        Assert.Equal(0, new DID(0, 7).Lid);
    }
}
