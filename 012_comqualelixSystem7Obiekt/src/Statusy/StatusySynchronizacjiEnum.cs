namespace com.qualelix.System7.Obiekt.Statusy
{
    /// <summary>
    ///         <para>
    ///             synchonizacja -> powiadomić, odebrany, wysłany 
    ///         </para>
    /// </summary>
    public enum StatusySynchronizacjiEnum : byte
    {
        /// <summary>
        /// The values are not in declaration order. Zero is to-send, and new objects start at
        /// enSSPusty (3).
        /// </summary>
        enSSDoWyslania = 0,
        enSSDoPowiadomienia = 2,
        enSSZmodyfikowany = 1,
        enSSPusty = 3
    }
}
