#pragma warning disable 1591

namespace com.qualelix.System7.D6.DS.S7DSTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class D6Ed_UstawieniaBazyDanychTableAdapter : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(string WersjaBazy, bool WlaczKontroleUzytkownikow, string PunktSprzedazy, string InformacjeWStopceLinia1, string InformacjeWStopceLinia2, string DostawcaOprogramowaniaEmail, string DostawcaOprogramowaniaWWW, string DostawcaOprogramowaniaGrupyDyskusyjne, string ZewnetrznyProgramDoImportu, string SystemowaJednostkaWagi, string DomyslnaWalutaSystemu, string MG_MagazynDomyslny, bool UzywajDwochPodatkowVat, int SposobWyliczaniaWartosciBrutto, bool Pz_CenyUzywanePodczasProjektowania, string PZ_CennikUslug, string PZ_DomyslnyMaterialElementowWnetrza, string PZ_DomyslnyMaterialElementowZewnetrza, decimal PZ_DomyslnaWysokoscPomieszczenia, decimal PZ_MinimalnyLuzElementowWysuwanych, bool PZ_SpakujSiatkiElementow, string SP_CennikTowarow, string SP_CennikUslug, string SP_StawkaVatUzywanaPrzyImporcieZamowienia, decimal ZM_MinimalnaCenaMontazu, string ZM_StawkaVatZamowieniaBezMontazu, string ZM_StawkaVatZamowieniaZMontazem, decimal ZM_MaksymalnyRabatSprzedawcy, decimal ZM_MaksymalnyRabatMontera, int ZM_WyroznienieCzasuRealizacjiZamowienia, string ZM_UslugaMontazowa, decimal ZM_ProcentWartosciMontazu, bool ZM_ZezwalajNaUzywanieTerminarzaInternetowego, bool ZM_DrukujUmowe, bool MG_UsuwajWyrobyGotoweZKartotekiMagazynowej, bool ZM_Wydruk_Zmiana_Zam, bool ZM_Wydruk_Zmiana_Oferta, bool ZM_Wydruk_Uproszczony_Zam, bool ZM_Wydruk_B_Uproszczony_Zam, bool ZM_Wydruk_Uproszczona_Oferta, bool ZM_Wydruk_B_Uproszczona_Oferta, string ZM_Auto_Usluga_Ciecie_Kod, string ZM_Auto_Usluga_Wykonczenia_Kod, string ZM_Auto_Usluga_Ciecie_Ksztaltu_kod, string ZM_Usluga_Ekspres_Kod, bool ZM_Wydruk_Indie, decimal ZM_MinimalnyRabatSprzedawcy, decimal ZM_MinimalnyRabatMontera, decimal ZM_DomyslnyRabatSprzedawcy, decimal ZM_DomyslnyRabatMontera, bool ZM_ModyfikujRabatySprzedawcyUstawienia, bool ZM_ModyfikujRabatyMonteraUstawienia, bool ZM_ModyfikujRabatSprzedawcyEdytor, bool ZM_ModyfikujRabatMonteraEdytor, string ZM_LP1_Nazwa, string ZM_LP2_Nazwa, string ZM_LP3_Nazwa, int ZM_LP2_Dolny_Zakres_Punktacji, int ZM_LP3_Dolny_Zakres_Punktacji, decimal ZM_LP2_Wspolczynnik_Ceny, decimal ZM_LP3_Wspolczynnik_Ceny, object Aktualizator, bool ZM_Zamowienie_W_Cenach_Brutto, bool ZM_Print_User_Text, string ZM_User_Text, string WersjaBazyDo, string WersjaBazyZK, System.DateTime WersjaBazyDateTime, long Original_Uid, string Original_WersjaBazy, bool Original_WlaczKontroleUzytkownikow, string Original_PunktSprzedazy, string Original_InformacjeWStopceLinia1, string Original_InformacjeWStopceLinia2, string Original_DostawcaOprogramowaniaEmail, string Original_DostawcaOprogramowaniaWWW, string Original_DostawcaOprogramowaniaGrupyDyskusyjne, string Original_ZewnetrznyProgramDoImportu, string Original_SystemowaJednostkaWagi, string Original_DomyslnaWalutaSystemu, string Original_MG_MagazynDomyslny, bool Original_UzywajDwochPodatkowVat, int Original_SposobWyliczaniaWartosciBrutto, bool Original_Pz_CenyUzywanePodczasProjektowania, string Original_PZ_CennikUslug, string Original_PZ_DomyslnyMaterialElementowWnetrza, string Original_PZ_DomyslnyMaterialElementowZewnetrza, decimal Original_PZ_DomyslnaWysokoscPomieszczenia, decimal Original_PZ_MinimalnyLuzElementowWysuwanych, bool Original_PZ_SpakujSiatkiElementow, string Original_SP_CennikTowarow, string Original_SP_CennikUslug, string Original_SP_StawkaVatUzywanaPrzyImporcieZamowienia, decimal Original_ZM_MinimalnaCenaMontazu, string Original_ZM_StawkaVatZamowieniaBezMontazu, string Original_ZM_StawkaVatZamowieniaZMontazem, decimal Original_ZM_MaksymalnyRabatSprzedawcy, decimal Original_ZM_MaksymalnyRabatMontera, int Original_ZM_WyroznienieCzasuRealizacjiZamowienia, string Original_ZM_UslugaMontazowa, decimal Original_ZM_ProcentWartosciMontazu, bool Original_ZM_ZezwalajNaUzywanieTerminarzaInternetowego, bool Original_ZM_DrukujUmowe, bool Original_MG_UsuwajWyrobyGotoweZKartotekiMagazynowej, bool Original_ZM_Wydruk_Zmiana_Zam, bool Original_ZM_Wydruk_Zmiana_Oferta, bool Original_ZM_Wydruk_Uproszczony_Zam, bool Original_ZM_Wydruk_B_Uproszczony_Zam, bool Original_ZM_Wydruk_Uproszczona_Oferta, bool Original_ZM_Wydruk_B_Uproszczona_Oferta, string Original_ZM_Auto_Usluga_Ciecie_Kod, string Original_ZM_Auto_Usluga_Wykonczenia_Kod, string Original_ZM_Auto_Usluga_Ciecie_Ksztaltu_kod, string Original_ZM_Usluga_Ekspres_Kod, bool Original_ZM_Wydruk_Indie, decimal Original_ZM_MinimalnyRabatSprzedawcy, decimal Original_ZM_MinimalnyRabatMontera, decimal Original_ZM_DomyslnyRabatSprzedawcy, decimal Original_ZM_DomyslnyRabatMontera, bool Original_ZM_ModyfikujRabatySprzedawcyUstawienia, bool Original_ZM_ModyfikujRabatyMonteraUstawienia, bool Original_ZM_ModyfikujRabatSprzedawcyEdytor, bool Original_ZM_ModyfikujRabatMonteraEdytor, string Original_ZM_LP1_Nazwa, string Original_ZM_LP2_Nazwa, string Original_ZM_LP3_Nazwa, int Original_ZM_LP2_Dolny_Zakres_Punktacji, int Original_ZM_LP3_Dolny_Zakres_Punktacji, decimal Original_ZM_LP2_Wspolczynnik_Ceny, decimal Original_ZM_LP3_Wspolczynnik_Ceny, bool Original_ZM_Zamowienie_W_Cenach_Brutto, bool Original_ZM_Print_User_Text, string Original_WersjaBazyDo, string Original_WersjaBazyZK, System.DateTime Original_WersjaBazyDateTime, long Uid) {
            if ((WersjaBazy == null)) {
                throw new global::System.ArgumentNullException("WersjaBazy");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[0].Value = ((string)(WersjaBazy));
            }
            this.Adapter.UpdateCommand.Parameters[1].Value = ((bool)(WlaczKontroleUzytkownikow));
            if ((PunktSprzedazy == null)) {
                this.Adapter.UpdateCommand.Parameters[2].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(PunktSprzedazy));
            }
            if ((InformacjeWStopceLinia1 == null)) {
                this.Adapter.UpdateCommand.Parameters[3].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[3].Value = ((string)(InformacjeWStopceLinia1));
            }
            if ((InformacjeWStopceLinia2 == null)) {
                this.Adapter.UpdateCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[4].Value = ((string)(InformacjeWStopceLinia2));
            }
            if ((DostawcaOprogramowaniaEmail == null)) {
                throw new global::System.ArgumentNullException("DostawcaOprogramowaniaEmail");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[5].Value = ((string)(DostawcaOprogramowaniaEmail));
            }
            if ((DostawcaOprogramowaniaWWW == null)) {
                throw new global::System.ArgumentNullException("DostawcaOprogramowaniaWWW");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[6].Value = ((string)(DostawcaOprogramowaniaWWW));
            }
            if ((DostawcaOprogramowaniaGrupyDyskusyjne == null)) {
                this.Adapter.UpdateCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[7].Value = ((string)(DostawcaOprogramowaniaGrupyDyskusyjne));
            }
            if ((ZewnetrznyProgramDoImportu == null)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((string)(ZewnetrznyProgramDoImportu));
            }
            if ((SystemowaJednostkaWagi == null)) {
                throw new global::System.ArgumentNullException("SystemowaJednostkaWagi");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[9].Value = ((string)(SystemowaJednostkaWagi));
            }
            if ((DomyslnaWalutaSystemu == null)) {
                throw new global::System.ArgumentNullException("DomyslnaWalutaSystemu");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[10].Value = ((string)(DomyslnaWalutaSystemu));
            }
            if ((MG_MagazynDomyslny == null)) {
                throw new global::System.ArgumentNullException("MG_MagazynDomyslny");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[11].Value = ((string)(MG_MagazynDomyslny));
            }
            this.Adapter.UpdateCommand.Parameters[12].Value = ((bool)(UzywajDwochPodatkowVat));
            this.Adapter.UpdateCommand.Parameters[13].Value = ((int)(SposobWyliczaniaWartosciBrutto));
            this.Adapter.UpdateCommand.Parameters[14].Value = ((bool)(Pz_CenyUzywanePodczasProjektowania));
            if ((PZ_CennikUslug == null)) {
                throw new global::System.ArgumentNullException("PZ_CennikUslug");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[15].Value = ((string)(PZ_CennikUslug));
            }
            if ((PZ_DomyslnyMaterialElementowWnetrza == null)) {
                throw new global::System.ArgumentNullException("PZ_DomyslnyMaterialElementowWnetrza");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[16].Value = ((string)(PZ_DomyslnyMaterialElementowWnetrza));
            }
            if ((PZ_DomyslnyMaterialElementowZewnetrza == null)) {
                throw new global::System.ArgumentNullException("PZ_DomyslnyMaterialElementowZewnetrza");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[17].Value = ((string)(PZ_DomyslnyMaterialElementowZewnetrza));
            }
            this.Adapter.UpdateCommand.Parameters[18].Value = ((decimal)(PZ_DomyslnaWysokoscPomieszczenia));
            this.Adapter.UpdateCommand.Parameters[19].Value = ((decimal)(PZ_MinimalnyLuzElementowWysuwanych));
            this.Adapter.UpdateCommand.Parameters[20].Value = ((bool)(PZ_SpakujSiatkiElementow));
            if ((SP_CennikTowarow == null)) {
                throw new global::System.ArgumentNullException("SP_CennikTowarow");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[21].Value = ((string)(SP_CennikTowarow));
            }
            if ((SP_CennikUslug == null)) {
                throw new global::System.ArgumentNullException("SP_CennikUslug");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[22].Value = ((string)(SP_CennikUslug));
            }
            if ((SP_StawkaVatUzywanaPrzyImporcieZamowienia == null)) {
                throw new global::System.ArgumentNullException("SP_StawkaVatUzywanaPrzyImporcieZamowienia");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[23].Value = ((string)(SP_StawkaVatUzywanaPrzyImporcieZamowienia));
            }
            this.Adapter.UpdateCommand.Parameters[24].Value = ((decimal)(ZM_MinimalnaCenaMontazu));
            if ((ZM_StawkaVatZamowieniaBezMontazu == null)) {
                throw new global::System.ArgumentNullException("ZM_StawkaVatZamowieniaBezMontazu");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[25].Value = ((string)(ZM_StawkaVatZamowieniaBezMontazu));
            }
            if ((ZM_StawkaVatZamowieniaZMontazem == null)) {
                throw new global::System.ArgumentNullException("ZM_StawkaVatZamowieniaZMontazem");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(ZM_StawkaVatZamowieniaZMontazem));
            }
            this.Adapter.UpdateCommand.Parameters[27].Value = ((decimal)(ZM_MaksymalnyRabatSprzedawcy));
            this.Adapter.UpdateCommand.Parameters[28].Value = ((decimal)(ZM_MaksymalnyRabatMontera));
            this.Adapter.UpdateCommand.Parameters[29].Value = ((int)(ZM_WyroznienieCzasuRealizacjiZamowienia));
            if ((ZM_UslugaMontazowa == null)) {
                this.Adapter.UpdateCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[30].Value = ((string)(ZM_UslugaMontazowa));
            }
            this.Adapter.UpdateCommand.Parameters[31].Value = ((decimal)(ZM_ProcentWartosciMontazu));
            this.Adapter.UpdateCommand.Parameters[32].Value = ((bool)(ZM_ZezwalajNaUzywanieTerminarzaInternetowego));
            this.Adapter.UpdateCommand.Parameters[33].Value = ((bool)(ZM_DrukujUmowe));
            this.Adapter.UpdateCommand.Parameters[34].Value = ((bool)(MG_UsuwajWyrobyGotoweZKartotekiMagazynowej));
            this.Adapter.UpdateCommand.Parameters[35].Value = ((bool)(ZM_Wydruk_Zmiana_Zam));
            this.Adapter.UpdateCommand.Parameters[36].Value = ((bool)(ZM_Wydruk_Zmiana_Oferta));
            this.Adapter.UpdateCommand.Parameters[37].Value = ((bool)(ZM_Wydruk_Uproszczony_Zam));
            this.Adapter.UpdateCommand.Parameters[38].Value = ((bool)(ZM_Wydruk_B_Uproszczony_Zam));
            this.Adapter.UpdateCommand.Parameters[39].Value = ((bool)(ZM_Wydruk_Uproszczona_Oferta));
            this.Adapter.UpdateCommand.Parameters[40].Value = ((bool)(ZM_Wydruk_B_Uproszczona_Oferta));
            if ((ZM_Auto_Usluga_Ciecie_Kod == null)) {
                this.Adapter.UpdateCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[41].Value = ((string)(ZM_Auto_Usluga_Ciecie_Kod));
            }
            if ((ZM_Auto_Usluga_Wykonczenia_Kod == null)) {
                this.Adapter.UpdateCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[42].Value = ((string)(ZM_Auto_Usluga_Wykonczenia_Kod));
            }
            if ((ZM_Auto_Usluga_Ciecie_Ksztaltu_kod == null)) {
                this.Adapter.UpdateCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[43].Value = ((string)(ZM_Auto_Usluga_Ciecie_Ksztaltu_kod));
            }
            if ((ZM_Usluga_Ekspres_Kod == null)) {
                this.Adapter.UpdateCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[44].Value = ((string)(ZM_Usluga_Ekspres_Kod));
            }
            this.Adapter.UpdateCommand.Parameters[45].Value = ((bool)(ZM_Wydruk_Indie));
            this.Adapter.UpdateCommand.Parameters[46].Value = ((decimal)(ZM_MinimalnyRabatSprzedawcy));
            this.Adapter.UpdateCommand.Parameters[47].Value = ((decimal)(ZM_MinimalnyRabatMontera));
            this.Adapter.UpdateCommand.Parameters[48].Value = ((decimal)(ZM_DomyslnyRabatSprzedawcy));
            this.Adapter.UpdateCommand.Parameters[49].Value = ((decimal)(ZM_DomyslnyRabatMontera));
            this.Adapter.UpdateCommand.Parameters[50].Value = ((bool)(ZM_ModyfikujRabatySprzedawcyUstawienia));
            this.Adapter.UpdateCommand.Parameters[51].Value = ((bool)(ZM_ModyfikujRabatyMonteraUstawienia));
            this.Adapter.UpdateCommand.Parameters[52].Value = ((bool)(ZM_ModyfikujRabatSprzedawcyEdytor));
            this.Adapter.UpdateCommand.Parameters[53].Value = ((bool)(ZM_ModyfikujRabatMonteraEdytor));
            if ((ZM_LP1_Nazwa == null)) {
                throw new global::System.ArgumentNullException("ZM_LP1_Nazwa");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[54].Value = ((string)(ZM_LP1_Nazwa));
            }
            if ((ZM_LP2_Nazwa == null)) {
                throw new global::System.ArgumentNullException("ZM_LP2_Nazwa");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[55].Value = ((string)(ZM_LP2_Nazwa));
            }
            if ((ZM_LP3_Nazwa == null)) {
                throw new global::System.ArgumentNullException("ZM_LP3_Nazwa");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[56].Value = ((string)(ZM_LP3_Nazwa));
            }
            this.Adapter.UpdateCommand.Parameters[57].Value = ((int)(ZM_LP2_Dolny_Zakres_Punktacji));
            this.Adapter.UpdateCommand.Parameters[58].Value = ((int)(ZM_LP3_Dolny_Zakres_Punktacji));
            this.Adapter.UpdateCommand.Parameters[59].Value = ((decimal)(ZM_LP2_Wspolczynnik_Ceny));
            this.Adapter.UpdateCommand.Parameters[60].Value = ((decimal)(ZM_LP3_Wspolczynnik_Ceny));
            if ((Aktualizator == null)) {
                this.Adapter.UpdateCommand.Parameters[61].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[61].Value = ((object)(Aktualizator));
            }
            this.Adapter.UpdateCommand.Parameters[62].Value = ((bool)(ZM_Zamowienie_W_Cenach_Brutto));
            this.Adapter.UpdateCommand.Parameters[63].Value = ((bool)(ZM_Print_User_Text));
            if ((ZM_User_Text == null)) {
                throw new global::System.ArgumentNullException("ZM_User_Text");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[64].Value = ((string)(ZM_User_Text));
            }
            if ((WersjaBazyDo == null)) {
                throw new global::System.ArgumentNullException("WersjaBazyDo");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[65].Value = ((string)(WersjaBazyDo));
            }
            if ((WersjaBazyZK == null)) {
                throw new global::System.ArgumentNullException("WersjaBazyZK");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[66].Value = ((string)(WersjaBazyZK));
            }
            this.Adapter.UpdateCommand.Parameters[67].Value = ((System.DateTime)(WersjaBazyDateTime));
            this.Adapter.UpdateCommand.Parameters[68].Value = ((long)(Original_Uid));
            if ((Original_WersjaBazy == null)) {
                throw new global::System.ArgumentNullException("Original_WersjaBazy");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[69].Value = ((string)(Original_WersjaBazy));
            }
            this.Adapter.UpdateCommand.Parameters[70].Value = ((bool)(Original_WlaczKontroleUzytkownikow));
            if ((Original_PunktSprzedazy == null)) {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[72].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[71].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[72].Value = ((string)(Original_PunktSprzedazy));
            }
            if ((Original_InformacjeWStopceLinia1 == null)) {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[74].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[73].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[74].Value = ((string)(Original_InformacjeWStopceLinia1));
            }
            if ((Original_InformacjeWStopceLinia2 == null)) {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[76].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[75].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[76].Value = ((string)(Original_InformacjeWStopceLinia2));
            }
            if ((Original_DostawcaOprogramowaniaEmail == null)) {
                throw new global::System.ArgumentNullException("Original_DostawcaOprogramowaniaEmail");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[77].Value = ((string)(Original_DostawcaOprogramowaniaEmail));
            }
            if ((Original_DostawcaOprogramowaniaWWW == null)) {
                throw new global::System.ArgumentNullException("Original_DostawcaOprogramowaniaWWW");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[78].Value = ((string)(Original_DostawcaOprogramowaniaWWW));
            }
            if ((Original_DostawcaOprogramowaniaGrupyDyskusyjne == null)) {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[80].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[79].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[80].Value = ((string)(Original_DostawcaOprogramowaniaGrupyDyskusyjne));
            }
            if ((Original_ZewnetrznyProgramDoImportu == null)) {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[82].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[81].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[82].Value = ((string)(Original_ZewnetrznyProgramDoImportu));
            }
            if ((Original_SystemowaJednostkaWagi == null)) {
                throw new global::System.ArgumentNullException("Original_SystemowaJednostkaWagi");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[83].Value = ((string)(Original_SystemowaJednostkaWagi));
            }
            if ((Original_DomyslnaWalutaSystemu == null)) {
                throw new global::System.ArgumentNullException("Original_DomyslnaWalutaSystemu");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[84].Value = ((string)(Original_DomyslnaWalutaSystemu));
            }
            if ((Original_MG_MagazynDomyslny == null)) {
                throw new global::System.ArgumentNullException("Original_MG_MagazynDomyslny");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[85].Value = ((string)(Original_MG_MagazynDomyslny));
            }
            this.Adapter.UpdateCommand.Parameters[86].Value = ((bool)(Original_UzywajDwochPodatkowVat));
            this.Adapter.UpdateCommand.Parameters[87].Value = ((int)(Original_SposobWyliczaniaWartosciBrutto));
            this.Adapter.UpdateCommand.Parameters[88].Value = ((bool)(Original_Pz_CenyUzywanePodczasProjektowania));
            if ((Original_PZ_CennikUslug == null)) {
                throw new global::System.ArgumentNullException("Original_PZ_CennikUslug");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[89].Value = ((string)(Original_PZ_CennikUslug));
            }
            if ((Original_PZ_DomyslnyMaterialElementowWnetrza == null)) {
                throw new global::System.ArgumentNullException("Original_PZ_DomyslnyMaterialElementowWnetrza");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[90].Value = ((string)(Original_PZ_DomyslnyMaterialElementowWnetrza));
            }
            if ((Original_PZ_DomyslnyMaterialElementowZewnetrza == null)) {
                throw new global::System.ArgumentNullException("Original_PZ_DomyslnyMaterialElementowZewnetrza");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[91].Value = ((string)(Original_PZ_DomyslnyMaterialElementowZewnetrza));
            }
            this.Adapter.UpdateCommand.Parameters[92].Value = ((decimal)(Original_PZ_DomyslnaWysokoscPomieszczenia));
            this.Adapter.UpdateCommand.Parameters[93].Value = ((decimal)(Original_PZ_MinimalnyLuzElementowWysuwanych));
            this.Adapter.UpdateCommand.Parameters[94].Value = ((bool)(Original_PZ_SpakujSiatkiElementow));
            if ((Original_SP_CennikTowarow == null)) {
                throw new global::System.ArgumentNullException("Original_SP_CennikTowarow");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[95].Value = ((string)(Original_SP_CennikTowarow));
            }
            if ((Original_SP_CennikUslug == null)) {
                throw new global::System.ArgumentNullException("Original_SP_CennikUslug");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[96].Value = ((string)(Original_SP_CennikUslug));
            }
            if ((Original_SP_StawkaVatUzywanaPrzyImporcieZamowienia == null)) {
                throw new global::System.ArgumentNullException("Original_SP_StawkaVatUzywanaPrzyImporcieZamowienia");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[97].Value = ((string)(Original_SP_StawkaVatUzywanaPrzyImporcieZamowienia));
            }
            this.Adapter.UpdateCommand.Parameters[98].Value = ((decimal)(Original_ZM_MinimalnaCenaMontazu));
            if ((Original_ZM_StawkaVatZamowieniaBezMontazu == null)) {
                throw new global::System.ArgumentNullException("Original_ZM_StawkaVatZamowieniaBezMontazu");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[99].Value = ((string)(Original_ZM_StawkaVatZamowieniaBezMontazu));
            }
            if ((Original_ZM_StawkaVatZamowieniaZMontazem == null)) {
                throw new global::System.ArgumentNullException("Original_ZM_StawkaVatZamowieniaZMontazem");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[100].Value = ((string)(Original_ZM_StawkaVatZamowieniaZMontazem));
            }
            this.Adapter.UpdateCommand.Parameters[101].Value = ((decimal)(Original_ZM_MaksymalnyRabatSprzedawcy));
            this.Adapter.UpdateCommand.Parameters[102].Value = ((decimal)(Original_ZM_MaksymalnyRabatMontera));
            this.Adapter.UpdateCommand.Parameters[103].Value = ((int)(Original_ZM_WyroznienieCzasuRealizacjiZamowienia));
            if ((Original_ZM_UslugaMontazowa == null)) {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[105].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[104].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[105].Value = ((string)(Original_ZM_UslugaMontazowa));
            }
            this.Adapter.UpdateCommand.Parameters[106].Value = ((decimal)(Original_ZM_ProcentWartosciMontazu));
            this.Adapter.UpdateCommand.Parameters[107].Value = ((bool)(Original_ZM_ZezwalajNaUzywanieTerminarzaInternetowego));
            this.Adapter.UpdateCommand.Parameters[108].Value = ((bool)(Original_ZM_DrukujUmowe));
            this.Adapter.UpdateCommand.Parameters[109].Value = ((bool)(Original_MG_UsuwajWyrobyGotoweZKartotekiMagazynowej));
            this.Adapter.UpdateCommand.Parameters[110].Value = ((bool)(Original_ZM_Wydruk_Zmiana_Zam));
            this.Adapter.UpdateCommand.Parameters[111].Value = ((bool)(Original_ZM_Wydruk_Zmiana_Oferta));
            this.Adapter.UpdateCommand.Parameters[112].Value = ((bool)(Original_ZM_Wydruk_Uproszczony_Zam));
            this.Adapter.UpdateCommand.Parameters[113].Value = ((bool)(Original_ZM_Wydruk_B_Uproszczony_Zam));
            this.Adapter.UpdateCommand.Parameters[114].Value = ((bool)(Original_ZM_Wydruk_Uproszczona_Oferta));
            this.Adapter.UpdateCommand.Parameters[115].Value = ((bool)(Original_ZM_Wydruk_B_Uproszczona_Oferta));
            if ((Original_ZM_Auto_Usluga_Ciecie_Kod == null)) {
                this.Adapter.UpdateCommand.Parameters[116].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[117].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[116].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[117].Value = ((string)(Original_ZM_Auto_Usluga_Ciecie_Kod));
            }
            if ((Original_ZM_Auto_Usluga_Wykonczenia_Kod == null)) {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[119].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[118].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[119].Value = ((string)(Original_ZM_Auto_Usluga_Wykonczenia_Kod));
            }
            if ((Original_ZM_Auto_Usluga_Ciecie_Ksztaltu_kod == null)) {
                this.Adapter.UpdateCommand.Parameters[120].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[121].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[120].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[121].Value = ((string)(Original_ZM_Auto_Usluga_Ciecie_Ksztaltu_kod));
            }
            if ((Original_ZM_Usluga_Ekspres_Kod == null)) {
                this.Adapter.UpdateCommand.Parameters[122].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[123].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.UpdateCommand.Parameters[122].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[123].Value = ((string)(Original_ZM_Usluga_Ekspres_Kod));
            }
            this.Adapter.UpdateCommand.Parameters[124].Value = ((bool)(Original_ZM_Wydruk_Indie));
            this.Adapter.UpdateCommand.Parameters[125].Value = ((decimal)(Original_ZM_MinimalnyRabatSprzedawcy));
            this.Adapter.UpdateCommand.Parameters[126].Value = ((decimal)(Original_ZM_MinimalnyRabatMontera));
            this.Adapter.UpdateCommand.Parameters[127].Value = ((decimal)(Original_ZM_DomyslnyRabatSprzedawcy));
            this.Adapter.UpdateCommand.Parameters[128].Value = ((decimal)(Original_ZM_DomyslnyRabatMontera));
            this.Adapter.UpdateCommand.Parameters[129].Value = ((bool)(Original_ZM_ModyfikujRabatySprzedawcyUstawienia));
            this.Adapter.UpdateCommand.Parameters[130].Value = ((bool)(Original_ZM_ModyfikujRabatyMonteraUstawienia));
            this.Adapter.UpdateCommand.Parameters[131].Value = ((bool)(Original_ZM_ModyfikujRabatSprzedawcyEdytor));
            this.Adapter.UpdateCommand.Parameters[132].Value = ((bool)(Original_ZM_ModyfikujRabatMonteraEdytor));
            if ((Original_ZM_LP1_Nazwa == null)) {
                throw new global::System.ArgumentNullException("Original_ZM_LP1_Nazwa");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[133].Value = ((string)(Original_ZM_LP1_Nazwa));
            }
            if ((Original_ZM_LP2_Nazwa == null)) {
                throw new global::System.ArgumentNullException("Original_ZM_LP2_Nazwa");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[134].Value = ((string)(Original_ZM_LP2_Nazwa));
            }
            if ((Original_ZM_LP3_Nazwa == null)) {
                throw new global::System.ArgumentNullException("Original_ZM_LP3_Nazwa");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[135].Value = ((string)(Original_ZM_LP3_Nazwa));
            }
            this.Adapter.UpdateCommand.Parameters[136].Value = ((int)(Original_ZM_LP2_Dolny_Zakres_Punktacji));
            this.Adapter.UpdateCommand.Parameters[137].Value = ((int)(Original_ZM_LP3_Dolny_Zakres_Punktacji));
            this.Adapter.UpdateCommand.Parameters[138].Value = ((decimal)(Original_ZM_LP2_Wspolczynnik_Ceny));
            this.Adapter.UpdateCommand.Parameters[139].Value = ((decimal)(Original_ZM_LP3_Wspolczynnik_Ceny));
            this.Adapter.UpdateCommand.Parameters[140].Value = ((bool)(Original_ZM_Zamowienie_W_Cenach_Brutto));
            this.Adapter.UpdateCommand.Parameters[141].Value = ((bool)(Original_ZM_Print_User_Text));
            if ((Original_WersjaBazyDo == null)) {
                throw new global::System.ArgumentNullException("Original_WersjaBazyDo");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[142].Value = ((string)(Original_WersjaBazyDo));
            }
            if ((Original_WersjaBazyZK == null)) {
                throw new global::System.ArgumentNullException("Original_WersjaBazyZK");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[143].Value = ((string)(Original_WersjaBazyZK));
            }
            this.Adapter.UpdateCommand.Parameters[144].Value = ((System.DateTime)(Original_WersjaBazyDateTime));
            this.Adapter.UpdateCommand.Parameters[145].Value = ((long)(Uid));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
