/*
 * Static entry points for server and database chores: logging in, listing databases, snapshots,
 * update packages, administrator setup, backup and server configuration. Each method checks its
 * arguments, turns the connection parameters into a server context through SerwerHelper (and often
 * into a database context), then hands the work to the S7DBBHelper.Instancja singleton,
 * SnapshotHelper, BackupHelper or direct SMO queries. Zaloguj must run first for a parameters
 * object, because it registers the Dane dataset in OtwartePolaczenia that OdswiezBazyNaSerwerze,
 * DajDaneSerwera and CzyBazaSystem7 later read. Failures usually come back as false, with messages
 * published through DystrybutorKomunikatow.Instancja.
 */
using System;
using System.IO;
using System.Text;
using com.qualelix.tools;
using com.qualelix.tools.MSSqlHelper.Definicje;
using com.qualelix.tools.MSSqlHelper;
using com.qualelix.tools.Komunikaty;

namespace S7DBBHelper
{
    public class S7DBBFasada
    {

        /// <summary>
        /// Registers a new Dane dataset under _pfp, refreshes the database list into the singleton
        /// and records the credentials in a tSerwer row. It returns true only when a server context
        /// can be built. The dataset is added to OtwartePolaczenia before the refresh runs, and the
        /// refresh's own result is ignored.
        /// </summary>
        public static bool Zaloguj(string _pfn, string _pfu, string _pfh, DirectoryInfo _pfkatAkt, out ParametryPolaczenia _pfp)
        {
            // Null arguments and exceptions leave the caller with null. When no context can be
            // created, _pfp keeps the new parameters object even though false is returned.
            _pfp = null;
            if (_pfn == null || _pfu == null || _pfh == null)
            {
                return false;
            }


            try
            {
                _pfp = new ParametryPolaczenia(_pfn, _pfu, _pfh);
                KontekstSerwera ks = null;
                SerwerHelper.UtworzKontekstSerwera(_pfp, out ks);
                if (ks != null)
                {
                    Dane results = new Dane();
                    // Later lookups in OtwartePolaczenia use the parameters object passed here as
                    // the key, so callers must keep and reuse the object handed back through _pfp.
                    S7DBBHelper.Instancja.OtwartePolaczenia.Add(_pfp, results);
                    S7DBBHelper.Instancja.OdswiezBazyNaSerwerze(ks, _pfkatAkt);
                    Dane.tSerwerRow r = (Dane.tSerwerRow)results.tSerwer.NewtSerwerRow();
                    // The columns are set by name inside BeginEdit/EndEdit, so the row's values
                    // are committed as one edit before it is added to the table.
                    r.BeginEdit();
                    r["Nazwa"] = _pfn;
                    r["Uzytkownik"] = _pfu;
                    r["Haslo"] = _pfh;
                    r.EndEdit();
                    results.tSerwer.AddtSerwerRow(r);
                    // Accepting the changes marks the new row as unchanged, so it does not show up
                    // as a pending insert.
                    r.AcceptChanges();

                    results.Polaczenie = _pfp;
                    return true;
                }
            }
            catch (Exception e)
            {
                _pfp = null;
                // The Komunikat carries both the message text and the exception itself.
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat(e.Message, e));
            }

            return false;
        }


        /// <summary>
        /// Re-reads the database list for a connection that Zaloguj has registered. It builds a
        /// fresh server context for the refresh instead of keeping one from login, and returns
        /// false when nothing is registered or no context can be made.
        /// </summary>
        public static bool OdswiezBazyNaSerwerze(ParametryPolaczenia _pfp, DirectoryInfo _pfKatAkt)
        {

            if (_pfp == null)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters", null));
                return false;
            }

            // A registered dataset is needed only as a check here; the refresh itself receives the
            // new context and the directory.
            Dane dane = S7DBBHelper.Instancja.OtwartePolaczenia[_pfp];
            if (dane != null)
            {
                KontekstSerwera ks = null;
                SerwerHelper.UtworzKontekstSerwera(_pfp, out ks);
                if (ks != null)
                {
                    return S7DBBHelper.Instancja.OdswiezBazyNaSerwerze(ks, _pfKatAkt);
                }
            }
            return false;
        }


        /// <summary>
        /// Hands back the dataset that Zaloguj stored for this parameters object. The result is
        /// true only when a non-null dataset is found; otherwise _pfd stays null.
        /// </summary>
        public static bool DajDaneSerwera(ParametryPolaczenia _pfp, out Dane _pfd)
        {
            _pfd = null;
            if (_pfp == null)
            {
                return false;
            }

            Dane dane = S7DBBHelper.Instancja.OtwartePolaczenia[_pfp];
            if (dane != null)
            {
                _pfd = dane;
                return true;
            }
            return false;
        }




        /// <summary>
        /// Builds an update package for database pfBaza. A temporary directory gets a Data
        /// subfolder, the generator writes data.dat there using a connection string for the
        /// database, and the whole temporary directory is then zipped into pfDTarget. The
        /// generator's progress strings are republished as messages while it runs.
        /// </summary>
        public static bool WygenerujAktualizacjeD6(ParametryPolaczenia pfP, string pfBaza, string pfWersja
                                        , FileInfo pfDTarget, DirectoryInfo pfDSkel)
        {
            try
            {
                if (pfP == null || pfDTarget == null || pfDSkel == null)
                {
                    DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid paramaters", null));
                    return false;
                }


                // The layout matters: the archive root contains Data/data.dat, because the whole
                // temporary directory is compressed, not just the file.
                DirectoryInfo tmpKat = new DirectoryInfo(Narzedzia.UtworzKatalogTymczasowy());
                DirectoryInfo dkat = tmpKat.CreateSubdirectory("Data");
                FileInfo dfile = new FileInfo(Path.Combine(dkat.FullName, "data.dat"));
                string _pfb = "";
                // The boolean result of ZbudujConnectionString is not checked here; only the out
                // value is passed on.
                ZbudujConnectionString(pfP, pfBaza, out _pfb);
                GenerujAktualizacjeD6_Komunikat zm = new GenerujAktualizacjeD6_Komunikat();
                if (!com.qualelix.System7.D6.DS.Aktualizator.GenerujAktualizacjeD6(_pfb
                                        , dfile
                                        , new com.qualelix.System7.D6.DS.Aktualizator.KomunikatDelegate(zm.Komunikat)
                                        ))
                {
                    return false;
                }



                // The compression result only decides whether the temporary directory is deleted.
                // "Finished" is published and true is returned either way.
                if( com.qualelix.tools.Kompresja.ZipShellHelper.KompresujKatalog(pfDTarget, tmpKat))
                    tmpKat.Delete(true);

                DystrybutorKomunikatow.Instancja.PublikujKomunikat(
                    new Komunikat("Finished", null));
            }
            catch (Exception ex)
            {                
                // Any exception is published as a message and turns into a false result.
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Adapts message publishing to the generator's delegate type. The instance method has the
        /// signature KomunikatDelegate expects, and each progress string becomes a Komunikat with
        /// no exception.
        /// </summary>
        private class GenerujAktualizacjeD6_Komunikat
        {
            public void Komunikat(string _pfS)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat(_pfS, null));
            }
        }

        /// <summary>
        /// Appended to the snapshot directory's string form, with a dot placed between them, to
        /// name the archive written in SklonujBaze.
        /// </summary>
        private static string _SnapshotExtension = ".sn2";



        /// <summary>
        /// Runs up to two phases on one database. If _pfGenerujSnapshot is set, it snapshots into
        /// directory _pfKat and packs that directory. If _pfImportuj is set, it unpacks the archive
        /// at path _pfKat into a temporary directory and imports from there. It returns true and
        /// publishes "!!! END !!!" when the last phase that ran succeeded; otherwise it publishes
        /// "FAILED".
        /// </summary>
        public static bool SklonujBaze(ParametryPolaczenia _pfp, string _pfb, string _pfKat, bool _pfGenerujSnapshot, bool _pfImportuj, bool _pfGenerujDane, SnapshotHelper.SchematSnapshotaHandler _pfSch)
        {
            bool result = false;
            DirectoryInfo kat = new DirectoryInfo(_pfKat);
            KontekstSerwera ksrc = null;
            SerwerHelper.UtworzKontekstSerwera(_pfp, out ksrc);
            // Starting at true lets an import-only call (no snapshot) pass the result check before
            // the import.
            result = true;
            if (ksrc != null)
            {
                KontekstBazy kdb = null;
                SerwerHelper.UtworzKontekstBazy(ksrc, _pfb, out kdb);
                if (kdb != null)
                {

                    if (_pfGenerujSnapshot)
                    {
                        // kat is passed by ref, so the snapshot may point it at another directory.
                        // Refresh updates cached file-system state before the directory is
                        // compressed.
                        result = SnapshotHelper.WykonajSnapshot(kdb, ref kat, _pfGenerujDane, _pfSch);
                        kat.Refresh();
                        FileInfo dinfo = new FileInfo(string.Format("{0}.{1}", kat, _SnapshotExtension));
                        // After a successful pack the snapshot directory is deleted. If packing
                        // fails, any partial archive is removed and the directory is kept. result
                        // is left unchanged in both cases.
                        if(com.qualelix.tools.Kompresja.ZipShellHelper.KompresujKatalog(dinfo, kat ) )
                            kat.Delete(true);
                        else
                        {
                            DystrybutorKomunikatow.Instancja.PublikujKomunikat(
                                new Komunikat("Problems with packing", null));
                            if (dinfo.Exists)
                                dinfo.Delete();
                        }
                    }


                    if (_pfImportuj)
                    {
                        if (result)
                        {
                            // The import treats _pfKat as a file path, the packed archive, not as
                            // a directory.
                            FileInfo fout = new FileInfo(_pfKat);
                            if (!fout.Exists)
                            {
                                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("File not found", null));
                                return false;
                            }
                            DirectoryInfo tmpKat = new DirectoryInfo(Narzedzia.UtworzKatalogTymczasowy());
                            if (!tmpKat.Exists)
                            {
                                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Directory not found", null));
                                return false;
                            }

                            com.qualelix.tools.Kompresja.ZipShellHelper.DekompresujKatalog(fout, tmpKat);

                            // The database is imported from the unpacked temporary directory, and
                            // the temporary directory is deleted whatever the import returns.
                            result = SnapshotHelper.ZaimportujSnapshot(kdb, tmpKat, _pfGenerujDane, _pfSch);
                            tmpKat.Delete(true);

                        }
                    }

                    if (result)
                    {
                        DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("!!! END !!!", null));
                        return true;
                    }

                }
            }

            DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("FAILED", null));
            return false;

        }

        /// <summary>
        /// Resolves a server context and then a database context by name, and lets
        /// SerwerHelper.UsunBaze remove the database. It returns false at the first step that
        /// yields null.
        /// </summary>
        public static bool UsunBaze(ParametryPolaczenia _pfp, string _pfb)
        {
            if (_pfp == null || _pfb == null)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters", null));
                return false;
            }

            KontekstSerwera ksrc = null;
            SerwerHelper.UtworzKontekstSerwera(_pfp, out ksrc);
            if (ksrc == null)
            {
                return false;
            }

            KontekstBazy kdb = null;
            SerwerHelper.UtworzKontekstBazy(ksrc, _pfb, out kdb);
            if (kdb == null)
            {
                return false;
            }

            return SerwerHelper.UsunBaze(kdb);

        }


        /// <summary>
        /// Answers from the cached dataset that Zaloguj registered, not from the server. true means
        /// the database name was found in tBazy and _pfyn holds its flag. false means either no
        /// registered dataset or no matching row, and _pfyn is then false.
        /// </summary>
        public static bool CzyBazaSystem7(ParametryPolaczenia _pfp, string _pfb, out bool _pfyn)
        {
            Dane d = null;
            if (DajDaneSerwera(_pfp, out d))
            {
                // Only the first matching row is used. A DBNull in the flag column would make the
                // bool cast throw, because nothing here catches it.
                System.Data.DataRow[] r = d.tBazy.Select(string.Format("Nazwa='{0}'", _pfb));
                if (r.Length > 0)
                {
                    _pfyn = (bool)((Dane.tBazyRow)r[0])["IsSystem7Database"];
                    return true;
                }
            }
            _pfyn = false;
            return false;
        }


        /// <summary>
        /// Produces the stored password form: SHA-1 over the ASCII bytes of _pfh, written as
        /// uppercase hex with two digits per byte, so the result is always 40 characters. For
        /// example, a hash byte of 10 becomes "0A". ASCIIEncoding replaces characters outside ASCII
        /// with '?' before hashing.
        /// </summary>
        public static bool ZaszyfrujHaslo(string _pfh, out string _pfhs)
        {
            _pfhs = null;
            if (_pfh == null)
            {
                return false;
            }

            try
            {

                System.Security.Cryptography.SHA1CryptoServiceProvider s1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                ASCIIEncoding enc = new ASCIIEncoding();
                byte[] data = s1.ComputeHash(enc.GetBytes(_pfh));
                string hashedPwd = "";
                foreach (byte b in data)
                {
                    hashedPwd += b.ToString("X2");
                }

                _pfhs = hashedPwd;
                return true;

            }
            catch (Exception ex)
            {
                // Exceptions are written to the console only, and the caller sees false with a
                // null output.
                System.Console.Write(ex.StackTrace);
            }
            _pfhs = null;
            return false;
        }



        /// <summary>
        /// Reads the Uid and UidKontaktu of the first user whose login is Admin. It returns true
        /// even when no such row exists, leaving both outputs at -1, and returns false only when
        /// the query or the long casts throw. The unboxing casts require the columns to come back
        /// as 64-bit values.
        /// </summary>
        protected static bool PobierzUidyAdmina(Microsoft.SqlServer.Management.Smo.Database pfDB, out long pfUidK, out long pfUidA)
        {
            System.Data.DataSet ds = null;
            System.Data.DataTable dt = null;
            System.Data.DataRow dr = null;

            pfUidA = -1;
            pfUidK = -1;

            try
            {
                string s = "select uid, uidKontaktu from Uzytkownik where login='Admin'";
                ds = pfDB.ExecuteWithResults(s);

                if (ds != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        dr = dt.Rows[0];
                        if (dr != null)
                        {
                            // The first out parameter gets UidKontaktu and the second gets Uid, so
                            // callers passing (out a, out b) get the contact id in a and the user
                            // id in b.
                            pfUidA = (long)dr["Uid"];
                            pfUidK = (long)dr["UidKontaktu"];
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same as the four-argument overload, with every non-parameterizable permission granted.
        /// </summary>
        public static bool ZalozAdministratora(S7DBInfo _pfsdi, string _pfn, string _pfh)
        {
            return ZalozAdministratora(_pfsdi, _pfn, _pfh, true);
        }

        /// <summary>
        /// Creates or resets the Admin user in the database named by _pfsdi. If no Admin user
        /// exists, it inserts a Kontakt row, reads back its Uid, and inserts a Uzytkownik row with
        /// the hashed password. Otherwise it only replaces the stored hash. Both paths re-read the
        /// ids, so kuid ends up holding the user's Uid, which the optional permission grant needs.
        /// </summary>
        public static bool ZalozAdministratora(S7DBInfo _pfsdi, string _pfn, string _pfh, bool przydzielWszystkieUprawnienia)
        {
            if (_pfsdi == null || _pfn == null || _pfh == null)
            {
                return false;
            }

            KontekstSerwera ksrc = null;
            SerwerHelper.UtworzKontekstSerwera(_pfsdi.Polaczenie, out ksrc);
            if (ksrc == null)
            {
                return false;
            }

            // The database is taken from the server's SMO Databases collection by name and must be
            // non-null before any query runs.
            Microsoft.SqlServer.Management.Smo.Database smodb = ksrc.Serwer.Databases[_pfsdi.Nazwa];
            if (smodb != null)
            {
                try
                {
                    long kuid;
                    long uuid;
                    // The ids are passed positionally, so uuid receives UidKontaktu and kuid
                    // receives the user Uid. kuid == -1 therefore means no Admin user was found.
                    if (PobierzUidyAdmina(smodb, out uuid, out kuid) == false)
                    {
                        return false;
                    }

                    if (kuid == -1)
                    {
                        System.Data.DataSet ds = null;
                        System.Data.DataTable dt = null;
                        System.Data.DataRow dr = null;

                        string sh;
                        if (ZaszyfrujHaslo(_pfh, out sh) == false)
                        {
                            return false;
                        }

                        smodb.ExecuteNonQuery(
                            string.Format("insert into dbo.Kontakt (Aktywny, Nazwa) values({0}, '{1}')"
                            , 1, "Admin"));

                        // Sorting by uid descending makes the first row the highest-Uid contact
                        // named Admin, the one just inserted when Uid values grow.
                        ds = smodb.ExecuteWithResults(string.Format("select Uid from dbo.Kontakt where Nazwa like '{0}' order by uid desc", "Admin"));
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                dr = dt.Rows[0];
                                if (dr != null)
                                {
                                    kuid = (long)dr["Uid"];
                                    smodb.ExecuteNonQuery(
                                        string.Format("insert into Uzytkownik (Aktywny, Login, Haslo, UidKontaktu) values ({0}, '{1}', '{2}', {3})",
                                        1, "Admin", sh, kuid));

                                    // Re-reading replaces kuid, which holds the contact Uid, with
                                    // the new user's Uid before the grant below uses it.
                                    PobierzUidyAdmina(smodb, out uuid, out kuid);
                                }
                            }
                        }
                    }
                    else
                    {
                        string sh;
                        if (ZaszyfrujHaslo(_pfh, out sh) == false)
                        {
                            return false;
                        }

                        // Only the password hash changes; the existing user and contact rows are
                        // kept.
                        smodb.ExecuteNonQuery(string.Format("update Uzytkownik set Haslo='{0}' where login ='Admin'", sh));
                        PobierzUidyAdmina(smodb, out uuid, out kuid);
                    }

                    // kuid is the Admin user's Uid here. One UprawnienieUzytkownika row is
                    // inserted for each Uprawnienie whose Parametryzowalne is 0.
                    if (przydzielWszystkieUprawnienia)
                        smodb.ExecuteNonQuery(string.Format(
                            "insert into UprawnienieUzytkownika (UidUzytkownika, UidUprawnienia) select {0}, Uid from Uprawnienie where Parametryzowalne=0", kuid));

                    return true;

                }
                catch (Exception ex)
                {
                    // Errors from any query end up on the console, and the method returns false.
                    System.Console.Write(ex.Message);
                }
                return false;
            }


            return false;

        }

        /// <summary>
        /// Resolves the server and database contexts, then lets the singleton fill _pfdbi. _pfdbi
        /// stays null when either context cannot be created.
        /// </summary>
        public static bool PobierzInformacjeOBazieS7(ParametryPolaczenia _pfp, string _pfb, DirectoryInfo _pfKatAk, out S7DBInfo _pfdbi)
        {
            _pfdbi = null;
            if (_pfp == null || _pfb == null)
            {
                return false;
            }

            KontekstSerwera ksrc = null;
            SerwerHelper.UtworzKontekstSerwera(_pfp, out ksrc);
            if (ksrc == null)
            {
                return false;
            }

            KontekstBazy kdb = null;
            SerwerHelper.UtworzKontekstBazy(ksrc, _pfb, out kdb);
            if (kdb == null)
            {
                return false;
            }

            return S7DBBHelper.Instancja.PobierzInformacjeOBazieS7(kdb, _pfKatAk, out _pfdbi);
        }

        /// <summary>
        /// Validates all three strings, resolves the database context and delegates to the
        /// singleton with the database context and _pfs.
        /// </summary>
        public static bool UtworzSerwerD6(ParametryPolaczenia _pfp, string _pfb, string _pfs)
        {
            if (_pfp == null || _pfb == null || _pfs == null)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters", null));
                return false;
            }

            KontekstSerwera ksrc = null;
            SerwerHelper.UtworzKontekstSerwera(_pfp, out ksrc);
            if (ksrc == null)
            {
                return false;
            }

            KontekstBazy kdb = null;
            SerwerHelper.UtworzKontekstBazy(ksrc, _pfb, out kdb);
            if (kdb == null)
            {
                return false;
            }

            return S7DBBHelper.Instancja.UtworzSerwerD6(kdb, _pfs);
        }


        /// <summary>
        /// Same checks and context resolution as UtworzSerwerD6. Only the database context goes to
        /// the singleton.
        /// </summary>
        public static bool UtworzWidokiZalezneD6(ParametryPolaczenia _pfp, string _pfb, string _pfs)
        {
            if (_pfp == null || _pfb == null || _pfs == null)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters", null));
                return false;
            }

            KontekstSerwera ksrc = null;
            SerwerHelper.UtworzKontekstSerwera(_pfp, out ksrc);
            if (ksrc == null)
            {
                return false;
            }

            KontekstBazy kdb = null;
            SerwerHelper.UtworzKontekstBazy(ksrc, _pfb, out kdb);
            if (kdb == null)
            {
                return false;
            }

            return S7DBBHelper.Instancja.UtworzWidokiZalezneD6(kdb);

        }




        /// <summary>
        /// Turns one XML element into an insert script for table _pft. Each child element named
        /// after a table column adds that column and its text. The script is wrapped in
        /// identity_insert ON/OFF so explicit identity values are accepted. Example:
        /// &lt;Row&gt;&lt;Uid&gt;5&lt;/Uid&gt;&lt;Nazwa&gt;X&lt;/Nazwa&gt;&lt;/Row&gt; on dbo.T,
        /// with Uid bigint and Nazwa nvarchar, gives "set identity_insert dbo.T ON", "insert into
        /// dbo.T (Uid, Nazwa) values(5, 'X')" and "set identity_insert dbo.T OFF", joined by CRLF.
        /// </summary>
        static private string WygenerujInsertDlaNoda(System.Xml.XmlNode _pfn, Microsoft.SqlServer.Management.Smo.Table _pft)
        {
            string result = "";
            string _s1 = "";
            string _s2 = "";

            // Null input, or no usable child elements, yields an empty string.
            if (_pfn == null || _pft == null)
                return result;

            foreach (System.Xml.XmlNode node1 in _pfn)
            {
                if (node1.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // The separator goes in before a new element only when text has already been
                    // written and no separator is pending. After a skipped element, the comma
                    // added earlier is reused rather than doubled.
                    if (_s1.Length > 0 && !_s1.EndsWith(", "))
                    {
                        _s2 += ", ";
                        _s1 += ", ";
                    }
                    // Child elements whose names match no column get null and add nothing.
                    Microsoft.SqlServer.Management.Smo.Column col = _pft.Columns[node1.Name];
                    if (col != null)
                    {
                        // Integer, decimal, money, float, bit and uniqueidentifier columns are
                        // written without quotes, using the element's first text node.
                        if (col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.BigInt
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Bit
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Float
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Int
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Money
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Numeric
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Real
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.SmallInt
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.SmallMoney
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.TinyInt
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.UniqueIdentifier)
                        {
                            if (node1.ChildNodes.Count > 0)
                            {
                                _s1 += col.Name;
                                _s2 += string.Format("{0}", node1.ChildNodes[0].Value);
                            }
                            else
                                System.Console.WriteLine("PJI");
                        }
                        else if (col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Binary
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Image
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.VarBinary
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.VarBinaryMax
                            || col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Variant)
                        {
                            if (node1.ChildNodes.Count > 0)
                            {
                                _s1 += col.Name;
                                _s2 += string.Format("'{0}'", node1.ChildNodes[0].Value);
                            }
                            else
                                System.Console.WriteLine("PJI");
                        }
                        else if (col.DataType.SqlDataType == Microsoft.SqlServer.Management.Smo.SqlDataType.Xml)
                        {
                            if (node1.ChildNodes.Count > 0)
                            {
                                _s1 += col.Name;
                                _s2 += string.Format("'{0}'", node1.InnerXml);
                            }
                            else
                                System.Console.WriteLine("PJI");

                        }
                        else
                        {
                            if (node1.ChildNodes.Count > 0)
                            {
                                _s1 += col.Name;
                                _s2 += string.Format("'{0}'", node1.ChildNodes[0].Value);
                            }
                            else
                                System.Console.WriteLine("PJI");
                        }
                    }
                }
            }
            if (_s1.Length > 0)
            {
                string _ison = string.Format("set identity_insert {0}.{1} ON", _pft.Schema, _pft.Name);
                string _isoff = string.Format("set identity_insert {0}.{1} OFF", _pft.Schema, _pft.Name);
                result = string.Format("{4}\r\ninsert into {0}.{1} ({2}) values({3})\r\n{5}"
                    , _pft.Schema, _pft.Name, _s1, _s2, _ison, _isoff);
            }
            return result;
        }


        /// <summary>
        /// Resolves the database context and lets the singleton perform the role assignment. It
        /// returns false on null arguments or a missing context.
        /// </summary>
        public static bool PrzydzielS7AppDoRoli(ParametryPolaczenia _pfp, string _pfb)
        {
            if (_pfp == null || _pfb == null)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters", null));
                return false;
            }

            KontekstSerwera ksrc = null;
            SerwerHelper.UtworzKontekstSerwera(_pfp, out ksrc);
            if (ksrc == null)
            {
                return false;
            }

            KontekstBazy kdb = null;
            SerwerHelper.UtworzKontekstBazy(ksrc, _pfb, out kdb);
            if (kdb == null)
            {
                return false;
            }

            return S7DBBHelper.Instancja.PrzydzielS7AppDoRoli(kdb);
        }

        /// <summary>
        /// Passes every argument, including the target file name, straight to BackupHelper. The
        /// event handlers receive progress, completion and information messages.
        /// </summary>
        public static bool WykonajBackupBazy(ParametryPolaczenia _pfp, string _Katalog, int _Retain, string _Baza, Microsoft.SqlServer.Management.Smo.PercentCompleteEventHandler _Progress, Microsoft.SqlServer.Management.Common.ServerMessageEventHandler _BackupComplete, Microsoft.SqlServer.Management.Common.ServerMessageEventHandler _BackupInfo, string pf_plik)
        {
            return BackupHelper.WykonajBackupBazy(_pfp, _Katalog, _Retain, _Baza, _Progress, _BackupComplete, _BackupInfo, pf_plik);
        }

        /// <summary>
        /// Same as the overload above but without a file name, leaving the naming to BackupHelper.
        /// </summary>
        public static bool WykonajBackupBazy(ParametryPolaczenia _pfp, string _Katalog, int _Retain, string _Baza, Microsoft.SqlServer.Management.Smo.PercentCompleteEventHandler _Progress, Microsoft.SqlServer.Management.Common.ServerMessageEventHandler _BackupComplete, Microsoft.SqlServer.Management.Common.ServerMessageEventHandler _BackupInfo)
        {
            return BackupHelper.WykonajBackupBazy(_pfp, _Katalog, _Retain, _Baza, _Progress, _BackupComplete, _BackupInfo);
        }

        /// <summary>
        /// Restores through BackupHelper.OdtworzBackupBazy using the file pf_plik, with an empty
        /// string as the directory argument.
        /// </summary>
        public static bool OdtworzBazeZBackupu(ParametryPolaczenia _pfp, string _Katalog, string _Baza, Microsoft.SqlServer.Management.Smo.PercentCompleteEventHandler _Progress, Microsoft.SqlServer.Management.Common.ServerMessageEventHandler _BackupComplete, Microsoft.SqlServer.Management.Common.ServerMessageEventHandler _BackupInfo, string pf_plik)
        {
            return BackupHelper.OdtworzBackupBazy(_pfp, "", pf_plik, _Baza, _Progress, _BackupComplete, _BackupInfo);
        }



        /// <summary>
        /// Resolves a database context first, so the connection string SerwerHelper builds targets
        /// _pf_baza on that server. _pf_conn stays null on every failure path shown here.
        /// </summary>
        public static bool ZbudujConnectionString(ParametryPolaczenia _pf_param, string _pf_baza, out string _pf_conn)
        {
            _pf_conn = null;
            if (_pf_param == null || _pf_baza == null)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters", null));
                return false;
            }

            KontekstSerwera ksrc = null;
            SerwerHelper.UtworzKontekstSerwera(_pf_param, out ksrc);
            if (ksrc == null)
            {
                return false;
            }

            KontekstBazy kdb = null;
            SerwerHelper.UtworzKontekstBazy(ksrc, _pf_baza, out kdb);
            if (kdb == null)
            {
                return false;
            }

            return SerwerHelper.ZbudujConnectionString(kdb, out _pf_conn);
        }

        /// <summary>
        /// Hands the update straight to the singleton, with no argument checks at this level.
        /// </summary>
        public static bool AktualizujBaze(S7DBInfo _pfdbi, DirectoryInfo _pfKatAk)
        {
            return S7DBBHelper.Instancja.AktualizujBaze(_pfdbi, _pfKatAk);
        }


        /// <summary>
        /// Needs only a server context. _pfL is passed to SerwerHelper.UtworzBaze without a check
        /// here.
        /// </summary>
        public static bool UtworzBaze(ParametryPolaczenia _pfPP, string _pfL)
        {
            if (_pfPP == null)
            {
                return false;
            }
            KontekstSerwera ks = null;
            SerwerHelper.UtworzKontekstSerwera(_pfPP, out ks);
            if (ks == null)
            {
                return false;
            }
            return SerwerHelper.UtworzBaze(ks, _pfL);
        }




        /// <summary>
        /// Builds four configuration parameter objects bound to the same server context and
        /// installs them as the list of the KonfiguracjaSerwera singleton. Konfiguruj is then run
        /// on that context.
        /// </summary>
        public static bool SkonfigurujSerwer(ParametryPolaczenia _pfPP)
        {
            if (_pfPP == null)
                return false;
            KontekstSerwera ks = null;
            SerwerHelper.UtworzKontekstSerwera(_pfPP, out ks);
            if (ks == null)
                return false;


            System.Collections.Generic.List<IParametrKonfiguracyjny> pk
                = new System.Collections.Generic.List<IParametrKonfiguracyjny>();
            pk.Add(new CLR(ks));
            pk.Add(new LoginSystem7App(ks));
            pk.Add(new AdHocQueries(ks));
            pk.Add(new XcmdShell(ks));
            // Lista is replaced on each call, so the singleton always holds the set from the most
            // recent configuration.
            KonfiguracjaSerwera.Instancja.Lista = pk;
            return KonfiguracjaSerwera.Instancja.Konfiguruj(ks);
        }
    }
}
