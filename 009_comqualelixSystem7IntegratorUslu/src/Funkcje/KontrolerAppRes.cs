/*
 * Supplies the application's logo, name and a logo identifier. It prefers files in an AppRes
 * folder under the current working directory and falls back to embedded resources or a fixed name.
 * The bitmap and icon are loaded once and kept in fields, so later file changes are not seen. The
 * logo identifier is a SHA256 hex digest of the logo file's bytes followed by the motherboard
 * serial number read from wmic, which ties it to one machine.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using com.qualelix.System7.IntegratorUslug.Properties;
using com.qualelix.System7.KodBledu;

namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
    /// <summary>
    /// Obsługa plików w folderze AppRes aplikacji. </summary>
    public class KontrolerAppRes
    {
        private Bitmap LogoBitmapa;
        private Icon LogoIkona;


        /// <summary>
        /// Pobieranie logo do postaci graficznej
        /// </summary>
        public Bitmap DajLogoJakoBitmape()
        {
            // Once loaded, the same Bitmap instance is returned to every caller.
            if (LogoBitmapa != null)
            {
                return LogoBitmapa;
            }

            string nazwaPliku = Path.Combine(".", "AppRes", "logo.png");

            if (File.Exists(nazwaPliku))
            {
                LogoBitmapa = (Bitmap)Image.FromFile(nazwaPliku);
            }
            else
            {
                LogoBitmapa = Resources.logotype2014;
            }

            return LogoBitmapa;
        }

        /// <summary>
        /// Pobieranie logo do postaci ikony
        /// </summary>
        public Icon DajLogoJakoIkone()
        {
            if (LogoIkona != null)
            {
                return LogoIkona;
            }

            string nazwaPliku = Path.Combine(".", "AppRes", "logo.ico");

            if (File.Exists(nazwaPliku))
            {
                // The .ico file is loaded as an image and turned into an icon through the handle
                // from GetHicon.
                LogoIkona = Icon.FromHandle(((Bitmap)Image.FromFile(nazwaPliku)).GetHicon());
            }
            else
            {
                LogoIkona = Resources.qualelixIcon;
            }

            return LogoIkona;
        }


      /// <summary>
      /// Pobieranie nazwy aplikacji
      /// </summary>
        public String DajNazweAplikacji()
        {
            string nazwaPliku = @".\AppRes\appname.txt";

            if (File.Exists(nazwaPliku))
            {
                // The whole file is the name, read as UTF-8 with no trimming, so a trailing
                // newline stays part of it.
                string naz = File.ReadAllText(nazwaPliku, System.Text.Encoding.UTF8);
                return naz;
            }

            return "System 7";
        }

        /// <summary>
        /// Obliczanie identyfikatora pliku z logo, żeby je można było autoryzować i nie dało się podrabiać.
        /// </summary>
        public String DajIdentyfikatorLogo(String sciezkaDoPlikuLogo)
        {
            byte[] plikLogo = File.ReadAllBytes(sciezkaDoPlikuLogo);
            string numerSeryjny = DajNumerSeryjnyPlytyGlownej();

            byte[] seryjny = System.Text.Encoding.Unicode.GetBytes(numerSeryjny);
            // The serial's UTF-16 bytes are appended after the file bytes, so a change to either
            // gives a different 64-character lowercase hex identifier.
            byte[] bLogo = plikLogo.Concat(seryjny).ToArray();
            
            var sha = new SHA256Managed();
            byte[] hash = sha.ComputeHash(bLogo);
            
            var hashString = new StringBuilder();
            foreach (byte x in hash)
            {
                hashString.Append(String.Format("{0:x2}", x));
            }
            
            string rezultat = hashString.ToString();

            return rezultat;
        }

        /// <summary>
        /// Obliczanie numery seryjnego płyty głównej
        /// </summary>
        private String DajNumerSeryjnyPlytyGlownej()
        {
            ProcessStartInfo start = new ProcessStartInfo();
            start.CreateNoWindow = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardInput = true;
            start.UseShellExecute = false;
            start.Arguments = "baseboard get serialnumber"; 
            start.FileName = "wmic";
            var sb = new StringBuilder();
            var p = new Process() { StartInfo = start, EnableRaisingEvents = true };
            // Output lines are appended with no separator, then the header word is removed and
            // whitespace trimmed; lines "SerialNumber" and "ABC123  " become "ABC123".
            p.OutputDataReceived += (sender, e) => { sb.Append(e.Data); };
            p.Start();
            // Standard input is closed at once so wmic gets no input, and WaitForExit then blocks
            // until the process ends.
            p.StandardInput.Close();
            p.BeginOutputReadLine();
            p.WaitForExit();
            p.CancelOutputRead();
            var rezultat = sb.ToString().Replace("SerialNumber", "").Trim(); ;

            return rezultat;
        }
    }
}
