/*
 * Holds translatable interface texts as static KString fields set from Polish literals, in a class
 * marked with the TekstyDoTlumaczenia attribute.
 */
using com.qualelix.System7.IntegratorUslug.Funkcje;
namespace com.qualelix.System7.IntegratorUslug
{
  [TekstyDoTlumaczenia()]
  public class Teksty
  {
    /// <summary>
    /// Each string literal is converted implicitly to KString when the field is initialized.
    /// </summary>
    public static KString OK                          = "OK";
    public static KString Anuluj                      = "Anuluj";
    public static KString Wstecz                      = "Wstecz";
    public static KString Dalej                       = "Dalej";
    public static KString Zatwierdz                   = "Zatwierdź";

    public static KString Uwaga                                 = "Uwaga";
    public static KString NieMoznaZapisacObiektu                = "Nie mozna zapisać obiektu";
    public static KString NieWprowadzonoWymaganychInformacji    = "Nie wprowadzono wymaganych informacji";
    public static KString CzyZapisacDane                        = "Czy zapisać wprowadzone dane?";
  }
}
