/*
 * Keeps the definitions of user-defined custom fields: each one names a base table, a column
 * derived from a suffix, a label, a category, an optional table of allowed values and optional
 * field-level security. Validation rules derive dependent values as properties change: the column
 * and validation-table names come from the suffix, and the key field comes from the chosen source
 * table. Saving a definition changes the database schema itself, adding the column, creating a
 * value table and adding or removing security function entries; deleting one drops the column when
 * no definition still uses it. Static helpers compare loaded definitions against the live schema
 * to set each one's SchemaStatus, cache the tables allowed for custom fields and value lists, and
 * register referential integrity rules for fields whose values come from another table.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using Csla.Core;
using ValviVik.CribMaster.Data.Util;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using ValviVik.CribMaster.Data.Schema;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Properties;
using ValviVik.CribMaster.Util;
using Logger = ValviVik.CribMaster.Data.Util.Utilities.Logger;
using ValviVik.CribMaster.Data.Custom;
using DataHelper = Csla.WORMapper.DataHelper;
namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Primary object for maintaining a data dictionary of customized fields and other future supporting tables.
	/// </summary>
	[Serializable()]
	[DataObject(true)]
    public class DataDictionary : PersistBase<DataDictionary>, IObjectHelper, IComparable<DataDictionary>
    {
        /// <summary>
        /// Group name given to the security function rows this class creates, and the prefix of the
        /// access strings checked by CanDefineValues and CanEditValues.
        /// </summary>
        public const string CFLABEL = "Custom Fields";
        /// <summary>
        /// Category assigned to each definition created through the data portal.
        /// </summary>
        public static readonly string DEFAULT_CATEGORY = "General";
        public const string DEFINEVALUES = "Define Values", EDITVALUES = "Edit Values";
        #region Business Rules

        #region Properties
        /// <summary>
        /// Column width used when creating the column or validation table; new definitions start at
        /// 20, and existing ones derive it lazily from the mapped column size in the FieldLength
        /// getter.
        /// </summary>
        private static PropertyInfo<int> FieldLengthProperty =
            RegisterProperty<int>(new PropertyInfo<int>("FieldLength", "Field Length", 20));
        /// <summary>
        /// Managed property for the part of the column name after the "UDF" prefix; rules keyed to
        /// it rebuild ColumnName and JoinedTable.
        /// </summary>
        private static PropertyInfo<string> ColumnSuffixProperty =
            RegisterProperty<string>(new PropertyInfo<string>("ColumnSuffix"));
        /// <summary>
        /// Validation list kind: 0 none, 1 a "UDT" value table kept in JoinedTable, 2 a built-in
        /// table named in DataSrcTable; worked out lazily from those fields on first read.
        /// </summary>
        private static PropertyInfo<int> ValidationTableTypeProperty =
            RegisterProperty<int>(new PropertyInfo<int>("ValidationTableType"));
        /// <summary>
        /// Result of the last schema check; it starts as Unknown, so the per-item CheckSchemaStatus
        /// runs only for definitions that no bulk check has classified yet.
        /// </summary>
        private static PropertyInfo<SchemaStatusType> SchemaStatusProperty =
            RegisterProperty<SchemaStatusType>(new PropertyInfo<SchemaStatusType>("SchemaStatus", "Schema Status", SchemaStatusType.Unknown));

        #endregion

        /// <summary>
        /// Replaces a missing category with the resource "none" marker before base initialization;
        /// CategoryRequired rejects that marker, so a definition loaded without a category fails
        /// validation until someone chooses one.
        /// </summary>
        protected override void Init()
        {
            if (string.IsNullOrEmpty(_category))
                _category = Resource.IDS_NONE;
            base.Init();
        }

        /// <summary>
        /// Unknown means no check has run yet; Invalid means no matching column was found; Valid
        /// means a column exists, or the field names a lookup table.
        /// </summary>
        public enum SchemaStatusType
        {
            Unknown = -1,
            Invalid=0,
            Valid=1
        }

        #region Schema Checking

        /// <summary>
        /// Pairs custom field definitions (left) with schema rows (right) to mark each definition
        /// Valid or Invalid; the rows come from the provider-specific queries below and carry
        /// SCHEMATABLE and SCHEMACOLUMN columns.
        /// </summary>
        internal class SchemaStatusComputer : ListMergeEngine<DataDictionary, DataRow>
        {
            /// <summary>
            /// Only the first table of the result set is read; the check runs at once and writes
            /// its results into the SchemaStatus of each definition in source.
            /// </summary>
            public static void Check(IList<DataDictionary> source, DataSet target)
            {
                new SchemaStatusComputer(source, target.Tables[0].Rows).DoMerge();
            }

            /// <summary>
            /// Takes a copy of the caller's list before sorting, so the caller's own order is left
            /// as it was.
            /// </summary>
            private SchemaStatusComputer(IList<DataDictionary> source, DataRowCollection target)
            {
                Source = new List<DataDictionary>(source);
                // Sorts by the same ordinal, case-insensitive key that Compare uses, so both sides
                // are in table-then-column order like the queries' ORDER BY.
                Source.Sort(CompareByTableAndColumn);
                Target = target;
            }

            private List<DataDictionary> Source { get; set; }

            private DataRowCollection Target { get; set; }

            protected override IEnumerable<DataDictionary> GetLeftList()
            {
                return Source;
            }

            protected override IEnumerable<DataRow> GetRightList()
            {
                return GetRows();
            }

            /// <summary>
            /// Turns the non-generic DataRowCollection into a typed sequence so it can be returned
            /// from GetRightList.
            /// </summary>
            private IEnumerable<DataRow> GetRows()
            {
                foreach (DataRow row in Target)
                {
                    yield return row;
                }
            }

            /// <summary>
            /// Table names are compared first and column names only on a tie, both ordinal and
            /// case-insensitive; for example "ITEM"/"UDFColor" against a row "item"/"UDFCOLOR"
            /// returns 0. The row values are cast to string, so a null in SCHEMATABLE or
            /// SCHEMACOLUMN would not cast.
            /// </summary>
            protected override int Compare(DataDictionary leftItem, DataRow rightItem)
            {
                int c = string.Compare(leftItem.BaseTable, (string)rightItem["SCHEMATABLE"], StringComparison.OrdinalIgnoreCase);
                if (c == 0)
                    c = string.Compare(leftItem.ColumnName, (string)rightItem["SCHEMACOLUMN"], StringComparison.OrdinalIgnoreCase);
                return c;
            }

            /// <summary>
            /// A matching schema row means the physical column exists.
            /// </summary>
            protected override AdvanceFlag MatchedItem(DataDictionary leftItem, DataRow rightItem)
            {
                leftItem.SchemaStatus = SchemaStatusType.Valid;
                return base.MatchedItem(leftItem, rightItem); ;
            }

            /// <summary>
            /// When no row matches, a field that names a LookupTable still counts as Valid, because
            /// it is not expected to have its own column here; OnDeleted likewise touches columns
            /// only for fields without a lookup table.
            /// </summary>
            protected override AdvanceFlag UnmatchedLeftItem(DataDictionary leftItem)
            {
                if (string.IsNullOrEmpty(leftItem.LookupTable))
                {
                    leftItem.SchemaStatus = SchemaStatusType.Invalid;
                }
                else
                {
                    leftItem.SchemaStatus = SchemaStatusType.Valid;
                }
                return base.UnmatchedLeftItem(leftItem);
            }

            /// <summary>
            /// An app setting of "true" (any case) switches to a nested scan that does not depend
            /// on sort order: each definition walks all rows, stops at the first one for which
            /// Compare gives 0, and is marked unmatched when none does. This costs definitions ×
            /// rows comparisons, against the base merge that is used otherwise.
            /// </summary>
            public override void DoMerge()
            {
                if (bool.TrueString.Equals(System.Configuration.ConfigurationManager.AppSettings["UnsortedCustomFieldLoading"], StringComparison.OrdinalIgnoreCase))
                {
                    foreach (DataDictionary leftItem in GetLeftList())
                    {
                        bool foundItem = false;
                        foreach (DataRow rightItem in GetRightList())
                        {
                            if (Compare(leftItem, rightItem) == 0)
                            {
                                foundItem = true;
                                MatchedItem(leftItem, rightItem);
                                break;
                            }
                        }
                        if (!foundItem)
                        {
                            UnmatchedLeftItem(leftItem);
                        }
                    }
                }
                else
                {
                    base.DoMerge();
                }
            }
        }

        /// <summary>
        /// Check the custom fields against the data model.
        /// </summary>
        /// <param name="context">Current <see cref="TransactionContext"/>.</param>
        /// <param name="list">List of custom fields to check against the data model.</param>
        public static void CheckSchemaStatus(TransactionContext context, IList<DataDictionary> list)
        {
            Provider provider = context.Provider;
            // Both native and ODBC connections to SQL Server or Oracle use one joined catalog
            // query for the whole list; any other provider falls back to one existence check per
            // definition.
            if (provider == Provider.MSSQL || provider == Provider.ODBC_MSSQL)
            {
                CheckMSSQLSchemaStatus(context, list);
            }
            else if (provider == Provider.ORACLE || provider == Provider.ODBC_ORACLE)
            {
                CheckOraclechemaStatus(context, list);
            }
            else
            {
                foreach (DataDictionary item in list)
                {
                    item.CheckSchemaStatus(context);
                }
            }
            // Log the invalid custom field to assist root cause.
            foreach (DataDictionary item in list)
            {
                // Anything not Valid is logged, so a definition still Unknown after the per-item
                // path would appear here as well.
                if (item.SchemaStatus != DataDictionary.SchemaStatusType.Valid)
                    StaticLogger<Logger>.LogInfo("CUSTOM FIELD {0}.{1} has schema status of {2}", item.BaseTable, item.ColumnName, item.SchemaStatus);
            }
        }

        /// <summary>
        /// Inner join with INFORMATION_SCHEMA.COLUMNS returns only the definitions whose table and
        /// column exist; the merge marks the rest Invalid unless they have a lookup table.
        /// </summary>
        public static void CheckMSSQLSchemaStatus(TransactionContext context, IList<DataDictionary> list)
        {
            // The column aliases SCHEMATABLE and SCHEMACOLUMN are the names
            // SchemaStatusComputer.Compare reads from each row.
            const string commandText = "SELECT DICTIONARYID, BASETABLE, COLUMNNAME, TABLE_NAME AS SCHEMATABLE, COLUMN_NAME AS SCHEMACOLUMN FROM DATADICTIONARY DD INNER JOIN INFORMATION_SCHEMA.COLUMNS UC ON BASETABLE=TABLE_NAME AND COLUMNNAME = COLUMN_NAME ORDER BY BASETABLE, COLUMNNAME";
            DataSet dataset = context.GetDataSet(commandText);
            SchemaStatusComputer.Check(list, dataset);
        }

        /// <summary>
        /// Oracle variant: ALL_TAB_COLUMNS covers every schema the session can see, so the query is
        /// limited to the owner found by GetOracleDefaultTableOwner; otherwise a table with the
        /// same name in another schema could match.
        /// </summary>
        public static void CheckOraclechemaStatus(TransactionContext context, IList<DataDictionary> list)
        {
            string owner = GetOracleDefaultTableOwner(context);
            // COLUMNNAME is upper-cased to match the catalog's stored case, while BASETABLE is
            // compared as stored; {0} receives the owner passed to GetDataSet.
            const string commandText = "SELECT DICTIONARYID, BASETABLE, COLUMNNAME, TABLE_NAME AS SCHEMATABLE, COLUMN_NAME AS SCHEMACOLUMN FROM DATADICTIONARY, ALL_TAB_COLUMNS WHERE BASETABLE=TABLE_NAME AND UPPER(COLUMNNAME) = COLUMN_NAME AND owner = {0} ORDER BY SCHEMATABLE, SCHEMACOLUMN";
            DataSet dataset = context.GetDataSet(commandText, owner);
            SchemaStatusComputer.Check(list, dataset);
        }

        /// <summary>
        /// Works out which schema owns the application's tables. If the session's current schema
        /// differs from the logged-in user, that schema is returned; otherwise it uses the owner of
        /// a DATADICTIONARY synonym, or the session user; as a last resort it uses the second value
        /// of the first query.
        /// </summary>
        internal static string GetOracleDefaultTableOwner(TransactionContext context)
        {
            string currentSchema = string.Empty;
            string currentUser = string.Empty;
            // Optimization added for current schema capability
            DataSet dsSchema = context.GetDataSet("select SYS_CONTEXT('USERENV','CURRENT_SCHEMA'), SYS_CONTEXT('USERENV','CURRENT_USER') FROM DUAL");
            // Both SYS_CONTEXT values are read only when exactly one row comes back; otherwise
            // both stay empty and the synonym query decides.
            if (dsSchema.Tables.Count > 0 && dsSchema.Tables[0].Rows.Count == 1)
            {
                // The first column is the current schema and the second the current user, so ccs
                // holds the schema and currentSchema holds the user, despite their names. Example:
                // schema APP with user BOB returns APP; schema BOB with user BOB goes on to the
                // synonym query.
                string ccs = dsSchema.Tables[0].Rows[0][0] as string;
                currentSchema = dsSchema.Tables[0].Rows[0][1] as string;
                if (!string.Equals(ccs, currentSchema))
                {
                    currentUser = ccs;
                }
            }

            // If that didn't work use the old less efficient mechanism
            if (string.IsNullOrEmpty(currentUser))
            {
                // NVL makes the query return the session USER when no synonym named DATADICTIONARY
                // exists, since MAX over no rows gives NULL.
                currentUser = context.ExecuteScalar("SELECT /*+ RULE */ NVL(MAX(TABLE_OWNER),USER) FROM USER_SYNONYMS WHERE TABLE_NAME = 'DATADICTIONARY'").ToString();
            }
            // Reached only when the synonym query also produced an empty string; the current user
            // value from the first query is then used.
            if (string.IsNullOrEmpty(currentUser))
            {
                currentUser = currentSchema;
            }
            return currentUser;
        }

        /// <summary>
        /// Passed to List.Sort by SchemaStatusComputer, so the left list follows the key that
        /// Compare applies to rows.
        /// </summary>
        private static int CompareByTableAndColumn(DataDictionary x, DataDictionary y)
        {
            // Ordinal and case-insensitive, matching how the merge compares definitions with
            // schema rows.
            int c = string.Compare(x.BaseTable, y.BaseTable, StringComparison.OrdinalIgnoreCase);
            if (c == 0)
                c = string.Compare(x.ColumnName, y.ColumnName, StringComparison.OrdinalIgnoreCase);
            return c;
        }

        #endregion

        /// <summary>
        /// Looks up an existing definition by base table and "UDF" plus suffix before creating one,
        /// so calling it twice with the same suffix updates one record instead of adding another.
        /// Table, suffix, length, source table, joined table and data type are set only on a new
        /// record; label, security flag, grid display and category are applied either way, and the
        /// saved object is returned.
        /// </summary>
        public static DataDictionary CreateCustomField(string baseTable, string suffix, string label, int length, bool bEnforceSecurity, bool bShowInGrid, string category, string srcTable, short? dataType = null)
        {
            // For example suffix "Color" on table "ITEM" looks for ColumnName "UDFColor";
            // ColumnName itself is not assigned here, because the rule on ColumnSuffix builds it.
            DataDictionary item = WORMapperBusinessBase<DataDictionary>.GetFirst("BaseTable={0} AND ColumnName={1}", string.Empty, baseTable, "UDF" + suffix);  // test for duplicate
            if (item == null)
            {
                item = WORMapperBusinessBase<DataDictionary>.Create();
                if (item.IsNew)
                {
                    item.BaseTable = baseTable;
                    item.ColumnSuffix = suffix;
                    item.FieldLength = length;
                    // The same table goes to both DataSrcTable and JoinedTable; JoinedTable takes
                    // precedence in the UDT helper methods below.
                    item.DataSrcTable = srcTable;
                    item.JoinedTable = srcTable;
                    item.ColumnDataType = dataType;
                }
            }
            item.ColumnLabel = label;
            item.FieldSecEnforced = bEnforceSecurity;
            // A grid display option of 1 shows the field in grids and 0 hides it.
            item.DisplayOption = (bShowInGrid ? (byte)1 : (byte)0);
            item.Category = category;
            // Save runs the validation rules and OnSave, which may add the physical column and
            // security entries, and returns the saved instance, which callers should use instead
            // of item.
            return item.Save();
        }

        /// <summary>
        /// Same find-or-create flow as the overload above, but it never sets a source table, joined
        /// table or data type on new records.
        /// </summary>
        public static DataDictionary CreateCustomField(string baseTable, string suffix, string label, int length, bool bEnforceSecurity, bool bShowInGrid, string category)
        {
            DataDictionary item = WORMapperBusinessBase<DataDictionary>.GetFirst("BaseTable={0} AND ColumnName={1}", string.Empty, baseTable, "UDF" + suffix);  // test for duplicate
            if (item == null)
            {
                item = WORMapperBusinessBase<DataDictionary>.Create();
                if (item.IsNew)
                {
                    item.BaseTable = baseTable;
                    item.ColumnSuffix = suffix;
                    item.FieldLength = length;
                }
            }
            item.ColumnLabel = label;
            item.FieldSecEnforced = bEnforceSecurity;
            item.DisplayOption = (bShowInGrid ? (byte)1 : (byte)0);
            item.Category = category;
            return item.Save();
        }

        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
            // Set after base creation so it replaces whatever the base left, and so a new record
            // passes CategoryRequired without further input.
            Category = DEFAULT_CATEGORY;
        }

        /// <summary>
        /// Editor kinds stored as a short in ColumnDataType; a null stored value reads as Text.
        /// </summary>
        public enum CustomFieldDataType : int
        {
            Text = 0,
            Date = 1,
            Number = 2
        }

        [DisplayColumn("Editor Type", 12)]
        public CustomFieldDataType DataType
        {
            // Null maps to 0, so a definition that was never given a type reports Text.
            get { return (CustomFieldDataType)(ColumnDataType ?? 0); }
            set
            {
                // Compares against the null-coalesced value, so assigning Text to a null
                // ColumnDataType writes nothing and the record does not become dirty; assigning
                // Date (1) stores 1.
                if ((ColumnDataType ?? 0) != (int)value)
                    ColumnDataType = (short)value;
            }
        }

        /// <summary>
        /// The getter loads the size of the existing column once for saved records, so later reads
        /// are cheap and the load does not count as a user edit that
        /// CannotChangeExistingFieldLength would reject.
        /// </summary>
        [DisplayColumn("Length", 5)]
        public int FieldLength
        {
            get
            {
                // New records skip the lookup and keep the registered default or whatever was
                // assigned.
                if (!IsNew && !FieldManager.FieldExists(FieldLengthProperty))
                {
                    // When the base table has no mapped entity type or the column is not mapped,
                    // nothing is loaded: the getter returns the default 20 and repeats the lookup
                    // on the next read.
                    Type t = DataHelper.Global.GetEntityType(BaseTable);
                    if (t != null)
                    {
                        DataColumnInfo c = DatabaseHelper.GetColumnInfo(t, ColumnName);
                        if (c != null)
                        {
                            // LoadProperty rather than SetProperty, so the value from the database
                            // is not treated as a change.
                            LoadProperty<int>(FieldLengthProperty, c.ColumnSize);
                        }
                    }
                }
                return GetProperty<int>(FieldLengthProperty);
            }
            set { SetProperty<int>(FieldLengthProperty, value); }
        }

        /// <summary>
        /// For saved records the suffix is not stored; it is recovered from ColumnName on first
        /// read.
        /// </summary>
        [DisplayColumn("Field Suffix", 1)]
        public string ColumnSuffix
        {
            get
            {
                // Only names starting with "UDF" give a suffix: "UDFColor" yields "Color", while a
                // null or differently prefixed name leaves the property at its registered default.
                if (!FieldManager.FieldExists(ColumnSuffixProperty) && !string.IsNullOrEmpty(ColumnName) && ColumnName.StartsWith("UDF"))
                {
                    LoadProperty<string>(ColumnSuffixProperty, ColumnName.Substring(3));
                }
                return GetProperty<string>(ColumnSuffixProperty);
            }
            set { SetProperty<string>(ColumnSuffixProperty, value); }
        }

        /// <summary>
        /// Uses the UDT naming convention when JoinedTable starts with "UDT"; otherwise falls back
        /// to this field's own ColumnName. JoinedTable must not be null here, because the static
        /// helper calls StartsWith on it.
        /// </summary>
        public string GetJoinedTableKeyColumn()
        {
            string keyColumn = GetUDTTableKeyColumn(JoinedTable);
            if (string.IsNullOrEmpty(keyColumn))
                keyColumn = ColumnName;
            return keyColumn;
        }

        /// <summary>
        /// Maps a value table name to its key column by swapping the prefix: "UDTColor" gives
        /// "UDFColor". Names without the "UDT" prefix give an empty string, and tableName must not
        /// be null.
        /// </summary>
        public static string GetUDTTableKeyColumn(string tableName)
        {
            string keyColumn=string.Empty;
            if (tableName.StartsWith("UDT"))
            {
                string suffix=tableName.Substring(3);
                keyColumn=string.Format("UDF{0}",suffix);
            }
            return keyColumn;
        }

        /// <summary>
        /// Falls back to ColumnName plus "Description", the same column name CreateValidationTable
        /// gives the second column.
        /// </summary>
        public string GetJoinedTableDescriptionColumn()
        {
            string descriptionColumn = GetUDTTableDescriptionColumn(JoinedTable);
            if (string.IsNullOrEmpty(descriptionColumn))
                descriptionColumn = ColumnName + "Description";
            return descriptionColumn;
        }

        /// <summary>
        /// "UDTColor" gives "UDFColorDescription"; any other name gives an empty string.
        /// </summary>
        public static string GetUDTTableDescriptionColumn(string tableName)
        {
            string descriptionColumn = string.Empty;
            if (tableName.StartsWith("UDT"))
            {
                string suffix = tableName.Substring(3);
                descriptionColumn = string.Format("UDF{0}Description",suffix);
            }
            return descriptionColumn;
        }

        /// <summary>
        /// JoinedTable wins over DataSrcTable; a DataSrcTable is used only when it names a UDT
        /// table. A field with neither gets an empty string, which callers have to treat as no
        /// value list.
        /// </summary>
        public string GetUDTTableKeyColumn()
        {
            if (!string.IsNullOrEmpty(JoinedTable))
                return GetJoinedTableKeyColumn();
            if (!string.IsNullOrEmpty(DataSrcTable) && DataSrcTable.StartsWith("UDT"))
                return GetUDTTableKeyColumn(DataSrcTable);
            return string.Empty;
        }

        /// <summary>
        /// Uses the same precedence as GetUDTTableKeyColumn so the name, key and description always
        /// come from the same table.
        /// </summary>
        public string GetUDTTableName()
        {
            if (!string.IsNullOrEmpty(JoinedTable))
                return JoinedTable;
            if (!string.IsNullOrEmpty(DataSrcTable) && DataSrcTable.StartsWith("UDT"))
                return DataSrcTable;
            return string.Empty;
        }

        /// <summary>
        /// Description column picked by the same precedence; for example JoinedTable "UDTColor"
        /// gives "UDFColorDescription".
        /// </summary>
        public string GetUDTTableDescriptionColumn()
        {
            if (!string.IsNullOrEmpty(JoinedTable))
                return GetJoinedTableDescriptionColumn();
            if (!string.IsNullOrEmpty(DataSrcTable) && DataSrcTable.StartsWith("UDT"))
                return GetUDTTableDescriptionColumn(DataSrcTable);
            return string.Empty;
        }

        /// <summary>
        /// Returns the list held in CustomTableDataCache for the criteria below, so it throws just
        /// as the criteria builder does when the field has no UDT table.
        /// </summary>
        public object GetValidationListDataSource()
        {
            return CustomTableDataCache.GetCachedList(GetValidationListCriteria());
        }

        /// <summary>
        /// Builds the lookup criteria (table, key column, description column) for a UDT-backed
        /// field, using the same precedence as the helpers above.
        /// </summary>
        public CustomTableEditableRootList.Criteria GetValidationListCriteria()
        {
            if (!string.IsNullOrEmpty(JoinedTable))
                return new CustomTableEditableRootList.Criteria(JoinedTable, GetJoinedTableKeyColumn(), GetJoinedTableDescriptionColumn());
            if (!string.IsNullOrEmpty(DataSrcTable) && DataSrcTable.StartsWith("UDT"))
                return new CustomTableEditableRootList.Criteria(DataSrcTable, GetUDTTableKeyColumn(DataSrcTable), GetUDTTableDescriptionColumn(DataSrcTable));
            // Built-in DataSrcTable lists and fields with no table land here, since only UDT
            // tables hold key and description columns in this layout.
            throw new InvalidOperationException(string.Format("Validation table for column '{0}' not allowed for this type of editor", ColumnName));
        }

        /// <summary>
        /// Read by SyncColumnAndTableName and SyncValidationTableKeyField to decide which of
        /// JoinedTable or DataSrcTable is kept and which is cleared.
        /// </summary>
        [DisplayColumn("Validation Type", 1)]
        public int ValidationTableType
        {
            get
            {
                // The derived value is loaded only once; later changes to JoinedTable or
                // DataSrcTable do not recompute it, so switching the list kind means assigning
                // this property.
                if (!FieldManager.FieldExists(ValidationTableTypeProperty))
                {
                    int t;
                    if (!string.IsNullOrEmpty(JoinedTable))
                    {
                        t = 1;  // Custom table type marker
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(DataSrcTable))
                        {
                            t = 2;  // Data source table type marker
                        }
                        else
                        {
                            t = 0;  // Unspecified
                        }
                    }
                    // Loaded rather than set, so deriving the type on a freshly fetched record
                    // does not make it dirty.
                    LoadProperty<int>(ValidationTableTypeProperty, t);
                }
                return GetProperty<int>(ValidationTableTypeProperty);
            }
            set { SetProperty(ValidationTableTypeProperty, value); }
        }

        /// <summary>
        /// Hidden from property grids; it is set only by the schema checks in this class and is not
        /// stored.
        /// </summary>
        [Browsable(false)]
        public SchemaStatusType SchemaStatus
        {
            get { return GetProperty<SchemaStatusType>(SchemaStatusProperty); }
            protected set { SetProperty<SchemaStatusType>(SchemaStatusProperty, value); }
        }

        /// <summary>
        /// Fallback check for one definition, used for providers without a bulk catalog query; a
        /// status already set by a bulk merge is left alone.
        /// </summary>
        protected void CheckSchemaStatus(TransactionContext context)
        {
            if (SchemaStatus == SchemaStatusType.Unknown)
            {
                if (DataHelper.IsExistentField(context, BaseTable, ColumnName))
                    SchemaStatus = SchemaStatusType.Valid;
                else
                    SchemaStatus = SchemaStatusType.Invalid;
            }
        }

        // Return a comma separated list of valid custom field column names for a given table. Ex. return format: ",UDF1,UDF2" etc
        public static string GetCustomFieldSelectList(string tableName)
        {
            List<DataDictionary> list = CustomTableData.CustomFieldManager.GetFieldList(tableName);

            // Returns an empty string for a table with no definitions, and also when none of them
            // is Valid, since nothing is appended.
            if (list != null && list.Count > 0)
            {
                System.Text.StringBuilder selectList = new System.Text.StringBuilder();
                foreach (DataDictionary item in list)
                {
                    // Definitions whose column is missing are left out, so the list can be added
                    // to a select without naming a column that does not exist.
                    if (item.SchemaStatus == DataDictionary.SchemaStatusType.Valid)
                    {
                        // Each entry carries a leading ", " and the table qualifier; for example
                        // Valid UDFColor and Invalid UDFSize on ITEM give ", ITEM.UDFColor".
                        selectList.AppendFormat(", {0}.{1}", item.BaseTable, item.ColumnName);
                    }
                }

                return selectList.ToString();
            }
            else
                return string.Empty;
        }

        #region Custom Field List Of Values

        /// <summary>
        /// Data portal command that builds the list of built-in tables a custom field may draw its
        /// values from.
        /// </summary>
        [System.Serializable]
        private class GetValidationTablesCommand : CommandWithArg<List<string>, GetValidationTablesCommand, string>
        {
            /// <summary>
            /// A table qualifies when its mapping uses a manually assigned key, or is STATION with
            /// a database-generated key, and its first key field is a string; names are upper-cased
            /// and sorted before being stored in _result.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                List<string> r = new List<string>();
                ObjectSpace os = DefaultObjectSpace;
                // Walks each type registered in the default object space's mappings, using each
                // type's string form as the key into the mapping table.
                foreach (object o in os.Context.Mappings.Types)
                {
                    string typeName = o.ToString();
                    // Don't give the option of selecting tables that are critical to security integrity
                    if (typeName.ToUpperInvariant().Contains("SESSIONDATA")) continue;
                    // A type whose mapping lookup or key inspection throws, for instance one with
                    // no key fields, is skipped and the loop goes on.
                    try
                    {
                        EntityMap entityMap = os.Context.Mappings[typeName];
                        if (entityMap.KeyType == KeyType.Manual || (entityMap.KeyType == KeyType.Database && entityMap.Table.Equals("STATION", StringComparison.OrdinalIgnoreCase)))
                        {
                            if (entityMap.KeyFields[0].MemberType == typeof(string))
                                r.Add(entityMap.Table.ToUpperInvariant());
                        }
                    }
                    catch
                    { }
                }
                // Ordinal upper-case names are sorted with the default string comparer, giving a
                // stable, alphabetical choice list.
                r.Sort();
                _result = r;
            }
        }

        /// <summary>
        /// Process-wide cache filled on the first call to GetValidationTables and reused
        /// afterwards; tables mapped later are not picked up by this cache.
        /// </summary>
        private static List<string> _builtinValidationTables = null;

        /// <summary>
        /// Lazily runs the command once; the returned list is the shared cache, so callers must not
        /// change it.
        /// </summary>
        public static List<string> GetValidationTables()
        {
            if (_builtinValidationTables == null)
                LoadValidationTables();
            return _builtinValidationTables;
        }

        private static void LoadValidationTables()
        {
            _builtinValidationTables = GetValidationTablesCommand.Execute(string.Empty);
        }

        /// <summary>
        /// Case-insensitive membership test against the cached list; for example "station" matches
        /// the stored "STATION".
        /// </summary>
        public static bool AllowedValidationTable(string p)
        {
            return GetValidationTables().FirstOrDefault(x => x.Equals(p, StringComparison.OrdinalIgnoreCase)) != null;
        }

        // Must be public for Crystal Report to see
        public static List<string> GetCustomFieldTables()
        {
            if (_customFieldTables == null)
                LoadCustomFieldTables();
            return _customFieldTables;

        }

        // Must be public for Crystal Report to see
        public static bool CustomFieldsSupportedForTable(string p)
        {
            // Case-insensitive membership test, used both by TableMustSupportCustomFields and by
            // WarnRestartRequired.
            return GetCustomFieldTables().FirstOrDefault(x => x.Equals(p, StringComparison.OrdinalIgnoreCase)) != null;
        }

        /// <summary>
        /// Process-wide cache of the tables that accept custom fields, filled by
        /// LoadCustomFieldTables on first use.
        /// </summary>
        private static List<string> _customFieldTables = null;

        /// <summary>
        /// Combines the upper-cased names of concrete, non-generic types in this assembly that
        /// implement ISupportCustomFields with each distinct JoinedTable stored in DATADICTIONARY,
        /// then sorts them. Because the result is cached, a value table created after the first
        /// load is not listed until the cache is rebuilt.
        /// </summary>
        private static void LoadCustomFieldTables()
        {
            _customFieldTables = new List<string>();
            // Add all types that implement the interface ISupportCustomFields
            foreach (Type t in System.Reflection.Assembly.GetExecutingAssembly().GetTypes())
            {
                // Interfaces and open generic types are skipped because they cannot stand for a
                // concrete table.
                if (typeof(ISupportCustomFields).IsAssignableFrom(t)
                    && !t.IsGenericType
                    && !t.IsInterface)
                    _customFieldTables.Add(t.Name.ToUpperInvariant());
            }
            // Add tables with custom field in data dictionary
            foreach (DataRow r in SQLCommand<DataTable, SQLCommandDataTable>.Execute("SELECT DISTINCT(JOINEDTABLE) FROM DATADICTIONARY WHERE JOINEDTABLE IS NOT NULL").Rows)
            {
                // JoinedTable values are added as stored, not upper-cased, and are not checked
                // against names already in the list, so a duplicate entry is possible; lookups
                // compare case-insensitively anyway.
                _customFieldTables.Add(r[0].ToString());
            }
            // Put the list in order, it looks nicer.
            _customFieldTables.Sort();
        }

        /// <summary>
        /// Not serialized, so a deserialized copy does not carry this position and it has to be
        /// assigned again before SetCustomFieldValue is used.
        /// </summary>
        [NonSerialized()]
        private int _customFieldIndex = -1;

        /// <summary>
        /// Position of this field in a target object's custom field storage; -1 means not yet
        /// assigned.
        /// </summary>
        internal int CustomFieldIndex { get { return _customFieldIndex; } set { _customFieldIndex = value; } }

        /// <summary>
        /// The target must implement IWxCustomFields and value must be non-null, since it is
        /// converted with ToString and stored as text at CustomFieldIndex.
        /// </summary>
        internal void SetCustomFieldValue(object target, object value)
        {
            ((IWxCustomFields)target).SetCustomField(CustomFieldIndex, value.ToString());
        }

        #endregion

        /// <summary>
        /// Registers integrity rules for each definition whose values come from a table. UDT-backed
        /// fields get a CustomReferentialIntegrityRule under the value table's name; fields tied to
        /// a built-in DataSrcTable get a restrict rule linking that table to the field's column in
        /// BaseTable. Definitions with neither get no rule.
        /// </summary>
        public static void AddCustomReferentialIntegrityRules(IList<DataDictionary> list)
        {
            foreach (DataDictionary item in list)
            {
                // The same test used by the UDT helpers: a JoinedTable, or a DataSrcTable whose
                // name starts with "UDT".
                if (!string.IsNullOrEmpty(item.JoinedTable) || (!string.IsNullOrEmpty(item.DataSrcTable) && item.DataSrcTable.StartsWith("UDT")))
                {
                    // The field has a list of values in a custom table
                    CustomReferentialIntegrityRule r = new CustomReferentialIntegrityRule(item);
                    // Rules whose foreign type could not be resolved are dropped rather than
                    // registered.
                    if (r.ForeignType != null)
                    {
                        // JoinedTable is preferred; for example DataSrcTable "UDTColor" with no
                        // JoinedTable gives primary column "UDFColor".
                        string tableName = (!string.IsNullOrEmpty(item.JoinedTable)) ? item.JoinedTable : item.DataSrcTable;
                        // Foreign column does not appear to align with the foreign type (e.g. BUS passes a UDFColor value and expects a ColorInfo select)
                        r.SetPrimaryColumnName(GetUDTTableKeyColumn(tableName));
                        // Passing true to GetManager has it create the manager for this table when
                        // none exists yet, so the rule can be attached on first registration.
                        Csla.WORMapper.Util.ReferentialIntegrityRules.GetManager(tableName, true).AddRule(r);
                        // Column info is checked only for mapped entity types, not for the generic
                        // CustomTableData holder.
                        if (r.ForeignType != typeof(CustomTableData))   // Don't check for hard-coded classes
                            DatabaseHelper.CheckColumnInfo(r.ForeignType, r.ForeignColumnName);
                    }
                }
                else if (!string.IsNullOrEmpty(item.DataSrcTable))
                {
                    // The field has a list of values in a built-in table
                    Type primaryType = DataHelper.Global.GetEntityType(item.DataSrcTable);
                    // Both the source table and the base table have to resolve to mapped entity
                    // types; otherwise the definition is skipped without error.
                    if (primaryType != null)
                    {
                        Type foreignType = DataHelper.Global.GetEntityType(item.BaseTable);
                        if (foreignType != null)
                        {
                            // The rule is filed under the source table, with BaseTable's type and
                            // this field's ColumnName as the referring side, and uses Restrict.
                            Csla.WORMapper.Util.ReferentialIntegrityRules
                                .GetManager(item.DataSrcTable, true)
                                .AddRule(new CustomToBuiltInTableReferentialIntegrityRule(primaryType, foreignType, item.ColumnName, IntegrityRule.Restrict));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts the recorded category change before the base update writes the record.
        /// </summary>
        public override void Update(TransactionContext transaction)
        {
            object old_value;
            // Looks only at category changes; old_value is the value recorded before the edit.
            if (IsDirtyField("_category", out old_value))
            {
                if (Resource.IDS_NONE.Equals(old_value)) // Force default value if original category was "<<None>>"?
                {
                    // The none marker comes from Init, not from the database, so its cache entry
                    // is set to null before base.Update runs.
                    ValueCache["_category"] = null;
                }
            }
            base.Update(transaction);
        }

        /// <summary>
        /// Allows only letters, digits, underscore, dollar and hash, because these names are
        /// formatted straight into DDL text below. For example "UDFColor" passes, while "UDF Color"
        /// or "X;DROP" throws. Null or empty names return without a check.
        /// </summary>
        private static void CheckIdentifier(string name)
        {
            if (!string.IsNullOrEmpty(name) && !System.Text.RegularExpressions.Regex.IsMatch(name, @"^[A-Za-z0-9_$#]+$"))
                throw new InvalidOperationException(string.Format("Invalid identifier '{0}'", name));
        }

        /// <summary>
        /// Runs after the base save in the same transaction. It adds the physical column if it is
        /// missing, creates a new or changed UDT value table if it does not exist, and then syncs
        /// the security function entries.
        /// </summary>
        protected override void OnSave(TransactionContext transaction)
        {
            base.OnSave(transaction);
            // The existence test makes re-saving an existing definition, or re-creating one whose
            // column already exists, a no-op for the schema.
            if (!DataHelper.IsExistentField(transaction, BaseTable, ColumnName))
            {
                CheckIdentifier(BaseTable);
                CheckIdentifier(ColumnName);
                // The column is always created as provider-specific text of FieldLength
                // characters, whatever editor DataType is chosen.
                string datatype = SchemaChange.GetTypeString(transaction.Provider, DataTypeEnum.dbText, FieldLength);
                // For example ITEM with UDFColor and length 20 gives "ALTER TABLE ITEM ADD
                // UDFColor <text type> NULL", where the type string comes from SchemaChange for
                // the provider.
                transaction.ExecuteCommand(string.Format("ALTER TABLE {0} ADD {1} {2} NULL", BaseTable, ColumnName, datatype));
            }
            // The value table is created only when JoinedTable is new or has changed and the table
            // does not already exist; clearing JoinedTable does not drop the old table.
            if (IsNew || IsDirtyField("_joinedTable"))
            {
                if (!string.IsNullOrEmpty(JoinedTable) && !DataHelper.IsExistentTable(transaction, JoinedTable))
                {
                    CreateValidationTable(transaction);
                }
            }
            // && binds before ||, so this runs for a new record with security on, or for any
            // record whose security flag has changed. A new record with security off creates
            // nothing.
            if (IsNew && FieldSecEnforced == true || IsDirtyField("_fieldSecEnforced"))
            {
                UpdateSecurityEntry(transaction);
            }
        }

        /// <summary>
        /// Creates the UDT value table: a key column with the same name and text type as the custom
        /// field, plus a description column. The names match what GetJoinedTableKeyColumn and
        /// GetJoinedTableDescriptionColumn work out.
        /// </summary>
        protected void CreateValidationTable(TransactionContext transaction)
        {
            CheckIdentifier(JoinedTable);
            CheckIdentifier(ColumnName);
            string datatype = SchemaChange.GetTypeString(transaction.Provider, DataTypeEnum.dbText, FieldLength);
            // For example UDTColor and UDFColor give "CREATE TABLE UDTColor (UDFColor <type>
            // CONSTRAINT UDTColor_PK PRIMARY KEY, UDFColorDescription VARCHAR(50) NULL)".
            string sql = string.Format("CREATE TABLE {0} ({1} {2} CONSTRAINT {0}_PK PRIMARY KEY, {1}Description VARCHAR(50) NULL)", JoinedTable, ColumnName, datatype);
            transaction.ExecuteCommand(sql);
        }

        /// <summary>
        /// Schema cleanup after the record is deleted; fields that name a LookupTable are left
        /// completely untouched.
        /// </summary>
        protected override void OnDeleted(TransactionContext transaction)
        {
            base.OnDeleted(transaction);

            if (string.IsNullOrEmpty(this.LookupTable))
            {
                // Counts the definitions still pointing at this table and column after the delete,
                // so a column shared by another definition is kept.
                int existing = Count("BASETABLE={0} AND COLUMNNAME={1}", BaseTable, ColumnName);
                // The column is dropped only when no definition remains and the column still
                // exists, which keeps a second delete from failing.
                if (existing == 0 && DataHelper.IsExistentField(transaction, BaseTable, ColumnName))
                {
                    CheckIdentifier(BaseTable);
                    CheckIdentifier(ColumnName);
                    transaction.ExecuteCommand(string.Format("ALTER TABLE {0} DROP COLUMN {1}", BaseTable, ColumnName));
                }
                // The security entries are removed even when the column is kept because another
                // definition still uses it.
                RemoveSecurityEntry(transaction);
            }
        }

        /// <summary>
        /// A null security flag counts as off, so both null and false remove the entries, and so
        /// does a deleted record.
        /// </summary>
        private void UpdateSecurityEntry(TransactionContext transaction)
        {
            if (IsDeleted || FieldSecEnforced != true)
                RemoveSecurityEntry(transaction);
            else
                MakeSecurityEntry(transaction);
        }

        /// <summary>
        /// Creates or updates the two function rows, define-values and edit-values, looked up by
        /// label, so repeated saves update the existing rows instead of adding new ones.
        /// </summary>
        private void MakeSecurityEntry(TransactionContext transaction)
        {
            // Define values security
            FunctionNames fnDefine = WORMapperBusinessBase<FunctionNames>.GetFirst("FunctionName={0}", string.Empty, GetCFSecEntryLabelDV());
            // When no row has this label, a new one is created, and the following assignments fill
            // it the same way as an existing one.
            if (fnDefine == null)
                fnDefine = FunctionNames.Create();
            fnDefine.FunctionGrpName = CFLABEL;
            fnDefine.FunctionType = 0;
            fnDefine.FunctionName = GetCFSecEntryLabelDV();
            fnDefine.Update(transaction);

            // Edit values security
            FunctionNames fnEdit = WORMapperBusinessBase<FunctionNames>.GetFirst("FunctionName={0}", string.Empty, GetCFSecEntryLabelEV());
            if (fnEdit == null)
                fnEdit = FunctionNames.Create();
            fnEdit.FunctionGrpName = CFLABEL;
            fnEdit.FunctionType = 0;
            fnEdit.FunctionName = GetCFSecEntryLabelEV();
            fnEdit.Update(transaction);
            // Don't do employee level security, just application level, or might lock out admin
        }

        /// <summary>
        /// Finds the two function rows by label and collects their ids into one OR filter; nothing
        /// is deleted when neither exists.
        /// </summary>
        private void RemoveSecurityEntry(TransactionContext transaction)
        {
            // Find the entries
            SQLFilterBuilder functionIdFilter = new SQLFilterBuilder();

            FunctionNames fnDefine = WORMapperBusinessBase<FunctionNames>.GetFirst("FunctionName={0}", string.Empty, GetCFSecEntryLabelDV());
            if (fnDefine != null)
            {
                // The first id found starts the filter, and the edit id is appended with OR; if
                // only one row exists the filter covers just that id.
                functionIdFilter.AppendFormat("FunctionId={0}", fnDefine.FunctionId);
            }
            FunctionNames fnEdit = WORMapperBusinessBase<FunctionNames>.GetFirst("FunctionName={0}", string.Empty, GetCFSecEntryLabelEV());
            if (fnEdit != null)
            {
                functionIdFilter.AppendWhereSQL("OR", "FunctionId={0}", fnEdit.FunctionId);
            }
            // The ids were captured before the function rows are deleted, so the filter can still
            // reach the dependent rows afterwards.
            if (!functionIdFilter.IsEmpty)
            {
                // Only need to delete the security function, because the other tables reference it with cascading foreign keys and will be deleted automatically
                FunctionNames.DeleteAllDirect("FunctionName={0}", GetCFSecEntryLabelDV());
                // Deletes by label, not by id, so both labels are attempted even when only one of
                // the rows was found.
                FunctionNames.DeleteAllDirect("FunctionName={0}", GetCFSecEntryLabelEV());
                // Still need to delete this table explicitly (ROWIDS don't support cascade)
                WORMapperBusinessBase<EmployeeSecurityExt>.DeleteAllDirect(functionIdFilter.GetFilterString(), functionIdFilter.Parameters);
                // Delete these too to maintain schema integrity
                WORMapperBusinessBase<SecurityGrpAccess>.DeleteAllDirect(functionIdFilter.GetFilterString(), functionIdFilter.Parameters);
            }
        }

        /// <summary>
        /// For example ITEM with UDFColor gives "ITEM/UDFColor - Define Values"; renaming the table
        /// or column would change this label and lose the link to the existing rows.
        /// </summary>
        public string GetCFSecEntryLabelDV()
        {
            return BaseTable + "/" + ColumnName + " - Define Values";
        }

        public string GetCFSecEntryLabelEV()
        {
            return BaseTable + "/" + ColumnName + " - Edit Values";
        }

        /// <summary>
        /// Combines group and function name, as in "Custom Fields:ITEM/UDFColor - Edit Values", the
        /// string passed to the security manager's access check.
        /// </summary>
        public string GetEditValueSecString()
        {
            return string.Format("{0}:{1}", CFLABEL, GetCFSecEntryLabelEV());
        }

        public string GetDefineValueSecString()
        {
            return string.Format("{0}:{1}", CFLABEL, GetCFSecEntryLabelDV());
        }

        /// <summary>
        /// Access is open when field security is off or unset; otherwise the current user needs the
        /// define-values function.
        /// </summary>
        public bool CanDefineValues()
        {
            return !(FieldSecEnforced ?? false) || SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(GetDefineValueSecString());
        }

        /// <summary>
        /// Fields backed by a LookupTable are never editable here, whatever the security setting.
        /// </summary>
        public bool CanEditValues()
        {
            if (string.IsNullOrEmpty(LookupTable))
                return !(FieldSecEnforced ?? false) || SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(GetEditValueSecString());
            else
                return false;
        }

        #region Validation Rules

        /// <summary>
        /// Registers the rules in dependency order. The three ColumnSuffix rules run by priority:
        /// Sync builds ColumnName first, then UniqueFieldName and WarnRestartRequired read it. The
        /// dependent-property calls re-run rules when a property they rely on changes.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule(CommonRules.StringRequired, "BaseTable");
            ValidationRules.AddRule(CommonRules.StringRequired, "ColumnSuffix");
            ValidationRules.AddRule(CommonRules.StringRequired, "ColumnName");
            ValidationRules.AddRule(CommonRules.StringRequired, "ColumnLabel");
            ValidationRules.AddRule<DataDictionary>(CategoryRequired, "Category");
            ValidationRules.AddRule<DataDictionary>(CustomRules.AllowPropertyChangeOnlyIfNew<DataDictionary>, "BaseTable");
            ValidationRules.AddRule<DataDictionary>(CustomRules.AllowPropertyChangeOnlyIfNew<DataDictionary>, "ColumnName");
            ValidationRules.AddRule<DataDictionary>(TableMustExist, "BaseTable");
            ValidationRules.AddRule<DataDictionary>(TableMustExist, "DataSrcTable");
            ValidationRules.AddRule<DataDictionary>(TableMustSupportCustomFields, "BaseTable");
            ValidationRules.AddRule<DataDictionary>(SyncColumnAndTableName, ColumnSuffixProperty, 1);   // Must be before unique field name so name columns are populated
            ValidationRules.AddRule<DataDictionary>(UniqueFieldName, ColumnSuffixProperty, 2);
            ValidationRules.AddRule<DataDictionary>(WarnRestartRequired, ColumnSuffixProperty, 3);
            // Changing BaseTable re-runs the ColumnSuffix rules, so uniqueness and the restart
            // warning are checked again against the new table.
            ValidationRules.AddDependentProperty("BaseTable", "ColumnSuffix");
            ValidationRules.AddRule<DataDictionary>(WarnValidationTableChangeRestartRequired, "JoinedTable");   // produces warning
            // Changing the list kind re-runs the ColumnSuffix rules, so SyncColumnAndTableName
            // sets or clears JoinedTable to match.
            ValidationRules.AddDependentProperty(ValidationTableTypeProperty, ColumnSuffixProperty);
            ValidationRules.AddRule<DataDictionary>(SyncValidationTableKeyField, "DataSrcTable");
            // Also re-runs the key-field sync, which clears DataSrcTable and DataSrcField unless
            // the kind is 2.
            ValidationRules.AddDependentProperty("ValidationTableType", "DataSrcTable");
            // Lengths outside 1..255 are rejected; the upper bound keeps the DDL text type within
            // the range these rules allow.
            ValidationRules.AddRule(CommonRules.IntegerMinValue, new CommonRules.IntegerMinValueRuleArgs(FieldLengthProperty, 1));
            ValidationRules.AddRule(CommonRules.IntegerMaxValue, new CommonRules.IntegerMaxValueRuleArgs(FieldLengthProperty, 255));
            // Once the column exists its width is fixed, because OnSave only adds columns and
            // never alters them.
            ValidationRules.AddRule<DataDictionary>(CannotChangeExistingFieldLength, FieldLengthProperty);
            // A null ColumnName fails the pattern, while a null JoinedTable passes, because a
            // value table is optional.
            ValidationRules.AddRule(CommonRules.RegExMatch, new CommonRules.RegExRuleArgs("ColumnName", "UDF.*", CommonRules.RegExRuleArgs.NullResultOptions.ReturnFalse));
            ValidationRules.AddRule(CommonRules.RegExMatch, new CommonRules.RegExRuleArgs("JoinedTable", "UDT.*", CommonRules.RegExRuleArgs.NullResultOptions.ReturnTrue));
            ValidationRules.AddRule<DataDictionary>(WarnPermissionChangeRestartRequired, "FieldSecEnforced");    // produces warning
            ValidationRules.AddRule<DataDictionary>(PreventCustomEditorsOnDerivedTable, "DataType");
        }

        /// <summary>
        /// Adds a warning, not an error, for a new field on a table that supports custom fields,
        /// telling the user the field appears only after a restart.
        /// </summary>
        protected static bool WarnRestartRequired(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            // Returning false with Warning severity records a warning-level broken rule; saved
            // records never get this warning.
            if (target.IsNew)
            {
                if (!string.IsNullOrEmpty(target.ColumnName) && !string.IsNullOrEmpty(target.BaseTable))
                {
                    if (CustomFieldsSupportedForTable(target.BaseTable))
                    {
                        e.Severity = RuleSeverity.Warning;
                        e.Description = string.Format("Custom field '{0}' in table '{1}' will not be available until the application is restarted", target.ColumnName, target.BaseTable);
                        retVal = false;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Warns when a new field gets a value table or an existing field's value table changes;
        /// both need a restart before they take effect.
        /// </summary>
        protected static bool WarnValidationTableChangeRestartRequired(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            if ((target.IsNew && !string.IsNullOrEmpty(target.JoinedTable)) || target.IsDirtyField("_joinedTable"))
            {
                e.Severity = RuleSeverity.Warning;
                e.Description = string.Format("Validation table change for field '{0}' in table '{1}' will not take effect until the application is restarted.{2}", target.ColumnName, target.BaseTable, ApplicationRestartRequiredException.IsWebServiceRestartMessage);
                retVal = false;
            }
            return retVal;            
        }

        /// <summary>
        /// Warns when enforcement is turned on for a new field, or the flag changes from a non-null
        /// value or to true. For example null to false gives no warning, null to true warns, and
        /// true to false warns.
        /// </summary>
        protected static bool WarnPermissionChangeRestartRequired(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            object old_value;
            if (target.IsNew && true == target.FieldSecEnforced || 
                (target.IsDirtyField("_fieldSecEnforced", out old_value) && (old_value != null || target.FieldSecEnforced == true)))
            {
                e.Severity = RuleSeverity.Warning;
                e.Description = string.Format("Permission enforcement change for field '{0}' in table '{1}' will not take effect until the application is restarted.{2}", target.ColumnName, target.BaseTable, ApplicationRestartRequiredException.IsWebServiceRestartMessage);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Always returns true; its job is to rebuild the derived names. For example suffix "Color"
        /// with kind 1 gives ColumnName "UDFColor" and JoinedTable "UDTColor"; kinds 0 and 2 clear
        /// JoinedTable. A null suffix gives ColumnName "UDF", and StringRequired then flags the
        /// empty suffix.
        /// </summary>
        protected static bool SyncColumnAndTableName(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            target.ColumnName = "UDF" + target.ColumnSuffix;
            if (target.ValidationTableType == 1)
            {
                target.JoinedTable = "UDT" + target.ColumnSuffix;
            }
            else
            {
                target.JoinedTable = null;
            }
            return retVal;
        }

        /// <summary>
        /// For kind 2, the source table must be non-empty and in the allowed list, and the key
        /// field is set from it. For other kinds both source fields are cleared, so a leftover
        /// built-in source cannot outlive a change of kind.
        /// </summary>
        protected static bool SyncValidationTableKeyField(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            if (target.ValidationTableType == 2)
            {
                if (!string.IsNullOrEmpty(target.DataSrcTable))
                {
                    if (AllowedValidationTable(target.DataSrcTable))
                    {
                        // Takes the first primary key column of the source table; a table with no
                        // reported key gives null.
                        target.DataSrcField = DataHelper.Global.GetPrimaryKey(target.DataSrcTable).FirstOrDefault();
                    }
                    else
                    {
                        e.Description = string.Format("Table '{0}' not allowed as validation table", target.DataSrcTable);
                        retVal = false;
                    }
                }
                else
                {
                    e.Description = "Validation type requires a value in this field";
                    retVal = false;
                }
            }
            else
            {
                // Clears them with empty strings rather than null.
                target.DataSrcTable = string.Empty;
                target.DataSrcField = string.Empty;
            }
            return retVal;
        }

        /// <summary>
        /// Shared by BaseTable and DataSrcTable: it reads whichever property fired the rule by
        /// name, and an empty value passes so that StringRequired can report it instead.
        /// </summary>
        protected static bool TableMustExist(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            string p = target.GetPropertyValue(e.PropertyName) as string;
            if (!string.IsNullOrEmpty(p) && !DataHelper.Global.IsExistentTable(p))
            {
                e.Description = string.Format("Table '{0}' does not exist.", p);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Rejects base tables missing from the cached custom field table list; an empty name
        /// passes here and is caught by StringRequired.
        /// </summary>
        protected static bool TableMustSupportCustomFields(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            if (!string.IsNullOrEmpty(target.BaseTable) && !CustomFieldsSupportedForTable(target.BaseTable))
            {
                e.Description = string.Format("Custom fields are not supported for table '{0}'", target.BaseTable);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Checked only for new records or when the suffix has changed, so re-validating an
        /// unchanged saved record does not find itself as a duplicate.
        /// </summary>
        protected static bool UniqueFieldName(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            if (!string.IsNullOrEmpty(target.ColumnSuffix))
            {
                if (target.IsNew || target.IsDirtyProperty("ColumnSuffix"))
                {
                    DataDictionary existing;
                    // With the Access provider, a column name used in any table counts as a
                    // duplicate; other providers check only within the same base table. For
                    // example UDFColor on ITEM blocks UDFColor on BIN only under Access.
                    if (DatabaseHelper.GetProvider().Provider == Provider.ACCESS)
                        existing = WORMapperBusinessBase<DataDictionary>.GetFirst("COLUMNNAME={0}", "BASETABLE", target.ColumnName);
                    else
                        existing = WORMapperBusinessBase<DataDictionary>.GetFirst("COLUMNNAME={0} AND BASETABLE={1}", string.Empty, target.ColumnName, target.BaseTable);
                    if (existing != null)
                    {
                        e.Description = string.Format("Column name {0} is already being used in table {1}", existing.ColumnName, existing.BaseTable);
                        retVal = false;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Rejects a changed FieldLength on a saved record; the getter's lazy load does not count
        /// as a change because it uses LoadProperty.
        /// </summary>
        protected static bool CannotChangeExistingFieldLength(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            if (!target.IsNew && target.IsDirtyProperty(FieldLengthProperty.Name))
            {
                e.Description = string.Format("Cannot change field length for existing field '{0}' in table '{1}'", target.ColumnName, target.BaseTable);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Error when a field whose values come from a JoinedTable or DataSrcTable uses anything
        /// but the Text editor. For example JoinedTable "UDTColor" with DataType Date (1) breaks
        /// the rule.
        /// </summary>
        protected static bool PreventCustomEditorsOnDerivedTable(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            if (!string.IsNullOrEmpty(target.JoinedTable) || !string.IsNullOrEmpty(target.DataSrcTable))
            {
                if ((target.ColumnDataType ?? 0) != 0)
                {
                    // There is a business rule not to have custom fields showing in CrystalReports
                    // that have date or number editors, but this is a maximum restriction and certain
                    // applications or developers may still want to display the values and pass them
                    // along in the program or to formulas (coloring text, arithmetic, etc)
                    // Originally CrystalReports would not display anything in the custom fields, now
                    // they will pass along text values.
                    // Date and number editors are a minimum restriction to prevent accidental data
                    // input errors.
                    e.Severity = RuleSeverity.Error;
                    e.Description = "Date or Number editors cannot be used when values are stored in another table.";
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Treats the resource none marker the same as empty, so the placeholder set by Init cannot
        /// be saved as a real category.
        /// </summary>
        protected static bool CategoryRequired(DataDictionary target, RuleArgs e)
        {
            bool retVal = true;
            if (string.IsNullOrEmpty(target.Category) || target.Category.Equals(Resource.IDS_NONE))
            {
                e.Severity = RuleSeverity.Error;
                e.Description = string.Format(Resource.IDS_MSG_STRINGREQUIRED, target.Category);
                retVal = false;
            }
            return retVal;
        }

        #endregion

        #endregion

        #region Data Access

        /// <summary>
        /// Backing fields for the mapped columns; the mapper reads and writes them through the
        /// IObjectHelper indexer by these exact names, and the dirty-field checks elsewhere use the
        /// same names.
        /// </summary>
        private int _dictionaryID;
        private string _baseTable;
        private string _joinedTable;
        private string _columnName;
        private short? _columnDataType;
        private string _columnLabel;
        private short? _columnSequence;
        private string _dataSrcTable;
        private string _dataSrcField;
        private bool? _fieldSecEnforced;
        private byte? _displayOption;
        private string _category;
        private string _lookupField;
        private string _lookupTable;
        private string _lookupKey;

        /// <summary>
        /// Marks the primary key for data binding; the setter is internal because the value comes
        /// from the database.
        /// </summary>
        [DataObjectField(true, true)]
		[ReadOnly(true)]
        [DisplayColumn("ID", 11)]
        public int DictionaryID
		{
                get {return _dictionaryID;}
				// Each setter below follows one pattern: it skips equal values, then passes the
				// property name, old value and backing field name to OnPropertyChanging before
				// assigning and raising OnPropertyChanged.
				internal set
				{
					if (_dictionaryID != value)
					{
						OnPropertyChanging("DictionaryID", _dictionaryID, "_dictionaryID");
						_dictionaryID = value;
						OnPropertyChanged("DictionaryID");
					}
				}
        }

        /// <summary>
        /// Changing BaseTable on a saved record is rejected by AllowPropertyChangeOnlyIfNew.
        /// </summary>
        [DisplayColumn("Table Name", 0)]
		public string BaseTable
        {
                get {return _baseTable;}
				set
				{
					if (_baseTable != value)
					{
						OnPropertyChanging("BaseTable", _baseTable, "_baseTable");
						_baseTable = value;
						OnPropertyChanged("BaseTable");
					}
				}
        }

		/// <summary>
		/// Read-only in the interface and internally settable, because SyncColumnAndTableName
		/// derives it from the suffix.
		/// </summary>
		[ReadOnly(true)]
        [DisplayColumn("User Validation Table", 6)]
		public string JoinedTable
        {
                get {return _joinedTable;}
				internal set
				{
					if (_joinedTable != value)
					{
						OnPropertyChanging("JoinedTable", _joinedTable, "_joinedTable");
						_joinedTable = value;
						OnPropertyChanged("JoinedTable");
					}
				}
        }

		/// <summary>
		/// Derived as "UDF" plus the suffix by SyncColumnAndTableName, and fixed once the record is
		/// saved.
		/// </summary>
		[ReadOnly(true)]
        [DisplayColumn("Field Name", 4)]
		public string ColumnName
        {
                get {return _columnName;}
				internal set
				{
					if (_columnName != value)
					{
						OnPropertyChanging("ColumnName", _columnName, "_columnName");
						_columnName = value;
						OnPropertyChanged("ColumnName");
					}
				}
        }

		/// <summary>
		/// Stored form of DataType; null means Text.
		/// </summary>
		public short? ColumnDataType
        {
                get {return _columnDataType;}
				set
				{
					if (_columnDataType != value)
					{
						OnPropertyChanging("ColumnDataType", _columnDataType, "_columnDataType");
						_columnDataType = value;
						OnPropertyChanged("ColumnDataType");
					}
				}
        }

        [DisplayColumn("Label", 3)]
		public string ColumnLabel
        {
                get {return _columnLabel;}
				set
				{
					if (_columnLabel != value)
					{
						OnPropertyChanging("ColumnLabel", _columnLabel, "_columnLabel");
						_columnLabel = value;
						OnPropertyChanged("ColumnLabel");
					}
				}
        }

		public short? ColumnSequence
        {
                get {return _columnSequence;}
				set
				{
					if (_columnSequence != value)
					{
						OnPropertyChanging("ColumnSequence", _columnSequence, "_columnSequence");
						_columnSequence = value;
						OnPropertyChanged("ColumnSequence");
					}
				}
        }

        /// <summary>
        /// Built-in source table for the value list; used only when ValidationTableType is 2, and
        /// cleared by the sync rule for other kinds.
        /// </summary>
        [DisplayColumn("CribMaster Table", 7)]
		public string DataSrcTable
        {
                get {return _dataSrcTable;}
				set
				{
					if (_dataSrcTable != value)
					{
						OnPropertyChanging("DataSrcTable", _dataSrcTable, "_dataSrcTable");
						_dataSrcTable = value;
						OnPropertyChanged("DataSrcTable");
					}
				}
        }

		/// <summary>
		/// Key column of DataSrcTable, filled in by SyncValidationTableKeyField.
		/// </summary>
		[ReadOnly(true)]
        [DisplayColumn("CribMaster Field", 8)]
		public string DataSrcField
        {
                get {return _dataSrcField;}
				internal set
				{
					if (_dataSrcField != value)
					{
						OnPropertyChanging("DataSrcField", _dataSrcField, "_dataSrcField");
						_dataSrcField = value;
						OnPropertyChanged("DataSrcField");
					}
				}
        }

        /// <summary>
        /// Nullable; null behaves as false in the access checks and when deciding whether security
        /// entries are kept.
        /// </summary>
        [DisplayColumn("Enable Field Security", 10)]
        public bool? FieldSecEnforced
        {
                get {return _fieldSecEnforced;}
				set
				{
					if (_fieldSecEnforced != value)
					{
						OnPropertyChanging("FieldSecEnforced", _fieldSecEnforced, "_fieldSecEnforced");
						_fieldSecEnforced = value;
						OnPropertyChanged("FieldSecEnforced");
					}
				}
        }

        /// <summary>
        /// Written as 1 or 0 by CreateCustomField.
        /// </summary>
        [DisplayColumn("Grid Display", 9)]
        public byte? DisplayOption
        {
                get {return _displayOption;}
				set
				{
					if (_displayOption != value)
					{
						OnPropertyChanging("DisplayOption", _displayOption, "_displayOption");
						_displayOption = value;
						OnPropertyChanged("DisplayOption");
					}
				}
        }

        /// <summary>
        /// Initialized to the none marker by Init when empty, and to DEFAULT_CATEGORY for records
        /// created through the data portal.
        /// </summary>
        [DisplayColumn("Category", 2)]
		public string Category
        {
                get {return _category;}
				set
				{
					if (_category != value)
					{
						OnPropertyChanging("Category", _category, "_category");
						_category = value;
						OnPropertyChanged("Category");
					}
				}
        }

        [DisplayColumn("Lookup Field", -1)]
		public string LookupField
        {
                get {return _lookupField;}
				set
				{
					if (_lookupField != value)
					{
						OnPropertyChanging("LookupField", _lookupField, "_lookupField");
						_lookupField = value;
						OnPropertyChanged("LookupField");
					}
				}
        }

        /// <summary>
        /// When set, the field counts as Valid without a physical column, cannot be edited, and its
        /// column and security entries are left alone on delete.
        /// </summary>
        [DisplayColumn("Lookup Table/View", -1)]
		public string LookupTable
        {
                get {return _lookupTable;}
				set
				{
					if (_lookupTable != value)
					{
						OnPropertyChanging("LookupTable", _lookupTable, "_lookupTable");
						_lookupTable = value;
						OnPropertyChanged("LookupTable");
					}
				}
        }

        [DisplayColumn("Lookup Key", 12)]
        public string LookupKey
        {
            get { return _lookupKey; }
            set
            {
                if (_lookupKey != value)
                {
                    OnPropertyChanging("LookupKey", _lookupKey, "_lookupKey");
                    _lookupKey = value;
                    OnPropertyChanged("LookupKey");
                }
            }
        }

        /// <summary>
        /// Protected parameterless constructor for the framework's own instantiation.
        /// </summary>
        protected DataDictionary() { }
        /// <summary>
        /// The tracking flag is passed straight to the base class.
        /// </summary>
        public DataDictionary(bool startTracking) : base(startTracking) { }

        /// <summary>
        /// The identity used by the mapper is the database-assigned DictionaryID.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _dictionaryID;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_dictionaryID";
        }

        /// <summary>
        /// Gives the mapper get and set access to backing fields by name without reflection; a name
        /// not listed throws, so a newly mapped column needs a case in both the getter and the
        /// setter.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_dictionaryID":
                        return this._dictionaryID;
                    case "_baseTable":
                        return this._baseTable;
                    case "_joinedTable":
                        return this._joinedTable;
                    case "_columnName":
                        return this._columnName;
                    case "_columnDataType":
                        return this._columnDataType;
                    case "_columnLabel":
                        return this._columnLabel;
                    case "_columnSequence":
                        return this._columnSequence;
                    case "_dataSrcTable":
                        return this._dataSrcTable;
                    case "_dataSrcField":
                        return this._dataSrcField;
                    case "_fieldSecEnforced":
                        return this._fieldSecEnforced;
                    case "_displayOption":
                        return this._displayOption;
                    case "_category":
                        return this._category;
                    case "_lookupField":
                        return this._lookupField;
                    case "_lookupTable":
                        return this._lookupTable;
                    case "_lookupKey":
                        return this._lookupKey;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While the record loads, null column values are ignored, so the fields keep their
                // initial values instead of being overwritten.
                if (value == null && this.IsLoading)
                    return;
                switch (memberName)
                {
                    case "_dictionaryID":
                        // Casts unbox to the exact field type, so the mapper must hand over values
                        // of that type; a boxed int given for _columnDataType would throw
                        // InvalidCastException.
                        this._dictionaryID = (System.Int32)value;
                        return;
                    case "_baseTable":
                        this._baseTable = (System.String)value;
                        return;
                    case "_joinedTable":
                        this._joinedTable = (System.String)value;
                        return;
                    case "_columnName":
                        this._columnName = (System.String)value;
                        return;
                    case "_columnDataType":
                        this._columnDataType = (System.Int16?)value;
                        return;
                    case "_columnLabel":
                        this._columnLabel = (System.String)value;
                        return;
                    case "_columnSequence":
                        this._columnSequence = (System.Int16?)value;
                        return;
                    case "_dataSrcTable":
                        this._dataSrcTable = (System.String)value;
                        return;
                    case "_dataSrcField":
                        this._dataSrcField = (System.String)value;
                        return;
                    case "_fieldSecEnforced":
                        this._fieldSecEnforced = (System.Boolean?)value;
                        return;
                    case "_displayOption":
                        this._displayOption = (System.Byte?)value;
                        return;
                    case "_category":
                        this._category = (System.String)value;
                        return;
                    case "_lookupField":
                        this._lookupField = (System.String)value;
                        return;
                    case "_lookupTable":
                        this._lookupTable = (System.String)value;
                        return;
                    case "_lookupKey":
                        this._lookupKey = (string)value;
                        return;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }


        /// <summary>
        /// Orders by DictionaryID only, so sorting puts definitions in id order; other must not be
        /// null, since its id is read directly.
        /// </summary>
        public int CompareTo(DataDictionary other)
        {
            if (this._dictionaryID == other._dictionaryID)
                return 0;
            else if (this._dictionaryID > other._dictionaryID)
                return 1;
            else
                return -1;
        }

        #endregion

    }
}
