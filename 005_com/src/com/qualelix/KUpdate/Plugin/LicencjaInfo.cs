/*
 * Carries a licence's database type and number, its create and update database permissions, the CR
 * server address, the product id and an optional ZK number as a read-only value. All properties
 * have private setters and are assigned only in the constructor, so an instance cannot change
 * after creation. numerZK is null when omitted.
 */
using System;

namespace com.qualelix.KUpdate.Plugin
{
    public class LicencjaInfo
    {
        public LicencjaInfo(string typBazyDanych, string numerBazyDanych, bool uprawnienieTworzBazeDanych, bool uprawnienieAktualizujBazeDanych, string loginSVN, string hasloSVN, string adresSerweraCR, Int64 idProduktu, string numerZK = null)
        {
            TypBazyDanych = typBazyDanych;
            NumerBazyDanych = numerBazyDanych;
            UprawnienieTworzBazeDanych = uprawnienieTworzBazeDanych;
            UprawnienieAktualizujBazeDanych = uprawnienieAktualizujBazeDanych;
            AdresSerweraCR = adresSerweraCR;
            NumerZK = numerZK;
            IdProduktu = idProduktu;
        }
        public string TypBazyDanych { get; private set; }
        public string NumerBazyDanych { get; private set; }
        public bool UprawnienieTworzBazeDanych { get; private set; }
        public bool UprawnienieAktualizujBazeDanych { get; private set; }
        public string AdresSerweraCR { get; private set; }
        public string NumerZK { get; private set; }
        public Int64 IdProduktu { get; private set; }
    }
}
