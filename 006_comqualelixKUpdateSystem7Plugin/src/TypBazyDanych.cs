using System;
using System.Data.SqlClient;
using com.qualelix.tools.MSSqlHelper;
using com.qualelix.tools.MSSqlHelper.Definicje;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Skrypty SQL zależne od typu bazy danych (ZK - zakład kompletacji, WA - wykonawca, CR - baza
    /// serwera CR), wykonywane przed i po imporcie danych z plików XLS.
    /// </summary>
    public class TypBazyDanych
    {
        /// <summary>
        /// Numer zakładu kompletacji KOM: kontakt tego zakładu dostaje nowy użytkownik bazy ZK, a jego
        /// szablon uprawnień - użytkownik bazy WA.
        /// </summary>
        public static string NumerZakladuKompletacjiKOM = "KOM";

        public static string DajTypBazyJakoString(TypBazyDanychEnum typBazy)
        {
            return typBazy.ToString();
        }

        /// <summary>
        /// Typ bazy o podanej wartości; inna wartość (w tym BazaNieZainicjowana) to ArgumentException.
        /// </summary>
        public static ITypBazyDanych DajTypBazyDanych(TypBazyDanychEnum typBazy)
        {
            switch (typBazy)
            {
                case TypBazyDanychEnum.ZK:
                    return new TypBazyDanychZNumerem(typBazy, "NumerZakladuKompletacji");
                case TypBazyDanychEnum.WA:
                case TypBazyDanychEnum.CR:
                    // Baza CR ma numer wykonawcy (0001).
                    return new TypBazyDanychZNumerem(typBazy, "NumerWykonawcy");
                default:
                    throw new ArgumentException("Niepoprawny typ bazy danych: " + typBazy, "typBazy");
            }
        }

        public void WykonajSkryptySQLPrzedImportemZXLS(KontekstBazy kbz, long uidKontaktu, TypBazyDanychEnum typBazy, string numerBazy, bool nowaBaza)
        {
            DajTypBazyDanych(typBazy).WykonajSkryptySQL(kbz, uidKontaktu, numerBazy, nowaBaza);
        }

        /// <summary>
        /// Po imporcie ponownie, bo tabela parametrów bazy mogła zostać wyczyszczona i wypełniona z
        /// pliku XLS.
        /// </summary>
        public void WykonajSkryptySQLPoImporcieZXLS(KontekstBazy kbz, long uidKontaktu, TypBazyDanychEnum typBazy, string numerBazy, bool nowaBaza)
        {
            DajTypBazyDanych(typBazy).WykonajSkryptySQL(kbz, uidKontaktu, numerBazy, nowaBaza);
        }

        /// <summary>
        /// Typ bazy rozpoznawany po numerze w tabeli ParametryBazy (System7.DajTypINumerBazy): nowa
        /// baza dostaje numer z licencji, istniejąca - tylko gdy go nie ma.
        /// </summary>
        private class TypBazyDanychZNumerem : ITypBazyDanych
        {
            private readonly TypBazyDanychEnum _Typ;
            private readonly string _Kolumna;

            public TypBazyDanychZNumerem(TypBazyDanychEnum typ, string kolumna)
            {
                _Typ = typ;
                _Kolumna = kolumna;
            }

            public TypBazyDanychEnum DajTypBazyDanych()
            {
                return _Typ;
            }

            public void WykonajSkryptySQL(KontekstBazy kbz, long uidKontaktu, string numerBazy, bool nowaBaza)
            {
                string polaczenie;
                if (!SerwerHelper.ZbudujConnectionString(kbz, out polaczenie))
                {
                    throw new InvalidOperationException("Cannot build connection string");
                }
                using (var scn = new SqlConnection(polaczenie))
                using (var cmd = new SqlCommand(String.Format("update dbo.ParametryBazy set {0} = @numer where @nowaBaza = 1 or {0} is null", _Kolumna), scn))
                {
                    cmd.Parameters.AddWithValue("@numer", (object)numerBazy ?? DBNull.Value);
                    cmd.Parameters.AddWithValue("@nowaBaza", nowaBaza);
                    scn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
