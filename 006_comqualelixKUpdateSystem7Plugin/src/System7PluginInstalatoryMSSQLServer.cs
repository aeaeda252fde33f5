/*
 * Downloads, unpacks, configures, runs and removes SQL Server Express installers. The abstract
 * base holds the shared flow. PobierzInstalator fetches the installer by FTP into a
 * version-specific folder under the installation directory when it is not already there. Instaluj
 * runs it, and OdinstalujSQLSerwer runs it with uninstall arguments. Subclasses supply the file
 * and folder names, the answer-file contents and the command-line arguments. The 2014 variant must
 * unpack the downloaded exe with RozpakujInstalator before Instaluj, which then starts the
 * extracted SETUP.EXE. The 2008 variant runs the downloaded exe directly. Every process launch
 * blocks until that process exits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using com.qualelix.System7.IntegratorUslug;
using com.qualelix.System7.IntegratorUslug.Funkcje;
using Funkcje = com.qualelix.System7.IntegratorUslug.Funkcje;
using com.qualelix.KUpdate.PasekPostepuSVN;
using Instalator;
using System.Diagnostics;
using com.qualelix.System7.IntegratorSystemu;

namespace com.qualelix.KUpdate.System7Plugin
{
    /// <summary>
    /// Bazowa klasa abstrakcyjna instalatorów serwera SQL.
    /// </summary>
    public  abstract class InstalatorSQLSerwera
    {
        /// <summary>
        /// Nazwa pliku odpowiedzi, nie zmieniać
        /// na "Setup.ini" lub "Settings.ini",
        /// ponieważ to powoduej błąd instalacji.
        /// </summary>
        protected string PlikOdpowiedzi = "System7.ini";

        public abstract void RozpakujInstalator(string katalogInstalacji);
        public abstract void TworzPlikOdpowiedzi(string katalogInstalacji, string hasloSa, string instancjaSerwera);
        public abstract int DajNumerWersjiSerweraSQL();
       
        protected abstract string DajNazwePlikuInstalatoraSQL();
        protected abstract string DajNazweFolderuInstalatoraSQL();
        protected abstract string DajParametryDlaInstalacjiAutomatycznej(string katalogInstalacji, string hasloSa);
        protected abstract string DajParametryDlaDeinstalacji(string nazwaInstancji);
        
        /// <summary>
        /// Reads its inputs from the progress form's data dictionary, which must be a
        /// Dictionary&lt;string, object&gt; holding these string entries, otherwise a cast or key
        /// lookup throws. The download runs between the status message and the done marker.
        /// </summary>
        public void PrzygotujInstalatorSQLSerweraWWatku(PasekPostepuForm ppf)
        {
            string katalogInstalacji = (string)((Dictionary<string, object>)ppf.SlownikDanych)["katalogInstalacji"];
            string zalogowanyUzytkownik = (string)((Dictionary<string, object>)ppf.SlownikDanych)["zalogowanyUzytkownik"];
            string hasloZalogowanegoUzytkownika = (string)((Dictionary<string, object>)ppf.SlownikDanych)["hasloZalogowanegoUzytkownika"];
            string kodSerweraCR = (string)((Dictionary<string, object>)ppf.SlownikDanych)["kodSerweraCR"];
            
            ppf.WyswietlKomunikat(Funkcje.Tlumacz.DajTekst(Teksty.S7_PobieranieIRozpakowywanieInstalatoraSerweraSQL));
            PobierzInstalator(katalogInstalacji, zalogowanyUzytkownik, hasloZalogowanegoUzytkownika);
            ppf.WyswietlKomunikatWykonano();
        }

        /// <summary>
        /// Sprawdza czy pliki instalatora SQLSerwera zostały wcześniej pobrane.
        /// Jest to metoda synchroniczna.
        /// </summary>
        public void PobierzInstalator(string katalogInstalacji, string zalogowanyUzytkownik, string hasloZalogowanegoUzytkownika)
        {
            // The file path is installation directory, then version folder, then installer file
            // name. The folder path is the same without the file name and is created when missing.
            string nazwaPlikuInstalatoraSQL = DajNazwePlikuInstalatoraSQL();
            string sciezkaPliku = Path.Combine(katalogInstalacji, DajNazweFolderuInstalatoraSQL(), nazwaPlikuInstalatoraSQL);
            string sciezkaFolderu = Path.Combine(katalogInstalacji, DajNazweFolderuInstalatoraSQL());
            // An existing file is reused as-is, so the download only happens the first time.
            if (!File.Exists(sciezkaPliku))
            {
                if (!Directory.Exists(sciezkaFolderu))
                    Directory.CreateDirectory(sciezkaFolderu);

                // Downloads with the FTP address and credentials taken from static System7
                // members. Any failure is logged and rethrown unchanged, so the caller still gets
                // the original exception.
                using (WebClient webClient = new WebClient())
                {
                    String pelnyAdresFTP = System7.AdresSerweraFTP + "/" + nazwaPlikuInstalatoraSQL;
                    webClient.Credentials = new NetworkCredential(System7.LoginFTP, System7.HasloFTP);
                    try
                    {
                        webClient.DownloadFile(pelnyAdresFTP, sciezkaPliku);
                    }
                    catch (Exception ex)
                    {
                        SQLSerwer._Logger.Error(ex.ToString());
                        throw;
                    }
                }
            }
        }


        /// <summary>
        /// Default install runs the downloaded exe itself. In interactive mode the argument string
        /// stays empty, so the installer shows its own UI.
        /// </summary>
        public virtual void Instaluj(string katalogInstalacji, TrybInstalacjiTyp trybInstalacji, string hasloSa)
        {
            String nazwaPlikuInstalatoraSQL = Path.Combine(katalogInstalacji, DajNazweFolderuInstalatoraSQL(), DajNazwePlikuInstalatoraSQL());
            String parametry = "";

            //  Uruchamianie instalacji w trybie cichej instalacji:
            if (trybInstalacji == TrybInstalacjiTyp.TrybAutomatyczny)
            {
                parametry = DajParametryDlaInstalacjiAutomatycznej(katalogInstalacji, hasloSa);
            }
            //  else - Interaktywne uruchamianie instalatora SQLa DefaultInstallPath - Nowa instancja: 
            UruchomProcesZParametrami(nazwaPlikuInstalatoraSQL, parametry);

        }

        /// <summary>
        /// Checks that the file exists first and throws a translated message with {file} replaced
        /// by the path. WaitForExit blocks the calling thread until the installer ends. DoEvents
        /// then lets the UI process messages queued during that wait.
        /// </summary>
        protected void UruchomProcesZParametrami(String sciezkaDoPliku, String parametry)
        {
            Process p = new Process();
            p.StartInfo.FileName = sciezkaDoPliku;
            p.StartInfo.Arguments = parametry;  
          
            FileInfo fi = new FileInfo(p.StartInfo.FileName);
            if (!fi.Exists)
                throw new Exception(Funkcje.Tlumacz.DajTekst(Teksty.NieMoznaOdnalezcPliku).Replace("{file}", p.StartInfo.FileName));
            p.Start();
            p.WaitForExit();
            Application.DoEvents();
        }


        /// <summary>
        /// Odinstalowuje instancję serwera SQL instalatorem tej wersji.
        /// </summary>
        public void OdinstalujSQLSerwer(string folderAplikacji, string nazwaInstancji)
        {
            // Expects a name of the form "SERVER\INSTANCE" and keeps the part after the first
            // backslash; for example, "PC01\SQLEXPRESS" gives "SQLEXPRESS". A name without a
            // backslash throws IndexOutOfRangeException.
            nazwaInstancji = nazwaInstancji.Split('\\')[1];
            Process p = new Process();
            // Both versions uninstall through the downloaded installer file, started from its own
            // folder with a relative file name. The existence check combines the folder and file
            // name to get the full path.
            p.StartInfo.WorkingDirectory = Path.Combine(folderAplikacji, DajNazweFolderuInstalatoraSQL());
            p.StartInfo.FileName = DajNazwePlikuInstalatoraSQL();
            p.StartInfo.Arguments = DajParametryDlaDeinstalacji(nazwaInstancji);

            FileInfo fi = new FileInfo(Path.Combine(p.StartInfo.WorkingDirectory, p.StartInfo.FileName));
            if (!fi.Exists)
                throw new Exception(Funkcje.Tlumacz.DajTekst(Teksty.NieMoznaOdnalezcPliku).Replace("{file}", Path.Combine(p.StartInfo.WorkingDirectory, p.StartInfo.FileName)));

            p.Start();
            p.WaitForExit();
        }

    }


    /// <summary>
    /// Installer for SQL Server 2014. The downloaded exe is only an archive, so RozpakujInstalator
    /// extracts it to an Installer subfolder and Instaluj runs SETUP.EXE from there.
    /// </summary>
    public  class InstalatorSQLSerwera2014 : InstalatorSQLSerwera
    {

        /// <summary>
        /// Creates the directory if needed and overwrites any earlier answer file. The sa password
        /// is not written here but passed on the command line by
        /// DajParametryDlaInstalacjiAutomatycznej.
        /// </summary>
        public override void TworzPlikOdpowiedzi(string katalogInstalacji, string hasloSa, string instancjaSerwera)
        {
            if (!Directory.Exists(katalogInstalacji))
                Directory.CreateDirectory(katalogInstalacji);
            string sciezkaDostepuDoPlikuOdpowiedzi = Path.Combine(katalogInstalacji, PlikOdpowiedzi);
            using (StreamWriter sw = new StreamWriter(sciezkaDostepuDoPlikuOdpowiedzi))
            {
                sw.WriteLine(";SQL Server 2014 Configuration File");
                sw.WriteLine("[OPTIONS]");
                sw.WriteLine("ACTION=\"Install\"");
                sw.WriteLine("ENU=\"True\"");
                sw.WriteLine("FEATURES=SQLENGINE");
                sw.WriteLine(String.Format("INSTANCENAME=\"{0}\"", instancjaSerwera));
                sw.WriteLine("SECURITYMODE=SQL");
                sw.WriteLine("SQLSVCACCOUNT=\"NT AUTHORITY\\SYSTEM\"");
                sw.WriteLine("SQLSYSADMINACCOUNTS=\"BUILTIN\\ADMINISTRATORS\"");
                sw.WriteLine("TCPENABLED=\"1\"");
                sw.WriteLine("NPENABLED=\"1\"");
                sw.WriteLine("QUIETSIMPLE=\"True\"");
                sw.WriteLine("IAcceptSQLServerLicenseTerms=\"True\"");
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                // The case-insensitive collation line is added only when the current culture's
                // LCID equals one of these two values. Otherwise the installer's default collation
                // applies.
                if ((ci.LCID == 0x040E) || (ci.LCID == 0x1040E)) // LCID == 1038
                {
                    sw.WriteLine("SQLCOLLATION=\"Latin1_General_CI_AS\""); // ignorowanie wielkości liter "case-insensitive"
                }
            }
        }
        public override int DajNumerWersjiSerweraSQL()
        {
            // Returns the major version number of this server release.
            return 12;
        }

        protected override string DajNazwePlikuInstalatoraSQL()
        {
           
            // Picks the x86 or x64 package from the operating system's bitness, not from the
            // bitness of the running process.
            if (!Environment.Is64BitOperatingSystem)
                return "SQLEXPR_x86_ENU_2014.exe";
            else
                return "SQLEXPR_x64_ENU_2014.exe";
        }

        protected override string DajNazweFolderuInstalatoraSQL()
        {
            return "SQLServer2014";
        }

        protected override string DajParametryDlaInstalacjiAutomatycznej(string katalogInstalacji, string hasloSa)
        {
            // Points setup at the answer file and adds the password. For example, "C:\Inst" and
            // "abc" give /ConfigurationFile="C:\Inst\System7.ini" /SAPWD="abc".
            string parametry =
            String.Format(
                    "/ConfigurationFile=\"{0}\" /SAPWD=\"{1}\"",
                Path.Combine(katalogInstalacji, PlikOdpowiedzi),
                hasloSa);

            return parametry;
        }

        /// <summary>
        /// Uninstall arguments name only the bare instance, which OdinstalujSQLSerwer has already
        /// split out.
        /// </summary>
        protected override string DajParametryDlaDeinstalacji(string nazwaInstancji)
        {
            string parametry =
            String.Format(
                " /Action=Uninstall /INSTANCENAME={0} /FEATURES=SQL", nazwaInstancji);
            return parametry;
        }

        /// <summary>
        /// Extracts only when SETUP.EXE is missing. The downloaded exe is run with /u and /x:
        /// naming the Installer folder as the target, and the call waits until extraction finishes.
        /// </summary>
        public override void RozpakujInstalator(string katalogInstalacji)
        {
            String werProcesExeSQL = DajSciezkeDoPlikuSetupExeRozpakowanegoInstalatora(katalogInstalacji);
            if (!File.Exists(werProcesExeSQL))
            {
                String sciezkaInstalatora = Path.Combine(katalogInstalacji, DajNazweFolderuInstalatoraSQL(), DajNazwePlikuInstalatoraSQL());
                String downloadPath = Path.Combine(katalogInstalacji, DajNazweFolderuInstalatoraSQL(), "Installer").ToString();
                String argumenty = String.Format(@"/u /x:""{0}""", downloadPath);
                UruchomProcesZParametrami(sciezkaInstalatora, argumenty);
            }
        }

        /// <summary>
        /// Unlike the base version, this starts the extracted SETUP.EXE. If RozpakujInstalator has
        /// not run, the missing file makes UruchomProcesZParametrami throw.
        /// </summary>
        public override void Instaluj(string katalogInstalacji, TrybInstalacjiTyp trybInstalacji, string hasloSa)
        {
            String werProcesExeSQL = DajSciezkeDoPlikuSetupExeRozpakowanegoInstalatora(katalogInstalacji);
            String parametry = "";

            //  Uruchamianie instalacji w trybie cichej instalacji:
            if (trybInstalacji == TrybInstalacjiTyp.TrybAutomatyczny)
            {
                parametry = DajParametryDlaInstalacjiAutomatycznej(katalogInstalacji, hasloSa);
            }
            
            UruchomProcesZParametrami(werProcesExeSQL, parametry);
        }

        /// <summary>
        /// The extracted setup path is version folder, then Installer, then SETUP.EXE under the
        /// installation directory. RozpakujInstalator and Instaluj both use it.
        /// </summary>
        private string DajSciezkeDoPlikuSetupExeRozpakowanegoInstalatora(string katalogInstalacji)
        {
            String werProcesExeSQL = Path.Combine(katalogInstalacji, DajNazweFolderuInstalatoraSQL(), "Installer", "SETUP.EXE");
            return werProcesExeSQL;
        }       
    }

    /// <summary>
    /// Installer for SQL Server 2008. There is no unpack step, so the base Instaluj runs the
    /// downloaded exe directly.
    /// </summary>
    public  class InstalatorSQLSerwera2008 : InstalatorSQLSerwera
    {
       
        /// <summary>
        /// Unlike the 2014 file, this one carries the sa password as SAPWD and writes values
        /// without quotes. The directory is created if needed and an existing file is overwritten.
        /// </summary>
        public override void TworzPlikOdpowiedzi(string katalogInstalacji, string hasloSa, string instancjaSerwera)
        {
            if (!Directory.Exists(katalogInstalacji))
                Directory.CreateDirectory(katalogInstalacji);
            string sciezkaDostepuDoPlikuOdpowiedzi = Path.Combine(katalogInstalacji, PlikOdpowiedzi);
            using (StreamWriter sw = new StreamWriter(sciezkaDostepuDoPlikuOdpowiedzi))
            {
                sw.WriteLine("[SQLSERVER2008]");
                sw.WriteLine("ACTION=Install");
                sw.WriteLine("BROWSERSVCSTARTUPTYPE=Automatic");
                sw.WriteLine("SQLSVCSTARTUPTYPE=Automatic");
                sw.WriteLine("FEATURES=SQL,Tools");
                sw.WriteLine(String.Format("INSTANCENAME={0}", instancjaSerwera));
                sw.WriteLine("SECURITYMODE=SQL");
                sw.WriteLine("SQLSVCACCOUNT=\"NT AUTHORITY\\Network Service\"");
                sw.WriteLine("SAPWD=" + hasloSa);
                sw.WriteLine("SQLSYSADMINACCOUNTS=\"BUILTIN\\ADMINISTRATORS\"");
                sw.WriteLine("AGTSVCACCOUNT=\"NT AUTHORITY\\Network\"");
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                if ((ci.LCID == 0x040E) || (ci.LCID == 0x1040E)) // LCID == 1038
                {
                    sw.WriteLine("SQLCOLLATION=\"Latin1_General_CI_AS\""); // ignorowanie wielkości liter "case-insensitive"
                }
            }
        }
        public override int DajNumerWersjiSerweraSQL()
        {
            // Returns the major version number of this server release.
            return 10;
        }

        protected override string DajNazwePlikuInstalatoraSQL()
        {
            if (!Environment.Is64BitOperatingSystem)
                return "SQLEXPR_x86_ENU.exe";
            else
                return "SQLEXPR_x64_ENU.exe";
        }

        protected override string DajNazweFolderuInstalatoraSQL()
        {
           return "InstalatorSQLServer2008";
        }

        /// <summary>
        /// Builds the answer-file path with an explicit backslash rather than Path.Combine. The
        /// quiet-mode and license switches go on the command line, and the password comes from the
        /// answer file.
        /// </summary>
        protected override string DajParametryDlaInstalacjiAutomatycznej(String katalogInstalacji, string hasloSa )
        {
            String parametry =
                String.Format(
                "/ConfigurationFile=\"{0}\\{1}\" /QS /IACCEPTSQLSERVERLICENSETERMS",
                katalogInstalacji, PlikOdpowiedzi);
            return parametry;
        }

        protected override string DajParametryDlaDeinstalacji(String nazwaInstancji)
        {
            string parametry =
            String.Format(
                " /Action=Uninstall /INSTANCENAME={0} /FEATURES=SQL", nazwaInstancji);
            return parametry;
        }

        /// <summary>
        /// Nothing to extract, so the 2008 flow skips straight to installing.
        /// </summary>
        public override void RozpakujInstalator(string katalogInstalacji)
        {
           //  W wersji 2008 instalatora nie rozpakowujemy.
        }

    }

}//  NAMESPACE
