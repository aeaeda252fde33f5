/*
 * Base class for per-table updaters that copy rows from a source DataSet into a typed target table
 * and build the Firebird commands that write that table. Each subclass sets the four SQL texts in
 * its constructor, fills _Parameters in CreateParametersImpl, and implements UpdateTable and
 * FindSourceTable. The four command factories each check the connection, build the parameter list
 * on first use, create an FbCommand bound to that connection and attach cloned parameters. Any
 * failure or exception in a factory yields null rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace com.qualelix.System7.D6.DS
{
    public abstract class AktualizatorTabeliAbst
    {
        /// <summary>
        /// Parameter templates shared by all four commands; SourceColumn ties each one to the
        /// DataTable column its value is read from.
        /// </summary>
        protected List<FbParameter> _Parameters = new List<FbParameter>();
        protected string _DeleteCommand = "";
        protected string _InsertCommand = "";
        protected string _SelectCommand = "";
        protected string _UpdateCommand = "";

        /// <summary>
        /// Names of tables this updater relies on, filled once by DictionaryTablesImpl.
        /// </summary>
        protected List<string> cmDictionaryTables = new List<string>();

        protected abstract bool CreateParametersImpl();
        public abstract bool UpdateTable(DataTable _pfT,DataRow _pfR, Aktualizator.KomunikatDelegate _pfD);
        public abstract DataTable FindSourceTable(DataSet _pfS);
        protected virtual void DictionaryTablesImpl()
        { }        
        public List<string> DictionaryTables()
        {
            // If DictionaryTablesImpl adds no names, the list stays empty and it runs again on the
            // next call.
            if (cmDictionaryTables.Count == 0){DictionaryTablesImpl();}
            List<string> ltDictionaryTables = new List<string>();
            // A copy is returned so that callers cannot change the cached list.
            ltDictionaryTables.AddRange(cmDictionaryTables);
            return ltDictionaryTables;
        }
        protected bool CreateParameters()
        {
            // Parameters are built once per instance; every command gets copies of them.
            if (_Parameters.Count > 0) { return true; }
            // A false result makes every command factory return null.
            return CreateParametersImpl();
        }
        protected bool SetParametresToCommand(ref FbCommand _pfC)
        {
            // A null command reports false, and the calling factory then returns null.
            if (_pfC == null) { return false; }
            foreach (FbParameter laP in _Parameters)
            {
                // Each command gets its own copy of the parameters: a parameter belongs to one
                // command's collection only.
                _pfC.Parameters.Add((FbParameter)((ICloneable)laP).Clone());
            }
            return true;
        }
        
        /// <summary>
        /// Returns null on a null connection, a failed parameter build or any exception; the
        /// command is not opened or executed here. Parameters are attached even when the SQL text
        /// uses none of them.
        /// </summary>
        public FbCommand SelectCommand(FbConnection _pfC)
        {
            try
            {
                if (_pfC == null) { return null; }
                if (!CreateParameters()) { return null; }
                FbCommand laC = new FbCommand(_SelectCommand);
                laC.Connection = _pfC;
                if (!SetParametresToCommand(ref laC)) { return null; }
                return laC;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same steps as SelectCommand, using the insert text.
        /// </summary>
        public FbCommand InsertCommand(FbConnection _pfC)
        {
            try
            {
                if (_pfC == null) { return null; }
                if (!CreateParameters()) { return null; }
                FbCommand laC = new FbCommand(_InsertCommand);
                laC.Connection = _pfC;
                if (!SetParametresToCommand(ref laC)) { return null; }
                return laC;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same steps as SelectCommand, using the delete text.
        /// </summary>
        public FbCommand DeleteCommand(FbConnection _pfC)
        {
            try
            {
                if (_pfC == null) { return null; }
                if (!CreateParameters()) { return null; }
                FbCommand laC = new FbCommand(_DeleteCommand);
                laC.Connection = _pfC;
                if (!SetParametresToCommand(ref laC)) { return null; }
                return laC;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same steps as SelectCommand, using the update text.
        /// </summary>
        public FbCommand UpdateCommand(FbConnection _pfC)
        {
            try
            {
                if (_pfC == null) { return null; }
                if (!CreateParameters()) { return null; }
                FbCommand laC = new FbCommand(_UpdateCommand);
                laC.Connection = _pfC;
                if (!SetParametresToCommand(ref laC)) { return null; }
                return laC;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
