/*
 * Static hashing helpers. The plain overloads return false with a null result when the input is
 * null or hashing throws. The overloads taking kod and wiadomosc turn that boolean into a status
 * code, with messages from KodyBledow. A one-time password is the SHA1 or SHA256 hex digest of the
 * login, the password and the timestamp's tick count, joined with a fixed suffix.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using com.qualelix.System7.KodBledu;

namespace com.qualelix.System7.IntegratorUslug.Funkcje
{
  public static class DostawcaKryptografiiS7
  {
    /// <summary>
    /// Generuje hasło jednorazowe klienta
    /// </summary>
    public static bool GenerujHasloJednorazowe(String loginUzytkownika, String hasloUzytkownika, DateTime znacznikCzasu, out String hasloJednorazowe)
    {
      // Ticks are written in decimal, so the same login, password and instant always give the same
      // password.
      string strToHash = loginUzytkownika + hasloUzytkownika + znacznikCzasu.Ticks.ToString() + "SALT_PLACEHOLDER";
      return DajSkrotSHA1(strToHash, out hasloJednorazowe);
    }

    /// <summary>
    /// Generuje hasło jednorazowe klienta
    /// </summary>
    public static bool GenerujHasloJednorazowe(String loginUzytkownika, String hasloUzytkownika, DateTime znacznikCzasu, out String hasloJednorazowe, ref String kod, ref Wiadomosc wiadomosc)
    {
      bool rezultat = false;
      wiadomosc = new Wiadomosc();

      // The success code is set first and replaced only on failure; wiadomosc is always a new
      // object and is filled only when hashing fails.
      kod = "OK00000000";

      rezultat = GenerujHasloJednorazowe(loginUzytkownika,hasloUzytkownika,znacznikCzasu,out hasloJednorazowe);

      if (!rezultat)
      {
        kod = "BL00000827";
        wiadomosc.Krotka = KodyBledow.PobierzPLOpisKodu(kod);
        wiadomosc.Dluga = KodyBledow.PobierzPLOpisKoduZKodem(kod);
      }

      return rezultat;
    }

    /// <summary>
    /// Generuje hasło jednorazowe klienta (SHA256)
    /// </summary>
    public static bool GenerujHasloJednorazoweSHA256(String loginUzytkownika, String hasloUzytkownika, DateTime znacznikCzasu, out String hasloJednorazowe)
    {
      string strToHash = loginUzytkownika + hasloUzytkownika + znacznikCzasu.Ticks.ToString() + "SALT_PLACEHOLDER";
      return DajSkrotSHA256(strToHash, out hasloJednorazowe);
    }

    /// <summary>
    /// Generuje SHA1
    /// </summary>
    public static bool DajSkrotSHA1(String stringToHash, out String hashedString)
    {
      hashedString = null;

      // A null input is the only case rejected before hashing.
      if (stringToHash == null)
      {
        return false;
      }

      try
      {

        var sha1 = new SHA1CryptoServiceProvider();
        // ASCII bytes are hashed here, unlike the UTF-16 bytes in DajSkrotSHA256, so the two
        // methods hash different bytes for one string.
        ASCIIEncoding enc = new ASCIIEncoding();
        byte[] buffer = sha1.ComputeHash(enc.GetBytes(stringToHash));
        String Result = "";
        foreach (byte B in buffer)
        {
          // Each byte becomes two uppercase hex digits, so the 20-byte digest gives 40 characters.
          Result += B.ToString("X2");
        }
        hashedString = Result;

        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Generuje SHA1
    /// </summary>
    public static bool DajSkrotSHA1(String stringToHash, out String hashedString, ref String kod, ref Wiadomosc wiadomosc)
    {
      bool rezultat = false;
      wiadomosc = new Wiadomosc();

      kod = "OK00000000";

      rezultat = DajSkrotSHA1(stringToHash, out hashedString);

      if (!rezultat)
      {
        kod = "BL00000827";
        wiadomosc.Krotka = KodyBledow.PobierzPLOpisKodu(kod);
        wiadomosc.Dluga = KodyBledow.PobierzPLOpisKoduZKodem(kod);
      }

      return rezultat;
    }

    /// <summary>
    /// Generuje SHA 256
    /// </summary>
    public static bool DajSkrotSHA256(String stringToHash, out String hashedString)
    {
      hashedString = null;

      if (stringToHash == null)
      {
        return false;
      }

      try
      {
        // UTF-16 little-endian bytes are hashed, and each of the 32 digest bytes becomes two
        // lowercase hex digits, giving 64 characters.
        byte[] bytes = System.Text.Encoding.Unicode.GetBytes(stringToHash);
        SHA256Managed hashstring = new SHA256Managed();
        byte[] hash = hashstring.ComputeHash(bytes);
        StringBuilder hashString = new StringBuilder();
        foreach (byte x in hash)
        {
          hashString.Append(String.Format("{0:x2}", x));
        }
        hashedString = hashString.ToString();

        return true;
      }
      catch
      {
        return false;
      }
    }
  }
}
