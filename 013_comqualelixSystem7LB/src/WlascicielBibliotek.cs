namespace com.qualelix.System7.LB
{
    /// <summary>
    /// Właściciel bibliotek elementów (z twórcą bibliotek łączy go WlascicielBibliotek_2_TworcaBibliotek).
    /// </summary>
    public class WlascicielBibliotek : KontrahentAbst
    {
    }
}
