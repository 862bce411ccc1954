using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL
{
    /// <summary>
    /// The user-defined fields of the tables as the data dictionary lists them (DataDictionary
    /// rows by BaseTable, in ColumnSequence order), read once per table after Initialize.
    /// </summary>
    public class CustomFieldManager
    {
        private readonly Dictionary<string, List<DataDictionary>> _fieldLists = new Dictionary<string, List<DataDictionary>>(StringComparer.OrdinalIgnoreCase);
        private readonly object _lock = new object();
        private SchemaCategory? _category;

        public bool IsInitialized { get { return _category.HasValue; } }

        /// <summary>Starts reading the fields of a schema; the lists read before are dropped.</summary>
        public void Initialize(SchemaCategory category)
        {
            lock (_lock)
            {
                _fieldLists.Clear();
                _category = category;
            }
        }

        /// <summary>Reads the fields of the schema of a database key ("Base", "CNS"...) afresh.</summary>
        public void ReloadCustomFields(string databaseKey)
        {
            Initialize((SchemaCategory)Enum.Parse(typeof(SchemaCategory), databaseKey, true));
        }

        /// <summary>The data dictionary entries of a table; none before a schema is chosen.</summary>
        public List<DataDictionary> GetFieldList(string tableName)
        {
            lock (_lock)
            {
                if (!IsInitialized)
                    return new List<DataDictionary>();
                List<DataDictionary> list;
                if (!_fieldLists.TryGetValue(tableName, out list))
                {
                    list = WORMapperBusinessBase<DataDictionary>.GetList("BaseTable = {0}", "ColumnSequence", tableName).ToList();
                    _fieldLists[tableName] = list;
                }
                return list;
            }
        }

        /// <summary>
        /// The custom fields that take their values from a code table (a joined table or a UDT data
        /// source), one per code table, sorted by label: the client lists each table in its menu.
        /// </summary>
        public DataDictionary[] GetUniqueSortedCustomFieldCodes()
        {
            return WORMapperBusinessBase<DataDictionary>.GetList("(JoinedTable IS NOT NULL AND JoinedTable <> '') OR DataSrcTable LIKE 'UDT%'", "ColumnLabel")
                .GroupBy(dd => dd.GetValidationListCriteria().TableName, StringComparer.OrdinalIgnoreCase)
                .Select(g => g.First())
                .OrderBy(dd => dd.ColumnLabel, StringComparer.CurrentCultureIgnoreCase)
                .ToArray();
        }

        /// <summary>Whether the data dictionary lists custom fields for the table the type is mapped to.</summary>
        public bool HasCustomFields(Type type)
        {
            Wilson.ORMapper.Internals.EntityMap map = Cfg.GetObjectSpace(SchemaCategory.Base.ToString()).Context.Mappings[type];
            return map != null && GetFieldList(map.Table).Count > 0;
        }

        /// <summary>
        /// Whether the current user may edit the column of the table: a column that is no custom
        /// field always; a custom field as its data dictionary entry allows (CanEditValues).
        /// </summary>
        public bool CanEdit(string tableName, string columnName)
        {
            DataDictionary entry = GetFieldEntry(GetFieldList(tableName), columnName);
            return entry == null || entry.CanEditValues();
        }

        /// <summary>The entry of the list for a column, whatever its case; null when none.</summary>
        public static DataDictionary GetFieldEntry(List<DataDictionary> fieldList, string columnName)
        {
            return fieldList.FirstOrDefault(d => string.Equals(d.ColumnName, columnName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
