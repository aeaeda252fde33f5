using System;

namespace com.qualelix.System7.DostawcaDanychMail
{
    /// <summary>
    /// Przetwarza załącznik zamówienia (.zm) odebrany od nadawcy. Ustawia przerwij, gdy dalsze
    /// wiadomości mają nie być czytane, usun, gdy wiadomość ma zostać usunięta ze skrzynki,
    /// przetworzono i zaimportowano według wyniku.
    /// </summary>
    public delegate void PrzetwarzajZalacznikZamowienia(byte[] bajtyZalacznika, string nazwaPliku, string adresNadawcy, bool czyOstatnia, out bool przerwij, out bool usun, out bool przetworzono, out bool zaimportowano);

    /// <summary>
    /// Przetwarza załącznik potwierdzenia zamówienia (.zmx); wyniki jak przy zamówieniu.
    /// </summary>
    public delegate void PrzetwarzajZalacznikPotwierdzeniaZamowienia(byte[] bajtyZalacznika, string nazwaPliku, string adresNadawcy, bool czyOstatnia, out bool przerwij, out bool usun, out bool przetworzono);

    public delegate void WyswietlBladAutentykacji(Exception wyjatek);

    /// <summary>
    /// Zgłasza załącznik od nadawcy spoza listy Nadawcy konfiguracji.
    /// </summary>
    public delegate void DodajBladImportuOdNieutoryzowanegoNadawcy(string nazwaPliku, string adresNadawcy);

    /// <summary>
    /// Postęp czytania skrzynki w procentach.
    /// </summary>
    public delegate void PostepPrzetwarzania(int procent);
}
