/*
 * Downloads crib-scoped master data from the server database and hands it to merger objects that
 * reconcile it with local storage. The crib scope comes from Settings.MyCribs.
 * SQLFetchLinkedFiles, SQLFetchItemSerial and the site filter in MergeUserTable turn the cribs
 * into numbered placeholders that SQLFilterBuilder.AppendFormat binds. FetchSerialIds, FetchItems,
 * FetchStations, FetchLinkedFiles and GetStationFilter write the crib values straight into
 * WORMapper filter text instead. When change tracking is on for a table, queries read CHANGETABLE
 * from Settings.ChangeTrackingVersion through a right join, so deleted rows come back with only
 * CT.ID filled. The item, station, linked-file and work-order merges each build a merger, check
 * Mergable and call DoMerge while holding a shared lock object.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using Csla;
using Csla.WORMapper;
using log4net;
using Wilson.ORMapper;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using System.CodeDom;
using ValviVik.ATR.BOL.Properties;

namespace ValviVik.ATR.BOL
{
    public partial class DataDownloader
    {

        #region public static IEnumerable<object[]> SQLFetchLinkedFiles()
        /// <summary>
        /// Returns server LINKEDFILES rows whose owner (item, station bin, serial or kit component)
        /// is stocked in one of the MyCribs cribs, leaving out thumbnails. Both query shapes, with
        /// and without change tracking, end in the same description filter and ID ordering.
        /// </summary>
        public static IEnumerable<object[]> SQLFetchLinkedFiles()
        {
            // fLinkedFiles maps column name to position, and ordering by the value puts each
            // returned object[] in that position order. For example, {ID:0, KEYNAME:1} gives
            // "ID,KEYNAME".
            string lLinkedFileFields = string.Join(",", fLinkedFiles.OrderBy(q => q.Value).Select(q => q.Key).ToArray());

            // Builds one numbered placeholder per crib, so three cribs give "{0},{1},{2}," before
            // the trailing comma is cut. The crib values themselves are bound later by
            // AppendFormat.
            StringBuilder lCribs = new StringBuilder();
            for (int i = 0; i < Properties.Settings.Default.MyCribs.Count; i++)
            {
                lCribs.Append("{" + i.ToString() + "},");
            }
            // Drops the trailing comma. With an empty MyCribs the builder is empty and Remove(-1,
            // 1) throws ArgumentOutOfRangeException.
            lCribs.Remove(lCribs.Length - 1, 1);

            SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
            // The result is reused at the end to close the parenthesis that this branch leaves
            // open.
            bool lChangeTrackingIsEnabled = IsChangeTrackingEnabled("LINKEDFILES");
            if (lChangeTrackingIsEnabled)
            {
                // CT.ID follows the mapped columns, so every row carries the changed key even when
                // all LINKEDFILES columns are null.
                sqlFilter.Append(string.Format("SELECT LINKEDFILES.{0},CT.ID FROM LINKEDFILES  ", lLinkedFileFields));
                // The right join keeps every change since the stored version, including deletes. A
                // deleted row has no LINKEDFILES side, so its columns come back null.
                sqlFilter.Append(string.Format(" RIGHT JOIN CHANGETABLE(CHANGES [dbo].LINKEDFILES, {0}) as CT ON LINKEDFILES.ID=CT.ID", Properties.Settings.Default.ChangeTrackingVersion));
                // A change passes when SYS_CHANGE_COLUMNS is null, as it is for inserts and
                // deletes, or when any downloaded column is in its column mask. Updates that touch
                // only other columns are dropped.
                sqlFilter.Append(" WHERE (SYS_CHANGE_COLUMNS IS NULL");
                foreach (string field in fLinkedFiles.Keys)
                {
                    sqlFilter.AppendFormat(" OR CHANGE_TRACKING_IS_COLUMN_IN_MASK(COLUMNPROPERTY(OBJECT_ID({0}), {1}, 'ColumnId'), SYS_CHANGE_COLUMNS)=1","LINKEDFILES", field);
                }
                // Deleted rows have a null LINKEDFILES.ID and so bypass the crib filter that
                // follows. The parenthesis opened here stays open until after the
                // provider-specific filter.
                sqlFilter.Append(") AND (LINKEDFILES.ID IS NULL OR ");
            }
            else
            {
                sqlFilter.Append(string.Format("SELECT {0} FROM LINKEDFILES WHERE ", lLinkedFileFields));
            }

            // The non-Oracle filter uses a correlated EXISTS test per TABLETYPE. The Oracle branch
            // instead gathers matching IDs with a UNION ALL of joins.
            if (!DatabaseHelper.GetProvider("Base").IsOracleProvider)
            {
                sqlFilter.Append("(");
                // string.Format first copies the placeholder list into the SQL, then AppendFormat
                // binds the crib values. With MyCribs {"1","3"} this becomes STATION.CRIB IN
                // ({0},{1}) bound to "1" and "3". TABLETYPE 0 matches an item stocked at a station
                // in those cribs, and TABLETYPE 11 a station bin.
                sqlFilter.AppendFormat(string.Format("(TABLETYPE = 0 AND EXISTS(SELECT CRIBBIN FROM STATION WHERE STATION.CRIB IN ({0}) AND STATION.ITEM = LINKEDFILES.KEYNAME))", lCribs.ToString()), Properties.Settings.Default.MyCribs.Cast<string>().ToArray());
                sqlFilter.Append(" OR ");
                sqlFilter.AppendFormat(string.Format("(TABLETYPE = 11 AND EXISTS(SELECT CRIBBIN FROM STATION WHERE STATION.CRIB IN ({0}) AND STATION.CRIBBIN = LINKEDFILES.KEYNAME))", lCribs.ToString()), Properties.Settings.Default.MyCribs.Cast<string>().ToArray());
                sqlFilter.Append(" OR ");
                // TABLETYPE 2 matches a serial that sits in a bin of those cribs or has one of
                // them as home crib. string.Format fills both {0} slots with the same placeholder
                // list.
                sqlFilter.AppendFormat(string.Format("(TABLETYPE = 2 AND EXISTS(SELECT * FROM ITEMSERIAL WHERE (EXISTS(SELECT CRIBBIN FROM STATION WHERE STATION.CRIB IN ({0}) AND STATION.CRIBBIN = ITEMSERIAL.CRIBBIN) OR ITEMSERIAL.HOMECRIB IN ({0})) AND ITEMSERIAL.SERIALID = LINKEDFILES.KEYNAME))", lCribs.ToString()), Properties.Settings.Default.MyCribs.Cast<string>().ToArray());
                sqlFilter.Append(" OR ");
                // This second TABLETYPE 0 test adds files of items that are components of a kit
                // item (ITEMTYPE 4) stocked in those cribs.
                sqlFilter.AppendFormat(string.Format("(TABLETYPE = 0 AND EXISTS(SELECT CRIBBIN FROM KIT k JOIN STATION s ON s.ITEM = k.KITNUMBER join INVENTRY i on i.ITEMNUMBER = k.KITNUMBER WHERE s.CRIB IN ({0}) AND i.ITEMTYPE = 4 AND k.ItemNumber = LINKEDFILES.KEYNAME))", lCribs.ToString()), Properties.Settings.Default.MyCribs.Cast<string>().ToArray());
                sqlFilter.Append(")");
            }
            else
            {
                // Covers TABLETYPE 0, 11 and 2. The type 2 subquery joins KEYNAME to
                // ITEMSERIAL.CRIBBIN and tests HOMECRIB only.
                sqlFilter.Append("ID IN (");
                sqlFilter.AppendFormat(string.Format("(SELECT ID FROM LINKEDFILES T2 INNER JOIN STATION ON T2.KEYNAME=STATION.ITEM WHERE STATION.CRIB IN ({0}) AND T2.TABLETYPE=0)", lCribs.ToString()), Properties.Settings.Default.MyCribs.Cast<string>().ToArray());
                sqlFilter.Append(" UNION ALL ");
                sqlFilter.AppendFormat(string.Format("(SELECT ID FROM LINKEDFILES T3 INNER JOIN STATION ON T3.KEYNAME=STATION.CRIBBIN WHERE STATION.CRIB IN ({0}) AND T3.TABLETYPE=11)", lCribs.ToString()), Properties.Settings.Default.MyCribs.Cast<string>().ToArray());
                sqlFilter.Append(" UNION ALL ");
                sqlFilter.AppendFormat(string.Format("(SELECT ID FROM LINKEDFILES T3 INNER JOIN ITEMSERIAL ON T3.KEYNAME=ITEMSERIAL.CRIBBIN WHERE ITEMSERIAL.HOMECRIB IN ({0}) AND T3.TABLETYPE=2)", lCribs.ToString()), Properties.Settings.Default.MyCribs.Cast<string>().ToArray());
                sqlFilter.Append(")");
            }

            if (lChangeTrackingIsEnabled)
            {
                sqlFilter.Append(")"); // needed because of the OR wash
            }
            // The IS NULL test keeps rows without a description, which NOT LIKE alone would drop
            // because a NULL comparison is unknown. In change-tracking mode it also keeps deleted
            // rows.
            sqlFilter.AppendFormat("AND (LINKEDFILES.DESCRIPTION IS NULL OR LINKEDFILES.DESCRIPTION NOT LIKE {0})", "%thumbnail%");
            sqlFilter.Append(" ORDER BY LINKEDFILES.ID");
            return SQLDataListParams.Execute(sqlFilter);
        }
        #endregion

        /// <summary>
        /// Finds serial IDs whose CRIBBIN equals the given station's bin and, if there are any,
        /// runs a serial merge limited to those IDs.
        /// </summary>
        public static void MergeLocalSerialFromStation(ValviVik.ATR.Data.STATION station) {
            // Only the first column of each row is used. The as cast turns a non-string value into
            // null.
            List<string> serialsLocal = (new List<object[]>(SQLDataListParams.Execute(new SQLFilterBuilder("SELECT SERIALID FROM ITEMSERIAL WHERE CRIBBIN = {0}", station.CribBin)))).Select((object[] s) => s[0] as string).ToList<string>();
            // No serials in the bin means nothing to merge, so no merger is built.
            if(serialsLocal.Count<string>() <= 0) {
                return;
            }
            DataDownloader.SQLItemSerialMerger sQLItemSerialMerger = new DataDownloader.SQLItemSerialMerger(serialsLocal);
            if(!sQLItemSerialMerger.Mergable) {
                return;
            }
            sQLItemSerialMerger.DoMerge();
        }


        /// <summary>
        /// Returns every ItemSerial row whose home crib is in MyCribs, or whose current bin belongs
        /// to a station in those cribs, sorted by SerialID. No change tracking is applied, so this
        /// is always a full download.
        /// </summary>
        public static IEnumerable<object[]> SQLFetchItemSerial()
        {
            string lLocalSerialFields = string.Join(",", fLocalSerial.OrderBy(q => q.Value).Select(q => q.Key).ToArray());
            StringBuilder lCribs = new StringBuilder();
            for (int i = 0; i < Properties.Settings.Default.MyCribs.Count; i++)
            {
                lCribs.Append("{" + i.ToString() + "},");
            }

            SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
            // The left join keeps serials without a Gauge row, whose gauge columns come back null.
            sqlFilter.Append(string.Format("SELECT {0} FROM ItemSerial LEFT JOIN Gauge ON ItemSerial.SerialId=Gauge.SerialId WHERE (", lLocalSerialFields));
            // The trailing comma is cut inside this call. An empty MyCribs makes that Remove
            // throw.
            sqlFilter.AppendFormat(string.Format("(HOMECRIB IN ({0}) OR EXISTS(SELECT * FROM STATION WHERE STATION.CRIBBIN = ITEMSERIAL.CRIBBIN AND STATION.CRIB IN ({0})))",
                lCribs.Remove(lCribs.Length - 1, 1).ToString()),
                Properties.Settings.Default.MyCribs.Cast<string>().ToArray());
            sqlFilter.Append(")");
            sqlFilter.Append(" ORDER BY ItemSerial.SerialID");
            return SQLDataListParams.Execute(sqlFilter);
        }

        /// <summary>
        /// Fetches the same columns as the crib-based overload, but only for the given serial IDs,
        /// each passed as its own AppendFormat argument.
        /// </summary>
        public static IEnumerable<object[]> SQLFetchItemSerial(List<string> serialIDs)
        {
            string lLocalSerialFields = string.Join(",", fLocalSerial.OrderBy(q => q.Value).Select(q => q.Key).ToArray());

            SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
            sqlFilter.Append(string.Format("SELECT {0} FROM ItemSerial LEFT JOIN Gauge ON ItemSerial.SerialId=Gauge.SerialId WHERE ItemSerial.SERIALID IN (", lLocalSerialFields));

            foreach (var id in serialIDs)
            {
                sqlFilter.AppendFormat("{0},", id);
            }

            // Removes the comma after the last ID. Callers must pass at least one ID, because this
            // Remove assumes the builder ends with a comma.
            sqlFilter.Remove(sqlFilter.Length - 1, 1);
            sqlFilter.Append(")");
            sqlFilter.Append(" ORDER BY ItemSerial.SerialID");
            return SQLDataListParams.Execute(sqlFilter);
        }

        /// <summary>
        /// Downloads all transaction reasons with no crib filter, ordered by reason code, with
        /// columns in fTransReason position order.
        /// </summary>
        public static IEnumerable<object[]> SQLFetchTransReason()
        {
            string lTransReasonFields = string.Join(",", fTransReason.OrderBy(q => q.Value).Select(q => q.Key).ToArray());

            SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
            sqlFilter.Append(string.Format("SELECT {0} FROM TransReason ", lTransReasonFields));
            sqlFilter.Append(" ORDER BY TransReason.TransReasonCode");
            return SQLDataListParams.Execute(sqlFilter);
        }

        #region public static WORMapperEditableRootList<ItemSerial> FetchSerialIds()
        /// <summary>
        /// Loads editable ItemSerial objects whose current bin belongs to a station in MyCribs,
        /// ordered by SerialId. Unlike SQLFetchItemSerial, the home crib is not considered. Crib
        /// values go into the filter text as they are, so cribs 1 and 3 give STATION.CRIB IN (1,3).
        /// </summary>
        public static WORMapperEditableRootList<ItemSerial> FetchSerialIds()
        {
            StringBuilder lCribs = new StringBuilder();
            foreach (string crib in ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs)
            {
                lCribs.Append(crib);
                lCribs.Append(",");
            }
            lCribs.Remove(lCribs.Length - 1, 1);

            return WORMapperBusinessBase<ItemSerial>.GetEditableRootList(
                string.Format("EXISTS(SELECT CRIBBIN FROM STATION WHERE (STATION.CRIB IN ({0}) AND STATION.CRIBBIN = ITEMSERIAL.CRIBBIN))",lCribs), 
                "SerialId");
        }
        #endregion

        #region public static IList<INVENTRY> FetchItems()
        /// <summary>
        /// Loads editable INVENTRY objects for every item stocked at a station in MyCribs, ordered
        /// by ITEMNUMBER. It builds the same literal crib list as FetchSerialIds, and an empty
        /// MyCribs makes the Remove throw.
        /// </summary>
        public static IList<INVENTRY> FetchItems()
        {
            StringBuilder lCribs = new StringBuilder();
            foreach (string crib in ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs)
            {
                lCribs.Append(crib);
                lCribs.Append(",");
            }

            lCribs.Remove(lCribs.Length - 1, 1);

            return WORMapperBusinessBase<INVENTRY>.GetEditableRootList(
                 string.Format("EXISTS(SELECT ITEM FROM STATION WHERE (STATION.CRIB IN ({0}) AND STATION.ITEM = INVENTRY.ITEMNUMBER))", lCribs),
                "ITEMNUMBER");
                
        }
        #endregion

        #region public static void GetItems()
        /// <summary>
        /// Runs a full item merge under _itemGetterObj, which GetItemsFromStation also takes, so
        /// the two never merge items at the same time.
        /// </summary>
        public static void GetItems()
        {
            lock (_itemGetterObj)
            {
                try
                {
                    SQLItemMerger sqlInvNoImgMerger = new SQLItemMerger();
                    if (sqlInvNoImgMerger.Mergable)
                        sqlInvNoImgMerger.DoMerge();
                }
                catch
                {
                    // The bare throw rethrows the original exception with its stack, and the lock
                    // is still released on the way out.
                    throw;
                }
            }
        }
        #endregion
        #region public static void GetItemsFromStation()
        #region public static void GetItemsFromStation()
        /// <summary>
        /// Downloads server items that local stations refer to but the local inventory lacks. It
        /// does nothing unless the ChangeTracking setting is on.
        /// </summary>
        public static void GetItemsFromStation()
        {
            if (!Properties.Settings.Default.ChangeTracking)
                return;
            lock (_itemGetterObj)
            {
                try
                {
                    // Except returns distinct item numbers using default case-sensitive string
                    // equality. For example, station items A, A, B against inventory B give just
                    // A. Both local tables are loaded in full to compute this.
                    List<String> itemsStation = (from s in WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.GetAll()
                                                 where s.Item != null
                                                 select s.Item).Except(
                                                      from q in WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.GetAll()
                                                      select q.ItemNumber).ToList();
                    // An empty list skips the merge, so the list-based merger is built only when
                    // items are missing.
                    if (itemsStation.Count > 0)
                    {
                        DataDownloader.SQLItemMerger sqlInvNoImgMerger = new DataDownloader.SQLItemMerger(itemsStation);
                        if (sqlInvNoImgMerger.Mergable)
                            sqlInvNoImgMerger.DoMerge();

                    }
                }
                catch
                {
                    throw;
                }
            }

        }
        #endregion
        #endregion

        #region User Tbale Downloaders
        #region public static void GetUserTables()
        /// <summary>
        /// Merges the six user tables in turn. A fetch failure in one ends only that table's merge,
        /// so the later tables are still tried.
        /// </summary>
        public static void GetUserTables()
        {
            MergeUserTable<ValviVik.ATR.Data.User1>();
            MergeUserTable<ValviVik.ATR.Data.User2>();
            MergeUserTable<ValviVik.ATR.Data.User3>();
            MergeUserTable<ValviVik.ATR.Data.User4>();
            MergeUserTable<ValviVik.ATR.Data.User5>();
            MergeUserTable<ValviVik.ATR.Data.User6>();
        }
        #endregion

        #region public static void MergeUserTable<T>()
        /// <summary>
        /// Downloads one user table and merges it into the local table of type T. The class name
        /// doubles as the server table name, so User1 reads the User1 table. All six tables share
        /// the fUserTable column set.
        /// </summary>
        public static void MergeUserTable<T>() 
        where T : WORMapperBusinessBase<T>, ValviVik.ATR.Data.IUserData, Wilson.ORMapper.IObjectHelper
        {
            string lUserFields = string.Join(",", fUserTable.OrderBy(q => q.Value).Select(q => q.Key).ToArray());
            string type = typeof(T).Name;
            SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
            bool lChangeTrackingIsEnabled = IsChangeTrackingEnabled(type);
            // With change tracking, the query returns changed and deleted rows, including inactive
            // users, which are removed after the fetch. Without it, inactive users are excluded in
            // SQL.
            if (lChangeTrackingIsEnabled)
            {
                sqlFilter.Append(string.Format("SELECT {1}.{0},CT.ID FROM {1} ", lUserFields, type));
                sqlFilter.Append(string.Format(" RIGHT JOIN CHANGETABLE(CHANGES [dbo].{1}, {0}) as CT ON {1}.ID=CT.ID ", Properties.Settings.Default.ChangeTrackingVersion, type));
                sqlFilter.Append(" WHERE (SYS_CHANGE_COLUMNS IS NULL");
                foreach (string field in fUserTable.Keys)
                {
                    sqlFilter.AppendFormat(" OR CHANGE_TRACKING_IS_COLUMN_IN_MASK(COLUMNPROPERTY(OBJECT_ID({0}), {1}, 'ColumnId'), SYS_CHANGE_COLUMNS)=1", type, field);
                }
                // The WHERE clause is closed here, so the site filter below can start with AND
                // after a complete condition.
                sqlFilter.Append(") ");
            }
            else
            {
                sqlFilter.Append(string.Format("SELECT {0} FROM {1} WHERE (UserInactive is null OR UserInactive<>1) ", lUserFields, type));
            }

            // Rows with no site, or with a site in the group, pass. Deleted change-tracking rows
            // have a null UserSiteID and pass too.
            if (Properties.Settings.Default.IsSiteFiltered())
            {
                string[] lSites = SiteGroupSites().ToArray();
                // An empty site group becomes one empty-string site so the IN list is never empty.
                // Then only rows with no site or an empty site ID match.
                if (lSites.Length == 0)
                    lSites = new string[] { string.Empty };
                // For example, sites A and B give "{0},{1}", so the clause reads UserSiteID
                // IN({0},{1}) bound to A and B.
                string lSiteParams = string.Join(",", Enumerable.Range(0, lSites.Length).Select(i => "{" + i.ToString() + "}").ToArray());
                sqlFilter.AppendFormat(string.Format("AND (UserSiteID is null OR UserSiteID IN({0}))", lSiteParams), lSites);
            }

            sqlFilter.Append(string.Format(" ORDER BY {0}.ID", type));
            List<UserMergeWrapper> spotUserAll = new List<UserMergeWrapper>();
            try
            {
                // Each row is wrapped for the merger. A null result leaves the server list empty.
                var sites = SQLDataListParams.Execute(sqlFilter);
                if (sites != null)
                    spotUserAll.AddRange(sites.Select(x => new UserMergeWrapper(x)));

            }
            catch (Exception ex)
            {
                // A failed fetch marks the connection as lost and returns before touching local
                // data.
                ATRLiteManager.SetDisconnected(ex);
                return;
            }


            WORMapperEditableRootList<T> lUserTable;
            if (IsChangeTrackingEnabled(type))
            {
                // Loads only the local rows whose IDs appear among the changes, so the merge
                // touches just those rows.
                lUserTable = WORMapperEditableRootList<T>.Get(from q in spotUserAll select q.CTId, "ID");
                // Drops wrappers for deleted rows (null Id) and for inactive users. The local list
                // keeps those IDs while the server list no longer has them.
                spotUserAll = (from q in spotUserAll where q.Id != null && !q.UserInactive select q).ToList();
            }
            else
                lUserTable = WORMapperBusinessBase<T>.GetEditableRootList("ID IS NOT NULL", "ID");
            // In full mode the local list holds every row with an ID and the server list every
            // active row. In change-tracking mode both lists are limited to the changed IDs.
            SQLUserMerger<T, UserMergeWrapper> spotSqlUserMerger = new
                SQLUserMerger<T, UserMergeWrapper>(
                lUserTable,
                spotUserAll);
            spotSqlUserMerger.DoMerge();

        }
        #endregion
        #endregion

        #region public static void GetUDFLengths()
        /// <summary>
        /// For each of the six user-defined transaction fields, stores the smaller of the server
        /// TRANS and local AtrLiteTrans column sizes, so a value within that size fits both. For
        /// example, 50 on the server and 30 locally stores 30.
        /// </summary>
        public static void GetUDFLengths()
        {
            int user1FieldSize = DatabaseHelper.GetColumnSize(typeof(ValviVik.CribMaster.Data.TRANS), "User1");
            int user1FieldSizeATR = DatabaseHelper.GetColumnSize(typeof(AtrLiteTrans), "User1");
            ValviVik.ATR.Data.LocalSettings.Set(UDF1_FIELDSIZE, user1FieldSize > user1FieldSizeATR ? user1FieldSizeATR : user1FieldSize);
            int user2FieldSize = DatabaseHelper.GetColumnSize(typeof(ValviVik.CribMaster.Data.TRANS), "User2");
            int user2FieldSizeATR = DatabaseHelper.GetColumnSize(typeof(AtrLiteTrans), "User2");
            ValviVik.ATR.Data.LocalSettings.Set(UDF2_FIELDSIZE, user2FieldSize > user2FieldSizeATR ? user2FieldSizeATR : user2FieldSize);
            int user3FieldSize = DatabaseHelper.GetColumnSize(typeof(ValviVik.CribMaster.Data.TRANS), "User3");
            int user3FieldSizeATR = DatabaseHelper.GetColumnSize(typeof(AtrLiteTrans), "User3");
            ValviVik.ATR.Data.LocalSettings.Set(UDF3_FIELDSIZE, user3FieldSize > user3FieldSizeATR ? user3FieldSizeATR : user3FieldSize);
            int user4FieldSize = DatabaseHelper.GetColumnSize(typeof(ValviVik.CribMaster.Data.TRANS), "User4");
            int user4FieldSizeATR = DatabaseHelper.GetColumnSize(typeof(AtrLiteTrans), "User4");
            ValviVik.ATR.Data.LocalSettings.Set(UDF4_FIELDSIZE, user4FieldSize > user4FieldSizeATR ? user4FieldSizeATR : user4FieldSize);
            int user5FieldSize = DatabaseHelper.GetColumnSize(typeof(ValviVik.CribMaster.Data.TRANS), "User5");
            int user5FieldSizeATR = DatabaseHelper.GetColumnSize(typeof(AtrLiteTrans), "User5");
            ValviVik.ATR.Data.LocalSettings.Set(UDF5_FIELDSIZE, user5FieldSize > user5FieldSizeATR ? user5FieldSizeATR : user5FieldSize);
            int user6FieldSize = DatabaseHelper.GetColumnSize(typeof(ValviVik.CribMaster.Data.TRANS), "User6");
            int user6FieldSizeATR = DatabaseHelper.GetColumnSize(typeof(AtrLiteTrans), "User6");
            ValviVik.ATR.Data.LocalSettings.Set(UDF6_FIELDSIZE, user6FieldSize > user6FieldSizeATR ? user6FieldSizeATR : user6FieldSize);
        }
        #endregion

        #region public static void GetCameras()
        /// <summary>
        /// Stores the camera for each crib in MyCribs under the camera-crib image source. When
        /// CaptureImages is off, the dictionary is saved empty.
        /// </summary>
        public static void GetCameras()
        {
            ValviVik.ATR.Data.BinaryImage.StoredDictionary storedList = new ValviVik.ATR.Data.BinaryImage.StoredDictionary();
            List<int> localList = new List<int>();
            // Crib names are parsed as integers, so a non-numeric entry throws FormatException
            // before anything is saved.
            foreach (var entry in ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs)
                localList.Add(Int32.Parse(entry));
            WORMapperReadOnlyListBase<CAMERA> activeCameras = CAMERA.GetReadOnlyList(localList, "CRIB");
            
            if(Properties.Settings.Default.CaptureImages)
            {
                // Keyed by crib number as text, so a second camera for the same crib replaces the
                // first.
                foreach (CAMERA camera in activeCameras)
                    storedList[camera.Crib.ToString()] = camera;
            }
            storedList.Save(ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes.CameraCrib, null, ValviVik.ATR.Data.BinaryImage.CameraStructName);

        }
        #endregion

        #region public static WORMapperReadOnlyListBase<ValviVik.CribMaster.Data.STATION> FetchStations()
        /// <summary>
        /// Returns read-only stations in MyCribs that are not BinType 1, ordered by CRIBBIN, or
        /// null when MyCribs is empty. The count check keeps Remove from running on an empty
        /// builder.
        /// </summary>
        public static WORMapperReadOnlyListBase<ValviVik.CribMaster.Data.STATION> FetchStations()
        {
            StringCollection lAllCribs = Properties.Settings.Default.MyCribs;
            int lCribCount = 0;
            StringBuilder lCribs = new StringBuilder();
            foreach (string crib in lAllCribs)
            {
                lCribs.AppendFormat("{0},", crib);
                lCribCount++;
            }
            if (lCribCount == 0)
            {
                return null;
            }
            lCribs.Remove(lCribs.Length - 1, 1);
            return WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.GetReadOnlyList(
                string.Format("STATION.CRIB IN ({0}) AND {1}", lCribs, " (BinType IS NULL OR BinType <> 1) "), "CRIBBIN");
        }
        #endregion
        /// <summary>
        /// Returns null when MyCribs is null or empty. This check must come first because
        /// GetStationFilter needs at least one crib.
        /// </summary>
        public static WORMapperEditableRootList<ValviVik.CribMaster.Data.STATION> FetchStationEditableRootList()
        {
            if (ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs == null || ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs.Count == 0)
            {
                return null;
            }
            return WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.GetEditableRootList(
                GetStationFilter(), 
                "CRIBBIN");
        }

        /// <summary>
        /// Builds the same station filter as FetchStations. For example, cribs 1 and 3 give
        /// STATION.CRIB IN (1,3) AND (BinType IS NULL OR BinType &lt;&gt; 1).
        /// </summary>
        public static string GetStationFilter()
        {
            StringCollection lAllCribs = Properties.Settings.Default.MyCribs;
            StringBuilder lCribs = new StringBuilder();
            foreach (string crib in lAllCribs)
            {
                lCribs.AppendFormat("{0},", crib);
            }
            lCribs.Remove(lCribs.Length - 1, 1);
            return string.Format("STATION.CRIB IN ({0}) AND {1}", lCribs, " (BinType IS NULL OR BinType <> 1) ");
        }

        #region get stations

        #region public static void GetStations()
        /// <summary>
        /// Runs a station merge under _stationGetterLock, so overlapping calls wait for each other.
        /// </summary>
        public static void GetStations()
        {
            lock (_stationGetterLock)
            {
                SQLStationMerger sqlStationMerger = new SQLStationMerger();
                if (sqlStationMerger.Mergable)
                    sqlStationMerger.DoMerge();
            }
        }
        #endregion
        #endregion

        #region get linked files

        #region public static WORMapperReadOnlyListBase<ValviVik.CribMaster.Data.LinkedFiles> FetchLinkedFiles()
        /// <summary>
        /// Loads read-only linked files for items (TABLETYPE 0) and station bins (TABLETYPE 11) in
        /// MyCribs, ordered by ID. Unlike SQLFetchLinkedFiles, there is no serial, kit, thumbnail
        /// or change-tracking handling. The crib list is wrapped in parentheses here, as in
        /// "(1,3)".
        /// </summary>
        public static WORMapperReadOnlyListBase<ValviVik.CribMaster.Data.LinkedFiles> FetchLinkedFiles()
        {
            StringBuilder lCribsSB = new StringBuilder();
            lCribsSB.Append("(");
            foreach (string crib in ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs)
            {
                lCribsSB.AppendFormat("{0},", crib);
            }
            lCribsSB.Remove(lCribsSB.Length - 1, 1);
            lCribsSB.Append(")");
            string lCribs = lCribsSB.ToString();

            StringBuilder lSQL = new StringBuilder();
            lSQL.AppendFormat(
                "(TABLETYPE = 0 AND EXISTS(SELECT CRIBBIN FROM STATION WHERE STATION.CRIB IN {0} AND STATION.ITEM = LINKEDFILES.KEYNAME))",
                lCribs);

            lSQL.AppendFormat(" OR ");

            lSQL.AppendFormat(
                "(TABLETYPE = 11 AND EXISTS(SELECT CRIBBIN FROM STATION WHERE STATION.CRIB IN {0} AND STATION.CRIBBIN = LINKEDFILES.KEYNAME))",
                lCribs);

            return WORMapperBusinessBase<ValviVik.CribMaster.Data.LinkedFiles>.GetReadOnlyList(lSQL.ToString(), "ID");
        }
        #endregion

        #region public static void GetLinkedFiles()
        /// <summary>
        /// Runs a linked-files merge under _linkedFilesLocker.
        /// </summary>
        public static void GetLinkedFiles()
        {
            lock (_linkedFilesLocker)
            {
                SQLLinkedFilesMerger sqlLinkedFilesMerger = new SQLLinkedFilesMerger();
                if (sqlLinkedFilesMerger.Mergable)
                    sqlLinkedFilesMerger.DoMerge();
            }
        }
        #endregion

        #endregion
        #region work orders
        #region public static void GetWorkOrders()
        /// <summary>
        /// Merges work orders only when AllowWorkOrders is set, under _woLock.
        /// </summary>
        public static void GetWorkOrders()
        {
            if (ValviVik.ATR.BOL.Properties.Settings.Default.AllowWorkOrders)
            {
                lock (_woLock)
                {
                    DataDownloader.WoMerger woMerger = new WoMerger();
                    if (woMerger.Mergable)
                        woMerger.DoMerge();
                }
            }
        }
        #endregion
        #region public static IEnumerable<WO> FetchWorkOrders()
        /// <summary>
        /// An iterator that yields a single null element, so callers get a one-item sequence
        /// containing null rather than an empty one.
        /// </summary>
        public static IEnumerable<WO> FetchWorkOrders()
        {
            yield return null;
        }
        #endregion
        #endregion
    }
}
