/*
 * Copies one settings row from an S7DS dataset into name/data rows of the CONFIG table inside a
 * D6DS dataset, and supplies the SQL and parameters used to write that table to Firebird.
 * FindSourceTable picks the settings table out of an S7DS. UpdateTable first resolves the coded
 * references in the settings row (unit, price lists, warehouse, VAT rates, services) against
 * dictionary tables in the same D6DS. It then encodes each setting as Windows-1250 bytes under a
 * fixed key and inserts or overwrites the CONFIG row with that name. DictionaryTablesImpl names
 * the dictionary tables those lookups read, and a failed lookup returns false before any CONFIG
 * row is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS.Aktualizatory
{
    internal class D6ED_Config : AktualizatorTabeliAbst
    {
        /// <summary>
        /// Each of the four statements picks a CONFIG row by name alone, so name serves as the key.
        /// The update statement rewrites only data, and the select reads every column.
        /// </summary>
        public D6ED_Config()
        {
            _DeleteCommand = "delete from CONFIG where name=@name";
            _InsertCommand = @"insert into CONFIG (name, data) values (@name, @data) ";
            _SelectCommand = @"select * from CONFIG";
            _UpdateCommand = @"update CONFIG set data=@data where name=@name";
        }

        protected override bool CreateParametersImpl()
        {
            FbParameter paramImpl = null;
            paramImpl = new FbParameter();
            paramImpl.DbType = System.Data.DbType.AnsiString;
            paramImpl.Direction = ParameterDirection.Input;
            paramImpl.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            paramImpl.ParameterName = "@name";
            paramImpl.SourceColumn = "name";
            _Parameters.Add(paramImpl);
            paramImpl = new FbParameter();
            paramImpl.DbType = System.Data.DbType.AnsiString;
            paramImpl.Direction = ParameterDirection.Input;
            paramImpl.FbDbType = FirebirdSql.Data.FirebirdClient.FbDbType.VarChar;
            paramImpl.ParameterName = "@data";
            paramImpl.SourceColumn = "data";
            _Parameters.Add(paramImpl);
            return true;
        }

        /// <summary>
        /// Registers seven lowercase table names. Six of them match the D6ED tables that
        /// UpdateTable searches by KOD: units, goods price lists, service price lists, warehouses,
        /// VAT rates and services.
        /// </summary>
        protected override void DictionaryTablesImpl()
        {
            cmDictionaryTables.Add("d6ed_mgjedmiar");
            cmDictionaryTables.Add("d6ed_spuslugicennik");
            cmDictionaryTables.Add("d6ed_mgcenniki");
            cmDictionaryTables.Add("d6ed_spuslugicenniki");
            cmDictionaryTables.Add("d6ed_mgmagazyny");
            cmDictionaryTables.Add("d6ed_mgstvat");
            cmDictionaryTables.Add("d6ed_spuslugi");
        }

        /// <summary>
        /// _pfT must be the D6ED_CONFIG table of a D6DS, and _pfR must be a
        /// D6Ed_UstawieniaBazyDanych row. _pfD receives a text message whenever a required
        /// reference cannot be found. The result is true only when every value has been placed into
        /// the CONFIG table.
        /// </summary>
        public override bool UpdateTable(DataTable _pfT, DataRow _pfR, Aktualizator.KomunikatDelegate _pfD)
        {
            try
            {
                D6DS.D6ED_CONFIGDataTable lcTableAppl = _pfT as D6DS.D6ED_CONFIGDataTable;
                S7DS.D6Ed_UstawieniaBazyDanychRow lcRow = _pfR as S7DS.D6Ed_UstawieniaBazyDanychRow;
                // Both casts use as, so a wrong type or a null argument gives null here and the
                // method returns false without calling _pfD.
                if ((null == lcRow) || (null == lcTableAppl))
                {
                    return false;
                }
                // The owning dataset is needed because every reference lookup below searches
                // sibling tables of the CONFIG table in that same D6DS.
                D6DS lcDS = lcTableAppl.DataSet as D6DS;
                if (null == lcDS)
                {
                    return false;
                }

                #region wybór wierszy tabeli referencyjnych

                // Wiersze powiązane z aktualną tabelą
                D6DS.D6ED_MGJEDMIARRow lcJM = lcDS.D6ED_MGJEDMIAR.FindByKOD(lcRow.SystemowaJednostkaWagi);
                // Eight lookups are mandatory, and each one stops the method with false after
                // passing _pfD a message that names the source field and its value. Two service
                // price lists are both searched in SPUSLUGICENNIKI, while the goods price list
                // uses MGCENNIKI. All three VAT rates come from MGSTVAT.
                if (null == lcJM) { _pfD("[rs.SystemowaJednostkaWagi=" + lcRow.SystemowaJednostkaWagi.ToString() + "] not exist!"); return false; }

                D6DS.D6ED_SPUSLUGICENNIKIRow lcPZ_Cennik = lcDS.D6ED_SPUSLUGICENNIKI.FindByKOD(lcRow.PZ_CennikUslug);
                if (null == lcPZ_Cennik) { _pfD("[rs.PZ_CennikUslug=" + lcRow.PZ_CennikUslug.ToString() + "] not exist!"); return false; }

                D6DS.D6ED_MGCENNIKIRow lcSP_Cennik = lcDS.D6ED_MGCENNIKI.FindByKOD(lcRow.SP_CennikTowarow);
                if (null == lcSP_Cennik) { _pfD("[rs.SP_CennikTowarow=" + lcRow.SP_CennikTowarow.ToString() + "] not exist!"); return false; }

                D6DS.D6ED_SPUSLUGICENNIKIRow lcSP_CennikUslug = lcDS.D6ED_SPUSLUGICENNIKI.FindByKOD(lcRow.SP_CennikUslug);
                if (null == lcSP_CennikUslug) { _pfD("[rs.SP_CennikUslug=" + lcRow.SP_CennikUslug.ToString() + "] not exist!"); return false; }

                D6DS.D6ED_MGMAGAZYNYRow lcMG_Magazyn = lcDS.D6ED_MGMAGAZYNY.FindByKOD(lcRow.MG_MagazynDomyslny);
                if (null == lcMG_Magazyn) { _pfD("[rs.MG_MagazynDomyslny=" + lcRow.MG_MagazynDomyslny.ToString() + "] not exist!"); return false; }

                D6DS.D6ED_MGSTVATRow lcStawkaVATzmb = lcDS.D6ED_MGSTVAT.FindByKOD(lcRow.ZM_StawkaVatZamowieniaBezMontazu);
                if (null == lcStawkaVATzmb) { _pfD("[rs.ZM_StawkaVatZamowieniaBezMontazu=" + lcRow.ZM_StawkaVatZamowieniaBezMontazu.ToString() + "] not exist!"); return false; }

                D6DS.D6ED_MGSTVATRow lcStawkaVATzmm = lcDS.D6ED_MGSTVAT.FindByKOD(lcRow.ZM_StawkaVatZamowieniaZMontazem);
                if (null == lcStawkaVATzmm) { _pfD("[rs.ZM_StawkaVatZamowieniaZMontazem=" + lcRow.ZM_StawkaVatZamowieniaZMontazem.ToString() + "] not exist!"); return false; }

                D6DS.D6ED_MGSTVATRow lcStawkaVATSPEB = lcDS.D6ED_MGSTVAT.FindByKOD(lcRow.SP_StawkaVatUzywanaPrzyImporcieZamowienia);
                if (null == lcStawkaVATSPEB) { _pfD("[rs.SP_StawkaVatUzywanaPrzyImporcieZamowienia=" + lcRow.SP_StawkaVatUzywanaPrzyImporcieZamowienia.ToString() + "] not exist!"); return false; }

                // The five service references are optional: each one is looked up only when its
                // source column is not null. A non-null code that matches no service returns
                // false, but unlike the mandatory lookups it sends no message to _pfD. A null code
                // leaves the variable null, and it is later stored as -1.
                D6DS.D6ED_SPUSLUGIRow lcMontaz = null;

                if (!lcRow.IsZM_UslugaMontazowaNull())
                {
                    lcMontaz = lcDS.D6ED_SPUSLUGI.FindByKOD(lcRow.ZM_UslugaMontazowa);
                    if (null == lcMontaz) return false;
                }

                D6DS.D6ED_SPUSLUGIRow lcAuto_Usl_Ciecie = null;
                if (!lcRow.IsZM_Auto_Usluga_Ciecie_KodNull())
                {
                    lcAuto_Usl_Ciecie = lcDS.D6ED_SPUSLUGI.FindByKOD(lcRow.ZM_Auto_Usluga_Ciecie_Kod);
                    if (null == lcAuto_Usl_Ciecie) return false;
                }

                D6DS.D6ED_SPUSLUGIRow lcAuto_Usl_Ciecie_Ksz = null;
                if (!lcRow.IsZM_Auto_Usluga_Ciecie_Ksztaltu_kodNull())
                {
                    lcAuto_Usl_Ciecie_Ksz = lcDS.D6ED_SPUSLUGI.FindByKOD(lcRow.ZM_Auto_Usluga_Ciecie_Ksztaltu_kod);
                    if (null == lcAuto_Usl_Ciecie_Ksz) return false;
                }
                
                D6DS.D6ED_SPUSLUGIRow lcAuto_U_Wyko = null;
                if (!lcRow.IsZM_Auto_Usluga_Wykonczenia_KodNull())
                {
                    lcAuto_U_Wyko = lcDS.D6ED_SPUSLUGI.FindByKOD(lcRow.ZM_Auto_Usluga_Wykonczenia_Kod);
                    if (null == lcAuto_U_Wyko) return false;
                }

                D6DS.D6ED_SPUSLUGIRow lcUsl_Eks = null;
                if (!lcRow.IsZM_Usluga_Ekspres_KodNull())
                {
                    lcUsl_Eks = lcDS.D6ED_SPUSLUGI.FindByKOD(lcRow.ZM_Usluga_Ekspres_Kod);
                    if (null == lcUsl_Eks) return false;
                }
                #endregion

                // Every stored value goes through this code page, including numbers and flags,
                // which are first turned into text with ToString. ToString without a format uses
                // the current culture, so a decimal such as 2.5 becomes "2,5" under a culture with
                // a comma separator.
                Encoding lcEnc = Encoding.GetEncoding("Windows-1250");

                // Keys are CONFIG names. Dictionary.Add throws on a repeated key, so each key
                // below must appear only once or the whole call ends in the catch with false.
                Dictionary<string, byte[]> lcValues = new Dictionary<string, byte[]>();

                // Each column is copied only when it is not DBNull, so a null setting leaves any
                // existing CONFIG row of that name untouched. Boolean columns are stored as the
                // text "1" or "0": WlaczKontroleUzytkownikow = true is saved under AD_CONTROL as
                // the single byte of "1".
                if (!lcRow.IsNull("WersjaBazy")) { lcValues.Add("VER", lcEnc.GetBytes(lcRow.WersjaBazy)); }
                if (!lcRow.IsNull("WlaczKontroleUzytkownikow")) { lcValues.Add("AD_CONTROL", lcEnc.GetBytes((lcRow.WlaczKontroleUzytkownikow ? 1 : 0).ToString())); }
                // ZM_NAGLOWEK is added only while CONFIG has no row with that name. PunktSprzedazy
                // can therefore create the header value but never replaces one that is already
                // present.
                D6DS.D6ED_CONFIGRow lcRowCexist = lcTableAppl.FindByNAME("ZM_NAGLOWEK");
                if (!lcRow.IsNull("PunktSprzedazy") && lcRowCexist == null) { lcValues.Add("ZM_NAGLOWEK", lcEnc.GetBytes(lcRow.PunktSprzedazy)); }
                if (!lcRow.IsNull("InformacjeWStopceLinia1")) { lcValues.Add("DOK_INFO_1", lcEnc.GetBytes(lcRow.InformacjeWStopceLinia1)); }
                if (!lcRow.IsNull("InformacjeWStopceLinia2")) { lcValues.Add("DOK_INFO_2", lcEnc.GetBytes(lcRow.InformacjeWStopceLinia2)); }
                if (!lcRow.IsNull("DostawcaOprogramowaniaEmail")) { lcValues.Add("DOSTAWCA_EMAIL", lcEnc.GetBytes(lcRow.DostawcaOprogramowaniaEmail)); }
                if (!lcRow.IsNull("DostawcaOprogramowaniaWWW")) { lcValues.Add("DOSTAWCA_WWW", lcEnc.GetBytes(lcRow.DostawcaOprogramowaniaWWW)); }
                if (!lcRow.IsNull("DostawcaOprogramowaniaGrupyDyskusyjne")) { lcValues.Add("DOSTAWCA_NEWS", lcEnc.GetBytes(lcRow.DostawcaOprogramowaniaGrupyDyskusyjne)); }
                if (!lcRow.IsNull("ZewnetrznyProgramDoImportu")) { lcValues.Add("FK_EKSPORT_PROGRAM_ZEW", lcEnc.GetBytes(lcRow.ZewnetrznyProgramDoImportu)); }
                // For resolved references, the stored value is the dictionary row's own identifier
                // (ID_MIARY, ID_MAG, CENNIKID, ID_CENNIKA), not the KOD held in the settings row.
                // For example, the unit found by SystemowaJednostkaWagi is saved as its ID_MIARY
                // under JEDNOSTKA_WAGI.
                if (!lcJM.IsNull("ID_MIARY")) { lcValues.Add("JEDNOSTKA_WAGI", lcEnc.GetBytes(lcJM.ID_MIARY.ToString())); }
                if (!lcMG_Magazyn.IsNull("ID_MAG")) { lcValues.Add("DOMYSLNYMAGAZYN", lcEnc.GetBytes(lcMG_Magazyn.ID_MAG.ToString())); }
                if (!lcRow.IsNull("UzywajDwochPodatkowVat")) { lcValues.Add("DOUBLE_VAT", lcEnc.GetBytes((lcRow.UzywajDwochPodatkowVat ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("SposobWyliczaniaWartosciBrutto")) { lcValues.Add("DOUBLE_VAT_TYPE", lcEnc.GetBytes(lcRow.SposobWyliczaniaWartosciBrutto.ToString())); }
                if (!lcRow.IsNull("Pz_CenyUzywanePodczasProjektowania")) { lcValues.Add("PZ_CENY_NETTO", lcEnc.GetBytes((lcRow.Pz_CenyUzywanePodczasProjektowania ? 1 : 0).ToString())); }
                if (!lcPZ_Cennik.IsNull("CENNIKID")) { lcValues.Add("CENNIK_PROJEKTOWY_USLUG", lcEnc.GetBytes(lcPZ_Cennik.CENNIKID.ToString())); }
                if (!lcRow.IsNull("PZ_DomyslnyMaterialElementowWnetrza")) { lcValues.Add("PRJ_DEF_INTER_MAT", lcEnc.GetBytes(lcRow.PZ_DomyslnyMaterialElementowWnetrza.ToString())); }
                if (!lcRow.IsNull("PZ_DomyslnyMaterialElementowZewnetrza")) { lcValues.Add("PRJ_DEF_EXTER_MAT", lcEnc.GetBytes(lcRow.PZ_DomyslnyMaterialElementowZewnetrza.ToString())); }
                if (!lcRow.IsNull("PZ_DomyslnaWysokoscPomieszczenia")) { lcValues.Add("PRJ_DOMYSLNA_WYSOKOSC_POMIESZCZENIA", lcEnc.GetBytes(lcRow.PZ_DomyslnaWysokoscPomieszczenia.ToString())); }
                if (!lcRow.IsNull("PZ_MinimalnyLuzElementowWysuwanych")) { lcValues.Add("PRJ_LUZ_ELEMENTOW_WYSUWANYCH", lcEnc.GetBytes(lcRow.PZ_MinimalnyLuzElementowWysuwanych.ToString())); }
                if (!lcRow.IsNull("PZ_SpakujSiatkiElementow")) { lcValues.Add("PRJ_PACK_MESH", lcEnc.GetBytes((lcRow.PZ_SpakujSiatkiElementow ? 1 : 0).ToString())); }
                if (!lcSP_Cennik.IsNull("ID_CENNIKA")) { lcValues.Add("SP_DOMYSLNY_CENNIK_TOWAROW", lcEnc.GetBytes(lcSP_Cennik.ID_CENNIKA.ToString())); }
                if (!lcSP_CennikUslug.IsNull("CENNIKID")) { lcValues.Add("SP_DOMYSLNY_CENNIK_USLUG", lcEnc.GetBytes(lcSP_CennikUslug.CENNIKID.ToString())); }
                // VAT settings store the rate row's VAT column value, not an identifier of the
                // rate row.
                if (!lcStawkaVATSPEB.IsNull("VAT")) { lcValues.Add("SP_EDYTOR_IMPORT_ZAM_STAWKA_VAT", lcEnc.GetBytes(lcStawkaVATSPEB.VAT.ToString())); }
                if (!lcRow.IsNull("ZM_MinimalnaCenaMontazu")) { lcValues.Add("ZM_MIN_CENA_MONT", lcEnc.GetBytes(lcRow.ZM_MinimalnaCenaMontazu.ToString())); }
                if (!lcStawkaVATzmb.IsNull("VAT")) { lcValues.Add("ZM_STAWKA_VAT_BEZ_MONTAZU", lcEnc.GetBytes(lcStawkaVATzmb.VAT.ToString())); }
                if (!lcStawkaVATzmm.IsNull("VAT")) { lcValues.Add("ZM_STAWKA_VAT_Z_MONTAZEM", lcEnc.GetBytes(lcStawkaVATzmm.VAT.ToString())); }
                if (!lcRow.IsNull("ZM_MaksymalnyRabatSprzedawcy")) { lcValues.Add("ZM_RABAT_ELEMENTY", lcEnc.GetBytes(lcRow.ZM_MaksymalnyRabatSprzedawcy.ToString())); }
                if (!lcRow.IsNull("ZM_MaksymalnyRabatMontera")) { lcValues.Add("ZM_RABAT_USLUGI", lcEnc.GetBytes(lcRow.ZM_MaksymalnyRabatMontera.ToString())); }
                if (!lcRow.IsNull("ZM_DomyslnyRabatSprzedawcy")) { lcValues.Add("ZM_RABAT_ELEMENTY_DOMYSLNY", lcEnc.GetBytes(lcRow.ZM_DomyslnyRabatSprzedawcy.ToString())); }
                if (!lcRow.IsNull("ZM_DomyslnyRabatMontera")) { lcValues.Add("ZM_RABAT_USLUGI_DOMYSLNY", lcEnc.GetBytes(lcRow.ZM_DomyslnyRabatMontera.ToString())); }
                if (!lcRow.IsNull("ZM_MinimalnyRabatSprzedawcy")) { lcValues.Add("ZM_RABAT_ELEMENTY_MIN", lcEnc.GetBytes(lcRow.ZM_MinimalnyRabatSprzedawcy.ToString())); }
                if (!lcRow.IsNull("ZM_MinimalnyRabatMontera")) { lcValues.Add("ZM_RABAT_DODATKOWY_MONTAZ_MIN", lcEnc.GetBytes(lcRow.ZM_MinimalnyRabatMontera.ToString())); }
                if (!lcRow.IsNull("ZM_Wydruk_Indie")) { lcValues.Add("ZM_WYDRUK_INDIE", lcEnc.GetBytes((lcRow.ZM_Wydruk_Indie ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_ModyfikujRabatMonteraEdytor")) { lcValues.Add("ZM_RABAT_USLUGI_EDYTOR_MODYFIKUJ", lcEnc.GetBytes((lcRow.ZM_ModyfikujRabatMonteraEdytor ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_ModyfikujRabatSprzedawcyEdytor")) { lcValues.Add("ZM_RABAT_ELEMENTY_EDYTOR_MODYFIKUJ", lcEnc.GetBytes((lcRow.ZM_ModyfikujRabatSprzedawcyEdytor ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_ModyfikujRabatyMonteraUstawienia")) { lcValues.Add("ZM_RABAT_DODATKOWY_MONTAZ_MODYFIKUJ", lcEnc.GetBytes((lcRow.ZM_ModyfikujRabatyMonteraUstawienia ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_ModyfikujRabatySprzedawcyUstawienia")) { lcValues.Add("RABAT_DODATKOWY_ELEMENTY_MODYFIKUJ", lcEnc.GetBytes((lcRow.ZM_ModyfikujRabatySprzedawcyUstawienia ? 1 : 0).ToString())); }

                // Unlike the conditional entries, the four automatic-service keys are always
                // written. The value is the service's POZYCJANR, or -1 when the source code was
                // null. A null ZM_Auto_Usluga_Ciecie_Kod therefore stores "-1" under
                // ZM_AUTO_USLUGA_CIECIE_ID.
                int ucn = lcAuto_Usl_Ciecie != null ? lcAuto_Usl_Ciecie.POZYCJANR : -1;
                lcValues.Add("ZM_AUTO_USLUGA_CIECIE_ID", lcEnc.GetBytes(ucn.ToString()));

                int uck = lcAuto_Usl_Ciecie_Ksz != null ? lcAuto_Usl_Ciecie_Ksz.POZYCJANR : -1;
                lcValues.Add("ZM_AUTO_USLUGA_CIECIE_KSZTALTU_ID", lcEnc.GetBytes(uck.ToString()));

                int uwn = lcAuto_U_Wyko != null ? lcAuto_U_Wyko.POZYCJANR : -1;
                lcValues.Add("ZM_AUTO_USLUGA_WYKONCZENIA_ID", lcEnc.GetBytes(uwn.ToString()));

                int uen = lcUsl_Eks != null ? lcUsl_Eks.POZYCJANR : -1;
                lcValues.Add("ZM_USLUGA_EKSPRES_ID", lcEnc.GetBytes(uen.ToString()));

                if (!lcRow.IsNull("ZM_Print_User_Text")) { lcValues.Add("ZM_PRINT_USER_TEXT", lcEnc.GetBytes((lcRow.ZM_Print_User_Text ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_User_Text")) { lcValues.Add("ZM_USER_TEXT", lcEnc.GetBytes(lcRow.ZM_User_Text)); }
                if (!lcRow.IsNull("ZM_Zamowienie_W_Cenach_Brutto")) { lcValues.Add("ZM_ZAMOWIENIE_W_CENACH_BRUTTO", lcEnc.GetBytes((lcRow.ZM_Zamowienie_W_Cenach_Brutto ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_WyroznienieCzasuRealizacjiZamowienia")) { lcValues.Add("ZM_PROG_CZASU_REALIZACJI", lcEnc.GetBytes(lcRow.ZM_WyroznienieCzasuRealizacjiZamowienia.ToString())); }
                // The assembly service follows the same rule: ZM_ID_USLUGI_MONTAZU is always
                // present and holds POZYCJANR or -1.
                int idUslugiMont = lcMontaz != null ? lcMontaz.POZYCJANR : -1;
                lcValues.Add("ZM_ID_USLUGI_MONTAZU", lcEnc.GetBytes(idUslugiMont.ToString()));
                if (!lcRow.IsNull("ZM_ProcentWartosciMontazu")) { lcValues.Add("ZM_PROC_WSP_MONTAZU", lcEnc.GetBytes(lcRow.ZM_ProcentWartosciMontazu.ToString())); }

                if (!lcRow.IsNull("ZM_ZezwalajNaUzywanieTerminarzaInternetowego")) { lcValues.Add("ZM_TI_SHOW_SETTINGS", lcEnc.GetBytes((lcRow.ZM_ZezwalajNaUzywanieTerminarzaInternetowego ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_DrukujUmowe")) { lcValues.Add("ZM_WYDRUK_UMOWA", lcEnc.GetBytes((lcRow.ZM_DrukujUmowe ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("MG_UsuwajWyrobyGotoweZKartotekiMagazynowej")) { lcValues.Add("MG_CZYSC_KARTOTEKE_Z_WYROBOW_0", lcEnc.GetBytes((lcRow.MG_UsuwajWyrobyGotoweZKartotekiMagazynowej ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_Wydruk_Zmiana_Zam")) { lcValues.Add("ZM_WYDRUK_ZMIANA_ZAM", lcEnc.GetBytes((lcRow.ZM_Wydruk_Zmiana_Zam ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_Wydruk_Zmiana_Oferta")) { lcValues.Add("ZM_WYDRUK_ZMIANA_OFERTA", lcEnc.GetBytes((lcRow.ZM_Wydruk_Zmiana_Oferta ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_Wydruk_Uproszczony_Zam")) { lcValues.Add("ZM_WYDRUK_UPROSZCZONY_ZAM", lcEnc.GetBytes((lcRow.ZM_Wydruk_Uproszczony_Zam ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_Wydruk_B_Uproszczony_Zam")) { lcValues.Add("ZM_WYDRUK_B_UPROSZCZONY_ZAM", lcEnc.GetBytes((lcRow.ZM_Wydruk_B_Uproszczony_Zam ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_Wydruk_Uproszczona_Oferta")) { lcValues.Add("ZM_WYDRUK_UPROSZCZONA_OFERTA", lcEnc.GetBytes((lcRow.ZM_Wydruk_Uproszczona_Oferta ? 1 : 0).ToString())); }
                if (!lcRow.IsNull("ZM_Wydruk_B_Uproszczona_Oferta")) { lcValues.Add("ZM_WYDRUK_B_UPROSZCZONA_OFERTA", lcEnc.GetBytes((lcRow.ZM_Wydruk_B_Uproszczona_Oferta ? 1 : 0).ToString())); }

                // Names are copied for LP1 to LP3, but the lower score bound and the price
                // coefficient exist only for LP2 and LP3.
                if (!lcRow.IsNull("ZM_LP1_Nazwa")) { lcValues.Add("ZM_LP1_NAZWA", lcEnc.GetBytes(lcRow.ZM_LP1_Nazwa)); }
                if (!lcRow.IsNull("ZM_LP2_Nazwa")) { lcValues.Add("ZM_LP2_NAZWA", lcEnc.GetBytes(lcRow.ZM_LP2_Nazwa)); }
                if (!lcRow.IsNull("ZM_LP3_Nazwa")) { lcValues.Add("ZM_LP3_NAZWA", lcEnc.GetBytes(lcRow.ZM_LP3_Nazwa)); }
                if (!lcRow.IsNull("ZM_LP2_Dolny_Zakres_Punktacji")) { lcValues.Add("ZM_LP2_DOLNY_ZAKRES_PUNKTACJI", lcEnc.GetBytes(lcRow.ZM_LP2_Dolny_Zakres_Punktacji.ToString())); }
                if (!lcRow.IsNull("ZM_LP3_Dolny_Zakres_Punktacji")) { lcValues.Add("ZM_LP3_DOLNY_ZAKRES_PUNKTACJI", lcEnc.GetBytes(lcRow.ZM_LP3_Dolny_Zakres_Punktacji.ToString())); }
                if (!lcRow.IsNull("ZM_LP2_Wspolczynnik_Ceny")) { lcValues.Add("ZM_LP2_WSPOLCZYNNIK_CENY", lcEnc.GetBytes(lcRow.ZM_LP2_Wspolczynnik_Ceny.ToString())); }
                if (!lcRow.IsNull("ZM_LP3_Wspolczynnik_Ceny")) { lcValues.Add("ZM_LP3_WSPOLCZYNNIK_CENY", lcEnc.GetBytes(lcRow.ZM_LP3_Wspolczynnik_Ceny.ToString())); }

                Encoding lcEncWin1252 = Encoding.GetEncoding("Windows-1250");

                D6DS.D6ED_CONFIGRow lcRowConfig;
                byte[] lcUtf8Bytes;

                // Inserts or updates by name. FindByNAME looks for an existing row; a missing one
                // is added with the encoded bytes, and an existing one has only DATA replaced.
                // CONFIG rows whose names are not in the dictionary are neither changed nor
                // removed. All changes stay in the DataTable, and nothing is sent to the database
                // in this method.
                foreach (string lcK in lcValues.Keys)
                {
                    lcUtf8Bytes = lcValues[lcK];
                    lcRowConfig = lcTableAppl.FindByNAME(lcK);
                    if (null == lcRowConfig)
                    {
                        lcRowConfig = lcTableAppl.AddD6ED_CONFIGRow(lcK, lcUtf8Bytes);
                    }
                    else
                    {
                        lcRowConfig.DATA = lcUtf8Bytes;
                    }
                }
                
                // Reached only after every collected key has been added or updated in the table.
                return true;
            }
            catch (System.Exception exc)
            {
            }
            // Every exception is caught, including a duplicate key or an unknown encoding, and it
            // ends here as false. If the exception is raised inside the loop, rows handled before
            // it keep their new values.
            return false;
        }

        /// <summary>
        /// Decodes daneWe with the source encoding and re-encodes the text with the target encoding
        /// through Encoding.Convert. Characters the target cannot represent follow that encoding's
        /// fallback rules.
        /// </summary>
        private byte[] Konwertuj(Encoding kondowanieZrodlowe, Encoding kondowanieDocelowe, byte[] daneWe)
        {
            byte[] lcRet = Encoding.Convert(kondowanieZrodlowe, kondowanieDocelowe, daneWe);
            return lcRet;
        }

        /// <summary>
        /// Returns the D6Ed_UstawieniaBazyDanych table when _pfS is an S7DS. It returns null when
        /// _pfS is null or of another type, and also when reading the table throws.
        /// </summary>
        public override DataTable FindSourceTable(DataSet _pfS)
        {
            try
            {
                S7DS lcS7DS = _pfS as S7DS;
                if (null == lcS7DS)
                {
                    return null;
                }
                return lcS7DS.D6Ed_UstawieniaBazyDanych;
            }
            catch (System.Exception exc)
            {
                return null;
            }
        }

    }
}
