/*
 * Referential integrity rule built from one DataDictionary entry: the referenced side is always a
 * user-defined table, and the referencing side is either another user-defined table or a built-in
 * entity. The constructor fixes the types and table names, and the base class then calls the
 * overrides for values, column types, where clauses, listing references and clearing them. Custom
 * referencing tables use string keys, are listed through CustomTableEditableRootList and have
 * their references nulled; other referencing types use the base behaviour.
 */
using System;
using ValviVik.CribMaster.Util;
using Csla.WORMapper.Util;
using Csla.WORMapper;
using System.Collections;
using Wilson.ORMapper;
using System.Collections.Generic;
using ValviVik.CribMaster.Data.Util;
using DataHelper = Csla.WORMapper.DataHelper;

namespace ValviVik.CribMaster.Data.Custom
{
    [Serializable]
    public class CustomReferentialIntegrityRule : ReferentialIntegrityRule
    {
        private string _foreignKeyTable;
        private string _primaryTable;

        /// <summary>
        /// The primary type is always CustomTableData. The foreign type is CustomTableData when
        /// BaseTable starts with "UDT", and otherwise whatever DataHelper resolves for BaseTable;
        /// that lookup runs in the base call, before the validation below.
        /// </summary>
        public CustomReferentialIntegrityRule(DataDictionary item)
            : base(typeof(CustomTableData),
                   item.BaseTable.StartsWith("UDT") ? typeof(CustomTableData) : DataHelper.Global.GetEntityType(item.BaseTable),
                   item.ColumnName, IntegrityRule.UserDefined)
        {
            // Only entries with a JoinedTable, or with a DataSrcTable starting with "UDT", can
            // form this rule. An entry with neither throws ArgumentException naming
            // BaseTable.ColumnName. JoinedTable wins over DataSrcTable as the referenced table.
            if (!string.IsNullOrEmpty(item.JoinedTable) || (!string.IsNullOrEmpty(item.DataSrcTable) && item.DataSrcTable.StartsWith("UDT")))
            {
                _foreignKeyTable = item.BaseTable;
                _primaryTable = !string.IsNullOrEmpty(item.JoinedTable) ? item.JoinedTable : item.DataSrcTable;
            }
            else
            {
                throw new ArgumentException(string.Format("Field {0}.{1} not valid for custom referential integrity rule",
                                                          item.BaseTable, item.ColumnName));
            }
            _foreignKeyTable = item.BaseTable;
            if (string.IsNullOrEmpty(_primaryTable))
            {
                _primaryTable = item.JoinedTable;
            }

            // Installs the delegate the base class uses to build where clauses, so every lookup
            // filters on the foreign column alone.
            GetWhereClause = GetCustomWhereClauseDefaultProvider;
        }
        
		public override string ForeignKeyTable { get { return this._foreignKeyTable; } }
        public override string PrimaryKeyTable { get { return this._primaryTable; } }

        protected override object GetAlternateKey(object keyValue)
        {
            return keyValue;
        }

        /// <summary>
        /// Reads the named custom field through the IWxCustomFields indexer; a source without
        /// custom fields raises InvalidOperationException.
        /// </summary>
        public override object GetPropertyValue(IForeignKeyRules source, string property)
        {
            var cf = source as IWxCustomFields;
            if (cf != null) return cf[property];

            throw new InvalidOperationException(string.Format("Type {0} does not have custom fields", source.GetType()));
        }

        public override System.Type GetForeignKeyColumnType()
        {
            if (this.ForeignType == typeof(CustomTableData))
                return typeof(string);
            return base.GetForeignKeyColumnType();
        }

        public override System.Type GetPrimaryKeyColumnType() { return typeof(string); }

        private SQLFilterBuilder GetCustomWhereClauseDefaultProvider(object primaryKeyValue, ObjectSpace objectSpace, bool bExcludeSelf) { return GetCustomTableWhereClause(primaryKeyValue); }

        /// <summary>
        /// Produces one parameterised condition, ForeignKeyTable.FirstForeignColumnName equal to
        /// the key value.
        /// </summary>
        private SQLFilterBuilder GetCustomTableWhereClause(object primaryKeyValue)
        {
            var where = new SQLFilterBuilder();
            where.AppendField(this.ForeignKeyTable + "." + this.FirstForeignColumnName, primaryKeyValue);
            return where;
        }

        /// <summary>
        /// For a custom referencing table, references are broken by an UPDATE that sets the foreign
        /// column to NULL on every row matching the key, run in the caller's transaction with the
        /// key as a parameter.
        /// </summary>
        public override void DeleteReferences(object keyValue, TransactionContext trans)
        {
            if (this.ForeignType == typeof(CustomTableData))
            {
                SQLFilterBuilder strSetDBNull = new SQLFilterBuilder();
                strSetDBNull.Append(string.Format("UPDATE {0} SET {1} = NULL WHERE ", this.ForeignKeyTable, this.FirstForeignColumnName));
                strSetDBNull.AppendField(this.FirstForeignColumnName, keyValue);
                trans.ExecuteCommand(strSetDBNull.GetFilterString(), strSetDBNull.Parameters);
            }
            else
            {
                base.DeleteReferences(keyValue, trans);
            }
        }

        /// <summary>
        /// Custom referencing tables are listed by fetching a CustomTableEditableRootList through
        /// the CSLA data portal, using the key and description columns from DataDictionary and the
        /// same where clause.
        /// </summary>
        protected override IList GetForeignKeyReadOnlyList(object keyValue, int pageSize, int pageIndex)
        {
            if (this.ForeignType == typeof(CustomTableData))
            {
                var criteria = new CustomTableEditableRootList.Criteria(this.ForeignKeyTable,
                                                                 DataDictionary.GetUDTTableKeyColumn(this.ForeignKeyTable),
                                                                 DataDictionary.GetUDTTableDescriptionColumn(this.ForeignKeyTable))
                {
                    Condition = GetCustomTableWhereClause(keyValue).ToString()
                };
                return Csla.DataPortal.Fetch<CustomTableEditableRootList>(criteria);
            }
            else
            {
                return base.GetForeignKeyReadOnlyList(keyValue, pageSize, pageIndex);
            }
        }

        public override string GetForeignTablePrimaryKey()
        {
            return DataDictionary.GetUDTTableKeyColumn(this.ForeignKeyTable);
        }
    }
}
