namespace com.qualelix.Api.DTO
{
    /// <summary>
    /// Outcome of an API call, set by the server or by KlientApi.
    /// </summary>
    public enum StatusOperacji
    {
        OK,
        PustaOdpowiedz,
        GotowyDoUzycia,
        BladDanychWejsciowych,
        BladWewnetrznyKlienta,
        BladSieciowy,
        BladAutentykacji,
        BladSerwera
    }

    /// <summary>
    /// Access to a product's SVN repository; the number goes into the request URL and the name
    /// into the phrase of ZaszyfrowaneDaneAutentykacyjneSvnDto.
    /// </summary>
    public enum RodzajDostepu
    {
        OdczytZapis
    }

    /// <summary>
    /// The names make the licence code "/{TypProduktu}/{WersjaProduktu}" that Instalator.Licencja
    /// reads; the numbers follow TypProduktuEnum (System7, EdytorBazyDanychD6, D69, PrzygotujInstalacje).
    /// </summary>
    public enum TypProduktu
    {
        S7 = 0,
        ED7 = 1,
        D69 = 2,
        PI = 3
    }

    public enum WersjaProduktu
    {
        PRD,
        TST,
        DEV
    }

    /// <summary>
    /// Range of translated texts asked for; no member is named by the code yet.
    /// </summary>
    public enum ZakresTekstowTlumaczonych
    {
    }

    /// <summary>
    /// Image type of a texture; no member is named by the code yet.
    /// </summary>
    public enum TypObrazka
    {
    }
}
