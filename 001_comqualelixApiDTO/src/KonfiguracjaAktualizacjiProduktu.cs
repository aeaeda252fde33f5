/*
 * Plain update settings with no logic or validation attributes; RewizjaRodzica (Int64) and
 * PozostawReceptury (Boolean) are its only non-string fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
    public class KonfiguracjaAktualizacjiProduktu
    {
        public string Url { get; set; }
        public string Opis { get; set; }
        public string Rodzic { get; set; }
        public Int64 RewizjaRodzica { get; set; }
        public Boolean PozostawReceptury { get; set; }
    }
}
