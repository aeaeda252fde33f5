namespace com.qualelix.System7.Obiekt.Statusy
{
    /// <summary>
    ///     <para>
    ///         Lokalizacja, wysłany, odebrany, nowy
    ///     </para>
    /// </summary>
    public enum StatusyLokalizacjiEnum : byte
    {
        /// <summary>
        /// Zero is the default, so an unset location status reads as new.
        /// </summary>
        enSLNowe = 0,
        enSLWyslane = 1,
        enSLOdebrane = 2
    }
}
