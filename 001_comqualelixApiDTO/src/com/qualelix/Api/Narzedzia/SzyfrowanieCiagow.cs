using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace com.qualelix.Api.Narzedzia
{
    /// <summary>
    /// Encrypts the texts exchanged with the server (AES-256, CBC, PKCS7). The key is the SHA-256
    /// of the phrase in UTF-8; a fresh IV stands before the cipher text, and the whole is Base64.
    /// </summary>
    public static class SzyfrowanieCiagow
    {
        public static string Szyfruj(string text, string key)
        {
            using (var aes = DajAes(key))
            {
                aes.GenerateIV();
                using (var strumien = new MemoryStream())
                {
                    strumien.Write(aes.IV, 0, aes.IV.Length);
                    using (var szyfrator = new CryptoStream(strumien, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        var dane = Encoding.UTF8.GetBytes(text);
                        szyfrator.Write(dane, 0, dane.Length);
                    }
                    return Convert.ToBase64String(strumien.ToArray());
                }
            }
        }

        /// <summary>
        /// A cipher made with another phrase fails with a CryptographicException (or gives other text).
        /// </summary>
        public static string Deszyfruj(string cipher, string key)
        {
            var dane = Convert.FromBase64String(cipher);
            using (var aes = DajAes(key))
            {
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(dane, iv, iv.Length);
                aes.IV = iv;
                using (var deszyfrator = aes.CreateDecryptor())
                {
                    var tekst = deszyfrator.TransformFinalBlock(dane, iv.Length, dane.Length - iv.Length);
                    return Encoding.UTF8.GetString(tekst);
                }
            }
        }

        private static Aes DajAes(string key)
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            return aes;
        }
    }
}
