namespace com.qualelix.System7.Obiekt.Statusy
{
    /// <summary>
    ///     <para>
    ///         Typ opisujący rodzaj zamówienia, czy to zamówienia czy oferta
    ///     </para>
    /// </summary>
    public enum StatusyWykonaniaEnum : int
    {
        /// <summary>
        /// Zero is the default, so an unset value means an order. Offers are 3 and 4.
        /// </summary>
        enSWZamowienie = 0,
        enSWWykonany = 1,
        enSWAnulowany = 2,
        enSWOferta = 3,
        enSWOfertaOdlozona = 4,
        Nieokreslony = 5,
        Oczekiwanie = 6
    }
}
