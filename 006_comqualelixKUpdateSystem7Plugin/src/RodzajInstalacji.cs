/*
 * Defines enumerations for the installation mode, the database type and the kind of advanced
 * installation.
 */
namespace com.qualelix.KUpdate.System7Plugin
{
    public enum TrybInstalacjiTyp
    {
        TrybAutomatyczny = 0,
        TrybZaawansowany = 1
    }

    public enum TypBazyDanychEnum
    {
        ZK = 0,
        /// <summary>
        /// The codes are explicit and have gaps, so casting 1 to this enum yields an unnamed value.
        /// </summary>
        WA = 2,       
        CR = 8,
        BazaNieZainicjowana = -1
    }

    public enum RodzajInstalacjiZaawansowanej
    {
        NowaBazaWIstniejacejInstancji=0,
        NowaBazaWNowejInstancji=1,
        AktualizacjaIstniejacejBazy=2,
        IstniejacaBaza=3
    }
}
