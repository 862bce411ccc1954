/*
 * Gives access to one user-defined table described by a UserTableInfo. It reaches the table's
 * records through reflection, calling static Get, GetFirst, GetReadOnlyList and Count members on
 * the record type mapped by GetTypeEquivalence. It validates entered ids against site rules and,
 * when connected, against USERXREF rows that link the table to the value currently chosen in
 * another table. For such dependent tables, GetAll fetches both the local rows and the server
 * rows, then keeps only the local records whose id the server also returns. Static helpers map
 * table numbers 1 to 6, and 7 for the employee when reading, onto the current-selection properties
 * of ATRLiteManager.Global. When no mapped type exists, the reflective calls return null, 0 or an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using ValviVik.ATR.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.ATR.BOL
{
    public class UserTableHelper
    {
        UserTableInfo _info;
        /// <summary>
        /// The runtime record type mapped from TableObjectType. It stays null when info or its
        /// object type is null, and every reflective call checks it first.
        /// </summary>
        Type _infoType;

        public UserTableHelper(UserTableInfo info)
        {
            _info = info;
            if (_info != null && _info.TableObjectType != null)
                _infoType = ATRLiteManager.Global.GetTypeEquivalence(_info.TableObjectType);
        }



        /// <summary>
        /// Returns 0 for table-entry columns, for tables unused in the current context, and for
        /// table numbers outside 1 to 6. For example, TableNumber 3 reads the UDF3 field-size
        /// setting, which defaults to 0.
        /// </summary>
        public int GetMaxLength()
        {
            if (_info.IsTableEntry)
                return 0;

            if (_info.IsUsed(ATRLiteManager.Global.CurrentUserTableContext) == false)
                return 0;

            int l = 0;
            switch (_info.TableNumber)
            {
                case 1: l = LocalSettings.GetSetting(DataDownloader.UDF1_FIELDSIZE, 0); break;
                case 2: l = LocalSettings.GetSetting(DataDownloader.UDF2_FIELDSIZE, 0); break;
                case 3: l = LocalSettings.GetSetting(DataDownloader.UDF3_FIELDSIZE, 0); break;
                case 4: l = LocalSettings.GetSetting(DataDownloader.UDF4_FIELDSIZE, 0); break;
                case 5: l = LocalSettings.GetSetting(DataDownloader.UDF5_FIELDSIZE, 0); break;
                case 6: l = LocalSettings.GetSetting(DataDownloader.UDF6_FIELDSIZE, 0); break;
            }

            return l;
        }

        /// <summary>
        /// Returns "" when the object is neither the mapped type nor the declared type. Otherwise
        /// it returns the value of a public instance property named "Id", matched
        /// case-insensitively, or null if that property is missing or not a string.
        /// </summary>
        public string GetId(object userXObject)
        {
            Type t = userXObject.GetType();

            if (t != _infoType && t != _info.TableObjectType)
                return string.Empty;

            string val = string.Empty;


            System.Reflection.PropertyInfo pi = t.GetProperty("Id",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase);
            if (pi != null)
                val = pi.GetValue(userXObject, null) as string;

            return val;
        }

        /// <summary>
        /// An id is invalid when no record matches it. With filterBySite, the record's site must
        /// equal the terminal site, the current employee's site or the parent site, and a missing
        /// current employee returns false.
        /// </summary>
        public bool IsValueValid(string id, bool filterBySite)
        {
            bool isValid = true;

            IUserData userObject = Get(id) as IUserData;
            if (userObject != null)
            {
                if (filterBySite)
                {
                    string mySite = DataDownloader.GetMySiteId();
                    Employee currentEmployee = ATRLiteManager.Global.FetchCurrentEmployee();
                    if (currentEmployee == null)
                        return false;
                    string eSite = currentEmployee.EmployeeSiteID;
                    if (!string.Equals(userObject.UserSiteID, mySite) &&
                        !string.Equals(userObject.UserSiteID, eSite) &&
                        !string.Equals(userObject.UserSiteID, ValviVik.ATR.BOL.Properties.Settings.Default.MyParentSite))
                    {
                        isValid = false;
                        return isValid;
                    }
                }

                // do connected xref checking
                if (ATRLiteManager.Connected && _info.IsDependentItem)
                {
                    int fromIdType = _info.GetFromIDType;
                    string currentFromUser = GetCurrentUserValue(fromIdType);
                    int toType = _info.TableNumber;
                    //NOTE TO SELF:
                    //Updated this to fix bug where ErrorMsg reported Invalid value for UD1 on Crib "Maintenance"
                    //Because UD1 value "device" was not linked to maintenance in the DB.
                    //This maybe could cause something to show invalid. 
                    //Shouldn't be an issue since only used for verification purposes.
                    try
                    {
                        isValid = WORMapperBusinessBase<UserXRef>.GetFirst(
                            "FROMID = {0} AND FROMIDTYPE={1} AND TOIDTYPE={2} AND userxref.toid = {3}", 
                            string.Empty, 
                            currentFromUser, 
                            fromIdType,
                            toType,
                            id) != null;
                    }
                    catch (Exception ex)
                    {
                        // If the query fails, the terminal is marked disconnected and isValid
                        // keeps its current value, which is true at this point.
                        ATRLiteManager.SetDisconnected(ex);
                    }                    
                }
            }
            else
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// args is wrapped as a single array element, so the target's static GetFirst must take
        /// (where, sort, object[]) in that order.
        /// </summary>
        public IUserData GetFirst(string where, string sort, params object[] args)
        {
            object o = null;
            if (_infoType != null)
                o = _infoType.InvokeMember("GetFirst"
                                            , System.Reflection.BindingFlags.FlattenHierarchy |
                                            System.Reflection.BindingFlags.Public |
                                            System.Reflection.BindingFlags.InvokeMethod |
                                            System.Reflection.BindingFlags.Static, null, null, new object[] { where, sort, args });

            return o as IUserData;
        }

        /// <summary>
        /// Employee records use the EMPLOYEELOCALID column and every other table uses USERLOCALID.
        /// Sorting by ID makes the match with the lowest id win.
        /// </summary>
        public IUserData GetByLocalId(string id)
        {
            string statement = string.Empty;
            if (!string.IsNullOrEmpty(_info.Table) && _info.Table.Equals("Employee"))
                statement = "EMPLOYEELOCALID = {0}";
            else statement = "USERLOCALID = {0}";

            return GetFirst(statement, "ID", id);
        }

        public string GetLocalId(string localId)
        {
            IUserData user = GetByLocalId(localId);
            // Returns null when no record has this local id, and otherwise returns the UserLocalID
            // stored on the record.
            if (user == null) return null;
            return user.UserLocalID;
        }


        /// <summary>
        /// Looks a record up by primary key through the type's static Get. Returns null when no
        /// type is mapped.
        /// </summary>
        public object Get(object key)
        {
            object o = null;
            if (_infoType != null)
                o = _infoType.InvokeMember("Get"
                                            , System.Reflection.BindingFlags.FlattenHierarchy |
                                            System.Reflection.BindingFlags.Public |
                                            System.Reflection.BindingFlags.InvokeMethod |
                                            System.Reflection.BindingFlags.Static, null, null, new object[] { key });

            return o;
        }

        /// <summary>
        /// Fetches all user items by calling the appropriate GetReadOnlyList static function.
        /// </summary>
        public IList GetAll(bool filterBySite, bool checkServerMode)
        {
            // Returns null when no type is mapped. In the dependent-table branch, retList also
            // stays null when either list comes back null.
            if (_infoType != null)
            {
                IList retList = null;

                SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
                if (filterBySite)
                {
                    string mySite = DataDownloader.GetMySiteId();
                    // The site filter is added only when the terminal knows its own site id. It
                    // requires a current employee, whose site is one of the three values OR'd
                    // together; Employee records use the EMPLOYEESITEID column.
                    if (!string.IsNullOrEmpty(mySite))
                    {
                        string eSite = ATRLiteManager.Global.FetchCurrentEmployee().EmployeeSiteID;
                        if (_infoType == typeof(Employee))
                            sqlFilter.AppendFormat("(EMPLOYEESITEID = {0} OR EMPLOYEESITEID = {1} OR EMPLOYEESITEID = {2})",
                                                 mySite, eSite, ValviVik.ATR.BOL.Properties.Settings.Default.MyParentSite);
                        else
                            sqlFilter.AppendFormat("(USERSITEID = {0} OR USERSITEID = {1} OR USERSITEID = {2})",
                                                 mySite, eSite, ValviVik.ATR.BOL.Properties.Settings.Default.MyParentSite);
                    }
                }

                if (ATRLiteManager.Connected && _info.IsDependentItem)
                {
                    int fromIdType = _info.GetFromIDType;
                    string currentFromUser = GetCurrentUserValue(fromIdType);
                    int toType = _info.TableNumber;

                    // The local list is read before the server filter is appended, so it carries
                    // only the site condition.
                    IList localList = GetAll(sqlFilter);

                    try
                    {
                        // " AND " is added only when a site condition is already present, so the
                        // EXISTS clause can also stand alone.
                        if (sqlFilter.Length > 0)
                            sqlFilter.Append(" AND ");

                        sqlFilter.AppendFormat(
                            "Exists(SELECT TOID FROM USERXREF WHERE FROMID = {0} AND FROMIDTYPE={1} AND TOIDTYPE={2} AND userxref.toid = id)",
                            currentFromUser, fromIdType, toType);

                        IList serverDbList = _info.GetList(sqlFilter.ToString(), "") as IList;

                        if (serverDbList != null && localList != null)
                        {
                            // Keeps only the local records whose Id also appears in the server
                            // list, so the local copy is returned for every id that both sides
                            // hold.
                            UserTableHelperMerger m = new UserTableHelperMerger(localList, serverDbList);
                            m.DoMerge();
                            retList = m.TheList;
                        }
                    }
                    catch
                    {
                        // Any failure in the server step falls back to the local list with only
                        // the site filter.
                        retList = localList;
                    }
                }
                else
                {
                    // The read-only list is used when the server-mode check is off, or when
                    // connected and server mode is not recommended. Otherwise, including every
                    // disconnected call with checkServerMode set, a paged editable list sorted by
                    // ID is used.
                    if (checkServerMode == false ||
                        (ATRLiteManager.Connected && ObjectListFactory.ServerModeRecommended(_infoType, sqlFilter) == false))
                        retList = GetAll(sqlFilter);
                    else
                        retList = ObjectListFactory.GetPagedEditableRootList(_infoType, sqlFilter.GetFilterString(), "ID", (object[])sqlFilter.Parameters);
                }
                return retList;
            }
            return null;
        }

        /// <summary>
        /// Calls the type's static GetReadOnlyList with the filter text and the sort "ID". Returns
        /// null when no type is mapped or the result is not an IList.
        /// </summary>
        private IList GetAll(SQLFilterBuilder filter)
        {
            object o = null;
            if (_infoType != null)
                o = _infoType.InvokeMember("GetReadOnlyList"
                    , System.Reflection.BindingFlags.FlattenHierarchy |
                      System.Reflection.BindingFlags.Public |
                      System.Reflection.BindingFlags.InvokeMethod |
                      System.Reflection.BindingFlags.Static, null, null, new object[] { filter.ToString(), "ID" });

            return o as IList;
        }

        public int CountAll()
        {
            // Empty where and sort clauses with null args ask the type to count all of its
            // records.
            return Count("", "", null);
        }

        public int Count(string where, string sort, params object[] args)
        {
            // The reflective result is unboxed to int, so the target's static Count must return
            // int.
            if (_infoType != null)
                return (int)_infoType.InvokeMember("Count"
                    , System.Reflection.BindingFlags.FlattenHierarchy |
                      System.Reflection.BindingFlags.Public |
                      System.Reflection.BindingFlags.InvokeMethod |
                      System.Reflection.BindingFlags.Static, null, null, new object[] { where, sort, args });
            return 0;
        }

        public string PrimaryDescription(string key)
        {
            return PrimaryDescription(key, false);
        }

        /// <summary>
        /// usePrimaryKey chooses lookup by primary key through Get, or by local id through
        /// GetByLocalId. Returns "" when nothing matches or the record has no IPrimaryDescription.
        /// </summary>
        public string PrimaryDescription(string key, bool usePrimaryKey)
        {

            if (_infoType != null)
            {
                IPrimaryDescription userObject = null;

                if (usePrimaryKey)
                    userObject = Get(key) as IPrimaryDescription;
                else
                    userObject = GetByLocalId(key) as IPrimaryDescription;
                
                if (userObject != null)
                    return userObject.PrimaryDescription;
            }

            return "";
        }

        /// <summary>
        /// Numbers outside 1 to 6 are ignored without any change.
        /// </summary>
        public static void AssignCurrentUserLocal(int user, string val)
        {
            switch (user)
            {
                case 1:
                    ATRLiteManager.Global.CurrentUserLocal1 = val;
                    break;
                case 2:
                    ATRLiteManager.Global.CurrentUserLocal2 = val;
                    break;
                case 3:
                    ATRLiteManager.Global.CurrentUserLocal3 = val;
                    break;
                case 4:
                    ATRLiteManager.Global.CurrentUserLocal4 = val;
                    break;
                case 5:
                    ATRLiteManager.Global.CurrentUserLocal5 = val;
                    break;
                case 6:
                    ATRLiteManager.Global.CurrentUserLocal6 = val;
                    break;
            }
        }

        /// <summary>
        /// Sets the selected value for tables 1 to 6. Any other number changes nothing.
        /// </summary>
        public static void AssignCurrentUser(int user, string val)
        {
            switch (user)
            {
                case 1:
                    ATRLiteManager.Global.CurrentUser1 = val;
                    break;
                case 2:
                    ATRLiteManager.Global.CurrentUser2 = val;
                    break;
                case 3:
                    ATRLiteManager.Global.CurrentUser3 = val;
                    break;
                case 4:
                    ATRLiteManager.Global.CurrentUser4 = val;
                    break;
                case 5:
                    ATRLiteManager.Global.CurrentUser5 = val;
                    break;
                case 6:
                    ATRLiteManager.Global.CurrentUser6 = val;
                    break;
            }
        }

        /// <summary>
        /// 7 maps to the current employee. Any other number outside 1 to 7 yields "".
        /// </summary>
        public static string GetCurrentUserLocalValue(int user)
        {
            string val = string.Empty;

            switch (user)
            {
                case 1:
                    val = ATRLiteManager.Global.CurrentUserLocal1;
                    break;
                case 2:
                    val = ATRLiteManager.Global.CurrentUserLocal2;
                    break;
                case 3:
                    val = ATRLiteManager.Global.CurrentUserLocal3;
                    break;
                case 4:
                    val = ATRLiteManager.Global.CurrentUserLocal4;
                    break;
                case 5:
                    val = ATRLiteManager.Global.CurrentUserLocal5;
                    break;
                case 6:
                    val = ATRLiteManager.Global.CurrentUserLocal6;
                    break;
                case 7:
                    val = ATRLiteManager.Global.CurrentEmployee;
                    break;
            }

            return val;
        }

        /// <summary>
        /// IsValueValid and GetAll pass GetFromIDType here, so a from-type of 7 cross-references
        /// against the current employee id.
        /// </summary>
        public static string GetCurrentUserValue(int user)
        {
            string val = string.Empty;

            switch (user)
            {
                case 1:
                    val = ATRLiteManager.Global.CurrentUser1;
                    break;
                case 2:
                    val = ATRLiteManager.Global.CurrentUser2;
                    break;
                case 3:
                    val = ATRLiteManager.Global.CurrentUser3;
                    break;
                case 4:
                    val = ATRLiteManager.Global.CurrentUser4;
                    break;
                case 5:
                    val = ATRLiteManager.Global.CurrentUser5;
                    break;
                case 6:
                    val = ATRLiteManager.Global.CurrentUser6;
                    break;
                case 7:
                    val = ATRLiteManager.Global.CurrentEmployee;
                    break;
            }

            return val;
        }



        /// <summary>
        /// Both lists are handed to the merge sorted by Id, and Compare orders ids with
        /// string.Compare. Within this class only MatchedItem adds to TheList, so the result holds
        /// local records whose Id is present on both sides.
        /// </summary>
        internal class UserTableHelperMerger : ListMergeEngine<ValviVik.ATR.Data.IUserData, IUserTableData>
        {
            System.Collections.IList _local;
            System.Collections.IList _bigDb;
            
            public UserTableHelperMerger(System.Collections.IList left, System.Collections.IList right)
            {
                _local = left;
                _bigDb = right;
                TheList = new List<IUserData>();
            }

            protected override int Compare(IUserData leftItem, IUserTableData rightItem)
            {
                return string.Compare(leftItem.Id, rightItem.Id);
            }

            protected override IEnumerable<ValviVik.ATR.Data.IUserData> GetLeftList()
            {
                return _local.Cast<ValviVik.ATR.Data.IUserData>().OrderBy(u => u.Id);
            }

            protected override IEnumerable<IUserTableData> GetRightList()
            {
                return _bigDb.Cast<IUserTableData>().OrderBy(u => u.Id);
            }

                  

            protected override AdvanceFlag MatchedItem(IUserData leftItem, IUserTableData rightItem)
            {                
                // Keeps the local object rather than the server object, then advances both lists
                // past the matched id.
                TheList.Add(leftItem);
                return AdvanceFlag.ADVANCE_BOTH;
            }

            public List<IUserData> TheList { get; private set; }

        }

    }
}
