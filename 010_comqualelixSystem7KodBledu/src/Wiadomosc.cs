namespace com.qualelix.System7.KodBledu
{
    /// <summary>
    /// Krótka i długa treść komunikatu przekazywana razem z kodem błędu.
    /// </summary>
    public class Wiadomosc
    {
        public Wiadomosc()
        {
        }

        public Wiadomosc(string krotka, string dluga)
        {
            Krotka = krotka;
            Dluga = dluga;
        }

        public string Krotka { get; set; }
        public string Dluga { get; set; }
    }
}
