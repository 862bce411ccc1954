using System;
using System.Collections.Generic;
using System.Reflection;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
    /// <summary>
    /// Describes one of the six user-defined lookup tables (User1..User6) and the UserN field that
    /// entities carry for it. The caption and the rules come from the global settings, section
    /// "UserTables": User{n}Name, User{n}Used and User{n}Required (context bits, any bit = used
    /// everywhere when the context is fAny), User{n}TableEntry (value must exist in the table),
    /// User{n}FromIDType (the user table, or 7 for employees, whose ID a value depends on; -1 none).
    /// </summary>
    [Serializable]
    public class UserTableInfo
    {
        /// <summary>
        /// Where a user field is being edited.
        /// </summary>
        [Flags]
        public enum context
        {
            fAny = 0,
            fWO = 0x1,
            Request = 0x2,
            TABLE = 0x4,
            // New bit: a field entered by the user at a kiosk.
            User = 0x8,
            NONE = fAny,
            // The kiosk's contexts: an ordinary transaction, a work-order transaction, an
            // adjustment, and the start of a transaction (any context).
            standard = fAny,
            woMode = fWO,
            // the handheld server's names for the work-order context
            WorkOrder = fWO,
            WOINFO = fWO,
            context_WO = fWO,
            wo = fWO,
            Adj = 0x10,
            Start = fAny,
            // A field entered on an employee's record, on the kiosk's transaction management
            // screens, and the cost centres (any use).
            EmployeeEntry = 0x20,
            TransactionManagement = 0x40,
            // A field of a crib (and of the records that take crib defaults).
            CRIB = 0x80,
            CostCenter = fAny,
            // the fields of a pending order (its rules take any context)
            PendingOrder = fAny,
            // the employee record's defaults page
            eEmployee = EmployeeEntry,
            // New bits: the fields of a batch log, a reservation and a work-order labor record.
            BATCH = 0x100,
            RESERVATION = 0x200,
            WOLabor = 0x400,
            Base = fAny,
            // New bits: a purchase order detail and a transaction detail.
            PoDetail = 0x800,
            TRANSDETAILLABELS = 0x1000,
            // the fields of a transaction record (an ordinary transaction)
            Transactions = standard,
            // the work-order and request contexts together, which the client's screens set by
            // number (UserTableContextIndex = 3)
            WORequest = fWO | Request,
        }

        public const string SettingsSection = "UserTables";
        public const int EmployeeTableNumber = 7;

        private readonly int _tableNumber;
        private string _name;
        private int _used;
        private int _required;
        private bool _tableEntry;
        private int _fromIDType;
        private string _defaultValue;
        private bool _restrictedItem;
        private char _barCodeCharacter;
        private int _issueTransOption;
        private bool _excludeUnrestricted;
        private bool _menuItem;

        internal UserTableInfo(int tableNumber)
        {
            _tableNumber = tableNumber;
            _name = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "Name", "User " + tableNumber);
            _used = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "Used", 0);
            _required = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "Required", 0);
            _tableEntry = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "TableEntry", false);
            _fromIDType = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "FromIDType", -1);
            _defaultValue = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "DefaultValue", string.Empty);
            _restrictedItem = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "RestrictedItem", false);
            string barCodeCharacter = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "BarCodeCharacter", string.Empty);
            _barCodeCharacter = string.IsNullOrEmpty(barCodeCharacter) ? ' ' : barCodeCharacter[0];
            _issueTransOption = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "IssueTransOption", 1);
            _excludeUnrestricted = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "ExcludeUnrestricted", false);
            _menuItem = GlobalSettingsCache.Get(SettingsSection, "User" + tableNumber + "MenuItem", false);
        }

        public UserTableInfo Clone()
        {
            return (UserTableInfo)MemberwiseClone();
        }

        public int TableNumber { get { return _tableNumber; } }
        public int TableIndex { get { return _tableNumber - 1; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string FieldName { get { return "User" + _tableNumber; } }
        /// <summary>The caption of the table's menu item and list window: its name.</summary>
        public string MenuItemText { get { return _name; } }
        public bool IsTableEntry { get { return _tableEntry; } set { _tableEntry = value; } }
        public int GetFromIDType { get { return _fromIDType; } }
        public bool IsDependentItem { get { return _fromIDType >= 0; } }
        /// <summary>The ID type this table has as the target of a dependency (its table number).</summary>
        public int GetToIDType { get { return _tableNumber; } }

        /// <summary>The table this field depends on: "Employee", or the other user table's name.</summary>
        public string GetOtherTable
        {
            get
            {
                if (_fromIDType < 0)
                    return string.Empty;
                if (_fromIDType == EmployeeTableNumber)
                    return "Employee";
                return UserTableInfoList.GlobalList[_fromIDType - 1].Table;
            }
        }

        /// <summary>Whether unrestricted items are refused with a value of this table (User{n}ExcludeUnrestricted).</summary>
        public bool ExcludeUnrestricted { get { return _excludeUnrestricted; } }
        /// <summary>The value a blank field takes (User{n}DefaultValue).</summary>
        public string DefaultValue { get { return _defaultValue; } }
        /// <summary>Whether a value of this table restricts which items may be issued (User{n}RestrictedItem).</summary>
        public bool IsRestrictedItem { get { return _restrictedItem; } }
        public bool Restricted { get { return _restrictedItem; } }

        /// <summary>Whether the table is offered as a menu item of its own (User{n}MenuItem).</summary>
        public bool IsMenuItem { get { return _menuItem; } }

        /// <summary>The first character of a barcode that fills this field (blank for none).</summary>
        public char BarCodeCharacter { get { return _barCodeCharacter; } }

        /// <summary>Whether the field is offered on an issue: 0 never.</summary>
        public int IssueTransOption { get { return _issueTransOption; } }

        public bool IsUsed(context ctx)
        {
            return ctx == context.fAny ? _used != 0 : (_used & (int)ctx) != 0;
        }

        public bool IsUsed()
        {
            return IsUsed(context.fAny);
        }

        public bool IsRequired(context ctx)
        {
            return ctx == context.fAny ? _required != 0 : (_required & (int)ctx) != 0;
        }

        /// <summary>
        /// The entity class of this table (User1..User6).
        /// </summary>
        public Type EntityType
        {
            get { return typeof(UserTableInfo).Assembly.GetType("ValviVik.CribMaster.Data.User" + _tableNumber, true); }
        }

        public Type TableObjectType { get { return EntityType; } }

        /// <summary>
        /// The table the entity class is stored in.
        /// </summary>
        public string Table { get { return EntityType.Name; } }

        private object CallStatic(string method, Type[] types, object[] args)
        {
            Type baseType = typeof(WORMapperBusinessBase<>).MakeGenericType(EntityType);
            MethodInfo mi = baseType.GetMethod(method, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy, null, types, null);
            return mi.Invoke(null, args);
        }

        public object GetObject(string id)
        {
            return CallStatic("Get", new[] { typeof(object) }, new object[] { id });
        }

        public bool ValueExists(string id)
        {
            return GetObject(id) != null;
        }

        public object GetFirst(string whereClause, string sortClause, params object[] parameters)
        {
            return CallStatic("GetFirst", new[] { typeof(string), typeof(string), typeof(object[]) }, new object[] { whereClause, sortClause, parameters });
        }

        public object GetList(string whereClause, string sortClause, params object[] parameters)
        {
            return CallStatic("GetList", new[] { typeof(string), typeof(string), typeof(object[]) }, new object[] { whereClause, sortClause, parameters });
        }

        #region Static helpers

        public static string GetUserFieldPrefix(IUserValuePrefix target)
        {
            return target.UserValuePrefix ?? string.Empty;
        }

        /// <summary>The user table whose barcode character (User{n}BarCodeCharacter) is the one given; null for none.</summary>
        public static UserTableInfo GetBarCodeAssociation(char barCodeCharacter)
        {
            if (barCodeCharacter == ' ')
                return null;
            return UserTableInfoList.GlobalList.Find(info => info.BarCodeCharacter == barCodeCharacter);
        }

        public static UserTableInfo FromType(Type userTableType)
        {
            foreach (UserTableInfo info in UserTableInfoList.GlobalList)
                if (info.EntityType == userTableType)
                    return info;
            return null;
        }

        /// <summary>
        /// Restricts a user-table query to rows that the cross-reference links to fromValue of the
        /// table (or employees) the field depends on.
        /// </summary>
        public static void AppendUserDependencyFilter(SQLFilterBuilder filter, string fromValue, int fromIDType, int tableNumber)
        {
            filter.AppendWhereSQL("AND", "EXISTS (SELECT * FROM UserXRef WHERE UserXRef.ToID = ID AND UserXRef.FromID = {0} AND UserXRef.FromIDType = {1} AND UserXRef.ToIDType = {2})",
                fromValue, fromIDType, tableNumber);
        }

        /// <summary>
        /// Each user table refuses deletion while mapped entities still name one of its IDs in
        /// their (text) UserN field.
        /// </summary>
        public static void AppendRefIntRules(Type userTableType)
        {
            UserTableInfo info = FromType(userTableType);
            if (info == null)
                return;
            Csla.WORMapper.Util.ReferentialIntegrityRulesManager manager = Csla.WORMapper.Util.ReferentialIntegrityRules.GetManager(userTableType, true);
            List<string> mappedTypes = DatabaseHelper.GetMappedEntityTypes();
            foreach (Type entityType in userTableType.Assembly.GetTypes())
            {
                if (entityType.IsAbstract || entityType.IsGenericTypeDefinition || !typeof(Wilson.ORMapper.IObjectHelper).IsAssignableFrom(entityType) || !mappedTypes.Contains(entityType.FullName))
                    continue;
                // Crib's User1 is a number of its own, not a user table value.
                PropertyInfo property = entityType.GetProperty(info.FieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.PropertyType == typeof(string))
                    manager.AddRule(userTableType, entityType, info.FieldName, Csla.WORMapper.Util.IntegrityRule.Restrict);
            }
        }

        public static void CopyUserFields(object source, object target)
        {
            CopyUserFields(source, target, context.fAny, true);
        }

        /// <summary>
        /// Copies the UserN values from source to target for the tables used in the context;
        /// bOverwrite false keeps values the target already has.
        /// </summary>
        public static void CopyUserFields(object source, object target, context ctx, bool bOverwrite)
        {
            if (source == null || target == null)
                return;
            string sourcePrefix = source is IUserValuePrefix ? GetUserFieldPrefix((IUserValuePrefix)source) : string.Empty;
            string targetPrefix = target is IUserValuePrefix ? GetUserFieldPrefix((IUserValuePrefix)target) : string.Empty;
            foreach (UserTableInfo info in UserTableInfoList.GlobalList)
            {
                if (!info.IsUsed(ctx) && ctx != context.fAny)
                    continue;
                PropertyInfo from = source.GetType().GetProperty(sourcePrefix + info.FieldName);
                PropertyInfo to = target.GetType().GetProperty(targetPrefix + info.FieldName);
                if (from == null || to == null || !to.CanWrite)
                    continue;
                object current = to.GetValue(target, null);
                if (!bOverwrite && current != null && !string.Empty.Equals(current))
                    continue;
                to.SetValue(target, from.GetValue(source, null), null);
            }
        }

        /// <summary>
        /// Reads the user-table rows that the target's UserN values name into its cache.
        /// </summary>
        public static void LoadUserTableDataCache(IUserTableDataCache target)
        {
            string prefix = target is IUserValuePrefix ? GetUserFieldPrefix((IUserValuePrefix)target) : string.Empty;
            foreach (UserTableInfo info in UserTableInfoList.GlobalList)
            {
                PropertyInfo pi = target.GetType().GetProperty(prefix + info.FieldName);
                string id = pi == null ? null : pi.GetValue(target, null) as string;
                target.UserTableDataCache[info.TableIndex] = string.IsNullOrEmpty(id) ? null : info.GetObject(id);
            }
            target.UserTableDataCache.IsLoaded = true;
        }

        #endregion
    }

    /// <summary>
    /// The six user tables in order; GlobalList is read once from the settings.
    /// </summary>
    [Serializable]
    public class UserTableInfoList : List<UserTableInfo>
    {
        private static UserTableInfoList _globalList;

        public static UserTableInfoList GlobalList
        {
            get
            {
                if (_globalList == null)
                {
                    UserTableInfoList list = new UserTableInfoList();
                    for (int n = 1; n <= 6; n++)
                        list.Add(new UserTableInfo(n));
                    _globalList = list;
                }
                return _globalList;
            }
        }

        /// <summary>
        /// Drops the read list, so that the next GlobalList read builds it afresh.
        /// </summary>
        public static void ClearGlobalList()
        {
            _globalList = null;
        }

        /// <summary>
        /// Whether any of the user tables is used in the context.
        /// </summary>
        public bool IsUsed(UserTableInfo.context ctx)
        {
            return Exists(info => info.IsUsed(ctx));
        }

        /// <summary>
        /// The table stored under the name (User1..User6); null for none.
        /// </summary>
        public UserTableInfo this[string table]
        {
            get { return Find(info => info.Table == table); }
        }

        public UserTableInfoList Clone()
        {
            UserTableInfoList copy = new UserTableInfoList();
            foreach (UserTableInfo info in this)
                copy.Add(info.Clone());
            return copy;
        }
    }

    /// <summary>
    /// The user-table rows an entity's UserN values name, by table index.
    /// </summary>
    [Serializable]
    public class UserTableDataCache
    {
        private readonly object[] _rows = new object[6];

        public object this[int tableIndex]
        {
            get { return _rows[tableIndex]; }
            set { _rows[tableIndex] = value; }
        }

        public bool IsLoaded { get; set; }

        /// <summary>The description of the row of table n (1-6) that the entity names; empty for none.</summary>
        private string Description(int tableIndex)
        {
            IPrimaryDescription row = _rows[tableIndex] as IPrimaryDescription;
            return row == null ? string.Empty : row.PrimaryDescription;
        }

        public string User1Description { get { return Description(0); } }
        public string User2Description { get { return Description(1); } }
        public string User3Description { get { return Description(2); } }
        public string User4Description { get { return Description(3); } }
        public string User5Description { get { return Description(4); } }
        public string User6Description { get { return Description(5); } }
    }
}
