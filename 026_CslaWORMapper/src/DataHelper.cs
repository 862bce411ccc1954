/*
 * Resolves entity types, Wilson ORMapper object spaces and entity maps from table names or types,
 * then reads key fields, column schema and table or field existence through them. One lazily
 * created instance holds the namespace used to build type names. A table-name lookup runs from the
 * name to a type found by reflection, then to the type's static DefaultObjectSpace, then to
 * Context.Mappings. Table existence and auto-key generation run as serializable commands through
 * CommandWithArg, whose DataPortal_Execute does the database work against a TransactionContext.
 */
using System;
using System.Reflection;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using System.Data;
using System.Data.SqlClient;

using Csla.WORMapper.Util;
using Csla.WORMapper.Util.Schema;


namespace Csla.WORMapper
{
    /// <summary>
    /// Base functionality for getting common data needed for interacting with
    /// a Wilson.ORMapper.ObjectSpace and EntityMaps.
    /// </summary>
    public class DataHelper
    {
        #region Singleton

        private static DataHelper _helper;
        /// <summary>
        /// DataHelper static instance
        /// </summary>
        public static DataHelper Global
        {
            get
            {
                // Created on the first read; every later read returns that same instance.
                if (_helper == null)
                    _helper = new DataHelper();
                return _helper;
            }
        }

        #endregion // Singleton

        #region properties

        /// <summary>
        /// Only Global calls this constructor. The defaults set here can be overwritten through the
        /// public setters.
        /// </summary>
        private DataHelper()
        {
            DefaultNameSpace = "ValviVik.CribMaster.Data";
            DefaultAssembly = "CMDATA";
        }

        /// <summary>
        /// Gets/Sets the assembly string that a DataEntity type also exists within
        /// </summary>
        public string DefaultAssembly { get; set; }

        /// <summary>
        /// Gets/Sets the default DataEntity namespace that could have been declared.
        /// </summary>
        public string DefaultNameSpace { get; set; }
        #endregion // properties

        #region object helpers
        public string GetEntityTypeName(string tableName)
        {
            // Produces "Namespace.Table,AssemblyShortName". For table "Item" that is
            // DefaultNameSpace + ".Item," plus the short name of the "Base" entry in
            // Cfg.AssemblyTable.
            return DefaultNameSpace + "." + tableName + "," + Cfg.AssemblyTable["Base"].ShortName;
        }

        /// <summary>
        /// The item type of a list type: T of an IList&lt;T&gt;, else the type of its int indexer;
        /// null when neither tells it.
        /// </summary>
        public Type GetListObjectType(Type listType)
        {
            // The first IList<T> interface found decides the item type.
            foreach (Type i in listType.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))
                    return i.GetGenericArguments()[0];
            }
            // Falls back to a public int indexer. A missing indexer, or one typed object, gives
            // null.
            PropertyInfo item = listType.GetProperty("Item", new Type[] { typeof(int) });
            return item == null || item.PropertyType == typeof(object) ? null : item.PropertyType;
        }

        /// <summary>
        /// Whether the items of a data source have child lists (browsable list properties), which a
        /// grid shows as detail rows.
        /// </summary>
        public bool HasChildCollections(object dataSource)
        {
            Type itemType = System.Windows.Forms.ListBindingHelper.GetListItemType(dataSource);
            foreach (System.ComponentModel.PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(itemType))
            {
                // Arrays implement IList but are excluded, so only list-typed properties count as
                // child collections.
                if (typeof(System.Collections.IList).IsAssignableFrom(pd.PropertyType) && !pd.PropertyType.IsArray)
                    return true;
            }
            return false;
        }

        public Type GetEntityType(string tableName)
        {
            // throwOnError is false and ignoreCase is true, so an unknown name gives null and
            // differences in letter case are tolerated.
            return Type.GetType(GetEntityTypeName(tableName), false, true);
        }

        internal ObjectSpace GetDefaultObjectSpace(Type aType)
        {
            Cfg.NotAllowedOnClient();
            if (aType != null)
            {
                // Reads the static non-public DefaultObjectSpace property. FlattenHierarchy lets
                // it be found when a base class declares it. A null type gives null.
                return (ObjectSpace)aType.InvokeMember(
                    "DefaultObjectSpace",
                    BindingFlags.Static
                    | BindingFlags.NonPublic
                    | BindingFlags.GetProperty
                    | BindingFlags.FlattenHierarchy,
                    null, null, null);
            }
            return null;
        }

        internal EntityMap GetEntityMap(string tableName)
        {
            Cfg.NotAllowedOnClient();
            Type aType = GetEntityType(tableName);
            EntityMap map = null;
            if (aType != null)
            {
                // Same lookup as GetDefaultObjectSpace, with Instance added to the binding flags;
                // there is no target object, since the target argument is null.
                ObjectSpace os = (ObjectSpace)aType.InvokeMember(
                    "DefaultObjectSpace",
                    BindingFlags.Static
                    | BindingFlags.Instance
                    | BindingFlags.NonPublic
                    | BindingFlags.GetProperty
                    | BindingFlags.FlattenHierarchy,
                    null, null, null);
                // The map stays null when the type or its object space cannot be found.
                if (os != null)
                    map = os.Context.Mappings[aType];
            }
            return map;
        }

        internal EntityMap GetEntityMap(Type aType, ObjectSpace sess)
        {
            Cfg.NotAllowedOnClient();
            EntityMap map = null;
            if (aType != null)
            {
                // sess is dereferenced whenever aType is non-null, so a caller with a type must
                // pass an object space.
                map = sess.Context.Mappings[aType];
            }
            return map;
        }


        public static bool IsKeyPageable(Type aType, EntityMap map)
        {
            // No key means no paging. A user-assigned key is pageable only on a writable map.
            // Every other key type is pageable.
            if (map.KeyType == KeyType.None)
                return false;

            if (map.KeyType == KeyType.User)
                return !map.ReadOnly;

            return true;
        }

        /// <summary>
        /// Returns null when no map is found, while the EntityMap overload returns an empty array
        /// for a null map.
        /// </summary>
        public string[] GetPrimaryKey(Type aType, ObjectSpace sess)
        {
            Cfg.NotAllowedOnClient();
            EntityMap map = GetEntityMap(aType, sess);
            if (map != null)
                return GetPrimaryKey(map);
            return null;
        }

        public string[] GetPrimaryKey(EntityMap map)
        {
            if (map == null)
                return new string[0];

            // Column names (Field) of the key fields, in the order the map lists them.
            string[] keys = new string[map.KeyFields.Length];

            int count = 0;
            foreach (FieldMap f in map.KeyFields)
                keys[count++] = f.Field;

            return keys;
        }

        public string[] GetPrimaryKeyMember(Type type)
        {
            // Gives member names rather than column names, looked up in the "Base" object space.
            EntityMap map = GetEntityMap(type, Cfg.GetObjectSpace("Base"));
            string[] keys = new string[map.KeyFields.Length];

            int count = 0;
            foreach (FieldMap f in map.KeyFields)
                keys[count++] = f.Member;

            return keys;
        }

        public string[] GetPrimaryKey(string tableName)
        {
            // An unknown table yields a null type, then a null map, so the result is null.
            EntityMap map = GetEntityMap(GetEntityType(tableName), Cfg.GetObjectSpace("Base"));
            if (map != null)
                return GetPrimaryKey(map);
            return null;
        }

        /// <summary>
        /// Compares two string forms of a field's value. Both null or empty gives true. For a
        /// non-string member, empty and "0" match either way round: prev "" with cur "0" gives
        /// true, and prev "0" with cur null gives true. For a string member, "" and "0" give false.
        /// Any other pair needs exact, case-sensitive equality, so "abc" against "ABC" is false.
        /// </summary>
        public static bool IsNullUpdate(FieldMap f, string prevValue, string currentValue)
        {
            bool isNullMatch = false;

            bool prevEmpty = String.IsNullOrEmpty(prevValue);
            bool curEmpty = String.IsNullOrEmpty(currentValue);

            //if both are empty, then return true
            if (prevEmpty && curEmpty)
                return true;

            //if we have two different types compared, nulls and 0 are the same
            if ((f.MemberType != typeof(string) && (
                (prevEmpty != false && "0".Equals(currentValue)) ||
                (curEmpty && "0".Equals(prevValue)))))
            {
                return true;
            }

            //other comparisons
            isNullMatch = string.Equals(prevValue, currentValue);

            return isNullMatch;
        }

        public bool IsExistentTable(string tableName)
        {
            // The table name is upper-cased before the command runs against the "Base" database.
            return CommandWithArg<bool, TableExistsCommand, string>.Execute("Base", tableName.ToUpperInvariant());
        }

        [Serializable]
        private class TableExistsCommand : CommandWithArg<bool, TableExistsCommand, string>
        {
            protected override void DataPortal_Execute()
            {
                // Runs where the data portal executes the command, using the transaction context
                // of the command's database key.
                _result = IsExistentTable(TransactionContext.GetTransactionContext(_databaseKey), _arg);
            }
        }

        public static DataColumnInfo GetDataColumnInfo(TransactionContext context, string tableName, string columnName)
        {
            ObjectSpace os = context.ObjectSpace;
            Connection conn = os.Context.Connection;

            // Selecting only the one column makes the schema table hold a single row describing
            // it.
            string sql = "SELECT " + columnName + " FROM " + tableName;

            DataColumnInfo info = null;
            System.Data.DataTable infoSchemaTable;

            try
            {
                using (IDataReader reader = conn.GetSchemaReader(
                    Global.GetEntityType(tableName), sql))
                {
                    infoSchemaTable = reader.GetSchemaTable();
                }

                // Any row count other than one leaves info null.
                if (infoSchemaTable.Rows.Count == 1)
                {
                    info = DataColumnInfoCollection.GetColumnInfo(
                        new GetSchemaTableProvider(),
                        infoSchemaTable.Rows[0]);

                    // On Oracle, string column sizes are divided by the factor when it exceeds 1.
                    // A size of 400 with a factor of 4 becomes 100.
                    if (DataColumnInfoCollection.VarCharMaxSizeFactor > 1 &&
                        info.IsString &&
                        context.IsOracleDatabase())
                    {
                        info.ColumnSize = info.ColumnSize / DataColumnInfoCollection.VarCharMaxSizeFactor;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any exception while reading the schema is swallowed, so the caller gets null.
            return info;
        }

        public static bool IsExistentTable(TransactionContext transaction, string tableName)
        {
            bool result = false;
            try
            {
                // WHERE 1=0 matches no rows, so the query only tests that the table name resolves.
                // Any exception counts as "not existing".
                transaction.ExecuteScalar(String.Format("SELECT COUNT(*) FROM {0} WHERE 1=0", tableName));
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public static bool IsExistentField(TransactionContext transaction, string tableName, string fieldName)
        {
            bool result = false;
            try
            {
                // Same probe as IsExistentTable. COUNT of the field fails when the column name
                // does not resolve.
                transaction.ExecuteScalar(String.Format("SELECT COUNT({0}) FROM {1} WHERE 1=0", fieldName, tableName));
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public static object GenerateAutoKey(object target)
        {
            // The target object travels through the data portal as the command argument, and the
            // command's result is returned.
            return CommandWithArg<object, GenerateAutoKeyCommand, object>.Execute(target);
        }

        [Serializable]
        private class GenerateAutoKeyCommand : CommandWithArg<object, GenerateAutoKeyCommand, object>
        {
            protected override void DataPortal_Execute()
            {
                Type type = _arg.GetType();
                ObjectSpace os = DataHelper.Global.GetDefaultObjectSpace(type);
                if (os != null)
                {
                    EntityMap map = DataHelper.Global.GetEntityMap(type, os);
                    // An EntityKey is built over the object only for Auto key maps. The object is
                    // returned as the result whether or not a key was made.
                    if (map != null && map.KeyType == KeyType.Auto)
                        new EntityKey(os.Context, _arg, false);
                }
                _result = _arg;
            }
        }

        #endregion // object helpers
    }
}
