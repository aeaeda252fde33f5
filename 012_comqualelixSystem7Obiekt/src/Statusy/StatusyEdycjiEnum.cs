namespace com.qualelix.System7.Obiekt.Statusy
{
    /// <summary>
    ///     <para>
    ///         Typy statusów Edycji - jest nieedytowalny
    ///     </para>
    /// </summary>
    public enum StatusyEdycjiEnum : byte
    {
        /// <summary>
        /// Zero is the default, so a new object counts as not deleted.
        /// </summary>
        enSENieUsuniety = 0,
        enSEUsuniety = 1,
        _nieokreslony = 2
    }
}
