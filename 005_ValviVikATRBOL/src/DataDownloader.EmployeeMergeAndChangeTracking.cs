/*
 * Downloads employee rows from the server and merges them into the local Employee table, with
 * helpers for site filters and SQL Server change tracking. The SQLEmployeeMerger constructor
 * fetches server rows as object arrays read through the fEmployee column positions. It then loads
 * the matching local Employees and works out which employees get AllowOptions. DoMerge runs the
 * base merge, whose callbacks copy matched rows, delete unmatched local employees and queue new
 * ones; it then saves dirty items one at a time and bulk-inserts the queued ones. The site helpers
 * build quoted IN (...) lists, and IsChangeTrackingEnabled caches the tracked table names under a
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using ValviVik.ATR.Data;
using static ValviVik.ATR.BOL.Utilities;
using ValviVik.ATR.BOL.Properties;
using Csla.WORMapper;
using Csla.Core;
using Wilson.ORMapper;
using System.Data.SQLite;
using ValviVik.ATR.Data.Util;
using CommonResources;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using EmployeeCrib = ValviVik.CribMaster.Data.EmployeeCrib;

namespace ValviVik.ATR.BOL
{
    public partial class DataDownloader
    {
        public static readonly string UDF1_FIELDSIZE = "USER_1_TRANS_SIZE";
        public static readonly string UDF2_FIELDSIZE = "USER_2_TRANS_SIZE";
        public static readonly string UDF3_FIELDSIZE = "USER_3_TRANS_SIZE";
        public static readonly string UDF4_FIELDSIZE = "USER_4_TRANS_SIZE";
        public static readonly string UDF5_FIELDSIZE = "USER_5_TRANS_SIZE";
        public static readonly string UDF6_FIELDSIZE = "USER_6_TRANS_SIZE";

        private static object _downloadLock = new object();
        private static object empSyncObject = new object();

        /// <summary>
        /// Treats two rows as equal when the text of their first element matches, ignoring case
        /// under the current culture. The hash uses the same comparer, so equal rows always hash
        /// alike. The first element must not be null, since ToString is called on it.
        /// </summary>
        private class EmpComparer : IEqualityComparer<object[]>
        {
            #region IEqualityComparer<object[]> Members

            public bool Equals(object[] x, object[] y)
            {
                return string.Equals(x[0].ToString(), y[0].ToString(), StringComparison.CurrentCultureIgnoreCase);
            }

            public int GetHashCode(object[] obj)
            {
                return StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj[0].ToString());
            }

            #endregion
        }

        internal partial class SQLEmployeeMerger : ListMergeEngine<Employee, object[]>
        {
            /// <summary>
            /// Running count of processed employees, used only to post a progress message every 100
            /// items. DoMerge resets it between the merge pass and the save pass.
            /// </summary>
            private int _merging;
            /// <summary>
            /// Ids of employees that get AllowOptions = 1. It stays null when no rows are fetched,
            /// which does no harm because MatchInfo only runs for fetched rows.
            /// </summary>
            private List<string> _empsWithAtrOptionsPermission;
            private WORMapperEditableRootList<Employee> _leftList;
            private IEnumerable<object[]> _rightList;
            /// <summary>
            /// New employees built from unmatched server rows. They are kept out of _leftList, so
            /// the per-item save loop skips them and they are bulk-inserted at the end instead.
            /// </summary>
            private List<Employee> _addList = new List<Employee>();
            /// <summary>
            /// An empty singleEmp means a full download; otherwise only that employee is fetched.
            /// </summary>
            public SQLEmployeeMerger(string singleEmp = "")
            {
                IEnumerable<object[]> optionList = null;
                SQLFilterBuilder filter;
                _rightList = SQLFetchEmployees(singleEmp, out optionList, out filter);
                // With change tracking on, or for a single employee, only local Employees whose
                // Ids appear in the fetched rows are loaded. Login-disabled rows are dropped from
                // the right list only after that load, so their local copies are loaded but find
                // no match and are deleted. Example: fetched A and B, with B disabled; the left
                // list holds A and B, the right list holds A, so A is updated and B is deleted.
                if (IsChangeTrackingEnabled("EMPLOYEE") || !string.IsNullOrEmpty(singleEmp))
                {
                    _leftList = WORMapperEditableRootList<Employee>.Get(_rightList.Select(e => GetString(e[fEmployee["Id"]])), "Id");
                    // GetValueOrNull returns null for a missing value, and null != 1 holds, so
                    // rows with no LoginDisabled value are kept. The Where is lazy and is re-run
                    // each time _rightList is enumerated.
                    _rightList = _rightList.Where(e => GetValueOrNull<byte>(e[fEmployee["LoginDisabled"]]) != 1);
                }
                else
                {
                    // Without change tracking every local employee is loaded and disabled rows
                    // stay in the right list, so those employees are updated rather than deleted.
                    _leftList = WORMapperBusinessBase<Employee>.GetEditableRootList("", "Id");
                }
                // AllowOptions permissions are only worked out when there is at least one row to
                // merge.
                if (_rightList.Count() > 0)
                {

                    SiteProfile mysite = SiteProfile.Get(GetMySiteId());
                    // This branch applies when crib security is off and the site's crib access
                    // option is 1. Permissions are then matched in memory instead of by a server
                    // query.
                    if (!Settings.Default.CribSecurity && mysite != null && mysite.SiteCribAccessOption == 1)
                    {
                        //get site in CribAccessOption = All Cribs for the injecting crib
                        List<SecurityOptionsFetcher.SecurityOptions> securityOptionsList = SecurityOptionsFetcher.FetchEmpSecurityList("Misc", "ATR Options");
                        // Employee-crib links for the client crib that have CribAccessOption 1. An
                        // employee with one of these qualifies even without an all-records
                        // permission.
                        var empCribs = WORMapperBusinessBase<EmployeeCrib>.GetReadOnlyList("CRIB = {0} AND CribAccessOption = 1", "", ATRLiteManager.Global.ClientCrib);

                        // Pairs each enabled row with each security option for the same employee,
                        // compared case-insensitively. It keeps only ATR user options with view
                        // privilege whose access option is AllRecords or whose employee has a crib
                        // link. Distinct removes repeats when several options match one employee.
                        _empsWithAtrOptionsPermission = new List<string>((from emp in _rightList.Where(e => GetValueOrNull<byte>(e[fEmployee["LoginDisabled"]]) != 1)
                                                                          from opt in securityOptionsList
                                                                          let x = new { sl = opt, id = emp[fEmployee["Id"]] }
                                                                          where string.Equals(x.sl.EmpId, GetString(x.id), StringComparison.InvariantCultureIgnoreCase) &&
                                                                                x.sl.eId == EMPLOYEE.PermissionTypes.ATRUserOptions &&
                                                                                x.sl.accessPriv == EMPLOYEE.PrivTypes.CanView &&
                                                                                 (x.sl.accessOption == EMPLOYEE.AccessOptions.AllRecords ||
                                                                                    empCribs.Any(ec => string.Equals(x.sl.EmpId, ec.EmployeeID, StringComparison.InvariantCultureIgnoreCase)))
                                                                          select x.id as string).Distinct());
                    }
                    else
                    {
                        //when cribsecurity on or SiteCribAccessOption is 'Site records only', need the same filter as the download special filter to make sure
                        //the list counts matches.
                        string FUNC_ATR_GROUP = "Misc";
                        string FUNC_ATR_NAME = "ATR Options";
                        // Id of the ATR Options function, used as FUNCTIONID in the permission
                        // subquery.
                        int funcId = FunctionNames.GetField<int>("FUNCTIONID", new string[] { "FUNCTIONGRPNAME", "FUNCTIONNAME" }, FUNC_ATR_GROUP, FUNC_ATR_NAME);
                        SQLFilterBuilder securityFilter = new SQLFilterBuilder();

                        // Builds an exists(...) subquery; each branch below closes the parenthesis
                        // inside its own format string.
                        securityFilter.Append("exists(");
                        if (!Settings.Default.CribSecurity)
                        {
                            // Crib security off: any permission for the function with scope type 0
                            // qualifies.
                            securityFilter.AppendFormat(@"select * from VEMPLOYEEPERMISSIONS WHERE EMPLOYEEID=ID AND FUNCTIONID = {0} AND SCOPETYPE = 0)", funcId);
                        }
                        else 
                        {  //cribsecurity on
                            // Crib security on: the employee must be linked to the client crib and
                            // hold the function with scope type 1, or with scope type 0 together
                            // with site access option 1.
                            securityFilter.AppendFormat(@"select * from VEmployeePermissions v1 inner join VEmployeeSiteCrib v2 on v1.EMPLOYEEID = v2.EMPLOYEEID 
                                        WHERE Crib = {0} AND EMPLOYEE.ID = V1.EMPLOYEEID AND v1.FUNCTIONID = {1}
                                        AND (v1.SCOPETYPE = 1 OR (v1.SCOPETYPE = 0 AND v2.SITEACCESSOPTION = 1)))

                                        ", ATRLiteManager.Global.ClientCrib, funcId);
                        }

                        // The combined filter reads "(security subquery) AND (fetch filter)". Each
                        // builder's parameters are passed to AppendFormat along with its text.
                        SQLFilterBuilder mergeFilter = new SQLFilterBuilder();

                        mergeFilter.Append("(");
                        mergeFilter.AppendFormat(securityFilter.GetFilterString(), securityFilter.Parameters);
                        mergeFilter.Append(") AND (");
                        String whereClause = filter.GetFilterString();
                        // Keeps only the text after the first WHERE keyword. Example: "WHERE A =
                        // {0}" gives IndexOf 0 and a start of 5, leaving " A = {0}".
                        int firstindexofWhere = whereClause.IndexOf("WHERE") + 5;
                        whereClause = whereClause.Substring(firstindexofWhere);
                        mergeFilter.AppendFormat(whereClause, filter.Parameters);
                        mergeFilter.Append(")");

                        // Asks the server for employees matching both the permission and the
                        // download filter, ordered by ID. Their Ids become the AllowOptions list.
                        var data = WORMapperBusinessBase<EMPLOYEE>.GetList(mergeFilter.GetFilterString(),"ID",mergeFilter.Parameters);
                        _empsWithAtrOptionsPermission = new List<string>(data.Select(e => e.Id));

                        if (optionList != null)
                        {
                            // Adds the first column of each optionList row to the list; Union
                            // drops ids that are already present.
                            _empsWithAtrOptionsPermission = new List<string>(_empsWithAtrOptionsPermission.Union(optionList.Select(e => e[0].ToString())));
                        }
                    }
                }
            }

            /// <summary>
            /// True when the fetch produced a row sequence.
            /// </summary>
            public bool Mergable { get { return _rightList != null; } }

            /// <summary>
            /// Compares the local Id with the row's first column, which is the Id position in
            /// fEmployee. A negative result means the local employee sorts first.
            /// </summary>
            protected override int Compare(Employee leftItem, object[] rightItem)
            {
                return leftItem.Id.CompareTo(GetString(rightItem[0]));
            }

            /// <summary>
            /// Both lists are ordered by Id, the same key Compare uses, so they can be walked in
            /// step.
            /// </summary>
            protected override IEnumerable<Employee> GetLeftList()
            {
                return _leftList.OrderBy(e => e.Id);
            }

            protected override IEnumerable<object[]> GetRightList()
            {
                return _rightList.OrderBy(e => GetString(e[0]));
            }

            /// <summary>
            /// Copies the row onto the employee and counts one update. A progress message is posted
            /// on every hundredth item, for example at 100 and 200. advAll is returned.
            /// </summary>
            protected override AdvanceFlag MatchedItem(Employee leftItem, object[] rightItem)
            {
                MatchInfo(rightItem, leftItem);
                ++PerformanceManager.TaskUpdate;
                _merging++;
                if (_merging % 100 == 0)
                {
                    ATRLiteManager.Global.OnActionMessage(string.Format(ATRMessage.Merging_Employees_0_,_merging));
                }
                return AdvanceFlag.advAll;
            }

            /// <summary>
            /// Each value is read by its fEmployee position, so that map must follow the column
            /// order of the fetched rows. Nullable columns stay null unless noted below.
            /// </summary>
            private void MatchInfo(object[] src, Employee target)
            {
                target.Id = GetString(src[fEmployee["Id"]]);
                target.BadgeNumber = GetString(src[fEmployee["BadgeNumber"]]);
                target.EmployeeFODControl = GetValueOrNull<byte>(src[fEmployee["EmployeeFODControl"]]);
                target.EmployeePassword = GetString(src[fEmployee["EmployeePassword"]]);
                target.Name = GetString(src[fEmployee["Name"]]);
                target.User1 = GetString(src[fEmployee["User1"]]);
                target.User2 = GetString(src[fEmployee["User2"]]);
                target.User3 = GetString(src[fEmployee["User3"]]);
                target.User4 = GetString(src[fEmployee["User4"]]);
                target.User5 = GetString(src[fEmployee["User5"]]);
                target.User6 = GetString(src[fEmployee["User6"]]);
                target.AccessCode = GetString(src[fEmployee["AccessCode"]]);
                target.AccessCodeEx = GetString(src[fEmployee["AccessCodeEx"]]);
                // A null or empty EmployeeLocalID falls back to the Id. Example: Id "E1" with
                // local id "" gives "E1".
                target.EmployeeLocalID = 
                    (src[fEmployee["EmployeeLocalID"]] == null || string.IsNullOrEmpty(GetString(src[fEmployee["EmployeeLocalID"]])))
                    ? GetString(src[fEmployee["Id"]])
                    : GetString(src[fEmployee["EmployeeLocalID"]]);
                target.EmployeeSiteID = GetString(src[fEmployee["EmployeeSiteID"]]);
                target.DefaultLocale = GetString(src[fEmployee["DefaultLocale"]]);
                target.PasswordExpiration = GetValueOrNull<DateTime>(src[fEmployee["PasswordExpiration"]]);
                target.Supervisor = GetString(src[fEmployee["Supervisor"]]);
                target.LoginDisabled = GetValueOrNull<bool>(src[fEmployee["LoginDisabled"]]);
                target.EmployeeEMailAddress = GetString(src[fEmployee["EmployeeEMailAddress"]]);
                target.EmployeeInactive = GetValueOrNull<byte>(src[fEmployee["EmployeeInactive"]]);
                // List.Contains compares case-sensitively, so an Id of "e1" does not match a
                // permission entry of "E1" and gets 0.
                target.AllowOptions = _empsWithAtrOptionsPermission.Contains(target.Id) ? (byte)1 : (byte)0;
                // A missing access level becomes 0.
                target.EmployeeAccessLevel = GetValueOrNull<byte>(src[fEmployee["EmployeeAccessLevel"]]) ?? 0;
                target.FingerPrintTemplate = GetByteArray(src[fEmployee["FingerPrintTemplate"]]);
            }

            /// <summary>
            /// A local employee with no server row is marked for deletion and counted as a delete.
            /// The actual removal happens when DoMerge saves the dirty items.
            /// </summary>
            protected override AdvanceFlag UnmatchedLeftItem(Employee leftItem)
            {
                leftItem.Delete();
                ++_merging;
                if (_merging % 100 == 0)
                {
                    ATRLiteManager.Global.OnActionMessage(string.Format(ATRMessage.Merging_Employees_0_, _merging));
                }
                ++PerformanceManager.TaskDelete;

                return base.UnmatchedLeftItem(leftItem);
            }
            /// <summary>
            /// Builds a new Employee and fills it through MatchedItem, so it is also counted as an
            /// update and towards progress. It is then queued for the bulk insert.
            /// </summary>
            protected override AdvanceFlag UnmatchedRightItem(object[] rightItem)
            {
                Employee newitem = Employee.Create();

                MatchedItem(newitem, rightItem);
                _addList.Add(newitem);

                return base.UnmatchedRightItem(rightItem);
            }

            public override void DoMerge()
            {
                // The base merge runs first so that every match, delete and new item is settled
                // before anything is written.
                base.DoMerge();
                _merging = 0;
                // now apply any changes ... we can do it on item at a time since SQLCE requires cursor to be on rowset for batch updates.
                for (int i = 0; i < _leftList.Count; i++)
                {
                    // Items are saved one by one by index. A failed save is logged and counted as
                    // an error, and the loop goes on with the next employee.
                    _merging++;
                    if (_merging % 100 == 0)
                    {
                        ATRLiteManager.Global.OnActionMessage(string.Format(ATRMessage.Merging_Employees_0_, _merging));
                    }
                    try
                    {
                        if (_leftList[i].IsDirty)
                        {
                            _leftList.SaveItem(i);
                        }
                    }
                    catch (Exception ex)
                    {
                        ATRLiteManager.Logger.ErrorFormat(string.Format("This employee couldn't be saved: {0}\r\n{1}\r\n{2}", _leftList[i], ex.Message, ex.StackTrace), ex);
                        ++PerformanceManager.TaskError;
                    }
                }

                // The ATR connection string comes from ATR.EXE.config; only the SQL CE bulk copy
                // uses it.
                ConnectionStringSettings cs = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap() { ExeConfigFilename = "ATR.EXE.config" }, ConfigurationUserLevel.None)
                    .ConnectionStrings.ConnectionStrings["ATR"];

                if (_addList.Count > 0)
                {
                    // New employees are written in one batch, by the SQLite bulk inserter or by
                    // SqlCeBulkCopy into the Employee table, depending on the local provider.
                    if (ATRSchemaManager.GetLocalProvider() == Provider.SQLite)
                    {
                        SQLiteBulkInserter<Employee> tool = new SQLiteBulkInserter<Employee>();
                        tool.BulkInsert(_addList);
                    }
                    else
                    {
                        using (ErikEJ.SqlCe.SqlCeBulkCopy bc = new ErikEJ.SqlCe.SqlCeBulkCopy(cs.ConnectionString))
                        {
                            bc.DestinationTableName = "Employee";
                            bc.WriteToServer(_addList);
                        }
                    }
                }

                // The count covers the left list only, so newly inserted employees are not
                // included.
                PerformanceManager.TaskCount = _leftList.Count;

                ATRLiteManager.RefreshDefaultEmployee();
            }
        }

        /// <summary>
        /// Site list cached on first success. It stays null when the site id is empty, the site is
        /// not found or loading fails, so later calls try again.
        /// </summary>
        private static List<string> _mySiteGroupSites = null;

        /// <summary>
        /// Returns the parent site first, if any, then either this site alone or every site in its
        /// site group. Example: site S1 with parent P and no group gives [P, S1]. On an error the
        /// cache is cleared, the connection is flagged as lost and null is returned.
        /// </summary>
        public static List<string> SiteGroupSites()
        {
            if (_mySiteGroupSites == null)
            {
                string MySiteID = GetMySiteId();
                if (!string.IsNullOrEmpty(MySiteID))
                {
                    try
                    {
                        SiteProfile mySite = SiteProfile.Get(MySiteID);
                        if (mySite != null)
                        {
                            _mySiteGroupSites = new List<string>();
                            if (!string.IsNullOrEmpty(mySite.ParentSiteID))
                            {
                                _mySiteGroupSites.Add(mySite.ParentSiteID);
                            }

                            if (string.IsNullOrEmpty(mySite.SiteGroupID))
                            {
                                _mySiteGroupSites.Add(mySite.SiteID);
                            }
                            else
                            {
                                foreach (SiteProfile p in SiteProfile.GetList("SITEGROUPID = {0}", "",mySite.SiteGroupID))
                                {
                                    _mySiteGroupSites.Add(p.SiteID);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _mySiteGroupSites = null;
                        ATRLiteManager.SetDisconnected(e);
                    }
                }
            }
            return _mySiteGroupSites;
        }

        /// <summary>
        /// Builds an IN list of the site and its direct children, doubling single quotes. Example:
        /// ["A", "O'B"] gives IN ('A','O''B'). GetChildrenSites returns at least the given id
        /// whenever that id is not empty, so the throw is reached only for an empty id.
        /// </summary>
        public static string EmployeeSiteFilter(string emplSiteID)
        {
            List<string> sites = GetChildrenSites(emplSiteID);

            if (sites == null || sites.Count == 0)
            {
                throw new Exception(ATRMessage.No_Sites_Specified);
            }
            StringBuilder sbch = new StringBuilder("IN (");

            foreach (string s in sites)
            {
                sbch.AppendFormat("'{0}',", (s ?? string.Empty).Replace("'", "''"));
            }
            // Drops the trailing comma; the list is known to be non-empty at this point.
            sbch.Remove(sbch.Length - 1, 1);
            sbch.Append(")");

            return sbch.ToString();
        }

        /// <summary>
        /// Returns the given site plus its direct children only, not grandchildren. If the child
        /// query fails, the list built so far is still returned and the connection is flagged as
        /// lost.
        /// </summary>
        public static List<string> GetChildrenSites(string emplSiteID)
        {
            List<string> sites = null;
            if (!string.IsNullOrEmpty(emplSiteID))
            {
                try
                {
                    sites = new List<string>();
                    sites.Add(emplSiteID);
                    var SiteList = SiteProfile.GetList("PARENTSITEID = {0}", "",emplSiteID);
                    foreach (SiteProfile site in SiteList)
                    {
                        sites.Add(site.SiteID);
                    }
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
            }
            return sites;
        }

        /// <summary>
        /// Same IN-list building as EmployeeSiteFilter, over the cached site-group list. It throws
        /// when that list is null or empty.
        /// </summary>
        public static string InSiteGroupFilter()
        {
            List<string> sites = SiteGroupSites();
            if (sites == null || sites.Count == 0)
            {
                throw new Exception(ATRMessage.No_Sites_Specified);
            }
            StringBuilder sbch = new StringBuilder("IN (");

            foreach (string s in sites)
            {
                sbch.AppendFormat("'{0}',", (s ?? string.Empty).Replace("'", "''"));
            }
            sbch.Remove(sbch.Length - 1, 1);
            sbch.Append(")");

            return sbch.ToString();
        }


        /////////////////////////////
        //Station
        ////////////////////////////
        private static object _stationGetterLock = new object();


        /// <summary>
        /// These helpers convert raw column values through QueryHelper.ChangeType. GetValue turns
        /// null into default(T), while GetValueOrNull keeps null. Example:
        /// GetValueOrNull&lt;byte&gt;(null) is null, but GetValue&lt;byte&gt;(null) is 0.
        /// </summary>
        private static string GetString(object value)
        {
            return (value == null) ? null : (string)QueryHelper.ChangeType(value, typeof(string));
        }

        private static byte[] GetByteArray(object value)
        {
            return (value == null) ? null : (byte[])QueryHelper.ChangeType(value, typeof(byte[]));
        }

        private static T GetValue<T>(object value) where T : struct
        {
            return (value == null) ? default(T) : (T)QueryHelper.ChangeType(value, typeof(T));
        }

        private static T? GetValueOrNull<T>(object value) where T : struct
        {
            return (value == null) ? (T?)null : (T)QueryHelper.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// Maps employee column names to their positions in a fetched row. Index 0 must stay Id,
        /// because Compare, GetRightList, EmpComparer and the optionList union read element 0
        /// directly.
        /// </summary>
        public static Dictionary<string, int> fEmployee = new Dictionary<string, int>() { 
            {"Id",0},{"BadgeNumber",1},{"EmployeeFODControl",2},{"EmployeePassword",3},{"Name",4},
            {"User1",5},{"User2",6},{"User3",7},{"User4",8},{"User5",9},{"User6",10},{"AccessCode",11},
            {"EmployeeLocalID",12},{"EmployeeSiteID",13},{"DefaultLocale",14},{"PasswordExpiration",15},{"Supervisor",16},
            {"LoginDisabled",17},{"EmployeeEMailAddress",18},{"EmployeeInactive",19},{"EmployeeAccessLevel",20}, {"AccessCodeEx",21}, {"FingerPrintTemplate",22}
         };
        /// <summary>
        /// Column position maps for other downloaded tables. Their keys can also be passed to
        /// TrackingChangingFilter as column names.
        /// </summary>
        public static Dictionary<string, int> fStation = new Dictionary<string, int>()
         { 
            {"CribBin",0},{"BinCapacity",1},{"BinQuantity",2},{"BinType",3},{"Comments",4},
            {"Consignment",5},{"Item",6},{"OverrideDefaultQty",7},{"PrimaryCribBin",8},
            {"StopIssue",9},{"StorageSpace",10},{"DateLastReceipt",11},{"UnitWeight",12},
            {"StationLotNo",13},{"Crib",14},{"OrderPoint",15},{"OverrideOrderPoint",16},
            {"OverrideIssuePrice",17},{"DelayedIssueInterval",18}
        };
        public static Dictionary<string,int> fItem = new Dictionary<string,int>(){
            {"ItemNumber",0},{"Description1",1},{"Description2",2},{"DefaultQty",3},{"ItemType",4},
            {"Serialized",5},{"ItemFODControl",6},{"Comments",7},{"TrackLotNumber",8},{"AccessCode",9},
            {"ItemClass",10},{"ReworkedItemNumber",11},{"MfrNumber",12},{"Manufacturer",13},{"Price",14},
            {"UPCCode",15},{"IssueUnitOfMeasure",16},{"UseChecklist",17},{"DelayedIssueInterval",18},{"AccessCodeEx",19}
        };
        public static Dictionary<string, int> fLinkedFiles = new Dictionary<string, int>()
        {
            { "Id", 0 }, { "KeyName", 1 }, { "FileName", 2 }, { "TableType", 3 }
        };
        public static Dictionary<string, int> fLocalSerial = new Dictionary<string, int>()
        { 
            { "ItemSerial.SerialID",0 },{"ItemNumber",1},{"CribBin",2},{"SerialNumber",3},
            { "Status", 4 },{"Comments", 5},{ "StatusDate", 6 },{ "ExpirationDate", 7 },
            { "DateLastCount", 8 },{ "SerialIDEmployee", 9 }, { "AltScanCode", 10 },
            { "DateLastIssue", 11 }, { "NextCertifyDate", 12 }
        };
        public static Dictionary<string, int> fTransReason = new Dictionary<string, int>()
        { { "TransReasonCode", 0 }, { "TransReasonDescription", 1 }
        };
        public static Dictionary<string, int> fUserTable = new Dictionary<string, int>()
        {
            { "Id", 0 }, { "Name", 1 }, { "UserLocalID", 2 }, { "UserSiteID", 3 }, { "UserInactive", 4}
        };

        private static object _itemGetterObj = new object();
        private static object _linkedFilesLocker = new object();
        private static object _woLock = new object();
        private static object _CHECKOUTLocker = new object();
        private static object _ToolBagLocker = new object();
        private static object _KeywordLocker = new object();
        private static object _LotNumberLocker = new object();
        private static object _itemSerialLocker = new object();
        private static object _transReasonLocker = new object();
        private static object _serialStatusReasonLocker = new object();

        /// <summary>
        /// Upper-cased names of tables with change tracking. It is filled once and never refreshed.
        /// </summary>
        private static List<string> _changeTrackingTables = null;
        private static object _ischangetrackinglock = new object();

        /// <summary>
        /// Returns false when change tracking is off in settings or the tracking version is 0.
        /// Otherwise it loads the tracked tables once under the lock. The empty list is assigned
        /// before the query, so after a failed query later calls answer from that list instead of
        /// querying again.
        /// </summary>
        public static bool IsChangeTrackingEnabled(string table)
        {
            bool enabled = false;
            lock (_ischangetrackinglock)
            {
                if (!Settings.Default.ChangeTracking || Settings.Default.ChangeTrackingVersion == 0)
                {
                    return enabled;
                }


                if (_changeTrackingTables == null)
                {
                    try
                    {
                        _changeTrackingTables = new List<string>();
                        var rows = SQLDataListParams.Execute("SELECT t.name FROM sys.change_tracking_tables tt join sys.tables t on t.object_id = tt.object_id");
                        _changeTrackingTables.AddRange(rows.Select(q => (q[0] as string).ToUpper()));
                    }
                    catch
                    {
                        return enabled;
                    }
                }

                // Both sides are upper-cased, so "employee" matches a tracked "EMPLOYEE".
                enabled = (_changeTrackingTables != null && _changeTrackingTables.Contains(table.ToUpper()));
            }

            return enabled;
        }

        /// <summary>
        /// Returns the server's current change tracking version, or 0 if the query fails for any
        /// reason.
        /// </summary>
        public static int GetChangeTrackingVersion()
        {
            int version = 0;
            try
            {
                version = SQLCommandScalarParamsEx<int>.ExecuteScalar("SELECT CHANGE_TRACKING_CURRENT_VERSION()");
            }
            catch { }
            return version;
        }

        /// <summary>
        /// Builds a predicate that is true when a change has no column mask or when any listed
        /// column is in the mask. Example: table EMPLOYEE with fields Id and Name gives "
        /// SYS_CHANGE_COLUMNS IS NULL" followed by two OR CHANGE_TRACKING_IS_COLUMN_IN_MASK terms.
        /// Single quotes in the table and field names are doubled.
        /// </summary>
        public static string TrackingChangingFilter(string table, Dictionary<string, int> fieldList)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SYS_CHANGE_COLUMNS IS NULL");

            foreach (var field in fieldList.Keys)
            {
                sb.Append(string.Format(" OR CHANGE_TRACKING_IS_COLUMN_IN_MASK(COLUMNPROPERTY(OBJECT_ID('{0}'), '{1}', 'ColumnId'), SYS_CHANGE_COLUMNS)=1", (table ?? string.Empty).Replace("'", "''"), field.Replace("'", "''")));
            }

            return sb.ToString();
        }
    }
}
