using System;

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

using com.qualelix.tools.Komunikaty;
using com.qualelix.tools.MSSqlHelper.Definicje;

namespace com.qualelix.tools.MSSqlHelper
{
    public static class BackupHelper
    {
        /// <summary>
        /// Odtwarza backup bazy z podanymi parametrami
        /// </summary>
        /// <param name="pf_pp">Parametery połączenia z serwerem</param>
        /// <param name="pf_katalog">Katalog, w którym znajduje sie backup</param>
        /// <param name="pf_plik">Nazwa pliku z backupem</param>
        /// <param name="pf_baza">Baza docelowa</param>
        /// <param name="pf_progress">CallBack informujcy o postepach</param>
        /// <param name="pf_complete">CallBack informujcy o zakończeniu</param>
        /// <param name="pf_info">CallBack z informacjami serwera</param>
        /// <returns>true jesli udało sie rozpocząć odtwarzanie backupu bazy. False jesli wystapi bład</returns>
        public static bool OdtworzBackupBazy(ParametryPolaczenia pf_pp,
                                             string pf_katalog,
                                             string pf_plik,
                                             string pf_baza,
                                             PercentCompleteEventHandler pf_progress,
                                             ServerMessageEventHandler pf_complete,
                                             ServerMessageEventHandler pf_info)
        {
            try
            {
                if (pf_pp == null || pf_katalog == null || pf_plik == null || pf_baza == null)
                {
                    Komunikaty.DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }

                // An empty file name falls back to the database name, e.g. "Sales" gives
                // "Sales.bak"; an empty directory leaves a bare file name that the server resolves
                // against its own default backup path.
                string ls_nazwa_pliku_backupu = pf_plik.Length > 0 ? pf_plik : string.Format("{0}.bak", pf_baza);
                // A trailing backslash is added only when missing, so "D:\Kopie" and "D:\Kopie\"
                // both give "D:\Kopie\Sales.bak".
                string ls_katalog_backupu = pf_katalog.Length > 0 ? (pf_katalog.EndsWith("\\") ? pf_katalog : string.Format("{0}\\", pf_katalog)) : "";
                string ls_pelny_plik_backupu = string.Format("{0}{1}", ls_katalog_backupu, ls_nazwa_pliku_backupu);

                Restore restore = new Restore();
                KontekstSerwera SK = null;
                // The return value is ignored; failure shows up only as SK staying null.
                SerwerHelper.UtworzKontekstSerwera(pf_pp, out SK);


                // When no server context is created nothing is restored and false is returned.
                if (SK == null)
                {
                    return false;
                }
                else
                {
                    restore.Database = pf_baza;
                    restore.Devices.AddDevice(ls_pelny_plik_backupu, DeviceType.File);
                    // Progress is reported every 2 percent, so the progress callback fires about
                    // 50 times per restore.
                    restore.PercentCompleteNotification = 2;
                    // The target database is overwritten even if it exists and was created from a
                    // different backup.
                    restore.ReplaceDatabase = true;

                    // Handlers are attached before the asynchronous start so no early event is
                    // missed; a null handler adds nothing.
                    restore.Information += pf_info;
                    restore.Complete += pf_complete;
                    restore.PercentComplete += pf_progress;

                    // Starts the restore and returns at once; true here means only that it
                    // started, and the result arrives through the Complete and Information
                    // callbacks.
                    restore.SqlRestoreAsync(SK.Serwer);

                }
            }
            catch (Exception e)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(e);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Wykonuje pełny backup wybranej bazy do katalogu podanego jako parametr
        /// </summary>
        /// <param name="_pfPP">Parametery połączenia</param>
        /// <param name="_pfKatalog">Katalog docelowy do backupu bazy</param>
        /// <param name="_pfRetain">Ilość dni, przez które backup powinien byc zachowany</param>
        /// <param name="_pfBaza">Baza na ktorej ma byc wykonany backup</param>
        /// <param name="_pfProgress">callback informujący o postepie wykonywania backupu</param>
        /// <param name="_pfBackupComplete">callback informujący o zakończeniu backupu</param>
        /// <param name="_pfBackupInfo">callback z informacjami serwera</param>
        /// <returns>true jesli udało sie rozpocząć backup bazy. False jesli wystapi bład</returns>
        public static bool WykonajBackupBazy(ParametryPolaczenia _pfPP,
                                             string _pfKatalog,
                                             int _pfRetain,
                                             string _pfBaza,
                                             PercentCompleteEventHandler _pfProgress,
                                             ServerMessageEventHandler _pfBackupComplete,
                                             ServerMessageEventHandler _pfBackupInfo)
        {
            // Delegates with an empty file name, which selects the default "<database>.bak".
            return WykonajBackupBazy(_pfPP,
                                     _pfKatalog,
                                     _pfRetain,
                                     _pfBaza,
                                     _pfProgress,
                                     _pfBackupComplete,
                                     _pfBackupInfo,
                                     "");
        }

        /// <summary>
        /// Wykonuje pełny backup wybranej bazy do katalogu podanego jako parametr
        /// </summary>
        /// <param name="_pfPP">Parametery połączenia</param>
        /// <param name="_pfKatalog">Katalog docelowy do backupu bazy</param>
        /// <param name="_pfRetain">Ilość dni, przez które backup powinien byc zachowany</param>
        /// <param name="_pfBaza">Baza na ktorej ma byc wykonany backup</param>
        /// <param name="_pfProgress">callback informujący o postepie wykonywania backupu</param>
        /// <param name="_pfBackupComplete">callback informujący o zakończeniu backupu</param>
        /// <param name="_pfBackupInfo">callback z informacjami serwera</param>
        /// <param name="pf_backup_name">nazwa pliku backupu; pusta oznacza nazwę bazy z rozszerzeniem .bak</param>
        /// <returns>true jesli udało sie rozpocząć backup bazy. False jesli wystapi bład</returns>
        public static bool WykonajBackupBazy(ParametryPolaczenia _pfPP,
                                             string _pfKatalog,
                                             int _pfRetain,
                                             string _pfBaza,
                                             PercentCompleteEventHandler _pfProgress,
                                             ServerMessageEventHandler _pfBackupComplete,
                                             ServerMessageEventHandler _pfBackupInfo,
                                             string pf_backup_name)
        {
            try
            {
                // Unlike the restore, an empty database name is rejected here, because it is also
                // used for the default file name and the media name.
                if (_pfPP == null || _pfBaza == null || _pfBaza.Length == 0 || _pfKatalog == null || pf_backup_name == null)
                {
                    Komunikaty.DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }

                // Same naming rule as the restore, so a backup and a restore with default names
                // point at the same file, e.g. "D:\Kopie\Sales.bak".
                string ls_nazwa_pliku_backupu = pf_backup_name.Length > 0 ? pf_backup_name : string.Format("{0}.bak", _pfBaza);
                string ls_katalog_backupu = _pfKatalog.Length > 0 ? (_pfKatalog.EndsWith("\\") ? _pfKatalog : string.Format("{0}\\", _pfKatalog)) : "";
                string ls_pelny_plik_backupu = string.Format("{0}{1}",ls_katalog_backupu, ls_nazwa_pliku_backupu);

                Backup bkp = new Backup();

                KontekstSerwera SK = null;

                SerwerHelper.UtworzKontekstSerwera(_pfPP, out SK);

                // Unlike the restore, a missing server context returns false here.
                if (SK != null)
                {
                    bkp.Action = BackupActionType.Database;

                    bkp.Database = _pfBaza;
                    // With FormatMedia and Initialize both false, the backup is appended to an
                    // existing file instead of overwriting earlier backup sets.
                    bkp.FormatMedia = false;
                    bkp.Initialize = false;
                    bkp.MediaName = _pfBaza;
                    // RetainDays marks the set as not to be overwritten for that many days; 0 sets
                    // no such limit.
                    bkp.RetainDays = _pfRetain;
                    bkp.SkipTapeHeader = false;
                    // Truncate applies to log backups; this action backs up the whole database.
                    bkp.LogTruncation = BackupTruncateLogType.Truncate;
                    // A checksum is written so that the backup can be checked on restore.
                    bkp.Checksum = true;
                    bkp.Devices.AddDevice(ls_pelny_plik_backupu, DeviceType.File);
                    bkp.PercentCompleteNotification = 2;
                    
                    bkp.PercentComplete += _pfProgress;
                    bkp.Complete += _pfBackupComplete;
                    bkp.Information += _pfBackupInfo;

                    // Returns before the backup ends; completion and errors reach the caller only
                    // through the callbacks.
                    bkp.SqlBackupAsync(SK.Serwer);
                    return true;
                }
            }
            catch (Exception e)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(e);
            }
            return false;
        }

    }
}
