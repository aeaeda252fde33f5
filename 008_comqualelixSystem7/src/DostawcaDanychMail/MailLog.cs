/*
 * Appends one comma-separated line per mail event to a UTF-8 text file under the user's roaming
 * application data folder, creating the folder on each call if it is missing.
 */
using System;
using System.IO;
using System.Text;

namespace com.qualelix.System7.DostawcaDanychMail
{
    public static class MailLog
    {
        static string LogFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Qualelix\\SYSTEM7\\MailLog.txt";

        public static void Loguj(string adresEmail, string plikZalacznika, string informacjeDodatkowe, bool pobierz = true)
        {
            // Fields are local time, Receive or Send chosen by the flag, the address, the
            // attachment name and the extra text.
            string logText = string.Format("{0}, {1}, {2}, {3}, {4}", DateTime.Now, (pobierz ? "Receive" : "Send"), adresEmail, plikZalacznika, informacjeDodatkowe) + Environment.NewLine;
            Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
            File.AppendAllText(LogFile, logText, Encoding.UTF8);
        }
    }
}
