/*
 * Runs T-SQL through SMO against the database held in a KontekstBazy. The text can come as a
 * single string that returns a DataSet or nothing, as a file split into batches at GO lines, or as
 * a ready StringCollection of batches. The file overload hands its batches to the collection
 * overload, which runs them all in one ExecuteNonQuery call. Each overload reports errors through
 * DystrybutorKomunikatow and returns false instead of throwing.
 */
using System;


using System.IO;
using System.Collections.Specialized;

using System.Data;
using System.Data.SqlClient;

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

using com.qualelix.tools.Komunikaty;
using com.qualelix.tools.MSSqlHelper.Definicje;

namespace com.qualelix.tools.MSSqlHelper
{
    public static class SkryptHelper
    {
        /// <summary>
        /// Only two distinct values exist: DataSet is equal to Query, and both Bez and bezwyniku
        /// are equal to NonQuery.
        /// </summary>
        public enum enTypWyniku { Query, NonQuery, DataSet = Query, Bez = NonQuery, bezwyniku = NonQuery };

        public static bool WykonajSkrypt(KontekstBazy _pfKB, string _pfL, enTypWyniku _pfQ, out DataSet _pfDS)
        {
            _pfDS = null;
            try
            {
                if (_pfKB == null || _pfL == null)
                {
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }
                // Only Query fills _pfDS; for NonQuery it stays null even when true is returned.
                if (_pfQ == enTypWyniku.Query)
                {
                    _pfDS = _pfKB.DB.ExecuteWithResults(_pfL);
                }
                else
                {
                    _pfKB.DB.ExecuteNonQuery(_pfL);
                }
                return true;
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(ex);
            }
            return false;
        }

        public static bool WykonajSkrypt(KontekstBazy _pfKB, FileInfo _pffi)
        {
            StreamReader tr = null;

            try
            {
                if (_pfKB == null || _pfKB.DB == null || _pffi == null || !_pffi.Exists)
                {
                    DystrybutorKomunikatow.Instancja.ZglosBledneWejscie();
                    return false;
                }

                Database sd = _pfKB.DB;

                DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat(string.Format("Pocessing: {0}", _pffi.Name), null));

                tr = _pffi.OpenText();

                StringCollection sc = new StringCollection();

                string s;

                string l = "";

                while ((s = tr.ReadLine()) != null)
                {
                    // A line that is only GO, in any case and with surrounding spaces, closes the
                    // current batch, and the GO line is also stored. For example, lines A, go, B
                    // give entries "A\r\n", "go\r\n" and "B\r\n".
                    if (s.Trim().ToUpper() == "GO")
                    {
                        sc.Add(l);
                        sc.Add(s + "\r\n");
                        l = "";
                    }
                    else
                    {
                        l += s + "\r\n";
                    }
                }

                // Text after the last GO still forms a final batch; a file ending with GO adds
                // nothing more here.
                if (l.Length > 0)
                {
                    sc.Add(l);
                    l = "";
                }

                return WykonajSkrypt(_pfKB, sc);
            }
            catch (Exception e)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(e);
                return false;
            }
            finally
            {
                // The reader is closed whether batching succeeds or an exception is caught.
                if (tr != null)
                {
                    tr.Close();
                }
            }
        }
        public static bool WykonajSkrypt(KontekstBazy _pfKB, StringCollection _pflt)
        {
            try
            {
                if (_pfKB == null || _pflt == null)
                {
                    DystrybutorKomunikatow.Instancja.PublikujKomunikat(new Komunikat("Invalid parameters", null));
                    return false;
                }

                Database sd = _pfKB.DB;

                sd.ExecuteNonQuery(_pflt, ExecutionTypes.Default);
                return true;
            }
            catch (Exception ex)
            {
                DystrybutorKomunikatow.Instancja.PublikujKomunikat(ex);
            }

            return false;
        }
    }
}
