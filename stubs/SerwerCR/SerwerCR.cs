// Stand-in for the licence server "CR", which can't be had: a small HTTP server on 127.0.0.1 that
// always refuses - the login (as KlientApi posts it), the licence list, the SVN credentials and
// every licence call of the web service - and answers only the version check
// (WebService.asmx, DajNumerWersjiKUpdate2) with the file version of the KUpdate installer
// zentaro.exe in the folder given at its start, and serves that file for download.
// Start: mono Stubs.exe <port> <folder with zentaro.exe>
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;

namespace SerwerCR
{
    public static class SerwerCR
    {
        public static void Main(string[] args)
        {
            var instalator = Path.Combine(args[1], "zentaro.exe");
            var serwer = new HttpListener();
            serwer.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", args[0]));
            serwer.Start();
            Console.WriteLine("CR: http://127.0.0.1:{0}, {1}", args[0], instalator);
            while (true)
            {
                var kontekst = serwer.GetContext();
                try
                {
                    Odpowiedz(kontekst, instalator);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
                kontekst.Response.Close();
            }
        }

        private static void Odpowiedz(HttpListenerContext kontekst, string instalator)
        {
            var sciezka = kontekst.Request.Url.AbsolutePath;
            var odpowiedz = kontekst.Response;
            Console.WriteLine("CR: {0} {1}", kontekst.Request.HttpMethod, sciezka);
            if (sciezka.EndsWith("/Login/ZalogujUzytkownikaAplikacji", StringComparison.OrdinalIgnoreCase))
            {
                Pisz(odpowiedz, 200, "application/json", "{\"accessGranted\":false,\"Informacja\":\"serwer licencji niedostępny\"}");
            }
            else if (sciezka.EndsWith("/zentaro.exe", StringComparison.OrdinalIgnoreCase) && File.Exists(instalator))
            {
                odpowiedz.ContentType = "application/octet-stream";
                var dane = File.ReadAllBytes(instalator);
                odpowiedz.OutputStream.Write(dane, 0, dane.Length);
            }
            else if (sciezka.EndsWith("/WebService.asmx", StringComparison.OrdinalIgnoreCase)
                && (kontekst.Request.Headers["SOAPAction"] ?? "").Contains("DajNumerWersjiKUpdate2") && File.Exists(instalator))
            {
                Pisz(odpowiedz, 200, "text/xml; charset=utf-8", Koperta(
                    "<DajNumerWersjiKUpdate2Response xmlns=\"http://tempuri.org/\"><DajNumerWersjiKUpdate2Result>"
                    + FileVersionInfo.GetVersionInfo(instalator).FileVersion
                    + "</DajNumerWersjiKUpdate2Result></DajNumerWersjiKUpdate2Response>"));
            }
            else if (sciezka.EndsWith("/WebService.asmx", StringComparison.OrdinalIgnoreCase))
            {
                Pisz(odpowiedz, 500, "text/xml; charset=utf-8", Koperta(
                    "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>Odmowa: serwer licencji niedostępny</faultstring></soap:Fault>"));
            }
            else
            {
                Pisz(odpowiedz, 401, "text/plain", "Odmowa: serwer licencji niedostępny");
            }
        }

        private static string Koperta(string tresc)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + tresc + "</soap:Body></soap:Envelope>";
        }

        private static void Pisz(HttpListenerResponse odpowiedz, int kod, string typ, string tresc)
        {
            var dane = Encoding.UTF8.GetBytes(tresc);
            odpowiedz.StatusCode = kod;
            odpowiedz.ContentType = typ;
            odpowiedz.OutputStream.Write(dane, 0, dane.Length);
        }
    }
}
