namespace com.qualelix.System7.IntegratorSystemu
{
    /// <summary>
    /// Wspólne stałe programów, które łączą się z bazą System7: login aplikacji System7App (ten,
    /// który S7DBBHelper.LoginSystem7App zakłada na serwerze, z tym samym hasłem) i nazwa pliku
    /// snapshotu bazy w katalogu Snapshot; katalog DB produktu i katalog Snapshot w nim (tak jak je
    /// układa ExcelGenerator).
    /// </summary>
    public static class IntegratorSystemu
    {
        public const string DB_UserID = "System7App";
        public const string DB_Password = "<PASSWORD>";
        public const string NazwaPlikuSnapshot = "System7.sn2";
        public const string KatalogSnapshot = "Snapshot";
        public const string KatalogDBWProdukcie = "DB";
    }
}
