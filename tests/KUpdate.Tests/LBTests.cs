/*
 * Exercises the LB domain types in memory: translated texts, orders with their lines, attachments,
 * discounts and payment terms, the invoicing table, user permissions, raw-material files, product
 * trees, panels, recipe files, the D6 editors, contacts, tax rates, contractors and property
 * validators. Many tests write an object out, through XmlWriter, XmlDocument, XmlSerializer or the
 * types' own Serializuj methods, then read it back and compare fields. Others check the
 * relationship rules of collections: back-references, duplicates, and double or null removals.
 * Only the recipe test touches the disk, in a temporary directory deleted in finally, and only the
 * panel test changes the thread culture, restoring it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;
using com.qualelix.System7.LB;
using com.qualelix.System7.LB.Cenniki;
using com.qualelix.System7.LB.EdytorBazyDanychD6;
using com.qualelix.System7.LB.LANLENOR;
using com.qualelix.System7.LB.SIA;
using com.qualelix.System7.LB.SklepInternetowy;
using com.qualelix.System7.LB.Uprawnienia;
using com.qualelix.System7.Interfejsy.Wyjatki;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using Xunit;

public class LBTests
{
    /// <summary>
    /// MoveToContent skips the declaration, comments and whitespace, so the reader stands on the
    /// root element when Importuj gets it.
    /// </summary>
    private static XmlReader Czytnik(string xml)
    {
        var czytnik = XmlReader.Create(new StringReader(xml));
        czytnik.MoveToContent();
        return czytnik;
    }

    [Fact]
    public void TranslatedTextGoesToXmlAndBack()
    {
        var tekst = new TekstTlumaczony { TekstBazowy = "Drzwi" };
        tekst.Tlumaczenia["en-GB"] = "Door";
        tekst.Tlumaczenia["de-DE"] = "Tür";
        var sb = new StringBuilder();
        using (var pisarz = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
        {
            // The translated text is written as an element named "nazwa", holding the base text
            // and each culture's translation.
            tekst.Eksportuj(pisarz, "nazwa");
        }

        var odczytany = new TekstTlumaczony();
        // The reader starts on the wrapping r element, with another element after the exported
        // one, and Importuj is still expected to find every text.
        using (var czytnik = Czytnik("<r>" + sb + "<po/></r>"))
        {
            odczytany.Importuj(czytnik);
        }
        // The same data also round-trips through the DefinicjaXml string.
        var zDefinicji = new TekstTlumaczony { DefinicjaXml = tekst.DefinicjaXml };

        foreach (var t in new[] { odczytany, zDefinicji })
        {
            // No pl-PL translation was added, so pl-PL gets the base text.
            Assert.Equal("Drzwi", t.Tekst("pl-PL"));
            Assert.Equal("Door", t.Tekst("en-GB"));
            Assert.Equal("Tür", t.Tekst("de-DE"));
        }
        // An XML definition without the expected content leaves the text empty.
        odczytany.DefinicjaXml = "<inny d=\"x\"/>";
        Assert.True(odczytany.Pusty);
    }

    [Fact]
    public void OrderTotalsDiscountsAndPaymentTerms()
    {
        var zamowienie = new Zamowienie(TypZamowienia.Projekt);
        Assert.Equal(StanRealizacji.ProjektZamowienia, zamowienie.StanRealizacji);
        var zalacznik = zamowienie.DodajZalacznikZamowienia();
        // Two lines with assembly values of 100 and 50, each with 23% VAT, a weight of 2 and a
        // count of 3.
        foreach (var montaz in new[] { 100m, 50m })
        {
            var pozycja = zalacznik.DodajPozycjeZamowienia(new Element { Indeks = "E" + montaz, Nazwa = "Szafka" });
            pozycja.WartoscMontazu = montaz;
            pozycja.WartoscVatMontazu = montaz * 0.23m;
            pozycja.Waga = 2m;
            pozycja.Licznosc = 3;
        }
        // Gross assembly is 100 + 23 + 50 + 11.5 = 184.5 and net is 150. The weight is 2 × 3 per
        // line, summed over two lines, giving 12.
        Assert.Equal(184.5m, zamowienie.WartoscMontazu);
        Assert.Equal(150m, zamowienie.WartoscMontazuNetto);
        Assert.Equal(12m, zamowienie.Waga());
        // With TrybRealizacji set to 1, the assembly value becomes 0.
        zamowienie.TrybRealizacji = 1;
        Assert.Equal(0m, zamowienie.WartoscMontazu);

        // The discount type code decides which total a discount feeds: RABKL gives RabatKlienta
        // and RABKW gives RabatKwotowy.
        zamowienie.DodajRabatZamowienia(new TypRabatuZamowienia { Kod = "RABKL" }).Wartosc = 10m;
        var kwotowy = zamowienie.DodajRabatZamowienia(new TypRabatuZamowienia { Kod = "RABKW" });
        kwotowy.Wartosc = 25m;
        Assert.Equal(new[] { 10m, 25m }, new[] { zamowienie.RabatKlienta, zamowienie.RabatKwotowy });
        Assert.True(zamowienie.UsunRabatZamowienia(kwotowy));
        // A second removal of the same discount gives false, and the amount discount then reads 0.
        Assert.False(zamowienie.UsunRabatZamowienia(kwotowy));
        Assert.Equal(0m, zamowienie.RabatKwotowy);

        zamowienie.Uwagi = "Dzwonić <przed> dostawą";
        zamowienie.ZaliczkaKwota = 1500.50m;
        zamowienie.RataKwota = 2000m;
        // 5000 − 1500.50 − 2000 = 1499.50, the final instalment checked after unpacking.
        zamowienie.ObliczRateKoncowa(5000m);
        zamowienie.ZaliczkaPlatnaDoDnia = new DateTime(2024, 3, 1);
        zamowienie.TerminWykonaniaPrzyblizony = 14;
        zamowienie.SposobPlatnosci = (SposobPlatnosciEnum)2;
        // Packs the notes and the payment fields into Uwagi. The fields are then cleared so the
        // values checked afterwards must come from unpacking Uwagi. The angle brackets in the
        // notes must survive the round trip.
        zamowienie.SpakujUwagiIPlatnosciDoPolaUwagi();
        zamowienie.ZaliczkaKwota = 0m;
        zamowienie.RataKoncowaKwota = 0m;
        zamowienie.RozpakujUwagiIPlatnosciZPolaUwagi();

        Assert.Equal("Dzwonić <przed> dostawą", zamowienie.Uwagi);
        Assert.Equal(new[] { 1500.50m, 1499.50m }, new[] { zamowienie.ZaliczkaKwota, zamowienie.RataKoncowaKwota });
        Assert.Equal(new DateTime(2024, 3, 1), zamowienie.ZaliczkaPlatnaDoDnia);
        Assert.Equal(14, zamowienie.TerminWykonaniaPrzyblizony);
        Assert.Equal(2, (int)zamowienie.SposobPlatnosci);
        // Order type 1 starts in ProjektUmowy, while a Projekt order starts in ProjektZamowienia.
        Assert.Equal(StanRealizacji.ProjektUmowy, new Zamowienie((TypZamowienia)1).StanRealizacji);
    }

    [Fact]
    public void OrderLinesAndAttachmentsKeepTheirDataCompressed()
    {
        var zamowienie = new Zamowienie();
        var pierwszy = zamowienie.DodajZalacznikZamowienia();
        var drugi = zamowienie.DodajZalacznikZamowienia();
        pierwszy.Nazwa = "Projekt";
        drugi.Nazwa = "Rysunek";
        // Attachment ids are given in the order of adding, starting at 1.
        Assert.Equal(new[] { 1L, 2L }, new[] { pierwszy.IdZalacznika, drugi.IdZalacznika });

        var dane = "<projekt>" + new string('x', 2000) + "</projekt>";
        pierwszy.UstawDaneJakoSkompresowane(dane);
        // 2000 repeated characters compress to fewer characters than the original, and PobierzDane
        // restores them.
        Assert.True(pierwszy.Dane.Length < dane.Length);
        Assert.Equal(dane, pierwszy.PobierzDane());

        var pozycja = pierwszy.DodajPozycjeZamowienia(new Element { Indeks = "E1", Nazwa = "Front", CenaElementu = 120m });
        // The line takes the element's index, name and price (as its base price) and starts with a
        // count of 1.
        Assert.Equal(new object[] { "E1", "Front", 120m, 1 }, new object[] { pozycja.Indeks, pozycja.Nazwa, pozycja.CenaBazowaPozycji, pozycja.Licznosc });
        // Adding a null element gives null instead of a line.
        Assert.Null(pierwszy.DodajPozycjeZamowienia(null));
        pozycja.UstawDaneJakoSkompresowane("<wymiary a=\"1\"/>");
        Assert.Equal("<wymiary a=\"1\"/>", pozycja.PobierzDane());
        // An empty string also round-trips.
        pozycja.UstawDaneJakoSkompresowane("");
        Assert.Equal("", pozycja.PobierzDane());

        Assert.Same(pozycja, zamowienie.DajPozycjeZamowienia().Single());
        // Adding the line to the second attachment moves its ZalacznikZamowienia to that
        // attachment.
        Assert.True(drugi.DodajPozycje(pozycja));
        Assert.Same(drugi, pozycja.ZalacznikZamowienia);
        // Removal throws on null and gives false when the line is no longer there.
        Assert.Throws<ArgumentNullException>(() => drugi.UsunPozycjeZamowienia(null));
        Assert.True(drugi.UsunPozycjeZamowienia(pozycja));
        Assert.False(drugi.UsunPozycjeZamowienia(pozycja));

        var kopia = zamowienie.Kopiuj();
        // The copy carries attachment 1's compressed data, which still decompresses to the
        // original text.
        Assert.Equal(dane, kopia.DajZalacznikiZamowienia().Single(z => z.IdZalacznika == 1).PobierzDane());
    }

    [Fact]
    public void InvoicingTableGivesTheSettingsForAnOrder()
    {
        var tabela = new TabelaFakturowania();

        // Looks up a row by contractor type, VAT rate, order type and a flag. For AD with a
        // reduced rate, the invoice is expected to use the basic rate and Opis4, and to bill the
        // contractor.
        var ad = tabela.DajPozycje(TypWykonawcy.AD, TypStawkiVat.Obnizona, TabelaFakturowania.TypZamowienia.S7, true);
        Assert.Equal(TypOpisuDoFaktury.Opis4, ad.TypOpisuDoFaktury);
        Assert.Equal(TypStawkiVat.Podstawowa, ad.TypStawkiVatDoFaktury);
        Assert.Equal(TypKontaktuFakturowanego.Wykonawca, ad.TypKontaktuDoFaktury);

        var projektant = tabela.DajPozycje(TypWykonawcy.Projektant, TypStawkiVat.Obnizona, TabelaFakturowania.TypZamowienia.D6, false);
        // For Projektant on a D6 order, the net invoice value includes assembly and the reduced
        // rate is kept.
        Assert.True(projektant.WartoscNettoDoFakturyZawieraMontaz);
        Assert.Equal(TypStawkiVat.Obnizona, projektant.TypStawkiVatDoFaktury);

        // Combinations with no row give null.
        Assert.Null(tabela.DajPozycje(TypWykonawcy.ZK, TypStawkiVat.Podstawowa, TabelaFakturowania.TypZamowienia.D6, false));
        Assert.Null(tabela.DajPozycje(TypWykonawcy.Projektant, TypStawkiVat.Podstawowa, TabelaFakturowania.TypZamowienia.S7, true));
    }

    [Fact]
    public void UserPermissionsTheirParametersAndSerialization()
    {
        var uzytkownik = new Uzytkownik { Login = "jan", Kontakt = new Kontakt { Imie = "Jan", Nazwa = "Kowalski" } };
        var zamowienia = new Uprawnienie { NazwaFunkcjiWizualnej = "Zamowienia", NazwaUprawnienia = "Edycja", Parametryzowalne = true };
        var parametry = Uprawnienie.SerializujParametryUprawnienia(new Dictionary<int, ParametrUprawnienia>
        {
            { 1, new ParametrUprawnienia(1, "Rabaty", true) },
            { 2, new ParametrUprawnienia(2, "Ceny", false) }
        });
        uzytkownik.DodajUprawnienieUzytkownika(zamowienia, parametry);
        // A second permission with the same function and name is not added, so the user keeps one.
        uzytkownik.DodajUprawnienieUzytkownika(new Uprawnienie { NazwaFunkcjiWizualnej = "Zamowienia", NazwaUprawnienia = "Edycja" }, parametry);

        Assert.Single(uzytkownik.UprawnieniaUzytkownika);
        Assert.True(uzytkownik.CzyPosiadaDaneUprawnienie("Zamowienia", "Edycja"));
        Assert.False(uzytkownik.CzyPosiadaDaneUprawnienie("Zamowienia", "Usuwanie"));
        // Parameters are stored as a serialized string, and deserializing returns them in their
        // original order with their flags.
        var odczytane = Uprawnienie.DeserializujParametryUprawnienia(uzytkownik.DajUprawnienieUzytkownika("Zamowienia", "Edycja").Parametry);
        Assert.Equal(new[] { "Rabaty", "Ceny" }, odczytane.Values.Select(p => p.NazwaParametru));
        Assert.Equal(new[] { true, false }, odczytane.Values.Select(p => p.UstawnioneUprawnienie));
        // Null parameters give an empty dictionary, not null.
        Assert.Empty(Uprawnienie.DeserializujParametryUprawnienia(null));

        // A serialize and deserialize round trip keeps the login, the contact and the permissions,
        // and the edit status comes back equal to that of a new user.
        var odtworzony = Uzytkownik.Deserializuj(Uzytkownik.Serializuj(uzytkownik));
        Assert.Equal("jan", odtworzony.Login);
        Assert.Equal("Kowalski", odtworzony.Kontakt.Nazwa);
        Assert.True(odtworzony.CzyPosiadaDaneUprawnienie("Zamowienia", "Edycja"));
        Assert.Equal(new Uzytkownik().StatusEdycji, odtworzony.StatusEdycji);

        uzytkownik.Uid = 7;
        // The clone gets Uid 0 and its own Kontakt. Removing a permission from the original later
        // leaves the clone's permissions intact.
        var klon = (Uzytkownik)uzytkownik.Clone();
        Assert.Equal(new[] { 7L, 0L }, new[] { uzytkownik.Uid, klon.Uid });
        Assert.NotSame(uzytkownik.Kontakt, klon.Kontakt);
        uzytkownik.UsunUprawnienieUzytkownika("Zamowienia", "Edycja");
        Assert.False(uzytkownik.CzyPosiadaJakiekolwiekUprawnieniaDoFW("Zamowienia"));
        Assert.True(klon.CzyPosiadaJakiekolwiekUprawnieniaDoFW("Zamowienia"));
    }

    [Fact]
    public void RawMaterialFileHoldsPricesAndDimensionLimits()
    {
        var plik = new PlikSurowcow();
        var cennik = new CennikWersja { Skrot = "DET" };
        decimal? cena;
        plik.DodajCeneWCenniku(cennik, "P-18", 45.5m);
        // A second price for the same code and price list replaces the first, so 47 is returned.
        plik.DodajCeneWCenniku(cennik, "P-18", 47m);
        plik.DodajCeneWCenniku(cennik, "P-25", null);
        Assert.True(plik.DajCeneSurowca("P-18", cennik, out cena));
        Assert.Equal(47m, cena);
        // A null price counts as no price, and a price list with another Skrot finds nothing.
        Assert.False(plik.DajCeneSurowca("P-25", cennik, out cena));
        Assert.False(plik.DajCeneSurowca("P-18", new CennikWersja { Skrot = "HURT" }, out cena));

        // CreateAndAdd takes a name and a code, registers the type under the code and sets its
        // back-reference to the file.
        var typ = plik.TypySurowcow.CreateAndAdd("Płyty", "PL");
        Assert.Same(plik, typ.PlikSurowcow);
        Assert.Same(typ, plik.TypySurowcow["PL"]);
        // A duplicate code throws, and so does adding a type that already belongs to another file.
        Assert.Throws<ArgumentException>(() => plik.TypySurowcow.CreateAndAdd("Inne", "PL"));
        Assert.Throws<ArgumentException>(() => new PlikSurowcow().TypySurowcow.Add(typ));
        Assert.True(plik.TypySurowcow.Remove(typ));
        // Remove clears the back-reference, and the indexer gives null for a missing code.
        Assert.Null(typ.PlikSurowcow);
        Assert.Null(plik.TypySurowcow["PL"]);

        // Two raw materials: maximum widths 1000 and 800, maximum heights 2000 and 2500, and a
        // minimum height of 50 for both.
        foreach (var wymiary in new[] { new[] { 1000m, 2000m }, new[] { 800m, 2500m } })
        {
            var s = new Surowiec { Indeks = "P" + wymiary[0], SzerokoscMin = 100m, SzerokoscMaks = wymiary[0], WysokoscMin = 50m, WysokoscMaks = wymiary[1] };
            plik.DodajSurowiecWPliku(s, new[] { "PL" });
        }
        // Only the 1000-wide raw material fits a width of 900, so the maximum height is 2000, not
        // 2500.
        Assert.Equal(2000m, plik.DajMaksWysokoscSurowca("PL", 900m));
        Assert.Equal(2500m, plik.DajMaksWymiar("PL", "WysMaks"));
        Assert.Equal(50m, plik.DajMinWymiar("PL", "WysMin"));
        // With several dimension names, the greatest value over all of them is returned: max(1000,
        // 800, 2000, 2500) = 2500.
        Assert.Equal(2500m, plik.DajMaksWymiar("PL", "SzerMaks", "WysMaks"));
        // An empty type code throws NiedozwolonaWartoscAtrybutu, and an unrecognised dimension
        // name ("Skos") throws InvalidCastException.
        Assert.Throws<NiedozwolonaWartoscAtrybutu>(() => plik.DajMaksWymiar("", "SzerMaks"));
        Assert.Throws<InvalidCastException>(() => plik.DajMinWymiar("PL", "Skos"));
    }

    [Fact]
    public void ProductTreeGoesToXmlAndBack()
    {
        // The root carries tags, one production operation flagged true and two components. The
        // edge component is also referenced from the panel's edge dictionary and accessory list.
        var korzen = new WezelProduktu(TypProdukcyjnyWSystem7.SkrzydloDrzwi, "SD-1", "Skrzydło", 11, 1m) { IdWezla = 1, Wymiar1 = 812.5m };
        korzen.Znaczniki.Add("nowe");
        korzen.Znaczniki.Add("promocja");
        korzen.SciezkaProdukcyjna.Add(new OperacjaDoUtworzenia(3, TypOperacjiEnum.KOMPLETACJAZAMOWIENIA, ZwolnienieMiedzystanowiskowe.RodzajOperacji.Wytworzenie, true, 2, 4, 5), true);
        var plyta = new WezelProduktu(TypProdukcyjnyWSystem7.FormatkaPlyty, "F-1", "Płyta", 12, 2m) { IdWezla = 2, TypKsztaltu = TypKsztaltu.Katalogowy };
        var obrzeze = new WezelProduktu(TypProdukcyjnyWSystem7.Brak, "O-1", "Obrzeże", 13, 3.25m) { IdWezla = 3 };
        korzen.DodajSkladnik(plyta);
        korzen.DodajSkladnik(obrzeze);
        plyta.SlownikObrzezy[WezelProduktu.Bok.A] = obrzeze;
        plyta.Akcesoria.Add(obrzeze);

        var xml = new XmlDocument();
        var wezel = xml.AppendChild(xml.CreateElement("wezel"));
        // Exported into an element node, then read back through an XmlReader positioned on that
        // element.
        Assert.True(korzen.Eksportuj(wezel));
        var odczytany = new WezelProduktu();
        using (var czytnik = Czytnik(xml.OuterXml))
        {
            Assert.True(odczytany.Importuj(czytnik));
        }

        Assert.Equal(new object[] { TypProdukcyjnyWSystem7.SkrzydloDrzwi, "SD-1", 812.5m, 11L }, new object[] { odczytany.Typ, odczytany.Indeks, odczytany.Wymiar1, odczytany.UidElementu });
        Assert.Equal(new[] { "nowe", "promocja" }, odczytany.Znaczniki.OrderBy(z => z));
        var operacja = odczytany.SciezkaProdukcyjna.Single();
        Assert.True(operacja.Value);
        Assert.Equal(TypOperacjiEnum.KOMPLETACJAZAMOWIENIA, operacja.Key.TypOperacji);
        Assert.True(operacja.Key.JestOperacjaWytworzenia());
        // Components keep their order.
        Assert.Equal(new[] { "F-1", "O-1" }, odczytany.Skladniki.Select(s => s.Indeks));
        var odczytanaPlyta = odczytany.Skladniki[0];
        Assert.Equal(TypKsztaltu.Katalogowy, odczytanaPlyta.TypKsztaltu);
        Assert.Equal(3.25m, odczytany.Skladniki[1].Ilosc);
        // The references come back as the same component instance held in Skladniki, not as
        // separate copies.
        Assert.Same(odczytany.Skladniki[1], odczytanaPlyta.SlownikObrzezy[WezelProduktu.Bok.A]);
        Assert.Same(odczytany.Skladniki[1], odczytanaPlyta.Akcesoria.Single());
    }

    [Fact]
    public void AProductTreeWithUnreadableValuesFallsBackToDefaults()
    {
        var wezel = new WezelProduktu();
        // An unknown type name, a comma decimal, an edge on an unknown side and an unexpected
        // child element are all tolerated. Importuj still succeeds and leaves those values at
        // their defaults.
        using (var czytnik = Czytnik("<wezel typ=\"Nieznany\" w1=\"12,5\" ksztalt-typ=\"Uzytkownika\" poprawny=\"tak\"><obrzeza><id bok=\"Z\">2</id></obrzeza><inny/></wezel>"))
        {
            Assert.True(wezel.Importuj(czytnik));
        }
        Assert.Equal(TypProdukcyjnyWSystem7.Brak, wezel.Typ);
        Assert.Equal(0m, wezel.Wymiar1);
        Assert.Equal(TypKsztaltu.Uzytkownika, wezel.TypKsztaltu);
        // "tak" is expected to be read as true.
        Assert.True(wezel.Poprawny);
        Assert.Empty(wezel.Skladniki);
    }

    [Fact]
    public void APanelGoesToXmlAndBack()
    {
        var formatka = new Formatka
        {
            Nazwa = "Bok",
            Typ = TypKsztaltu.Uzytkownika,
            Oklejana = TypOklejeniaFormatki.Czesc,
            Wymiar1 = 600.4m,
            Wymiar2 = 300m,
            DlugoscOkleinyKrzywoliniowej = 120m,
            DlugoscOkleinyProstoliniowej = 80m,
            NumerKatalogowyKsztaltu = 17
        };
        // One panel component with a quantity of 1.5, which must survive the culture switch below.
        formatka.DodajSkladnikFormatki().Ilosc = 1.5m;
        var xml = new XmlDocument();
        XmlNode wezel = xml.AppendChild(xml.CreateElement("formatka"));
        var kultura = Thread.CurrentThread.CurrentCulture;
        var odczytana = new Formatka();
        try
        {
            // Written where the decimal separator is a comma, read where it is a point.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            Assert.True(formatka.Eksportuj(ref wezel));
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.True(odczytana.Importuj(wezel));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = kultura;
        }
        Assert.Equal(1.5m, odczytana.DajListeSkladnikow().Single().Ilosc);
        // DlugoscOkleiny is 200, the curved 120 plus the straight 80. The decimal 600.4 is read
        // back intact across the two cultures.
        Assert.Equal(new object[] { "Bok", TypKsztaltu.Uzytkownika, TypOklejeniaFormatki.Czesc, 600.4m, 200m, 17 },
            new object[] { odczytana.Nazwa, odczytana.Typ, odczytana.Oklejana, odczytana.Wymiar1, odczytana.DlugoscOkleiny, odczytana.NumerKatalogowyKsztaltu });
        // ToString shows the dimensions without their fractional parts.
        Assert.StartsWith("U 600 x 300", odczytana.ToString());

        var ksztalt = new Ksztalt { XmlHbm = "<ksztalt r=\"5\"/>" };
        // XmlHbm is parsed into the Xml document.
        Assert.Equal("5", ksztalt.Xml.DocumentElement.GetAttribute("r"));
        // A board panel returns its own Ksztalt, while an edge returns none.
        Assert.Same(ksztalt, new FormatkaPlyty { Ksztalt = ksztalt }.DajKsztalt());
        Assert.Null(new Obrzeze("O-1", "Obrzeże").DajKsztalt());
    }

    [Fact]
    public void RecipeFileHeadersAreReadFromFiles()
    {
        // A fresh directory named by a new Guid, so runs don't collide.
        var katalog = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        try
        {
            var receptura = Path.Combine(katalog.FullName, "r.xml");
            File.WriteAllText(receptura, "<?xml version=\"1.0\"?><!-- opis --><RECEPTURA DID=\"A1\" Wersja=\"3\" Cena=\"12.50\" StanEdycji=\"Otwarty\" StatusEdycji=\"enSEUsuniety\" StanDystrybucji=\"X\"><Wezel Class=\"Szafka\" Edytor=\"E\"/></RECEPTURA>");
            var wersja = WezelKrotkiWersja.WczytajZPliku(receptura);
            // Header attributes are read as typed values: Wersja as a long, Cena as a decimal with
            // a point, and Klasa and Edytor from the Wezel child. The leading comment and the
            // unknown StanDystrybucji value do not stop the read.
            Assert.Equal(new object[] { "A1", 3L, 12.50m, "Szafka", "E", null, receptura }, new object[] { wersja.DID, wersja.Wersja, wersja.Cena, wersja.Klasa, wersja.Edytor, wersja.Schema, wersja.LocalPath });
            Assert.Equal(com.qualelix.System7.Obiekt.Statusy.StatusyEdycjiEnum.enSEUsuniety, wersja.StatusEdycji);
            File.WriteAllText(receptura, "<RECEPTURA DID=\"A1\"><Wezel/></RECEPTURA>");
            var bezKlasy = WezelKrotkiWersja.WczytajZPliku(receptura);
            // A header whose Wezel has no Class can still be put in a HashSet and found there.
            Assert.Contains(bezKlasy, new HashSet<WezelKrotkiWersja> { bezKlasy });

            File.WriteAllText(receptura, "<RECEPTURA DID=\"A1\"></RECEPTURA>");
            // A missing Wezel child and a root that is not RECEPTURA each throw, with a message
            // naming the problem.
            Assert.Contains("Expected 'Wezel' element", Assert.Throws<Exception>(() => WezelKrotkiWersja.WczytajZPliku(receptura)).Message);
            File.WriteAllText(receptura, "<WEZEL/>");
            Assert.Contains("Root element should be named \"RECEPTURA\"", Assert.Throws<Exception>(() => WezelKrotkiWersja.WczytajZPliku(receptura)).Message);

            var usr = Path.Combine(katalog.FullName, "A1(7)(usr).usr");
            File.WriteAllText(usr, "<WezelUsr minVer=\"5\"><x/></WezelUsr>");
            var plikUsr = PlikUsrWezla.WczytajZPliku(usr);
            // The XML holds only minVer, so "A1" and 7 come from the file name, and the usr file
            // version defaults to 0.
            Assert.Equal(new object[] { "A1", 7L, 0L, 5L }, new object[] { plikUsr.DidWezla, plikUsr.WersjaWezla, plikUsr.WersjaPlikuUsr, plikUsr.MinWersjaWezla });
            File.WriteAllText(usr, "<Inny/>");
            Assert.Contains("WezelUsr", Assert.Throws<Exception>(() => PlikUsrWezla.WczytajZPliku(usr)).Message);
        }
        finally
        {
            katalog.Delete(true);
        }
    }

    [Fact]
    public void RecipeComponentsAndVariantsOfTheD6Editor()
    {
        var receptura = new PARAMSRECEPTURA(1);
        var pierwszy = receptura.DodajSkladnik();
        var drugi = receptura.DodajSkladnik();
        // Component ids are bytes numbered 1, 2 in the order of adding, and each component links
        // back to the recipe and to its DODATEK.
        Assert.Equal(new byte[] { 1, 2 }, receptura.Skladniki.Select(s => s.DODATEK.ID_SKLADNIKA));
        Assert.Same(receptura, drugi.Receptura);
        Assert.Same(drugi, drugi.DODATEK.SKLADNIK);

        var w1 = receptura.DodajWariant();
        var w2 = receptura.DodajWariant();
        Assert.Equal(new byte[] { 1, 2 }, new[] { w1.ID, w2.ID });
        pierwszy.UzycieWariantowe = new ParamsRecepturaSkladnikUzycieWariantowe();
        pierwszy.UzycieWariantowe.Wariant.Add(new ParamsRecepturaSkladnikUzycieWariantoweWariant { WARIANT_ID = 1 });
        pierwszy.UzycieWariantowe.Wariant.Add(new ParamsRecepturaSkladnikUzycieWariantoweWariant { WARIANT_ID = 2 });

        var kopia = new PARAMSRECEPTURASKLADNIK();
        // KopiujZ gives the copy its own variant-use list, so removing variant 1 from the recipe
        // strips WARIANT_ID 1 only from the original component.
        kopia.KopiujZ(pierwszy);
        receptura.UsunWariant(w1);
        Assert.Equal(new byte[] { 2 }, pierwszy.UzycieWariantowe.Wariant.Select(w => w.WARIANT_ID));
        Assert.Equal(new byte[] { 1, 2 }, kopia.UzycieWariantowe.Wariant.Select(w => w.WARIANT_ID));
        Assert.Equal((byte)1, kopia.DODATEK.ID_SKLADNIKA);
        Assert.Same(w2, receptura.WARIANT.Single());

        var parametry = new TypD6Params();
        parametry.RECEPTURA.Add(receptura);
        var serializator = new XmlSerializer(typeof(TypD6Params));
        var sw = new StringWriter();
        serializator.Serialize(sw, parametry);
        // An XmlSerializer round trip keeps component ids, variant uses and the remaining variant.
        var odczytane = (TypD6Params)serializator.Deserialize(new StringReader(sw.ToString()));
        var odczytana = odczytane.RECEPTURA.Single();
        Assert.Equal(new byte[] { 1, 2 }, odczytana.Skladniki.Select(s => s.DODATEK.ID_SKLADNIKA));
        Assert.Equal((byte)2, odczytana.Skladniki[0].UzycieWariantowe.Wariant.Single().WARIANT_ID);
        Assert.Equal((byte)2, odczytana.WARIANT.Single().ID);
    }

    [Fact]
    public void AD6GroupHoldsOneLinkPerIndexAndRemovesIt()
    {
        var grupa = new D6Grupa { Kod = "G1" };
        var link = grupa.DodajElement(new D6Element { Indeks = "E1" });
        // A second element with the same index returns the existing link instead of adding another
        // one.
        Assert.Same(link, grupa.DodajElement(new D6Element { Indeks = "E1" }));
        Assert.Equal("G1", link.KodGrupy);

        // Removal clears both ends of the link.
        Assert.True(grupa.UsunElement(link));
        Assert.Empty(grupa.DajElementyGrupy());
        Assert.Null(link.Element);
        Assert.Null(link.Grupa);
    }

    [Fact]
    public void DoorEditorJoinsInfillsToFramesAndKeepsVariants()
    {
        var edytor = new ParamsEditor();
        Assert.True(edytor.PolaczWypelnienieRamiak("SZYBA", "R1", 10));
        Assert.True(edytor.PolaczWypelnienieRamiak("SZYBA", "R2", 12));
        // A second join of the same infill and frame gives false. ZmienPolaczenieWypelnienieRamiak
        // changes an existing join's GW value from 12 to 14.
        Assert.False(edytor.PolaczWypelnienieRamiak("SZYBA", "R1", 15));
        Assert.True(edytor.ZmienPolaczenieWypelnienieRamiak("SZYBA", "R2", 14));
        Assert.Equal(new[] { 10, 14 }, edytor.DajRamiakiDlaWypelnienia("SZYBA").Select(f => f.GW));
        Assert.True(edytor.UsunPolaczenieWypelnienieRamiak("SZYBA", "R1"));
        Assert.True(edytor.UsunPolaczenieWypelnienieRamiak("SZYBA", "R2"));
        // Once the last join is removed, the infill has no frame list at all (null), and changing
        // a join that no longer exists gives false.
        Assert.Null(edytor.DajRamiakiDlaWypelnienia("SZYBA"));
        Assert.False(edytor.ZmienPolaczenieWypelnienieRamiak("SZYBA", "R2", 1));

        var w1 = edytor.DodajWariant();
        var w2 = edytor.DodajWariant();
        Assert.Equal(new byte[] { 1, 2 }, edytor.Warianty.Select(w => w.Wariant.ID));
        var dodatek = new ParamsAdd { UzycieWariantowe = new ParamsRecepturaSkladnikUzycieWariantowe() };
        dodatek.UzycieWariantowe.Wariant.Add(new ParamsRecepturaSkladnikUzycieWariantoweWariant { WARIANT_ID = 2 });
        edytor.ADDS.Add(dodatek);
        // Removing variant 2 also removes WARIANT_ID 2 from the add-ons that used it.
        edytor.UsunWariant(w2);
        Assert.Empty(dodatek.UzycieWariantowe.Wariant);
        Assert.Same(w1.Wariant, edytor.WARIANTY_Xml.Single());
        // Setting the XML variant array rebuilds Warianty from it.
        edytor.WARIANTY_Xml = new[] { new PARAMSRECEPTURAWARIANT { ID = 5 } };
        Assert.Equal((byte)5, edytor.Warianty.Single().Wariant.ID);
    }

    [Fact]
    public void AContactIsCopiedDeep()
    {
        var kontakt = new Kontakt { Nazwa = "Kowalski", Imie = "Jan" };
        kontakt.Uid = 5;
        var adres = new Adres(kontakt) { Miasto = "Kraków" };
        kontakt.Adresy.Add(adres);
        kontakt.Telefony.Add(new Telefon(kontakt));
        kontakt.AdresyEmail.Add(new AdresEmail(kontakt));

        var klon = (Kontakt)kontakt.Clone();

        // The clone gets Uid 0, and its ToString gives the first name, then the surname.
        Assert.Equal(new[] { 5L, 0L }, new[] { kontakt.Uid, klon.Uid });
        Assert.Equal("Jan Kowalski", klon.ToString());
        var adresKlonu = klon.Adresy.Single();
        Assert.NotSame(adres, adresKlonu);
        Assert.Equal("Kraków", adresKlonu.Miasto);
        // Addresses, phones and emails are cloned and re-parented to the clone, so clearing the
        // clone's addresses leaves the original untouched.
        Assert.Same(klon, adresKlonu.Kontakt);
        Assert.Same(klon, klon.Telefony.Single().Kontakt);
        Assert.Same(klon, klon.AdresyEmail.Single().Kontakt);
        klon.Adresy.Clear();
        Assert.Same(kontakt, kontakt.Adresy.Single().Kontakt);

        kontakt.AdresyEmail.Single().Email = "jan@firma.pl";
        kontakt.AdresyEmail.Single().Uid = 7;
        kontakt.AdresyEmail.Add(new AdresEmail(kontakt) { Uid = 8, Email = "biuro@firma.pl" });
        var dto = new com.qualelix.Api.DTO.UzytkownikDto();
        dto.KopiujZKontaktu(kontakt);
        // With two email addresses, the DTO is expected to take the address and Uid 7 of the one
        // added first.
        Assert.Equal(new object[] { "jan@firma.pl", 7 }, new object[] { dto.Email, dto.UidAdresuEmail });
    }

    [Fact]
    public void ATaxRateIsForeignOnlyWhenNoPolishRateMatches()
    {
        var grupy = new GrupyPodatkuAX();
        // With no Polish rates registered, 19 is not treated as foreign.
        Assert.False(grupy.PodatkiD6.CzyPodatekJestZagraniczny(19m));
        grupy.PodatkiD6.PodatkiUzywaneWPolsce.Add(new PolskiPodatek(23m));
        grupy.PodatkiD6.PodatkiUzywaneWPolsce.Add(new PolskiPodatek(8m));
        grupy.Grupy.Add(new GrupaPodatku("DE", "Niemcy"));

        var serializator = new XmlSerializer(typeof(GrupyPodatkuAX));
        var sw = new StringWriter();
        serializator.Serialize(sw, grupy);
        var odczytane = (GrupyPodatkuAX)serializator.Deserialize(new StringReader(sw.ToString()));

        // 23.00m equals 23m as a decimal, so it matches a Polish rate after the XML round trip,
        // while 19 matches none.
        Assert.False(odczytane.PodatkiD6.CzyPodatekJestZagraniczny(23.00m));
        Assert.True(odczytane.PodatkiD6.CzyPodatekJestZagraniczny(19m));
        // A tax group prints as "code - name".
        Assert.Equal("DE - Niemcy", odczytane.Grupy.Single().ToString());
    }

    [Fact]
    public void AContractorKeepsItsRegionalOffices()
    {
        var wykonawca = new Wykonawca();
        var krakow = new BiuroRegionalne { Kod = "KR" };
        var link = wykonawca.DodajBiuroRegionalne(krakow);
        wykonawca.DodajBiuroRegionalne(new BiuroRegionalne { Kod = "WA" });
        Assert.Same(wykonawca, link.Wykonawca);
        Assert.Equal(2, wykonawca.DajBiuraRegionalneWykonawcy().Count);

        // A different instance with the same Kod removes the office, and the old link loses its
        // office reference.
        Assert.True(wykonawca.UsunBiuroRegionalne(new BiuroRegionalne { Kod = "KR" }));
        Assert.Null(link.BiuroRegionalne);
        Assert.Equal("WA", wykonawca.BiuraRegionalne.Single().BiuroRegionalne.Kod);
        // The original instance is no longer found once its office has been removed.
        Assert.False(wykonawca.UsunBiuroRegionalne(krakow));
    }

    [Fact]
    public void TypedValuesAreCheckedAgainstTheValidatorsOfTheEditedProperty()
    {
        using (var pole = new TextBox())
        using (var bledy = new ErrorProvider())
        using (var walidacja = new ValidationProvider { ErrorProvider = bledy, SourceTypeName = typeof(Klient).AssemblyQualifiedName })
        {
            walidacja.SetSourcePropertyName(pole, "Rabat");
            pole.Text = "0";
            // The discount must lie in (0, 100]: 0 fails, 100 passes, and text that is not a
            // number fails.
            Assert.False(walidacja.PerformValidation(pole));
            Assert.Equal("Discount must be within the range (0, 100>.", bledy.GetError(pole));
            pole.Text = "100";
            Assert.True(walidacja.PerformValidation(pole));
            Assert.Equal("", bledy.GetError(pole));
            pole.Text = "sto";
            Assert.False(walidacja.PerformValidation(pole));

            // The same text box is reused, with each new source type and property replacing the
            // previous ones.
            walidacja.SourceTypeName = typeof(Kontakt).AssemblyQualifiedName;
            walidacja.SetSourcePropertyName(pole, "Pesel");
            pole.Text = "123";
            Assert.False(walidacja.PerformValidation(pole));
            // A personal number must be 11 digits or empty.
            Assert.Equal("Pesel musi składać się z 11-tu cyfr lub być pusty", bledy.GetError(pole));
            pole.Text = "";
            Assert.True(walidacja.PerformValidation(pole));

            walidacja.SourceTypeName = typeof(Uzytkownik).AssemblyQualifiedName;
            walidacja.SetSourcePropertyName(pole, "Login");
            // The text is still empty from the step above, and an empty login fails, as does one
            // of 51 characters.
            Assert.False(walidacja.PerformValidation(pole));
            pole.Text = new string('a', 51);
            Assert.False(walidacja.PerformValidation(pole));
            pole.Text = "jan";
            Assert.True(walidacja.PerformValidation(pole));

            walidacja.SourceTypeName = typeof(Surowiec).AssemblyQualifiedName;
            walidacja.SetSourcePropertyName(pole, "CenaNetto");
            pole.Text = "-1";
            // A negative net price fails, and 45 passes.
            Assert.False(walidacja.PerformValidation(pole));
            Assert.Equal("Price cannot be less than zero.", bledy.GetError(pole));
            pole.Text = "45";
            Assert.True(walidacja.PerformValidation(pole));

            walidacja.SourceTypeName = typeof(ElementSklepowy).AssemblyQualifiedName;
            walidacja.SetSourcePropertyName(pole, "CenaBrutto");
            pole.Text = "250";
            Assert.True(walidacja.PerformValidation(pole));
        }
    }
}
