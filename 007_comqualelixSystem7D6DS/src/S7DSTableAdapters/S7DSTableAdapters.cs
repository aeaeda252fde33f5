/*
 * Loads the S7DS tables from SQL Server views named D6Ed_, with one small adapter class per table.
 * S7DSTableAdapter keeps the caller's connection, builds the SELECT command lazily from the text
 * its subclass passes in, and runs that command through a SqlDataAdapter on each Fill. Each
 * subclass only fixes the SELECT and offers a Fill typed to its table. The caller has to set
 * Connection before calling Fill. Columns reach the typed table by name, so a column renamed in a
 * SELECT needs a matching DataColumn.
 */
using System.Data;
using System.Data.SqlClient;

namespace com.qualelix.System7.D6.DS.S7DSTableAdapters
{
    /// <summary>
    /// What the TableAdapters of S7DS share: the connection the caller sets, and Fill with the
    /// SELECT of the adapter's D6Ed_ view. Like a designer TableAdapter, Fill opens a closed
    /// connection and closes it again.
    /// </summary>
    public abstract class S7DSTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Created on the first fill and reused afterwards.
        /// </summary>
        private SqlDataAdapter _adapter;
        /// <summary>
        /// Null until Connection is set, and Fill cannot run without it.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Created by the SelectCommand getter on first use and then kept; the Connection setter
        /// updates it in place.
        /// </summary>
        private SqlCommand _selectCommand;
        /// <summary>
        /// The query text fixed by the subclass; it does not change after construction.
        /// </summary>
        private readonly string _selectText;

        /// <summary>
        /// Stores the query and turns ClearBeforeFill on, so by default each Fill replaces the
        /// table's rows.
        /// </summary>
        protected S7DSTableAdapter(string _pfSelect)
        {
            _selectText = _pfSelect;
            ClearBeforeFill = true;
        }

        /// <summary>
        /// With false, Fill adds to the rows already present, or refreshes rows whose primary key
        /// matches.
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        /// <summary>
        /// Being internal, it can only be set from within this assembly. Setting it also creates
        /// the SELECT command if needed, so Connection may be set before or after the command is
        /// first used, as long as it is set before Fill.
        /// </summary>
        internal SqlConnection Connection
        {
            get { return _connection; }
            set
            {
                _connection = value;
                // Points a command that is already built at the new connection; without this, a
                // command made earlier would keep the old or null connection.
                SelectCommand.Connection = value;
            }
        }

        protected SqlCommand SelectCommand
        {
            get
            {
                // Built once with whatever connection is set at that moment; later connection
                // changes go through the setter.
                if (_selectCommand == null)
                {
                    _selectCommand = new SqlCommand(_selectText, _connection);
                    _selectCommand.CommandType = CommandType.Text;
                }
                return _selectCommand;
            }
        }

        /// <summary>
        /// Returns what SqlDataAdapter.Fill returns, the number of rows added or refreshed. For
        /// example, a view returning 12 rows into a cleared table gives 12.
        /// </summary>
        protected int FillTable(DataTable _pfT)
        {
            if (_adapter == null) { _adapter = new SqlDataAdapter(); }
            // Assigned on every call, which changes nothing after the first, since the getter
            // returns the same command object each time.
            _adapter.SelectCommand = SelectCommand;
            // The table is emptied before the query runs, so a query that throws leaves it empty.
            if (ClearBeforeFill) { _pfT.Clear(); }
            // SqlDataAdapter.Fill opens a closed connection and closes it afterwards, while an
            // open connection stays open.
            return _adapter.Fill(_pfT);
        }
    }

    /// <summary>
    /// Every adapter below follows this pattern: the constructor passes a fixed SELECT on a dbo
    /// view, and Fill hands the typed table to FillTable.
    /// </summary>
    public class D6Ed_CiagiWymiaroweTableAdapter : S7DSTableAdapter
    {
        public D6Ed_CiagiWymiaroweTableAdapter()
            : base("SELECT Uid, Nazwa, Wymiar, Mnemonik FROM dbo.D6Ed_CiagiWymiarowe")
        { }

        /// <summary>
        /// Virtual, so a subclass may change how the table is loaded.
        /// </summary>
        public virtual int Fill(S7DS.D6Ed_CiagiWymiaroweDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_FkWalutaTableAdapter : S7DSTableAdapter
    {
        public D6Ed_FkWalutaTableAdapter()
            : base("SELECT Kod, Waluta, Kraj, Num_Digits, Grouping, Decimal_Separator, Thousand_Separator, Negative_Order, Positive_Order, Symbol FROM dbo.D6Ed_FkWaluta")
        { }

        public virtual int Fill(S7DS.D6Ed_FkWalutaDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_KolorTableAdapter : S7DSTableAdapter
    {
        public D6Ed_KolorTableAdapter()
            : base("SELECT Kod, Nazwa, RGB, Transparent, Tekstura, Symbol, SzerokoscTekstury, WysokoscTekstury, Specjalny FROM dbo.D6Ed_Kolor")
        { }

        public virtual int Fill(S7DS.D6Ed_KolorDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_LogoTableAdapter : S7DSTableAdapter
    {
        public D6Ed_LogoTableAdapter()
            : base("SELECT Kod, Logo, Szer_MM, Wys_MM FROM dbo.D6Ed_Logo")
        { }

        public virtual int Fill(S7DS.D6Ed_LogoDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_MgCennikiTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgCennikiTableAdapter()
            : base("SELECT Kod, Nazwa, KodWaluty FROM dbo.D6Ed_MgCenniki")
        { }

        public virtual int Fill(S7DS.D6Ed_MgCennikiDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_MgCenyTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgCenyTableAdapter()
            : base("SELECT Kod_Cennika, Indeks, Nazwa, Kod_Mat1, Kod_Mat2, Kod_Mat3, Kod_Mat4, Kod_Mat5, Cena FROM dbo.D6Ed_MgCeny")
        { }

        public virtual int Fill(S7DS.D6Ed_MgCenyDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    /// <summary>
    /// Each selected name must match a column of the S7DS table for its value to land in a typed
    /// column.
    /// </summary>
    public class D6Ed_MgElemTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgElemTableAdapter()
            : base("SELECT Indeks, Nazwa, SWW, Jedn_Miary, Id_Typu, Rabat, Wyrob, Termin_Waz, Usuniety, Szer, Wys, Gleb, Mat1, Mat2, Mat3, Mat4, Mat5, Cena_Mo, Wyliczany, Projekt, Waga_Netto, Kierunek_Slojow, Waga_Op, Ilosc_W_Op, Vat, Vat2, Vat_MO, Vat2_MO, Use_Vat, Use_Vat_Mo, Use_Vat2, Use_Vat2_Mo, Wycofany, Params, Transparent, Rabat_AD, Punktacja_Linii_Produktowej, Ideogram FROM dbo.D6Ed_MgElem")
        { }

        public virtual int Fill(S7DS.D6Ed_MgElemDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_MgGrTowTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgGrTowTableAdapter()
            : base("SELECT Indeks, KodGrupy FROM dbo.D6Ed_MgGrTow")
        { }

        public virtual int Fill(S7DS.D6Ed_MgGrTowDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_MgGrupyTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgGrupyTableAdapter()
            : base("SELECT Kod, Nazwa, KodNadgrupy, GrupaSystemowa, FormatkiWZamowieniu FROM dbo.D6Ed_MgGrupy")
        { }

        public virtual int Fill(S7DS.D6Ed_MgGrupyDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_MgJedMiarTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgJedMiarTableAdapter()
            : base("SELECT Uid, Kod, Nazwa, Przelicznik, Wymiar FROM dbo.D6Ed_MgJedMiar")
        { }

        public virtual int Fill(S7DS.D6Ed_MgJedMiarDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_MgMagazynyTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgMagazynyTableAdapter()
            : base("SELECT Kod, Nazwa FROM dbo.D6Ed_MgMagazyny")
        { }

        public virtual int Fill(S7DS.D6Ed_MgMagazynyDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_MgStanowiskaTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgStanowiskaTableAdapter()
            : base("SELECT Kod, Nazwa, NazwaSkr, KodMagazynu FROM dbo.D6Ed_MgStanowiska")
        { }

        public virtual int Fill(S7DS.D6Ed_MgStanowiskaDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_MgStVatTableAdapter : S7DSTableAdapter
    {
        public D6Ed_MgStVatTableAdapter()
            : base("SELECT Kod, Vat FROM dbo.D6Ed_MgStVat")
        { }

        public virtual int Fill(S7DS.D6Ed_MgStVatDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_PzBiblElemTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzBiblElemTableAdapter()
            : base("SELECT Id_Biblioteki, Id_Elem FROM dbo.D6Ed_PzBiblElem")
        { }

        public virtual int Fill(S7DS.D6Ed_PzBiblElemDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_PzBiblTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzBiblTableAdapter()
            : base("SELECT Kod, Nazwa, Haslo, Params, Prj_Wsp_Use, Prj_Wsp_St, Prj_Wsp_Wsp, Prj_Wsp_Mod, Prj_IdGrupy_Rab1, Prj_IdGrupy_Rab2, Prj_IdGrupy_RabM, KodCennika, Zm_Ows FROM dbo.D6Ed_PzBibl")
        { }

        public virtual int Fill(S7DS.D6Ed_PzBiblDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_PzFrDefTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzFrDefTableAdapter()
            : base("SELECT Id_ElStd, Zakladka, Tory, Min_Skrzydel, Max_Skrzydel, Params FROM dbo.D6Ed_PzFrDef")
        { }

        public virtual int Fill(S7DS.D6Ed_PzFrDefDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_PzKonstrTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzKonstrTableAdapter()
            : base("SELECT Poziom, KodTypu, KodTypuMoc, KodTypuKonstr FROM dbo.D6Ed_PzKonstr")
        { }

        public virtual int Fill(S7DS.D6Ed_PzKonstrDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_PzMargTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzMargTableAdapter()
            : base("SELECT Numer, KodTypu, Strona, Strona_Sasiednia, Margines FROM dbo.D6Ed_PzMarg")
        { }

        public virtual int Fill(S7DS.D6Ed_PzMargDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_PzMatTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzMatTableAdapter()
            : base("SELECT Kod, NazwaMaterialu, NazwaKoloru, RGB, Transparent, Tekstura, Specjalny, Symbol, NazwaSkrocona FROM dbo.D6Ed_PzMat")
        { }

        public virtual int Fill(S7DS.D6Ed_PzMatDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_PzMocTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzMocTableAdapter()
            : base("SELECT KodTypu, Numer, Str_Lewa, Str_Prawa, Str_Dolna, Str_Gorna, Str_Przednia, Str_Tylna, Params, Priorytet, Siatka FROM dbo.D6Ed_PzMoc")
        { }

        public virtual int Fill(S7DS.D6Ed_PzMocDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    /// <summary>
    /// Supplies the source columns that the pz_recep updater reads, among them KodTypu, Id_Elem and
    /// Skladnik, which it resolves to ids.
    /// </summary>
    public class D6Ed_PzRecepTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzRecepTableAdapter()
            : base("SELECT Kod, KodTypu, Id_Elem, Skladnik, Wymagany, Skrzydlo_Drzwi, Str_Lewa, Str_Prawa, Str_Dolna, Str_Gorna, Str_Przednia, Str_Tylna, Korekta_Lewa, Korekta_Prawa, Korekta_Dolna, Korekta_Gorna, Korekta_Przednia, Korekta_Tylna, Params, Trans_Wym FROM dbo.D6Ed_PzRecep")
        { }

        public virtual int Fill(S7DS.D6Ed_PzRecepDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    /// <summary>
    /// Selects more columns than the pz_typy updater copies; the rest stay in the S7DS table and
    /// that updater does not use them.
    /// </summary>
    public class D6Ed_PzTypyTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzTypyTableAdapter()
            : base("SELECT Kod, Nazwa_Typu, Nazwa_Grupy, Warstwa, Nazwa_Koloru1, Nazwa_Koloru2, Nazwa_Koloru3, Nazwa_Koloru4, Nazwa_Koloru5, Modyfik_Szer, Modyfik_Wys, Modyfik_Gleb, Min_Szer, Min_Wys, Min_Gleb, Dopasowuj_ElStd, Pokazuj_Na_Linijce, Symbol, Rysunek, Trans_Wym, Wysuwany, Domyslny_Konstr, Przyciaganie_X, Offset_X, Przyciaganie_Y, Offset_Y, Przyciaganie_Z, Offset_Z, Typ_Uslugi, Kod_Uslugi, Params, Komentarz, Uzycie, Projekt FROM dbo.D6Ed_PzTypy")
        { }

        public virtual int Fill(S7DS.D6Ed_PzTypyDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_PzZachTableAdapter : S7DSTableAdapter
    {
        public D6Ed_PzZachTableAdapter()
            : base("SELECT KodTypu, KodTypu2, Bok, Params FROM dbo.D6Ed_PzZach")
        { }

        public virtual int Fill(S7DS.D6Ed_PzZachDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_SpUslugiCennikiTableAdapter : S7DSTableAdapter
    {
        public D6Ed_SpUslugiCennikiTableAdapter()
            : base("SELECT Kod, Nazwa, KodWaluty FROM dbo.D6Ed_SpUslugiCenniki")
        { }

        public virtual int Fill(S7DS.D6Ed_SpUslugiCennikiDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_SpUslugiCennikTableAdapter : S7DSTableAdapter
    {
        public D6Ed_SpUslugiCennikTableAdapter()
            : base("SELECT KodCennika, KodUslugi, Cena FROM dbo.D6Ed_SpUslugiCennik")
        { }

        public virtual int Fill(S7DS.D6Ed_SpUslugiCennikDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }

    public class D6Ed_SpUslugiTableAdapter : S7DSTableAdapter
    {
        public D6Ed_SpUslugiTableAdapter()
            : base("SELECT Kod, Typ, Indeks, Nazwa, Sww, UidMgJedMiar, StawkaVat, StawkaVat2, UzywajStawkiVat, UzywajStawkiVat2 FROM dbo.D6Ed_SpUslugi")
        { }

        /// <summary>
        /// Like the other Fill methods, returns the row count from FillTable and clears the table
        /// first unless ClearBeforeFill was set to false.
        /// </summary>
        public virtual int Fill(S7DS.D6Ed_SpUslugiDataTable dataTable)
        {
            return FillTable(dataTable);
        }
    }
}
