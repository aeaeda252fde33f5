using com.qualelix.System7.D6.DS.Aktualizatory;

namespace com.qualelix.System7.D6.DS
{
    /// <summary>
    /// Gives the updater of a D6DS table by the table's name. Aktualizator asks with the names of
    /// its table list (upper case) and with the dictionary names the updaters list (lower case),
    /// so the name is matched whatever its case.
    /// </summary>
    public class FabrykaAktualizatorow
    {
        private static readonly FabrykaAktualizatorow _Instancja = new FabrykaAktualizatorow();

        public static FabrykaAktualizatorow Instancja
        {
            get { return _Instancja; }
        }

        private FabrykaAktualizatorow()
        { }

        /// <summary>
        /// A new updater on every call, so each one builds its own parameters and commands; null for
        /// a name that has no updater.
        /// </summary>
        public AktualizatorTabeliAbst GetAktualizator(string _pfNazwaTabeli)
        {
            if (_pfNazwaTabeli == null) { return null; }
            switch (_pfNazwaTabeli.ToUpperInvariant())
            {
                case "D6ED_FKWALUTA": return new D6ED_FKWaluta();
                case "D6ED_MGSTVAT": return new D6Ed_MgStVat();
                case "D6ED_LOGO": return new D6Ed_Logo();
                case "D6ED_MGCENNIKI": return new D6ED_MgCenniki();
                case "D6ED_MGJEDMIAR": return new D6ED_MgJedMiar();
                case "D6ED_MGGRUPY": return new D6ED_MgGrupy();
                case "D6ED_PZMAT": return new D6Ed_PzMat();
                case "D6ED_PZTYPY": return new D6Ed_PzTypy();
                case "D6ED_MGELEM": return new D6Ed_MgElem();
                case "D6ED_MGCENY": return new D6Ed_MgCeny();
                case "D6ED_MGGRTOW": return new D6Ed_MgGrTow();
                case "D6ED_MGMAGAZYNY": return new D6Ed_MgMagazyny();
                case "D6ED_MGSTANOWISKA": return new D6Ed_MgStanowiska();
                case "D6ED_PZBIBL": return new D6Ed_PzBibl();
                case "D6ED_PZBIBLELEM": return new D6Ed_PzBiblElem();
                case "D6ED_PZFRDEF": return new D6Ed_PzFrDef();
                case "D6ED_PZKONST": return new D6Ed_PzKonst();
                case "D6ED_PZMARG": return new D6Ed_PzMarg();
                case "D6ED_PZMOC": return new D6Ed_PzMoc();
                case "D6ED_PZRECEP": return new D6Ed_PzRecep();
                case "D6ED_SPUSLUGI": return new D6Ed_SpUslugi();
                case "D6ED_PZTYPYDEF": return new D6Ed_PzTypyDef();
                case "D6ED_SPUSLUGICENNIKI": return new D6Ed_SpUslugiCenniki();
                case "D6ED_CONFIG": return new D6ED_Config();
                case "D6ED_REFCONFIG": return new D6ED_RefConfig();
                case "D6ED_PZZACH": return new D6Ed_PzZach();
                case "D6ED_SPUSLUGICENNIK": return new D6Ed_SpUslugiCennik();
                case "D6ED_ZMFORMATKI": return new D6ED_ZmFormatki();
                case "D6ED_CIAGIWYMIAROWE": return new D6Ed_CiagiWymiarowe();
                default: return null;
            }
        }
    }
}
