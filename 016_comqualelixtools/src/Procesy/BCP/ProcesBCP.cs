/*
 * Runs the SQL Server bcp utility to copy one table between a server and a file. BCPParametry
 * holds the connection, table, file and direction, and none of these can be changed after
 * construction. Wykonaj quotes each value with Cytuj and builds an in or out command line. It then
 * finds bcp.exe through UstawSciezkeBcp, which stores the path in the static _Sciezka field.
 * Finally it starts the program through ProcessStarter, which blocks until bcp exits, and returns
 * that finished Process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace com.qualelix.tools.Procesy.BCP
{
    public class BCPParametry
    {
        private string _Serwer = "";
        private string _Uzytkownik = "";
        private string _Haslo = "";
        private enTryb _Tryb = enTryb.Out;
        private string _Plik = "";
        private string _Baza = "";
        private string _Schemat = "";
        private string _Tabela = "";

        public string Serwer
        {
            get { return _Serwer; }
        }

        public string Uzytkownik
        {
            get { return _Uzytkownik; }
        }

        public string Haslo
        {
            get { return _Haslo; }
        }

        public enTryb Tryb
        {
            get { return _Tryb; }
        }

        public string Plik
        {
            get { return _Plik; }
        }

        public string Baza
        {
            get { return _Baza; }
        }

        public string Schemat
        {
            get { return _Schemat; }
        }

        public string Tabela
        {
            get { return _Tabela; }
        }

        public BCPParametry(string _pfSerwer, string _pfUzytkownik, string _pfHaslo, string _pfPlik, enTryb _pfTryb,
                            string _pfBaza, string _pfSchemat, string _pfTabela)
        {
            _Serwer = _pfSerwer;
            _Uzytkownik = _pfUzytkownik;
            _Haslo = _pfHaslo;
            _Tryb = _pfTryb;
            _Plik = _pfPlik;
            _Baza = _pfBaza;
            _Schemat = _pfSchemat;
            _Tabela = _pfTabela;
        }

        /// <summary>
        /// Import and Eksport are aliases for In and Out, so both names produce the same command.
        /// </summary>
        public enum enTryb
        {
            In = 0,
            Out = 1,
            Import = In,
            Eksport = Out
        };
    }

    public class BCPWywolanie
    {
        /// <summary>
        /// This value is shared across all calls and is resolved again on each Wykonaj.
        /// </summary>
        protected static string _Sciezka = "";

        public static Process Wykonaj(BCPParametry _pfparam)
        {
            if (_pfparam == null) return null;

            string parametry;

            // Any value other than In, including an enum value cast from an unknown number, builds
            // an out command.
            if (_pfparam.Tryb == BCPParametry.enTryb.In)
                parametry = string.Format("{0}.{1}.{2} in {3} -q -C RAW -k -E -h \"TABLOCK\" -N -S {4} -U {5} -P {6}",
                                          Cytuj(_pfparam.Baza), Cytuj(_pfparam.Schemat), Cytuj(_pfparam.Tabela), Cytuj(_pfparam.Plik), Cytuj(_pfparam.Serwer),
                                          Cytuj(_pfparam.Uzytkownik), Cytuj(_pfparam.Haslo));
            else
                parametry = string.Format("{0}.{1}.{2} out {3} -q -C RAW -k -E -h \"TABLOCK\" -N -S {4} -U {5} -P {6}",
                                          Cytuj(_pfparam.Baza), Cytuj(_pfparam.Schemat), Cytuj(_pfparam.Tabela), Cytuj(_pfparam.Plik), Cytuj(_pfparam.Serwer),
                                          Cytuj(_pfparam.Uzytkownik), Cytuj(_pfparam.Haslo));
            // This runs after the arguments are built and throws if no bcp.exe is found, so
            // Wykonaj can throw instead of returning null.
            UstawSciezkeBcp();

            // Shell execute is on, so ProcessParameters ignores the redirect flags. The window is
            // hidden, and because WaitForExit is always true, Start returns only after bcp has
            // exited.
            ProcessStarter.ProcessParameters param = new ProcessStarter.ProcessParameters(_Sciezka, parametry, true, false, false, false,
                                          ProcessWindowStyle.Hidden);
            return ProcessStarter.Start(param);
        }

        /// <summary>
        /// Wraps a value in double quotes using the Windows command-line rules. Backslashes before
        /// a quote are doubled and the quote is escaped, and trailing backslashes are doubled so
        /// they do not escape the closing quote. For example, a\"b becomes "a\\\"b", C:\dir\
        /// becomes "C:\dir\\", and null becomes "".
        /// </summary>
        protected static string Cytuj(string _pfWartosc)
        {
            if (_pfWartosc == null) _pfWartosc = "";
            var wartosc = Regex.Replace(_pfWartosc, @"(\\*)""", @"$1$1\""");
            wartosc = Regex.Replace(wartosc, @"(\\+)$", @"$1$1");
            return "\"" + wartosc + "\"";
        }

        protected static void UstawSciezkeBcp()
        {
            // Candidates are checked in this order, and the first one that exists wins.
            string[] sciezki = {@"C:\Program Files\Microsoft SQL Server\90\Tools\Binn\bcp.exe",
                                         @"C:\Program Files\Microsoft SQL Server\100\Tools\Binn\bcp.exe",
                                         @"C:\Program Files\Microsoft SQL Server\110\Tools\Binn\bcp.exe",
                                          @"C:\Program Files\Microsoft SQL Server\120\Tools\Binn\bcp.exe",
                                         @"C:\Program Files (x86)\Microsoft SQL Server\90\Tools\Binn\bcp.exe",
                                         @"C:\Program Files (x86)\Microsoft SQL Server\100\Tools\Binn\bcp.exe",
                                          @"C:\Program Files (x86)\Microsoft SQL Server\110\Tools\Binn\bcp.exe",
                                         @"C:\Program Files (x86)\Microsoft SQL Server\120\Tools\Binn\bcp.exe",
                                         @"C:\Program Files\Microsoft SQL Server\Client SDK\ODBC\130\Tools\Binn\bcp.exe",
                                         @"c:\BCP\bcp.exe"};

            // The copy in the current working directory is tried last, after all the fixed
            // locations.
            string sciezkaProgramu = string.Format(@"{0}\bcp.exe", Environment.CurrentDirectory);

            List<string> sciezki1 = new List<string>();
            sciezki1.AddRange(sciezki);
            sciezki1.Add(sciezkaProgramu);

            FileInfo fInfo = null;
            foreach (string sciezka in sciezki1){
                fInfo = new FileInfo(sciezka);
                if (fInfo.Exists) break;
            }

            // fInfo cannot be null here, because the list always has at least the
            // current-directory entry, so it holds the last candidate checked.
            if (!fInfo.Exists)
                throw new Exception("File bcp.exe not found");

            _Sciezka = fInfo.FullName;
        }
    }
}
