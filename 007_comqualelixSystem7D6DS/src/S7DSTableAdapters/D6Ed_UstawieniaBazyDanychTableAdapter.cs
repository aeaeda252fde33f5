/*
 * Inserts one settings row by copying the 68 arguments into InsertCommand's parameter collection
 * by position and then running the command once. Required string arguments throw
 * ArgumentNullException and nullable ones are sent as DBNull. Value-type arguments are copied as
 * they are. Before running the command, the method opens the connection if it is not already open.
 * Afterwards it closes the connection only if it was closed to begin with, so a connection the
 * caller opened stays open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using com.qualelix.System7.D6.DS;

namespace com.qualelix.System7.D6.DS.S7DSTableAdapters {

	/// <summary>
	///Represents the connection and commands used to retrieve and save data.
	///</summary>
	public partial class D6Ed_UstawieniaBazyDanychTableAdapter : global::System.ComponentModel.Component {

		/// <summary>
		/// The Insert entry in DataObjectMethodAttribute, with true, marks this as the default
		/// insert method for designer data-source binding. Each argument is written to the
		/// parameter at the same index as its place in the signature. Reordering either the
		/// signature or the command's parameters therefore puts values into the wrong columns
		/// without any error. The result is whatever ExecuteNonQuery reports.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		[global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
		[global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
		public virtual int Insert(string WersjaBazy, bool WlaczKontroleUzytkownikow, string PunktSprzedazy, string InformacjeWStopceLinia1, string InformacjeWStopceLinia2, string DostawcaOprogramowaniaEmail, string DostawcaOprogramowaniaWWW, string DostawcaOprogramowaniaGrupyDyskusyjne, string ZewnetrznyProgramDoImportu, string SystemowaJednostkaWagi, string DomyslnaWalutaSystemu, string MG_MagazynDomyslny, bool UzywajDwochPodatkowVat, int SposobWyliczaniaWartosciBrutto, bool Pz_CenyUzywanePodczasProjektowania, string PZ_CennikUslug, string PZ_DomyslnyMaterialElementowWnetrza, string PZ_DomyslnyMaterialElementowZewnetrza, decimal PZ_DomyslnaWysokoscPomieszczenia, decimal PZ_MinimalnyLuzElementowWysuwanych, bool PZ_SpakujSiatkiElementow, string SP_CennikTowarow, string SP_CennikUslug, string SP_StawkaVatUzywanaPrzyImporcieZamowienia, decimal ZM_MinimalnaCenaMontazu, string ZM_StawkaVatZamowieniaBezMontazu, string ZM_StawkaVatZamowieniaZMontazem, decimal ZM_MaksymalnyRabatSprzedawcy, decimal ZM_MaksymalnyRabatMontera, int ZM_WyroznienieCzasuRealizacjiZamowienia, string ZM_UslugaMontazowa, decimal ZM_ProcentWartosciMontazu, bool ZM_ZezwalajNaUzywanieTerminarzaInternetowego, bool ZM_DrukujUmowe, bool MG_UsuwajWyrobyGotoweZKartotekiMagazynowej, bool ZM_Wydruk_Zmiana_Zam, bool ZM_Wydruk_Zmiana_Oferta, bool ZM_Wydruk_Uproszczony_Zam, bool ZM_Wydruk_B_Uproszczony_Zam, bool ZM_Wydruk_Uproszczona_Oferta, bool ZM_Wydruk_B_Uproszczona_Oferta, string ZM_Auto_Usluga_Ciecie_Kod, string ZM_Auto_Usluga_Wykonczenia_Kod, string ZM_Auto_Usluga_Ciecie_Ksztaltu_kod, string ZM_Usluga_Ekspres_Kod, bool ZM_Wydruk_Indie, decimal ZM_MinimalnyRabatSprzedawcy, decimal ZM_MinimalnyRabatMontera, decimal ZM_DomyslnyRabatSprzedawcy, decimal ZM_DomyslnyRabatMontera, bool ZM_ModyfikujRabatySprzedawcyUstawienia, bool ZM_ModyfikujRabatyMonteraUstawienia, bool ZM_ModyfikujRabatSprzedawcyEdytor, bool ZM_ModyfikujRabatMonteraEdytor, string ZM_LP1_Nazwa, string ZM_LP2_Nazwa, string ZM_LP3_Nazwa, int ZM_LP2_Dolny_Zakres_Punktacji, int ZM_LP3_Dolny_Zakres_Punktacji, decimal ZM_LP2_Wspolczynnik_Ceny, decimal ZM_LP3_Wspolczynnik_Ceny, object Aktualizator, bool ZM_Zamowienie_W_Cenach_Brutto, bool ZM_Print_User_Text, string ZM_User_Text, string WersjaBazyDo, string WersjaBazyZK, System.DateTime WersjaBazyDateTime) {
			// A null required string throws before the command runs. Any parameters already
			// assigned before the throw keep their new values on the command until the next call
			// overwrites them.
			if ((WersjaBazy == null)) {
				throw new global::System.ArgumentNullException("WersjaBazy");
			}
			else {
				// Index 0 must be the command's first parameter. The index, not the parameter
				// name, decides which column receives the value.
				this.Adapter.InsertCommand.Parameters[0].Value = ((string)(WersjaBazy));
			}
			// A bool argument cannot be null, so it is boxed and assigned with no check.
			this.Adapter.InsertCommand.Parameters[1].Value = ((bool)(WlaczKontroleUzytkownikow));
			if ((PunktSprzedazy == null)) {
				// This string may be null, and null becomes DBNull.Value, which stores SQL NULL.
				// An empty string is not null, so it is stored as an empty string.
				this.Adapter.InsertCommand.Parameters[2].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[2].Value = ((string)(PunktSprzedazy));
			}
			if ((InformacjeWStopceLinia1 == null)) {
				this.Adapter.InsertCommand.Parameters[3].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[3].Value = ((string)(InformacjeWStopceLinia1));
			}
			if ((InformacjeWStopceLinia2 == null)) {
				this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[4].Value = ((string)(InformacjeWStopceLinia2));
			}
			// Both supplier strings are required. Only null is rejected, so an empty string passes
			// and is stored.
			if ((DostawcaOprogramowaniaEmail == null)) {
				throw new global::System.ArgumentNullException("DostawcaOprogramowaniaEmail");
			}
			else {
				this.Adapter.InsertCommand.Parameters[5].Value = ((string)(DostawcaOprogramowaniaEmail));
			}
			if ((DostawcaOprogramowaniaWWW == null)) {
				throw new global::System.ArgumentNullException("DostawcaOprogramowaniaWWW");
			}
			else {
				this.Adapter.InsertCommand.Parameters[6].Value = ((string)(DostawcaOprogramowaniaWWW));
			}
			if ((DostawcaOprogramowaniaGrupyDyskusyjne == null)) {
				this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[7].Value = ((string)(DostawcaOprogramowaniaGrupyDyskusyjne));
			}
			if ((ZewnetrznyProgramDoImportu == null)) {
				this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[8].Value = ((string)(ZewnetrznyProgramDoImportu));
			}
			if ((SystemowaJednostkaWagi == null)) {
				throw new global::System.ArgumentNullException("SystemowaJednostkaWagi");
			}
			else {
				this.Adapter.InsertCommand.Parameters[9].Value = ((string)(SystemowaJednostkaWagi));
			}
			if ((DomyslnaWalutaSystemu == null)) {
				throw new global::System.ArgumentNullException("DomyslnaWalutaSystemu");
			}
			else {
				this.Adapter.InsertCommand.Parameters[10].Value = ((string)(DomyslnaWalutaSystemu));
			}
			if ((MG_MagazynDomyslny == null)) {
				throw new global::System.ArgumentNullException("MG_MagazynDomyslny");
			}
			else {
				this.Adapter.InsertCommand.Parameters[11].Value = ((string)(MG_MagazynDomyslny));
			}
			// The int is passed without a range check. Any value, including zero or a negative
			// number, reaches the database as given.
			this.Adapter.InsertCommand.Parameters[12].Value = ((bool)(UzywajDwochPodatkowVat));
			this.Adapter.InsertCommand.Parameters[13].Value = ((int)(SposobWyliczaniaWartosciBrutto));
			this.Adapter.InsertCommand.Parameters[14].Value = ((bool)(Pz_CenyUzywanePodczasProjektowania));
			if ((PZ_CennikUslug == null)) {
				throw new global::System.ArgumentNullException("PZ_CennikUslug");
			}
			else {
				this.Adapter.InsertCommand.Parameters[15].Value = ((string)(PZ_CennikUslug));
			}
			if ((PZ_DomyslnyMaterialElementowWnetrza == null)) {
				throw new global::System.ArgumentNullException("PZ_DomyslnyMaterialElementowWnetrza");
			}
			else {
				this.Adapter.InsertCommand.Parameters[16].Value = ((string)(PZ_DomyslnyMaterialElementowWnetrza));
			}
			if ((PZ_DomyslnyMaterialElementowZewnetrza == null)) {
				throw new global::System.ArgumentNullException("PZ_DomyslnyMaterialElementowZewnetrza");
			}
			else {
				this.Adapter.InsertCommand.Parameters[17].Value = ((string)(PZ_DomyslnyMaterialElementowZewnetrza));
			}
			// Decimal values are passed unchanged. Any rounding or overflow is decided by the
			// parameter's definition or by the database column, not here.
			this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(PZ_DomyslnaWysokoscPomieszczenia));
			this.Adapter.InsertCommand.Parameters[19].Value = ((decimal)(PZ_MinimalnyLuzElementowWysuwanych));
			this.Adapter.InsertCommand.Parameters[20].Value = ((bool)(PZ_SpakujSiatkiElementow));
			if ((SP_CennikTowarow == null)) {
				throw new global::System.ArgumentNullException("SP_CennikTowarow");
			}
			else {
				this.Adapter.InsertCommand.Parameters[21].Value = ((string)(SP_CennikTowarow));
			}
			if ((SP_CennikUslug == null)) {
				throw new global::System.ArgumentNullException("SP_CennikUslug");
			}
			else {
				this.Adapter.InsertCommand.Parameters[22].Value = ((string)(SP_CennikUslug));
			}
			if ((SP_StawkaVatUzywanaPrzyImporcieZamowienia == null)) {
				throw new global::System.ArgumentNullException("SP_StawkaVatUzywanaPrzyImporcieZamowienia");
			}
			else {
				this.Adapter.InsertCommand.Parameters[23].Value = ((string)(SP_StawkaVatUzywanaPrzyImporcieZamowienia));
			}
			// Like the other decimals, the minimum assembly price has no lower-bound check here. A
			// negative value is accepted.
			this.Adapter.InsertCommand.Parameters[24].Value = ((decimal)(ZM_MinimalnaCenaMontazu));
			if ((ZM_StawkaVatZamowieniaBezMontazu == null)) {
				throw new global::System.ArgumentNullException("ZM_StawkaVatZamowieniaBezMontazu");
			}
			else {
				this.Adapter.InsertCommand.Parameters[25].Value = ((string)(ZM_StawkaVatZamowieniaBezMontazu));
			}
			if ((ZM_StawkaVatZamowieniaZMontazem == null)) {
				throw new global::System.ArgumentNullException("ZM_StawkaVatZamowieniaZMontazem");
			}
			else {
				this.Adapter.InsertCommand.Parameters[26].Value = ((string)(ZM_StawkaVatZamowieniaZMontazem));
			}
			// The maximum seller and fitter discounts are copied without being compared with the
			// minimum and default discounts at indexes 46 to 49.
			this.Adapter.InsertCommand.Parameters[27].Value = ((decimal)(ZM_MaksymalnyRabatSprzedawcy));
			this.Adapter.InsertCommand.Parameters[28].Value = ((decimal)(ZM_MaksymalnyRabatMontera));
			this.Adapter.InsertCommand.Parameters[29].Value = ((int)(ZM_WyroznienieCzasuRealizacjiZamowienia));
			// Unlike the surrounding ZM_ values, the assembly service code may be null and is then
			// stored as DBNull.
			if ((ZM_UslugaMontazowa == null)) {
				this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[30].Value = ((string)(ZM_UslugaMontazowa));
			}
			this.Adapter.InsertCommand.Parameters[31].Value = ((decimal)(ZM_ProcentWartosciMontazu));
			this.Adapter.InsertCommand.Parameters[32].Value = ((bool)(ZM_ZezwalajNaUzywanieTerminarzaInternetowego));
			this.Adapter.InsertCommand.Parameters[33].Value = ((bool)(ZM_DrukujUmowe));
			this.Adapter.InsertCommand.Parameters[34].Value = ((bool)(MG_UsuwajWyrobyGotoweZKartotekiMagazynowej));
			// Indexes 35 to 40 are six print-option flags, written in signature order.
			this.Adapter.InsertCommand.Parameters[35].Value = ((bool)(ZM_Wydruk_Zmiana_Zam));
			this.Adapter.InsertCommand.Parameters[36].Value = ((bool)(ZM_Wydruk_Zmiana_Oferta));
			this.Adapter.InsertCommand.Parameters[37].Value = ((bool)(ZM_Wydruk_Uproszczony_Zam));
			this.Adapter.InsertCommand.Parameters[38].Value = ((bool)(ZM_Wydruk_B_Uproszczony_Zam));
			this.Adapter.InsertCommand.Parameters[39].Value = ((bool)(ZM_Wydruk_Uproszczona_Oferta));
			this.Adapter.InsertCommand.Parameters[40].Value = ((bool)(ZM_Wydruk_B_Uproszczona_Oferta));
			// The four service-code arguments at indexes 41 to 44 are all optional, and each null
			// is converted to DBNull.
			if ((ZM_Auto_Usluga_Ciecie_Kod == null)) {
				this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[41].Value = ((string)(ZM_Auto_Usluga_Ciecie_Kod));
			}
			if ((ZM_Auto_Usluga_Wykonczenia_Kod == null)) {
				this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[42].Value = ((string)(ZM_Auto_Usluga_Wykonczenia_Kod));
			}
			if ((ZM_Auto_Usluga_Ciecie_Ksztaltu_kod == null)) {
				this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[43].Value = ((string)(ZM_Auto_Usluga_Ciecie_Ksztaltu_kod));
			}
			if ((ZM_Usluga_Ekspres_Kod == null)) {
				this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[44].Value = ((string)(ZM_Usluga_Ekspres_Kod));
			}
			this.Adapter.InsertCommand.Parameters[45].Value = ((bool)(ZM_Wydruk_Indie));
			// The minimum and default discounts follow the same positional rule. Swapping two
			// adjacent decimal arguments would store each value in the other's column without any
			// error.
			this.Adapter.InsertCommand.Parameters[46].Value = ((decimal)(ZM_MinimalnyRabatSprzedawcy));
			this.Adapter.InsertCommand.Parameters[47].Value = ((decimal)(ZM_MinimalnyRabatMontera));
			this.Adapter.InsertCommand.Parameters[48].Value = ((decimal)(ZM_DomyslnyRabatSprzedawcy));
			this.Adapter.InsertCommand.Parameters[49].Value = ((decimal)(ZM_DomyslnyRabatMontera));
			this.Adapter.InsertCommand.Parameters[50].Value = ((bool)(ZM_ModyfikujRabatySprzedawcyUstawienia));
			this.Adapter.InsertCommand.Parameters[51].Value = ((bool)(ZM_ModyfikujRabatyMonteraUstawienia));
			this.Adapter.InsertCommand.Parameters[52].Value = ((bool)(ZM_ModyfikujRabatSprzedawcyEdytor));
			this.Adapter.InsertCommand.Parameters[53].Value = ((bool)(ZM_ModyfikujRabatMonteraEdytor));
			// The three name strings at indexes 54 to 56 are all required. A null in any one of
			// them stops the insert.
			if ((ZM_LP1_Nazwa == null)) {
				throw new global::System.ArgumentNullException("ZM_LP1_Nazwa");
			}
			else {
				this.Adapter.InsertCommand.Parameters[54].Value = ((string)(ZM_LP1_Nazwa));
			}
			if ((ZM_LP2_Nazwa == null)) {
				throw new global::System.ArgumentNullException("ZM_LP2_Nazwa");
			}
			else {
				this.Adapter.InsertCommand.Parameters[55].Value = ((string)(ZM_LP2_Nazwa));
			}
			if ((ZM_LP3_Nazwa == null)) {
				throw new global::System.ArgumentNullException("ZM_LP3_Nazwa");
			}
			else {
				this.Adapter.InsertCommand.Parameters[56].Value = ((string)(ZM_LP3_Nazwa));
			}
			// No ordering between the LP2 and LP3 lower bounds or price factors is enforced here.
			// For example, LP2 = 50 and LP3 = 10 are written exactly as given.
			this.Adapter.InsertCommand.Parameters[57].Value = ((int)(ZM_LP2_Dolny_Zakres_Punktacji));
			this.Adapter.InsertCommand.Parameters[58].Value = ((int)(ZM_LP3_Dolny_Zakres_Punktacji));
			this.Adapter.InsertCommand.Parameters[59].Value = ((decimal)(ZM_LP2_Wspolczynnik_Ceny));
			this.Adapter.InsertCommand.Parameters[60].Value = ((decimal)(ZM_LP3_Wspolczynnik_Ceny));
			// This argument is typed object, so any value is assigned to the parameter as is, and
			// only null is mapped to DBNull. Converting the value to the column type is left to
			// the data provider when the command runs.
			if ((Aktualizator == null)) {
				this.Adapter.InsertCommand.Parameters[61].Value = global::System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[61].Value = ((object)(Aktualizator));
			}
			this.Adapter.InsertCommand.Parameters[62].Value = ((bool)(ZM_Zamowienie_W_Cenach_Brutto));
			this.Adapter.InsertCommand.Parameters[63].Value = ((bool)(ZM_Print_User_Text));
			// The user text is required even when the ZM_Print_User_Text flag is false. Callers
			// that do not use it must pass a non-null value such as an empty string.
			if ((ZM_User_Text == null)) {
				throw new global::System.ArgumentNullException("ZM_User_Text");
			}
			else {
				this.Adapter.InsertCommand.Parameters[64].Value = ((string)(ZM_User_Text));
			}
			if ((WersjaBazyDo == null)) {
				throw new global::System.ArgumentNullException("WersjaBazyDo");
			}
			else {
				this.Adapter.InsertCommand.Parameters[65].Value = ((string)(WersjaBazyDo));
			}
			if ((WersjaBazyZK == null)) {
				throw new global::System.ArgumentNullException("WersjaBazyZK");
			}
			else {
				this.Adapter.InsertCommand.Parameters[66].Value = ((string)(WersjaBazyZK));
			}
			// DateTime is a value type, so default(DateTime) is sent as it is. Whether the
			// database accepts that date depends on the parameter's definition or the column type.
			this.Adapter.InsertCommand.Parameters[67].Value = ((System.DateTime)(WersjaBazyDateTime));
			// The state is recorded before any Open call, so the finally block can restore the
			// connection to how the caller left it.
			ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
			// ConnectionState is a flags enum, so the test checks for the Open bit. A state such
			// as Open combined with Executing or Fetching counts as open and is not opened a
			// second time.
			if (((this.Adapter.InsertCommand.Connection.State & ConnectionState.Open) 
						!= ConnectionState.Open)) {
				this.Adapter.InsertCommand.Connection.Open();
			}
			int returnValue;
			try {
				// ExecuteNonQuery returns the number of rows affected, normally 1 for this
				// single-row insert. Any database error propagates to the caller after the finally
				// block has run.
				returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
			}
			finally {
				// The connection is closed only when the recorded state was exactly Closed. A
				// connection that the caller opened, for example to share a transaction, is left
				// open, even if the command failed.
				if ((previousConnectionState == ConnectionState.Closed)) {
					this.Adapter.InsertCommand.Connection.Close();
				}
			}
			// The value is the affected-row count captured inside the try block. It is returned
			// only after the connection has been restored, and only when no exception occurred.
			return returnValue;
		}
	}
}
#pragma warning restore 1591
