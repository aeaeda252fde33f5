namespace com.qualelix.System7.LB
{
    // Wyliczenia biblioteki LB. Nazwy członków są zapisywane w XML i w bazie, więc ich zmiana psuje
    // istniejące dane; wartości liczbowe zapisywane przez rzutowanie na int są podane jawnie.

    /// <summary>
    /// Typ produkcyjny elementu w System-7.
    /// </summary>
    public enum TypProdukcyjnyWSystem7
    {
        Brak,
        FormatkaPlyty,
        FormatkaSzkla,
        FormatkaWarstwowa,
        SkrzydloDrzwi
    }

    /// <summary>
    /// Typ operacji produkcyjnej.
    /// </summary>
    public enum TypOperacjiEnum
    {
        BRAK,
        KOMPLETACJAZAMOWIENIA,
        OPTYMALIZACJAROZKROJU,
        OPTYMALIZACJAZEWNETRZNA
    }

    /// <summary>
    /// Typ kształtu formatki (zapisywany w XML jako liczba).
    /// </summary>
    public enum TypKsztaltu
    {
        Prostokat = 0,
        Katalogowy = 1,
        Uzytkownika = 2
    }

    /// <summary>
    /// Oklejenie formatki (zapisywane w XML jako liczba).
    /// </summary>
    public enum TypOklejeniaFormatki
    {
        Brak = 0,
        Calosc = 1,
        Czesc = 2
    }

    /// <summary>
    /// Stan realizacji zamówienia.
    /// </summary>
    public enum StanRealizacji
    {
        ProjektUmowy,
        ProjektZamowienia,
        SkierowaneDoProdukcji,
        GotoweDoOdbioru
    }

    /// <summary>
    /// Typ zamówienia tworzonego w System-7.
    /// </summary>
    public enum TypZamowienia
    {
        Projekt
    }

    public enum StanDystrybucjiEnum
    {
        Nowy
    }

    public enum StanEdycjiEnum
    {
        Otwarty,
        Opublished
    }

    public enum StatusTypuProduktu
    {
        DOSTEPNE_W_GUI
    }

    /// <summary>
    /// Kto wykonuje zamówienie: AD, projektant lub zakład kompletacji.
    /// </summary>
    public enum TypWykonawcy
    {
        AD,
        Projektant,
        ZK
    }

    public enum TypStawkiVat
    {
        Podstawowa,
        Obnizona
    }

    public enum TypOpisuDoFaktury
    {
        Opis1,
        Opis2,
        Opis3,
        Opis4
    }

    public enum TypKontaktuFakturowanego
    {
        Klient,
        Wykonawca
    }

    public enum TypKsiazkiAdresowejEnum
    {
        Osoba
    }

    public enum SystemMagazynowoHandlowyEnum
    {
        AX
    }

    public enum TypPrefixu
    {
        S7
    }

    public enum TypZamowieniaWProdukcji
    {
        ZABUDOWA_BEZ_MONTAZU
    }

    /// <summary>
    /// Sposób płatności zamówienia (zapisywany w XML jako liczba).
    /// </summary>
    public enum SposobPlatnosciEnum
    {
    }

    public enum EnumSposobWyliczaniaWartosciFaktury
    {
    }

    public enum OdbicieLustrzaneWarstwyDXFEnum
    {
    }

    public enum OptymalizatorZewnetrznyEnum
    {
    }

    public enum WarunekTransformacjiCNCEnum
    {
    }

    public enum WycofanieElementow
    {
    }

    public enum RodzajZuzycia
    {
    }

    public enum StanRealizacjiOperacji
    {
    }

    public enum StatusUmowyEnum
    {
    }

    public enum StatusZamowieniaWProdukcji
    {
    }

    public enum StatusyPrzesuniecia
    {
    }

    public enum TrybAdresowaniaTeksturyEnum
    {
    }

    public enum TypBleduEnum
    {
    }

    public enum TypKontrahentaD6
    {
    }

    public enum TypLokalizacjiProdukcyjnej
    {
    }

    public enum TypOptymalizacji
    {
    }

    public enum TypUmowyEnum
    {
    }

    public enum TypUslugi
    {
    }

    public enum CelFormatki
    {
    }

    /// <summary>
    /// Nazwy uprawnień; ToString() członka jest nazwą uprawnienia w funkcji wizualnej.
    /// </summary>
    public enum TypyNazwUprawnienia
    {
    }
}
