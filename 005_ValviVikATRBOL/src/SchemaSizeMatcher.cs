/*
 * Changes a column in the "ATR" database to nvarchar of a given length. ChangeFieldSize fills a
 * new instance with table, column and size and saves it, and Update does the schema work inside a
 * TransactionContext. On SQLite, which cannot alter a column's type in place, Update rebuilds the
 * table from its edited CREATE script and copies the rows across. On other providers it drops the
 * indexes and constraints on the column, alters the column, then recreates those whose names start
 * with PK_, UQ_ or Idx_.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Csla;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using System.Runtime.ExceptionServices;
using ValviVik.CribMaster.BOL;
using Wilson.ORMapper;

namespace ValviVik.ATR.BOL
{
    [Serializable]
    [ForceLocal]
    public class SchemaSizeMatcher : TransactionableObject<SchemaSizeMatcher>
    {
        /// <summary>
        /// Returns true whenever Save returns; any error raised by Save reaches the caller as an
        /// exception, not as false.
        /// </summary>
        public static bool ChangeFieldSize(string tableName, string columnName, int columnSize)
        {

            var sizeMatcher = Create();
            sizeMatcher.TableName = tableName;
            sizeMatcher.ColumnName = columnName;
            sizeMatcher.ColumnSize = columnSize;
            sizeMatcher.Save();
            return true;
        }


        #region Properties
        /// <summary>
        /// Registered Csla properties keep their values in the business object's field manager, so
        /// the setters below go through SetProperty and not plain fields.
        /// </summary>
        private static PropertyInfo<string> TableNameProperty = RegisterProperty<string>(new PropertyInfo<string>("TableName"));
        public string TableName
        {
            get
            {
                return GetProperty(TableNameProperty);
            }
            set
            {
                SetProperty(TableNameProperty, value);
            }
        }
        private static PropertyInfo<string> ColumnNameProperty = RegisterProperty<string>(new PropertyInfo<string>("ColumnName"));
        public string ColumnName
        {
            get
            {
                return GetProperty(ColumnNameProperty);
            }
            set
            {
                SetProperty(ColumnNameProperty, value);
            }
        }
        private static PropertyInfo<int> ColumnSizeProperty = RegisterProperty<int>(new PropertyInfo<int>("ColumnSize"));
        public int ColumnSize
        {
            get
            {
                return GetProperty(ColumnSizeProperty);
            }
            set
            {
                SetProperty(ColumnSizeProperty, value);
            }
        }


        /// <summary>
        /// Selects the "ATR" key for this object's data access, in place of the base class's
        /// default.
        /// </summary>
        protected override String DatabaseKey
        {
            get
            {
                return "ATR";
            }
        }
        #endregion

        public override void Update(TransactionContext transaction)
        {
            if (ATRSchemaManager.GetLocalProvider() == Provider.SQLite)
            {
                var result = transaction.GetDataSet("select tbl_name from sqlite_master where type = 'table'");
                // Replaces TableName with the name as sqlite_master stores it, so a caller can
                // pass any casing; with no match TableName becomes null.
                TableName = result.Tables[0].Rows.Cast<DataRow>().Where(r => string.Equals(r["tbl_name"].ToString(), TableName, StringComparison.InvariantCultureIgnoreCase)).Select(r => r.ItemArray[0].ToString()).FirstOrDefault();

                var createTableScript = transaction.GetDataSet(string.Format("SELECT type, sql FROM sqlite_master WHERE sql is not null and name = '{0}'", TableName)).Tables[0].Rows.Cast<DataRow>().Where(r => string.Equals(r["type"].ToString(), "table", StringComparison.InvariantCultureIgnoreCase)).Select(r => (string)r["sql"]).FirstOrDefault();

                // Reads the column's declared type text, such as nvarchar(20), so the exact
                // declaration can be found in the CREATE script.
                var currentColumnType = transaction.GetDataSet(string.Format("pragma table_info('{0}')", TableName)).Tables[0].Rows.Cast<DataRow>().Where(r => string.Equals((string)r["name"], ColumnName, StringComparison.InvariantCultureIgnoreCase)).Select(r => (string)r["type"]).FirstOrDefault();
                string desiredColumnDefn = string.Format("[{1}] nvarchar({0})", ColumnSize, ColumnName);

                // Tries both the bracketed and the bare form of the column declaration. For
                // example, with ColumnName Code, type nvarchar(20) and ColumnSize 50, "[Code]
                // nvarchar(20)" becomes "[Code] nvarchar(50)".
                string updatedSchema = createTableScript.Replace(string.Format("[{0}] {1}", ColumnName, currentColumnType), desiredColumnDefn)
                                                        .Replace(string.Format("{0} {1}", ColumnName, currentColumnType), desiredColumnDefn);
                string oldTableName = string.Format("old_{0}", TableName);

                // Index scripts are read before the rename, while they still refer to the table
                // under its original name.
                var indexScripts = transaction.GetDataSet("SELECT sql FROM sqlite_master WHERE type = 'index' and sql is not null and tbl_name = {0}", TableName).Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["sql"]).ToList();
                transaction.ExecuteCommand(string.Format("ALTER TABLE {0} RENAME TO {1}", TableName, oldTableName));
                transaction.ExecuteCommand(updatedSchema);
                // SELECT * relies on the new table having the same columns in the same order,
                // which holds because only the one type declaration was edited.
                transaction.ExecuteCommand(string.Format("INSERT INTO {0} SELECT * FROM {1}", TableName, oldTableName));
                transaction.ExecuteCommand(string.Format("DROP TABLE {0}", oldTableName));
                // Dropping the renamed table also drops the indexes that moved with it, so their
                // saved scripts are replayed here against the rebuilt table.
                foreach (var indexScript in indexScripts)
                {
                    transaction.ExecuteCommand(indexScript);
                }

            }
            else
            {
                string comand;
                // Collects the names of every index or constraint that includes the column, since
                // the column cannot be altered while they exist.
                List<string> indexes = new List<string>(transaction.GetDataSet("SELECT INDEX_NAME FROM INFORMATION_SCHEMA.indexes WHERE TABLE_NAME = {0} AND COLUMN_NAME = {1}", TableName, ColumnName).Tables[0].Rows.Cast<DataRow>().Select(o => (string)o.ItemArray[0]));

                if (indexes.Count > 0)
                {
                    bool HasUsIndex = false;
                    if (indexes.Count > 0)
                    {
                        foreach (var s in indexes)
                        {
                            // Names starting with Idx_ are dropped as plain indexes using
                            // table.index syntax; any other name is dropped as a table constraint.
                            if (s.StartsWith("Idx_"))
                            {
                                comand = string.Format("DROP INDEX [{0}].[{1}]", TableName, s);
                                HasUsIndex = true;
                            }
                            else
                            {
                                comand = string.Format("alter table [{0}] DROP CONSTRAINT [{1}]", TableName, s, ColumnName);

                            }
                            transaction.ExecuteCommand(comand);
                        }
                    }
                    // The column keeps its current nullability, so a primary key column stays
                    // NOT NULL and a nullable column stays nullable.
                    bool isNullable = string.Equals(Convert.ToString(transaction.GetDataSet("SELECT IS_NULLABLE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = {0} AND COLUMN_NAME = {1}", TableName, ColumnName).Tables[0].Rows[0][0]), "YES", StringComparison.InvariantCultureIgnoreCase);
                    if (isNullable)
                    {
                        comand = string.Format("alter table [{0}] alter column [{1}] nvarchar({2})", TableName, ColumnName, ColumnSize);
                    }
                    else
                    {
                        comand = string.Format("alter table [{0}] alter column [{1}] nvarchar({2}) NOT NULL", TableName, ColumnName, ColumnSize);
                    }
                    // Runs only after every index and constraint on the column has been dropped in
                    // the loop above.
                    transaction.ExecuteCommand(comand);

                    // Rebuilds from the name prefix alone: PK_ becomes a primary key, UQ_ a unique
                    // constraint and Idx_ a plain index, each on this single column. A name with
                    // any other prefix leaves comand empty and is not recreated.
                    if (indexes.Count > 0)
                    {
                        foreach (var s in indexes)
                        {
                            comand = string.Empty;
                            if (s.StartsWith("PK_"))
                            {
                                comand = string.Format("ALTER TABLE [{0}] ADD CONSTRAINT {1} PRIMARY KEY ([{2}])", TableName, s, ColumnName);
                            }
                            if (s.StartsWith("UQ_"))
                            {
                                comand = string.Format("ALTER TABLE [{0}] ADD CONSTRAINT {1} UNIQUE ([{2}])", TableName, s, ColumnName);
                            }
                            if (s.StartsWith("Idx_"))
                            {
                                comand = string.Format("CREATE INDEX [{0}] ON [{1}]([{2}])", s, TableName, ColumnName);
                            }
                            if (!string.IsNullOrEmpty(comand))
                            {
                                transaction.ExecuteCommand(comand);
                            }
                        }
                    }

                }
                else
                {
                    // With nothing attached to the column it is altered directly; this statement
                    // has no NOT NULL clause, and nullability is read only in the branch above.
                    comand = string.Format("alter table [{0}] alter column [{1}] nvarchar({2})", TableName, ColumnName, ColumnSize);
                    transaction.ExecuteCommand(comand);
                }
            }
        }

    }
}
