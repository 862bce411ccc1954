/*
 * Defines schema-change steps that bring a database up to a given revision, each applied inside a
 * caller-supplied transaction. Each SchemaChange records a table, field, operation with flag bits,
 * type, size, revision and two reference names. Update dispatches on the operation to add a
 * column, run a SQL script, add, rename or remove a permission, add a report section or insert a
 * numeric lookup value. Subclasses replace Update for audit columns, system values and
 * delegate-driven steps, and some override OnBeginTrans to fill the proxy's ValueCache with column
 * sizes that script placeholders and audit columns read later, so OnBeginTrans must run before
 * Update. A static counter numbers instances in construction order to give each an identity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Diagnostics;
using System.IO;

using Wilson.ORMapper;

using ValviVik.CribMaster.Util;
using System.Reflection;

using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper.Util;
using DataHelper = Csla.WORMapper.DataHelper;

namespace ValviVik.CribMaster.Data.Schema
{
    [Serializable]
    public class SchemaChange : TransactionableObject<SchemaChange>
    {
        /// <summary>
        /// Shared across all instances: each constructor call takes the current value and
        /// increments it, so the first change built gets 2000, the next 2001, and so on.
        /// </summary>
        private static int _indexGenerator = 2000;
        /// <summary>
        /// This instance's number from the counter; it serves both as the object identity and as
        /// RevisionOrdinalNumber.
        /// </summary>
        private int _nIndex;
        /// <summary>
        /// Characters that end a table name after CREATE TABLE in ExecuteSQLCommand.
        /// </summary>
        private static char[] _endChars = new char[]{' ', '\r', '\n', '\t'};
        /// <summary>
        /// Meaning depends on the operation: table name for ADDFIELD, script file name for script
        /// operations, SQL text for EXECSQL, group name for permission changes, section name for
        /// report sections.
        /// </summary>
        private string _table;
        private string _field;
        /// <summary>
        /// Operation code combined with DCF_ flag bits; Operation and ChangeFlags split the two
        /// apart.
        /// </summary>
        private ChangeType _operation;
        private DataTypeEnum _nType;
        /// <summary>
        /// Besides column size, used as the default and initial value in AddField, the section id
        /// in AddReportSection and the numeric value in AddNumericValue.
        /// </summary>
        private Int32 _lSize;
        private int _rev;
        /// <summary>
        /// Reference names: for ADDFIELD a table and column whose width a text column copies; for
        /// permissions a reference group and function; for ADDSTATUS the two column names.
        /// </summary>
        private string _refName1;
        private string _refName2;
        private SchemaChangeProc _pfnChange;

        internal SchemaChange(string table, string field, ChangeType operation, DataTypeEnum nType, Int32 lSize, int rev)
            : this(table, field, operation, nType, lSize, rev, String.Empty, String.Empty)
        {
        }

        /// <summary>
        /// Builds a script-style change keyed only by file name: field and references empty, type
        /// dbNone, size zero and no change proc.
        /// </summary>
        internal SchemaChange(String strFileName, ChangeType operation, int rev)
            : this(strFileName, String.Empty, operation, DataTypeEnum.dbNone, 0, rev, String.Empty, String.Empty, null)
        {
        }

        internal SchemaChange(string table, string field, ChangeType operation, DataTypeEnum nType, Int32 lSize, int rev, string refName1, string refName2)
            : this(table, field, operation, nType, lSize, rev, refName1, refName2, null)
        {
        }

        /// <summary>
        /// Every other constructor chains here, so each instance consumes exactly one counter
        /// value.
        /// </summary>
        internal SchemaChange(string table, string field, ChangeType operation, DataTypeEnum nType, Int32 lSize, int rev, string refName1, string refName2, SchemaChangeProc pfnChange)
        {
            _nIndex = _indexGenerator++;
            _table = table;
            _field = field;
            _operation = operation;
            _nType = nType;
            _lSize = lSize;
            _rev = rev;
            _refName1 = refName1;
            _refName2 = refName2;
            _pfnChange = pfnChange;
        }

        protected override bool TokenRequired 
        {
            get 
            {
                return false;
            }
        }

        protected override object GetIdValue()
        {
            return _nIndex;
        }

        public int RevisionOrdinalNumber
        {
            get { return _nIndex; }
        }

        public int Revision
        {
            get { return _rev; }
        }

        public bool IsCompatibilityChange
        {
            get
            {
                // True only when every bit of DCF_COMPATIBILITYCHANGE is present in the stored
                // operation.
                return ((_operation & ChangeType.DCF_COMPATIBILITYCHANGE) == ChangeType.DCF_COMPATIBILITYCHANGE);
            }
        }

        public ChangeType Operation
        {
            get
            {
                // Clears the flag bits so switches compare against the bare operation code; a
                // change built with ADDFIELD plus INDEXFIELD still reports ADDFIELD here.
                return _operation & (ChangeType)~ChangeType.DCF_FLAGMASK;
            }
        }

        public ChangeType ChangeFlags
        {
            get
            {
                return _operation & ChangeType.DCF_FLAGMASK;
            }
        }

        internal bool IsFlagSet(ChangeType flag)
        {
            // True when any bit of flag is set, unlike IsCompatibilityChange, which requires all
            // of them.
            return ((_operation & flag) != 0);
        }

        public virtual string Description
        {
            get
            {
                // Text uses the stored fields according to their per-operation meaning; the
                // default case covers codes without a dedicated wording and prints the reference
                // names.
                switch (Operation)
                {
                    case ChangeType.DCM_ADDFIELD:
                        return String.Format("Add field '{0}' to table '{1}', type {2}, size {3}", _field, _table, _nType.ToString(), _lSize);

                    case ChangeType.DCM_ADDVIEW:
                        return String.Format("Add or replace database view (script file '{0}')", _table);

                    case ChangeType.DCM_EXECFILE:
                        return String.Format("Execute SQL script file '{0}'", _table);

                    case ChangeType.DCM_ADDACCESS:
                        return String.Format("Add new permission '{0}', '{1}'", _table, _field);

                    case ChangeType.DCM_ADDREPORTSECTION:
                        return String.Format("Add new report section '{0}'", _table);

                    case ChangeType.DCM_ADDSTATUS:
                        return String.Format("Add new numeric value {0} ('{1}') to table {2}", _lSize, _field, _table);

                    case ChangeType.DCM_ADDSYSTEMVALUE:
                        return String.Format("Add database table (script file '{0}')", _table);

                    case ChangeType.DCM_EXECSQL:
                        return String.Format("Execute internal SQL: {0}", _table);

                    case ChangeType.DCM_REMOVEACCESS:
                        return String.Format("Remove permission '{0}', '{1}'", _table, _field);

                    case ChangeType.DCM_RENAMEACCESS:
                        return String.Format("Rename permission '{0}', '{1}' to '{2}', '{3}'", _refName1, _refName2, _table, _field);

                    default:
                        return String.Format("{0}: {1}, {2}", Operation, _refName1, _refName2);
                }
            }
        }

        public String Table
        {
            get { return _table; }
            protected internal set
            {
                _table = value;
            }
        }

        internal String Field
        {
            get { return _field; }
        }

        internal DataTypeEnum DataType
        {
            get { return _nType; }
        }

        public Int32 FieldSize
        {
            get { return _lSize; }
            protected internal set { _lSize = value; }
        }

        public String RefName1
        {
            get { return _refName1; }
            protected internal set { _refName1 = value; }
        }

        public String RefName2
        {
            get { return _refName2; }
            protected internal set { _refName2 = value; }
        }

        internal SchemaChangeProc ChangeProc
        {
            get { return _pfnChange; }
        }

        /// <summary>
        /// Hook called before Update; subclasses override it to prefetch values into
        /// proxy.ValueCache.
        /// </summary>
        internal virtual void OnBeginTrans(SchemaChangeProxy proxy)
        {
            base.OnBeginTrans();
        }

        /// <summary>
        /// Dispatches on the flag-free operation; the helpers read the flags themselves. Unknown
        /// codes throw NotImplementedException with the full value, flags included.
        /// </summary>
        public virtual void Update(SchemaChangeProxy proxy, TransactionContext transaction)
        {
            switch (Operation)
            {
                case ChangeType.DCM_ADDFIELD:
                    AddField(transaction);
                    break;
                case ChangeType.DCM_EXECFILE:
                // Script-backed operations share one path, where _table is the file name.
                case ChangeType.DCM_ADDSYSTEMVALUE:
                case ChangeType.DCM_ADDVIEW:
                    ExecuteSQLFile(transaction);
                    break;
                case ChangeType.DCM_ADDACCESS:
                    AddFunction(transaction);
                    break;
                case ChangeType.DCM_ADDREPORTSECTION:
                    AddReportSection(transaction);
                    break;
                case ChangeType.DCM_ADDSTATUS:
                    AddNumericValue(transaction);
                    break;
                case ChangeType.DCM_EXECSQL:
                    // For EXECSQL the Table property holds the SQL statement itself, run
                    // unchanged.
                    transaction.ExecuteCommand(this.Table);
                    break;
                case ChangeType.DCM_REMOVEACCESS:
                    RemoveFunction(transaction);
                    break;
                case ChangeType.DCM_RENAMEACCESS:
                    RenameFunction(transaction);
                    break;
                default:
                    throw new NotImplementedException(String.Format("Revision type {0} not implemented", _operation));
            }
        }

        internal static bool IsExistentTable(TransactionContext transaction, String tableName)
        {
            return DataHelper.IsExistentTable(transaction, tableName);
        }

		internal static bool IsExistentField(TransactionContext transaction, String tableName, String fieldName)
		{
			return DataHelper.IsExistentField(transaction, tableName, fieldName);
		}

        /// <summary>
        /// Adds the column only if the table exists and the column does not, so repeating the
        /// change on an already updated database does nothing; a missing table throws.
        /// </summary>
        private void AddField(TransactionContext transaction)
        {
            if (IsExistentTable(transaction, _table))
            {
                if (!IsExistentField(transaction, _table, _field))
                {
                    int nSize = _lSize;
                    // Text columns with a reference name copy their width from that reference
                    // column; a missing reference column throws.
                    if (_nType == DataTypeEnum.dbText && !String.IsNullOrEmpty(_refName1))
                    {
                        // Retrieve size from a reference column in database
                        DataColumnInfo rci = DataHelper.GetDataColumnInfo(transaction, _refName1, _refName2);
                        if (rci == null)
                            throw new InvalidOperationException(String.Format("Unable to retrieve column information for field {0}.{1}", _refName1, _refName2));
                        nSize = rci.ColumnSize;
                    }

					string strSQL;
                    string strType = GetTypeString(transaction.Provider, _nType, nSize);
                    // Jet gets no DEFAULT clause. Otherwise _lSize, not the computed width,
                    // becomes the default: dbLong on SQL Server with _lSize 0 yields "int DEFAULT
                    // 0 WITH VALUES", while Oracle omits WITH VALUES.
                    if (transaction.Provider != Provider.Jet && (_operation & ChangeType.DCF_DEFAULTVALUE) == ChangeType.DCF_DEFAULTVALUE)
                    {
                        string strAppend;
                        if (transaction.IsOracleDatabase())
							strAppend = string.Format(" DEFAULT {0}", _lSize);
                        else
							strAppend = string.Format(" DEFAULT {0} WITH VALUES", _lSize);

						strType += strAppend;
                    }

					// The column is always declared nullable; with the example above the statement
					// becomes "ALTER TABLE T ADD F int DEFAULT 0 WITH VALUES NULL".
					strSQL = string.Format("ALTER TABLE {0} ADD {1} {2} NULL", _table, _field, strType);
					transaction.ExecuteCommand(strSQL);

                    // Sets every existing row to _lSize, including on Jet, where no DEFAULT clause
                    // is written.
                    if ((_operation & ChangeType.DCF_INITVALUE) == ChangeType.DCF_INITVALUE)
                    {
                       // Implies with values: all rows will get the constant
						strSQL = string.Format("UPDATE {0} SET {1} = {2}", _table, _field, _lSize);
						transaction.ExecuteCommand(strSQL);
                    }

                    if ((_operation & ChangeType.DCF_INDEXFIELD) == ChangeType.DCF_INDEXFIELD)
                    {
                        // Create index on the field
                        string strIndexName = String.Format("IX_{0}_{1}", _table, _field);
                        strSQL = String.Format("CREATE INDEX {0} ON {1}({2})", strIndexName, _table, _field);
                        transaction.ExecuteCommand(strSQL);
                    }
                }
                else
                {
                    // Field already exists
                }
            }
            else
            {
                // In a debug build execution stops at the assertion before the exception is
                // thrown.
                Debug.Assert(false);
                throw new InvalidOperationException(String.Format("Cannot add field '{0}' to table '{1}'. Table does not exist.", _field, _table));
            }
        }

		private static bool IsOracleProvider(Provider nDBMSType)
		{
			return nDBMSType == Provider.SqlOracle ||
				   nDBMSType == Provider.Oracle;
		}

		/// <summary>
		/// Maps the portable type code to a column type string for the provider; Oracle providers
		/// get NUMBER, DATE or BLOB forms, and unsupported codes throw NotSupportedException.
		/// </summary>
		public static string GetTypeString(Provider nDBMSType, DataTypeEnum nType, int nSize)
		{
			switch (nType)
			{
				case DataTypeEnum.dbInteger:
					if (IsOracleProvider(nDBMSType))
						return "number(5, 0)";
					return "smallint";
				case DataTypeEnum.dbLong:
					if (IsOracleProvider(nDBMSType))
						return "number(11, 0)";
					return "int";
                case DataTypeEnum.dbDouble:
				case DataTypeEnum.dbDecimal:
					if (IsOracleProvider(nDBMSType))
					{
						// For Oracle decimals nSize is the scale: nSize 2 gives number(38, 2),
						// while zero or a negative value falls back to scale 4.
						if (nSize > 0)
							return string.Format("number(38, {0})", nSize);
						return "number(38,4)";
					}
					// SQL Server and its compact edition get a fixed DECIMAL(19,4); any other
					// non-Oracle provider, such as Jet, gets float.
					if (nDBMSType == Provider.SqlServer || nDBMSType == Provider.SQLServerCE)
						return "DECIMAL(19,4)";
					return "float";
				case DataTypeEnum.dbText:
					// The same varchar form is used for every provider, with nSize as the length.
					return string.Format("varchar ({0})", nSize);
				case DataTypeEnum.dbDate:
					if (IsOracleProvider(nDBMSType))
                        return "DATE";
					return "DATETIME";
				case DataTypeEnum.dbBoolean:
					if (IsOracleProvider(nDBMSType))
                        return "NUMBER(1,0)";
					return "BIT";
				case DataTypeEnum.dbByte:
					switch(nDBMSType)
					{
						case Provider.Jet:
							return "byte";
						case Provider.SqlOracle:
						case Provider.Oracle:
							return "number(3,0)";
						default:
							return "tinyint";
					}
                case DataTypeEnum.dbVarBinary:
                    if (IsOracleProvider(nDBMSType))
                        return "BLOB";
                    return "varbinary(max)";
				default:
					throw new NotSupportedException(string.Format("Field type '{0}' not supported", nType));
			}
		}

        /// <summary>
        /// _table supplies the section name and _lSize the section id; the revision decides which
        /// insert path runs.
        /// </summary>
        private void AddReportSection(TransactionContext transaction)
        {
            if (Revision >= 743) //Programmer Note: Revision 743 represents the 5.7.1 release, when ReportSection PK was changed to INT, and used identity insertion... 
            {
                // On this path an existing section is renamed to _table and a missing one is
                // created, then either is saved through the business object.
                ReportSection oReportSection = ReportSection.Get(_lSize);
                if (oReportSection == null)
                {
                    oReportSection = ReportSection.Create();
                    oReportSection.ReportSectionId = _lSize;
                    oReportSection.ReportSectionName = _table;
                }
                else
                {
                    oReportSection.ReportSectionName = _table;
                }

                oReportSection.Update(transaction);
            }
            else
            {
                //...Back Pocket Required. This is legacy update logic for REPORTSECTION.
                AddReportSection_Legacy(transaction);
            }
        }
        
        private void AddReportSection_Legacy(TransactionContext transaction)
        {
            // The legacy path only inserts; an existing section keeps its current name.
            if (!ReportSection.Exists(_lSize))
                transaction.ExecuteCommand<ReportSection>("INSERT INTO REPORTSECTION(ReportSectionId, ReportSectionName) VALUES({0}, {1})", _lSize, _table);
        }

        /// <summary>
        /// Inserts a lookup row unless one already holds the value: Table is the table, RefName1
        /// the number column, RefName2 the name column, FieldSize the number and Field the name.
        /// </summary>
        private void AddNumericValue(TransactionContext transaction)
        {
            // {0} is appended after formatting so it survives as a parameter placeholder; with
            // table T and column A this gives "SELECT COUNT(*) FROM T WHERE A={0}".
            string strSQL = String.Format("SELECT COUNT(*) FROM {0} WHERE {1}=", Table, RefName1) + "{0}";
            
            int? nValue = transaction.GetScalar<int>(strSQL, FieldSize);
            // A null scalar counts as zero, so the row is inserted.
            if ((nValue ?? 0) == 0)
            {
                // Doubled braces become {0} and {1} placeholders that ExecuteCommand fills with
                // _lSize and _field.
                strSQL = String.Format("INSERT INTO {0} ({1}, {2}) VALUES ({{0}}, {{1}})", Table, RefName1, RefName2);
                transaction.ExecuteCommand(strSQL, _lSize, _field);
            }
        }

        private void ExecuteSQLFile(TransactionContext transaction)
        {
            ExecuteSQLFile(transaction, _table);
        }

        /// <summary>
        /// Splits a script into batches at separator lines and runs them in order; a batch whose
        /// CREATE TABLE names an existing table stops the rest of the file.
        /// </summary>
        internal static void ExecuteSQLFile(TransactionContext transaction, String fileName)
        {
            // Relative names are resolved per provider by SchemaChangeMgr.
            if (!Path.IsPathRooted(fileName))
                fileName = SchemaChangeMgr.GetSQLFilePath(fileName, transaction.Provider);

            string[] arrLines = File.ReadAllLines(fileName);
            StringBuilder sbSQL = new StringBuilder();
            for (int i = 0; i < arrLines.Length; i++)
            {
                // An empty char array makes TrimEnd remove trailing white space.
                string strLine = arrLines[i].TrimEnd(new char[] {});
                if ((strLine.Length >= 2 && strLine.StartsWith("GO")) ||
                    (strLine.Length >= 1 && strLine.StartsWith("/") && (strLine.Length < 2 || strLine[1] != '*')))
                {
                    // false means the batch creates a table that already exists, so later batches
                    // are skipped.
                    if (!ExecuteSQLCommand(transaction, sbSQL.ToString()))
                        return;

                    sbSQL = new StringBuilder();
                }
                else
                {
                    sbSQL.AppendLine(strLine);
                }
            }

            // Text after the last separator runs too, unless it is only white space; its return
            // value is not needed since nothing follows.
            if (sbSQL.Length > 0 &&
                !StringUtility.IsWhiteSpace(sbSQL.ToString()))
            {
                ExecuteSQLCommand(transaction, sbSQL.ToString());
            }
        }

        /// <summary>
        /// Runs one batch after view handling, the existing-table check and placeholder
        /// substitution; returns false only when a CREATE TABLE names an existing table.
        /// </summary>
        private static bool ExecuteSQLCommand(TransactionContext transaction, String strSQL)
        {
            // Try to find "CREATE VIEW"
            int idx = strSQL.IndexOf("CREATE VIEW");
            if (idx >= 0)
            {
                idx += "CREATE VIEW".Length;

                // grab the name; it ends w/ AS
                Match matchAs = Regex.Match(strSQL.Substring(idx), @"(?<=[\s)])AS(?=\s)");
                int idxDescriptionEnd = matchAs.Success ? matchAs.Index : -1;
                // Text between CREATE VIEW and that AS is the view name, e.g. " V (A, B) " trims
                // to "V (A, B)" and is then cut to "V" below.
                string strName = strSQL.Substring(idx, idxDescriptionEnd).Trim();
                idx = strName.IndexOf('(');
                if (idx > 0)        // (column1, column2, ...) after name
                    strName = strName.Substring(0, idx).Trim();
     
				// Delete existing view:
				try
				{
					// Dropping first lets the script recreate the view; a failure, such as an
					// absent view, is swallowed while the transaction stays valid and rethrown
					// otherwise.
					transaction.ExecuteCommand("DROP VIEW " + strName);
				}
				catch (Exception)
				{
					if (!transaction.Transaction.IsValid)
						throw;
				}

                // Jet views are created through a helper type loaded by reflection, outside the
                // current transaction: it is committed first and a new one is begun afterwards,
                // and the batch SQL itself is not run.
                if (transaction.Provider == Provider.Jet)
                {
                    Type adoTypeHelper = SQLFileSchemaChange.GetJetQueryHelper();

					transaction.Commit();

                    // The query body starts after the AS that ends the view name.
                    idx = strSQL.IndexOf("CREATE VIEW") + "CREATE VIEW".Length + matchAs.Index;
                    String strQuery = strSQL.Substring(idx + "AS".Length).Trim();

                    // The helper opens its own connection from the proxy's database key.
                    string strConnStr = Csla.WORMapper.Cfg.GetConnectionString(SchemaChangeProxy.Current.DatabaseKey);

                    ValviVik.CribMaster.Util.MethodCaller.CallMethod(adoTypeHelper, "CreateView", BindingFlags.Static, strConnStr, strName, strQuery);

					transaction.BeginTrans();

                    return true;
                }
            }

            idx = strSQL.IndexOf("CREATE TABLE");
            if (idx >= 0)
            {
                // Skips the keyword plus one separator character; the name runs to the next space,
                // tab or line break, so "CREATE TABLE T (" yields "T".
                idx += "CREATE TABLE".Length + 1;

                // grab the name to verify table does not exist
                int idxDescriptionEnd = strSQL.IndexOfAny(_endChars, idx) - idx;
                string strName = strSQL.Substring(idx, idxDescriptionEnd);

                if (IsExistentTable(transaction, strName))
                    return false;   // Done - break off rest of SQL file
            }

            if (transaction.IsSQLDatabase())
            {
                // Replace for % of float statement outside of oracle.
                if (strSQL.Contains("%FLOAT%"))
                    strSQL = strSQL.Replace("%FLOAT%", "DECIMAL(19,4)");
            }

            // Size placeholders are filled from column info that SQLFileSchemaChange.OnBeginTrans
            // cached in the proxy; with no proxy or no cached entry the placeholder text is left
            // in the SQL.
            if (SchemaChangeProxy.Current != null)
            {
                if (strSQL.Contains("%ITEMNUMBERSIZE%"))
                {
                    DataColumnInfo itemNumberColumnInfo = SchemaChangeProxy.Current.ValueCache["ITEMNUMBER_INFO"] as DataColumnInfo;
                    if (itemNumberColumnInfo != null)
                    {
                        strSQL = strSQL.Replace("%ITEMNUMBERSIZE%", itemNumberColumnInfo.ColumnSize.ToString());
                    }
                }

                if (strSQL.Contains("%SERIALIDSIZE%"))
                {
                    DataColumnInfo serialIdColumnInfo = SchemaChangeProxy.Current.ValueCache["SERIALID_INFO"] as DataColumnInfo;
                    if (serialIdColumnInfo != null)
                    {
                        strSQL = strSQL.Replace("%SERIALIDSIZE%", serialIdColumnInfo.ColumnSize.ToString());
                    }
                }

                if (strSQL.Contains("%ITEMCLASSSIZE%"))
                {
                    DataColumnInfo serialIdColumnInfo = SchemaChangeProxy.Current.ValueCache["ITEMCLASS_INFO"] as DataColumnInfo;
                    if (serialIdColumnInfo != null)
                    {
                        strSQL = strSQL.Replace("%ITEMCLASSSIZE%", serialIdColumnInfo.ColumnSize.ToString());
                    }
                }
            }

			transaction.ExecuteCommand(strSQL);

            return true;
        }

        /// <summary>
        /// Ensures a group row (FunctionName null) named _table and a function row _table/_field
        /// exist, then decides which security groups get the new function; _nType is stored as the
        /// function type.
        /// </summary>
        private bool AddFunction(TransactionContext transaction)
        {
            int nParentId;
            int nFunctionId;

            FunctionNames oFunctionName = FunctionNames.GetFirst("FunctionGrpName = {0} AND FunctionName IS NULL",
                String.Empty, _table);
            // A missing group row is created and saved so its id is available as nParentId.
            if (oFunctionName == null)
            {
                oFunctionName = FunctionNames.Create();
                oFunctionName.FunctionGrpName = _table;
                oFunctionName.FunctionType = (byte)_nType;
                oFunctionName.Update(transaction);

                nParentId = oFunctionName.FunctionId;
            }
            else
            {
                nParentId = oFunctionName.FunctionId;
                // Ignore function group that already exists
            }

            // The function row follows the same find-or-create pattern, giving nFunctionId.
            oFunctionName = FunctionNames.GetFirst("FunctionGrpName = {0} AND FunctionName = {1}",
                String.Empty, _table, _field);
            if (oFunctionName == null)
            {
                oFunctionName = FunctionNames.Create();
                oFunctionName.FunctionGrpName = _table;
                oFunctionName.FunctionName = _field;
                oFunctionName.FunctionType = (byte)_nType;
                oFunctionName.Update(transaction);

                nFunctionId = oFunctionName.FunctionId;
            }
            else
            {
                nFunctionId = oFunctionName.FunctionId;
            }

			// Test flags
			// Remove all access for this function exists
            if (IsFlagSet(ChangeType.DCF_GRANTALLACCESS))
            {
                SecurityGrpAccess.Delete(transaction, "FunctionID = {0}", nFunctionId);

                String strSQL = String.Format("INSERT INTO SECURITYGRPACCESS (SECURITYGRPID, FUNCTIONID) " +
                    " SELECT SECURITYGRPID, {0} FROM SECURITYGRP", nFunctionId);
                transaction.ExecuteCommand<SecurityGrpAccess>(strSQL);
            }
            else if (!String.IsNullOrEmpty(_refName1))
            {
                // With DCF_COPYFGRPACCESS the new group's access is replaced by the reference
                // group's; if that group does not exist nothing changes here.
                if (IsFlagSet(ChangeType.DCF_COPYFGRPACCESS))
                {
                    oFunctionName = FunctionNames.GetFirst("FunctionGrpName = {0} AND FunctionName IS NULL",
                        String.Empty, _refName1);
                    if (oFunctionName != null)
                    {
                        SecurityGrpAccess.Delete(transaction, "FunctionID = {0}", nParentId);

                        String strSQL = "INSERT INTO SECURITYGRPACCESS " +
                            "(SECURITYGRPID, FUNCTIONID) " +
                            " SELECT SECURITYGRPID, {0} FROM SECURITYGRPACCESS " +
                            "WHERE FUNCTIONID = {1} ";
                        transaction.ExecuteCommand<SecurityGrpAccess>(strSQL, nParentId, oFunctionName.FunctionId);
                    }
                }

                oFunctionName = FunctionNames.GetFirst("FunctionGrpName = {0} AND FunctionName = {1}",
                    String.Empty, _refName1, _refName2);
                if (oFunctionName != null)
                {
                    // Id of the reference group row, or 0 when that group is missing.
                    int nRefFunctionParentId = FunctionNames.GetScalar<int>("FUNCTIONID", "FUNCTIONGRPNAME = {0} AND FUNCTIONNAME IS NULL", _refName1).GetValueOrDefault(0);
                    SecurityGrpAccess.Delete(transaction, "FunctionID = {0}", nFunctionId);

                    // Insert child function ...
                    // Need to be able to handle case if security access is defined only on the reference context (Win-2940)
                    Debug.Assert(oFunctionName.FunctionId != 0);
                    // string.Format fills {0} with the new function id and turns the doubled
                    // braces into parameters {0} to {2} for the reference function, reference
                    // group and new group. Because AND binds tighter than OR, a security group
                    // qualifies if it has the reference function, or if it has the reference group
                    // and no entry for the new group; DISTINCT keeps one row per group.
                    String strSQL =
                        string.Format("INSERT INTO SECURITYGRPACCESS (SECURITYGRPID, FUNCTIONID) " +
                            " SELECT DISTINCT SECURITYGRPID, {0} FROM SECURITYGRPACCESS s1 WHERE FUNCTIONID = {{0}} OR FUNCTIONID = {{1}} AND NOT EXISTS " +
                            "(SELECT * FROM SECURITYGRPACCESS s2 WHERE s1.SECURITYGRPID = s2.SECURITYGRPID and s2.functionid = {{2}})", nFunctionId);

                    transaction.ExecuteCommand<SecurityGrpAccess>(strSQL, oFunctionName.FunctionId, nRefFunctionParentId, nParentId);

                    // Employee Extended Security
                    // This code should have been in 'copy security privileges'

                    EmployeeSecurityExt.Delete(transaction, "FunctionID = {0}", nFunctionId);
                    // Extended employee security for the new function is replaced by a copy of the
                    // reference function's rows, keeping their security and scope types.
                    strSQL = string.Format("INSERT INTO EMPLOYEESECURITYEXT (EMPLOYEEID, FUNCTIONID, SECURITYTYPE, SCOPETYPE) " +
                        " SELECT EMPLOYEEID, {0}, SECURITYTYPE, SCOPETYPE FROM EMPLOYEESECURITYEXT WHERE FUNCTIONID = {{0}} ", nFunctionId, oFunctionName.FunctionId);
                    transaction.ExecuteCommand<EmployeeSecurityExt>(strSQL, oFunctionName.FunctionId);
                }
            }

            return true;
        }

        /// <summary>
        /// RefName1 and RefName2 name the current entry, _table and _field the new names; a missing
        /// entry is left alone and the method returns true either way.
        /// </summary>
        private bool RenameFunction(TransactionContext transaction)
        {
			FunctionNames oFunctionName;

            // With no function name the whole group is renamed: every row whose group is RefName1,
            // the group row and all its functions, moves to _table in one list update.
            if (String.IsNullOrEmpty(RefName2))
            {
                WORMapperBusinessListBase<FunctionNames> oFunctionNames = FunctionNames.GetList("FunctionGrpName = {0}",
                    String.Empty, RefName1);
                foreach (FunctionNames oFunction in oFunctionNames)
                    oFunction.FunctionGrpName = _table;
                oFunctionNames.Update(transaction);
            }
            else
            {
				oFunctionName = FunctionNames.GetFirst("FunctionGrpName = {0} AND FunctionName = {1}",
					String.Empty, RefName1, RefName2);
				if (oFunctionName != null)
				{
					oFunctionName.FunctionGrpName = _table;
					oFunctionName.FunctionName = _field;
					oFunctionName.Update(transaction);
				}
            }

            return true;
        }

        /// <summary>
        /// Deletes the _table/_field function row if present; the BypassRequiredReferences scope is
        /// created for the FunctionNames type and disposed when the using block exits.
        /// </summary>
        private bool RemoveFunction(TransactionContext transaction)
        {
            FunctionNames oFunctionName = FunctionNames.GetFirst("FunctionGrpName = {0} AND FunctionName = {1}",
                        String.Empty, _table, _field);
            if (oFunctionName != null)
            {
                using (new BypassRequiredReferences(typeof(FunctionNames)))
                {
                    oFunctionName.Delete(transaction);
                }
            }
            return true;
        }

        /// <summary>
        /// Type for function change proc: changes database
        /// </summary>
        /// <returns>Return value not often used</returns>
        internal delegate bool SchemaChangeProc();
    }

    [Serializable]
    class SQLFileSchemaChange : SchemaChange
    {
        internal SQLFileSchemaChange(String FileName, ChangeType operation, int rev)
            : base(FileName, operation, rev)
        {
        }

        /// <summary>
        /// Cached after the first successful load and shared by all instances.
        /// </summary>
        private static Assembly _adoxBridge;

        /// <summary>
        /// Loads the bridge assembly by partial name once. Type.GetType with throwOnError true
        /// throws if the helper type cannot be resolved, and a null assembly then throws
        /// InvalidOperationException.
        /// </summary>
        internal static Assembly GetADOXBridge()
        {
            if (_adoxBridge == null)
            {
                _adoxBridge = Assembly.LoadWithPartialName("ADOXBridge");
                Type typeQueryHelper = Type.GetType("ADOXBridge.JetQueryHelper,ADOXBridge", true);

                if (_adoxBridge == null)
                    throw new InvalidOperationException("Could not load required ADOXBridge assembly");
            }

            return _adoxBridge;
        }

        /// <summary>
        /// Used by ExecuteSQLCommand to create Jet views through reflection.
        /// </summary>
        internal static Type GetJetQueryHelper()
        {
            return GetADOXBridge().GetType("ADOXBridge.JetQueryHelper");
        }

        /// <summary>
        /// Runs before script execution and caches column info for INVENTRY.ITEMNUMBER,
        /// INVENTRY.ITEMCLASS and ITEMSERIAL.SERIALID, each only if not already cached, so the size
        /// placeholders in scripts can be filled.
        /// </summary>
        internal override void OnBeginTrans(SchemaChangeProxy proxy)
        {
            TransactionContext transaction = TransactionContext.GetTransactionContext(INVENTRY.DatabaseKey);

            // Fill cache with table/column info (start new transaction to avoid this in table schema changes
            if (!proxy.ValueCache.Contains("ITEMNUMBER_INFO"))
            {
                proxy.ValueCache["ITEMNUMBER_INFO"] = DataHelper.GetDataColumnInfo(transaction, "INVENTRY", "ITEMNUMBER");
            }

            if (!proxy.ValueCache.Contains("ITEMCLASS_INFO"))
            {
                proxy.ValueCache["ITEMCLASS_INFO"] = DataHelper.GetDataColumnInfo(transaction, "INVENTRY", "ITEMCLASS");
            }

            if (!proxy.ValueCache.Contains("SERIALID_INFO"))
            {
                proxy.ValueCache["SERIALID_INFO"] = DataHelper.GetDataColumnInfo(transaction, "ITEMSERIAL", "SERIALID");
            }
        }
    }

    [Serializable]
    class EnableAuditSchemaChange : SchemaChange
    {
        /// <summary>
        /// Defaults to both options: adding audit columns and registering the table.
        /// </summary>
        internal EnableAuditSchemaChange(String FileName, ChangeType operation, int rev, SchemaCategory nSchema)
            : this(FileName, operation, rev, nSchema, ChangeOption.Fields | ChangeOption.Setting)
        {
           
        }

        /// <summary>
        /// Bit options combined with |; Update tests each bit separately.
        /// </summary>
        [Flags]
        public enum ChangeOption
        {
            None = 0,
            
            // This will apply the addfield changes for a table magically
            Fields = 0x0001,

            // This applies the tableaudit changes for the table
            Setting = 0x0002
        }

        internal EnableAuditSchemaChange(String FileName, ChangeType operation, int rev,
            SchemaCategory nSchema, ChangeOption flags)
            : base(FileName, operation, rev)
        {
            SchemaId = nSchema;
            Flags = flags;
        }

        private ChangeOption Flags { get; set; }

        public SchemaCategory SchemaId { get; protected set; }

        /// <summary>
        /// Caches the EMPLOYEE.ID column info that Update uses as the width of the audit user
        /// columns.
        /// </summary>
        internal override void OnBeginTrans(SchemaChangeProxy proxy)
        {
            TransactionContext transaction = TransactionContext.GetTransactionContext(EMPLOYEE.DatabaseKey);

            if (!proxy.ValueCache.Contains("EMPLOYEEID_INFO"))
            {
                proxy.ValueCache["EMPLOYEEID_INFO"] = DataHelper.GetDataColumnInfo(transaction, "EMPLOYEE", "ID");
            }
        }

        /// <summary>
        /// Adds four audit columns named after the table, so table T gets T_AddDate, T_AddUID,
        /// T_UpdateDate and T_UpdateUID, then registers the table in TABLEAUDIT if it is not there
        /// yet.
        /// </summary>
        public override void Update(SchemaChangeProxy proxy, TransactionContext transaction)
        {
			if((Flags & ChangeOption.Fields) != 0)
			{ 
				// Add the 4 columns to the table
				DataColumnInfo employeeIdColumnInfo = proxy.ValueCache["EMPLOYEEID_INFO"] as DataColumnInfo;
				// Falls back to a width of 12 when OnBeginTrans cached nothing.
				int nColSize = employeeIdColumnInfo == null ? 12 : employeeIdColumnInfo.ColumnSize;

				// Each column goes through a nested ADDFIELD change with this revision, so
				// existing columns are skipped; each nested change also takes a counter value.
				new SchemaChange(this.Table, this.Table + "_AddDate", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0, this.Revision).Update(proxy, transaction);
				new SchemaChange(this.Table, this.Table + "_AddUID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, nColSize, this.Revision).Update(proxy, transaction);
				new SchemaChange(this.Table, this.Table + "_UpdateDate", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbDate, 0, this.Revision).Update(proxy, transaction);
				new SchemaChange(this.Table, this.Table + "_UpdateUID", ChangeType.DCM_ADDFIELD, DataTypeEnum.dbText, nColSize, this.Revision).Update(proxy, transaction);
			}

            // Add the info to TABLEAUDIT
			if ((Flags & ChangeOption.Setting) != 0 &&
				new TableAudit.ExistsCommand().ExecuteForType(typeof(TableAudit), proxy.DatabaseKey, this.Table.ToUpperInvariant()) == false)
			{
                // Created only when the Setting bit is on and no TABLEAUDIT row exists for the
                // upper-cased name, so reruns add nothing.
                TableAudit item = TableAudit.Create();
                item.OverrideDatabaseKey = proxy.DatabaseKey;
                item.TableName = this.Table.ToUpperInvariant();
                item.TableAuditType = 1;   // enabled
                // SchemaCategory passes through byte before widening to int?, so its value must
                // fit in a byte.
                item.TableAuditSchemaID = (int?) (byte) this.SchemaId;

                // Remove a broken rule -- the check is performed upstream -- don't need to do it here.
                Csla.WORMapper.Validation.BrokenRulesAnalyzer.RemoveBrokenRule(((Csla.Core.BusinessBase)item).BrokenRulesCollection, "UniqueName");
                // Saved within the caller's transaction, with the proxy's database key set on the
                // item.
                item.Update(transaction);
            }
        }

        public override string Description
        {
            get
            {
                return string.Format("Enable auditing support for table '{0}'", this.Table);
            }
        }
    }

    [Serializable]
    class SystemValueSchemaChange : SchemaChange
    {
        private int    _valueType;
        private int    _value;

        /// <summary>
        /// The ADDSYSTEMVALUE code is always ORed into the operation; ValueName ends up in Table
        /// and becomes SVName.
        /// </summary>
        internal SystemValueSchemaChange(string ValueName, ChangeType operation, int valueType, int value, int rev)
            : base(ValueName, operation | ChangeType.DCM_ADDSYSTEMVALUE, rev)
        {
            _valueType = valueType;
            _value = value;
        }

        public override void Update(SchemaChangeProxy proxy, TransactionContext transaction)
        {
            // For a category (value type 0) with DCF_RESET, both the category row and every value
            // whose type equals the category number are deleted before the category is written
            // again.
            if (_valueType == 0 && IsFlagSet(ChangeType.DCF_RESET))
            {
                transaction.ExecuteCommand("DELETE FROM SYSTEMVALUE WHERE SVTYPE=0 and SVNUMBER={0}", _value);
                transaction.ExecuteCommand("DELETE FROM SYSTEMVALUE WHERE SVTYPE={0}", _value);
            }

            // Find-or-create by type and number, so rerunning only refreshes the name.
            SystemValue item = SystemValue.GetFirst("SVTYPE={0} AND SVNUMBER={1}", String.Empty, _valueType, _value);

            if (item == null)
                item = SystemValue.Create();

            item.SVType = _valueType;
            item.SVNumber = _value;
            item.SVName = this.Table;

            ((Csla.BusinessBase<SystemValue>)item).Save();
        }

        public override string Description
        {
            get
            {
                // Type 0 marks a category whose number is _value; otherwise _valueType is the
                // category number and _value the entry.
                if (_valueType == 0)
                {
                    return String.Format("New system value category '{0}', type number {1}", Table, _value);
                }
                else
                {
                    if (String.IsNullOrEmpty(this.Field))
                    {
                        return String.Format("Add system value {0}, name '{1}' to category type number {2}", _value, Table, this._valueType);
                    }
                    return String.Format("Add system value {0}, name '{1}', description '{2}' to category type number {3}", _value, Table, Field, this._valueType);
                }
            }
        }
    }

    [Serializable]
    class ExecuteFunctionSchemaChange : SchemaChange
    {
        private SchemaChangeExecute _changeFunction;

        /// <summary>
        /// The function name is kept in Table, and the DCM_EXECFUNCTION code is ORed into the
        /// operation.
        /// </summary>
        internal ExecuteFunctionSchemaChange(SchemaChangeExecute function, string functionname, ChangeType operation, int rev)
            : base(functionname, operation | ChangeType.DCM_EXECFUNCTION, rev)
        {
            _changeFunction = function;
        }

        /// <summary>
        /// Replaces the base dispatch entirely; the delegate receives the proxy and the transaction
        /// and does all the work.
        /// </summary>
        public override void Update(SchemaChangeProxy proxy, TransactionContext transaction)
        {
            _changeFunction(proxy, transaction);
        }

        public override string Description
        {
            get
            {
                if (String.IsNullOrEmpty(RefName1))
                    return String.Format("Execute internal function {0}", Table);  // Table = function name
                else
                    return RefName1;    // RefName1 = function description
            }
        }
    }
}
