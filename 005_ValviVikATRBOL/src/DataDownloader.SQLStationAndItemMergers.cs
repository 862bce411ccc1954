using Csla;
using Csla.WORMapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using static ValviVik.ATR.Data.Employee;
using static ValviVik.ATR.BOL.Utilities;
using STATION = ValviVik.ATR.Data.STATION;

namespace ValviVik.ATR.BOL
{
    public partial class DataDownloader
    {
        #region Local methods

        #region SQLEmployeeMerger

        /// <summary>
        /// Employee merge engine that fetches the employee data from the remote database
        /// </summary>
        internal partial class SQLEmployeeMerger : ListMergeEngine<Employee, object[]>
        {
        }

        #endregion SQLEmployeeMerger

        #region SQLStationMerger

        /// <summary>
        /// Station merge engine that fetches the station data from the remote database
        /// </summary>
        public class SQLStationMerger : ListMergeEngine<STATION, object[]>
        {
            #region Fields

            private WORMapperEditableRootList<STATION> _leftList;
            private IEnumerable<object[]> _rightList;
            private WORMapperReadOnlyListBase<AtrLiteTrans> _currentTranses;
            private IList<AtrLiteTrans> _pendingTranses;
            private Dictionary<string, decimal> _itemPrices = new Dictionary<string, decimal>();

            #endregion Fields

            #region Constructors

            /// <summary>
            /// Create an instance of a station merger
            /// </summary>
            public SQLStationMerger()
            {
                Init();
                try
                {
                    _rightList = SQLFetchStations();

                    if (IsChangeTrackingEnabled("STATION"))
                    {
                        // With change tracking, the remote rows carry the changed key in an extra
                        // column at index fStation.Count. Only those bins are loaded locally. Rows
                        // whose first column is null are deletions and are dropped from the remote
                        // list, so the merge deletes the matching local bin as unmatched.
                        _leftList = WORMapperEditableRootList<STATION>.Get(from q in _rightList select q[fStation.Count] as string, "CRIBBIN");
                        _rightList = from q in _rightList where q[0] != null select q;
                    }
                    else
                    {
                        _leftList = WORMapperBusinessBase<STATION>.GetEditableRootList("", "CRIBBIN");
                    }
                    GetItemPrices();
                }
                catch (Exception ex)
                {
                    _rightList = null;
                    ATRLiteManager.SetDisconnected(ex);
                }
                // Transactions are loaded only when there is remote data to merge. Otherwise
                // MatchInfo never runs, and the fields stay null, which MatchInfo tolerates.
                if (_rightList != null && _rightList.Count() > 0)
                {
                    // Only transactions not yet committed are read, because committed ones are
                    // already reflected in the remote quantity.
                    _currentTranses = WORMapperBusinessBase<AtrLiteTrans>.GetReadOnlyList(@"UPDATESTATUS <> {0}", "CRIBBIN", (byte)StatusCodes.Committed);
                    _pendingTranses = ATRLiteManager.Global.GetPendingTransactionsInProgress();
                }
            }

            private void GetItemPrices()
            {
                var cribs = Settings.Default.MyCribs.Cast<string>().ToArray();
                var crib = string.Join(",", cribs.Select((c, i) => "{" + i + "}").ToArray());
                // Only items from the configured cribs that have a price and at least one bin
                // without an override issue price are loaded. The override, where present, takes
                // precedence in MatchInfo.
                foreach (var inv in WORMapperBusinessBase<INVENTRY>.GetReadOnlyList(string.Format("PRICE IS NOT NULL AND EXISTS(SELECT * FROM STATION WHERE crib IN ({0}) AND ITEM = ITEMNUMBER AND OVERRIDEISSUEPRICE IS NULL)", crib), "ITEMNUMBER", cribs))
                {
                    // Add throws if an item number comes back twice, so the query is expected to
                    // return unique item numbers.
                    _itemPrices.Add(inv.ItemNumber, inv.Price ?? 0.0M);
                }
            }

            /// <summary>
            /// Create an instance of a station merger for the given bins
            /// </summary>
            /// <param name="cribBins">The bins to download</param>
            public SQLStationMerger(List<string> cribBins)
            {
                Init();
                // Single quotes are doubled so bin names are valid inside the SQL literal list.
                var sqlFilter = string.Format("CRIBBIN IN ({0})", "'" + string.Join("','", cribBins.Select(c => c?.Replace("'", "''")).ToArray()) + "'");
                _leftList = WORMapperBusinessBase<STATION>.GetEditableRootList(sqlFilter, "CRIBBIN");
                try
                {
                    _rightList = SQLFetchStations(cribBins);
                }
                catch (Exception ex)
                {
                    _rightList = null;
                    ATRLiteManager.SetDisconnected(ex);
                }
                // The quantity filter is limited to the requested bins. These lookups run outside
                // the try, so a local read failure here is not turned into a disconnect.
                _currentTranses = WORMapperBusinessBase<AtrLiteTrans>.GetReadOnlyList(sqlFilter + " AND UPDATESTATUS <> {0}", "CRIBBIN", (byte)StatusCodes.Committed);
                _pendingTranses = ATRLiteManager.Global.GetPendingTransactionsInProgress();

                GetItemPrices();
            }

            /// <summary>
            /// When an alternate bin description column is configured and exists on STATION, it is
            /// added to the field map. SQLFetchStations then selects it, and MatchInfo reads it at
            /// the added index.
            /// </summary>
            private void Init()
            {
                var altBinDesc = Settings.Default.AltBinDesc;
                if (!string.IsNullOrEmpty(altBinDesc))
                {
                    altBinDesc = altBinDesc.ToUpper();
                    if (!fStation.ContainsKey(altBinDesc))
                    {
                        var val = Csla.WORMapper.DatabaseHelper.ResolveProperty("STATION", altBinDesc);
                        // Registers the column only when the database can resolve it, so an
                        // unknown setting never adds an invalid column to the select.
                        if (!string.IsNullOrEmpty(val))
                            fStation.Add(altBinDesc, fStation.Count);
                    }
                }
            }

            #endregion Constructors

            #region Properties

            /// <summary>
            /// If true the source data was properly read from the remote database
            /// </summary>
            public bool Mergable
            {
                get
                {
                    return _rightList != null;
                }
            }

            #endregion Properties

            #region Overrides

            /// <summary>
            /// Compares the local with the remote list to see if they match or not
            /// </summary>
            /// <param name="leftItem">The local list item</param>
            /// <param name="rightItem">The remote list item</param>
            /// <returns>-1 if the item is in the local but not the remote list, 0 if it's in the both lists, and 1 if it's in the remote list but not the local list</returns>
            protected override int Compare(STATION leftItem, object[] rightItem)
            {
                // The comparison ignores case, while both sorted lists use the default comparer.
                // The merge walk depends on both lists being ordered in a way that agrees with
                // this comparison.
                return string.Compare(leftItem.CribBin, GetString(rightItem[0]), true);
            }

            /// <summary>
            /// Returns the sorted list of local data items
            /// </summary>
            /// <returns></returns>
            protected override IEnumerable<STATION> GetLeftList()
            {
                return from q in _leftList
                       orderby q.CribBin
                       select q;
            }

            /// <summary>
            /// Returns the sorted remote list of data items
            /// </summary>
            /// <returns></returns>
            protected override IEnumerable<object[]> GetRightList()
            {
                return from q in _rightList
                       orderby GetString(q[0]) //Item number
                       select q;
            }

            /// <summary>
            /// Called when the local item was found in the remote list, so it updates the local item with the data from the remote
            /// </summary>
            /// <param name="leftItem"></param>
            /// <param name="rightItem"></param>
            /// <returns></returns>
            protected override AdvanceFlag MatchedItem(STATION leftItem, object[] rightItem)
            {
                MatchInfo(rightItem, leftItem);
                PerformanceManager.TaskUpdate++;
                return AdvanceFlag.BothLists;
            }

            /// <summary>
            /// Picks which unit weight to keep when both exist. The local value a is kept only when
            /// it is longer as text and starts with the whole of b, so it is the same number with
            /// more digits. Example: a = 1.2500 and b = 1.25 keeps 1.2500, while a = 1.30 and b =
            /// 1.2 takes 1.2. If either side is null, b is returned, so a null from the remote
            /// clears the local value.
            /// </summary>
            private decimal? GetBetterUnitWeight(decimal? a, decimal? b)
            {
                if (a == null || b == null)
                {
                    return b;
                }

                //if a has more info, keep a. Otherwise keep the new b.
                var sa = a.ToString();
                var sb = b.ToString();
                if (sa.Length == sb.Length)
                {
                    return b;
                }

                if (sb.Length > sa.Length)
                {
                    return b;
                }

                for (var i = 0; i < sb.Length; i++)
                {
                    if (sa[i] != sb[i])
                    {
                        return b;
                    }
                }

                return a;
            }

            /// <summary>
            /// Called when the local item is not found in the remote list, so it deletes the local item since it's probably been deleted or was moved to a crib we don't have visibility to
            /// </summary>
            /// <param name="leftItem"></param>
            /// <returns></returns>
            protected override AdvanceFlag UnmatchedLeftItem(STATION leftItem)
            {
                // Only marks the bin deleted. The actual removal happens when DoMerge saves the
                // list.
                leftItem.Delete();
                PerformanceManager.TaskDelete++;
                return base.UnmatchedLeftItem(leftItem);
            }

            /// <summary>
            /// Called when the remote item is not found in the local list, so it creates a new local item with the information from the remote item
            /// </summary>
            /// <param name="rightItem"></param>
            /// <returns></returns>
            protected override AdvanceFlag UnmatchedRightItem(object[] rightItem)
            {
                var newItem = WORMapperBusinessBase<STATION>.Create();

                // The key is set before MatchInfo because the transaction netting looks up bins by
                // CribBin.
                newItem.CribBin = GetString(rightItem[fStation["CribBin"]]);
                MatchInfo(rightItem, newItem);
                try
                {
                    // A failed save is logged and counted, but the merge still goes on and still
                    // counts the row as added.
                    newItem.Save();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Error(string.Format("Unable to save station {0} locally", newItem.CribBin), ex);
                    PerformanceManager.TaskError++;
                }
                PerformanceManager.TaskAdd++;
                return base.UnmatchedRightItem(rightItem);
            }

            private void MatchInfo(object[] rightItem, STATION leftItem)
            {
                leftItem.BinCapacity = GetValueOrNull<int>(rightItem[fStation["BinCapacity"]]);

                var qty = 0;

                // A transaction whose type is not the enum default counts as stock taken out and
                // is negated. A missing quantity counts as 1. Bins are matched by exact,
                // case-sensitive text.
                if (_currentTranses != null && _currentTranses.Count > 0 && _currentTranses.Any(tr => !string.IsNullOrEmpty(tr.CribBin) && tr.CribBin.Equals(leftItem.CribBin)))
                    qty += _currentTranses.Where(o => !string.IsNullOrEmpty(o.CribBin) && o.CribBin.Equals(leftItem.CribBin)).Sum(t => t.TransType != default(RFIDTransType) ? -(t.Quantity ?? 1) : (t.Quantity ?? 1));

                // Transactions still being built at this terminal are subtracted the same way, on
                // top of the uncommitted ones stored locally.
                if (_pendingTranses != null && _pendingTranses.Count > 0 && _pendingTranses.Any(tr => !string.IsNullOrEmpty(tr.CribBin) && tr.CribBin.Equals(leftItem.CribBin)))
                    qty += _pendingTranses.Where(o => !string.IsNullOrEmpty(o.CribBin) && o.CribBin.Equals(leftItem.CribBin)).Sum(t => t.TransType != default(RFIDTransType) ? -(t.Quantity ?? 1) : (t.Quantity ?? 1));

                // Local transactions not yet committed to the central database are netted against
                // the remote bin quantity so stock used at this terminal is not counted twice. If
                // they add up to more than the remote count, the bin goes to zero instead of
                // negative. Example: remote 10, pending issues of 3 and 2 give 5; remote 4 and the
                // same issues give 0.
                if (qty > GetValue<int>(rightItem[fStation["BinQuantity"]]))
                    leftItem.BinQuantity = 0;
                else
                    leftItem.BinQuantity = GetValue<int>(rightItem[fStation["BinQuantity"]]) - qty;

                leftItem.BinType = GetValueOrNull<byte>(rightItem[fStation["BinType"]]);
                // Comments are rewritten unless both sides are empty, so an empty remote value
                // still clears a local comment.
                if (!(string.IsNullOrEmpty(leftItem.Comments) && string.IsNullOrEmpty(GetString(rightItem[fStation["Comments"]]))))
                    leftItem.SetTrimmedComments(GetString(rightItem[fStation["Comments"]]));
                leftItem.Consignment = GetValueOrNull<int>(rightItem[fStation["Consignment"]]);
                leftItem.Item = GetString(rightItem[fStation["Item"]]);
                leftItem.OverrideDefaultQty = GetValueOrNull<int>(rightItem[fStation["OverrideDefaultQty"]]);
                leftItem.PrimaryCribBin = GetString(rightItem[fStation["PrimaryCribBin"]]);
                leftItem.StopIssue = GetValueOrNull<bool>(rightItem[fStation["StopIssue"]]);
                leftItem.StorageSpace = GetValueOrNull<short>(rightItem[fStation["StorageSpace"]]);

                // Only set Date last receipt once. Afterwards don't allow it to be overwritten
                if (leftItem.DateLastReceipt == null)
                    leftItem.DateLastReceipt = GetValueOrNull<DateTime>(rightItem[fStation["DateLastReceipt"]]);

                // The weight is only touched when one side has a value, which avoids needless
                // writes on bins that never had a weight.
                if (leftItem.UnitWeight != null
                    || GetString(rightItem[fStation["UnitWeight"]]) != null
                ) //only if one of these is populated do we need to update
                {
                    ATRLiteManager.Logger.DebugFormat("Writing unit weight {0} to local cribbin {1}", GetValueOrNull<decimal>(rightItem[fStation["UnitWeight"]]), leftItem.CribBin);
                    leftItem.UnitWeight = GetBetterUnitWeight(leftItem.UnitWeight, GetValueOrNull<decimal>(rightItem[fStation["UnitWeight"]]));
                }

                leftItem.StationLotNo = GetValueOrNull<int>(rightItem[fStation["StationLotNo"]]);
                leftItem.Crib = GetValue<int>(rightItem[fStation["Crib"]]);
                // The override order point wins, and the plain order point is used only when there
                // is no override.
                leftItem.EffectiveOrderPoint = GetValueOrNull<int>(rightItem[fStation["OverrideOrderPoint"]]);
                if (leftItem.EffectiveOrderPoint == null)
                {
                    leftItem.EffectiveOrderPoint = GetValueOrNull<int>(rightItem[fStation["OrderPoint"]]);
                }

                // The issue price uses the bin override first, then the item price. It becomes
                // null if neither is available.
                decimal? issuePrice = GetValueOrNull<decimal>(rightItem[fStation["OverrideIssuePrice"]]);
                if (issuePrice == null && !string.IsNullOrEmpty(leftItem.Item) && _itemPrices.ContainsKey(leftItem.Item))
                {
                    issuePrice = _itemPrices[leftItem.Item];
                }
                leftItem.IssuePrice = issuePrice;

                // An unset AltBinDesc setting is skipped here, as it is in Init.
                var altBinDesc = Settings.Default.AltBinDesc?.ToUpper();
                if (!string.IsNullOrEmpty(altBinDesc) && fStation.ContainsKey(altBinDesc))
                    leftItem.AltBinDescription = GetString(rightItem[fStation[altBinDesc]]);

                // Data for delayed issues
                leftItem.DelayedIssueInterval = GetValueOrNull<int>(rightItem[fStation["DelayedIssueInterval"]]);
            }

            /// <summary>
            /// Save all the local items back into the local database
            /// </summary>
            public override void DoMerge()
            {
                // The base walk runs first so updates and deletions are applied to _leftList
                // before each item is saved on its own. One failing bin does not stop the rest.
                base.DoMerge();
                for (int i = 0; i < _leftList.Count; i++)
                {
                    try
                    {
                        var item1 = _leftList.SaveItem(i);
                        // SaveItem can return null. The list entry is used then, only for the log
                        // message.
                        if (item1 == null)
                            item1 = _leftList[i];
                        ATRLiteManager.Logger.DebugFormat("Just saved station {0}", item1.CribBin);
                    }
                    catch (Exception ex)
                    {
                        ATRLiteManager.Logger.ErrorFormat(string.Format("This station couldn't be saved: {0}\r\n{1}\r\n{2}", _leftList[i], ex.Message, ex.StackTrace), ex);
                        PerformanceManager.TaskError++;
                    }
                }
                // TaskCount counts local items after the merge, including ones that failed to
                // save.
                PerformanceManager.TaskCount = _leftList.Count;
            }

            #endregion Overrides
        }
        #endregion SQLStationMerger

        #region Items

        /// <summary>
        /// Item merge engine that fetches the item data from the remote database
        /// </summary>
        internal partial class SQLItemMerger : ListMergeEngine<Inventry, object[]>
        {
            private WORMapperEditableRootList<Inventry> _leftList;
            private IEnumerable<object[]> _rightList;
            private IList<ITEMCLASS> _itemClasses;

            /// <summary>
            /// Download all inventry items accessed by this resource station manager
            /// </summary>
            /// <returns>An sequence of data</returns>
            public IEnumerable<object[]> SQLFetchItems()
            {
                var lstFields = from q in fItem
                                orderby q.Value
                                select q.Key;
                string sFieldList = string.Join(",", lstFields.ToArray());

                var strb = new SQLFilterBuilder();
                if (IsChangeTrackingEnabled("INVENTRY"))
                {
                    strb.Append(string.Format("SELECT INVENTRY.{0},CT.ITEMNUMBER FROM INVENTRY ", sFieldList));
                    strb.Append($" RIGHT JOIN CHANGETABLE(CHANGES [dbo].INVENTRY, {Settings.Default.ChangeTrackingVersion}) as CT ON INVENTRY.ITEMNUMBER=CT.ITEMNUMBER");
                    strb.Append(" WHERE (SYS_CHANGE_COLUMNS IS NULL");
                    strb.Append(" AND (INVENTRY.INACTIVEITEM = 0 or INVENTRY.INACTIVEITEM IS NULL)");
                    // Beyond the inactive-item filter, a row is also fetched if any mapped column
                    // changed, so column updates on tracked items are not missed.
                    foreach (var field in fItem.Keys)
                    {
                        strb.AppendFormat(" OR CHANGE_TRACKING_IS_COLUMN_IN_MASK(COLUMNPROPERTY(OBJECT_ID({0}), {1}, 'ColumnId'), SYS_CHANGE_COLUMNS)=1", "INVENTRY", field);
                    }
                    strb.AppendFormat(") AND ");
                }
                else
                {
                    strb.AppendFormat(string.Format("SELECT {0} FROM INVENTRY WHERE ", sFieldList));
                    strb.Append("(INVENTRY.INACTIVEITEM = 0 or INVENTRY.INACTIVEITEM IS NULL) AND ");
                }

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < Settings.Default.MyCribs.Count; i++)
                {
                    sb.Append("{" + i + "},");
                }
                // The crib values are passed as numbered parameters {0},{1}... Removing the
                // trailing comma fails if MyCribs is empty.
                strb.AppendFormat(" EXISTS(SELECT ITEM FROM STATION WHERE (STATION.CRIB IN (" + sb.Remove(sb.Length - 1, 1) + ") AND STATION.ITEM = INVENTRY.ITEMNUMBER)) ", Settings.Default.MyCribs.Cast<string>().ToArray());
                strb.AppendFormat(" ORDER BY INVENTRY.ITEMNUMBER");

                return (List<object[]>)SQLDataListParams.Execute(strb);
            }

            /// <summary>
            /// Download a given set of inventry items from the remote database
            /// </summary>
            /// <param name="ItemNumbers">The list of item numbers to fetch</param>
            /// <returns>A sequence of data</returns>
            public IEnumerable<object[]> SQLFetchItems(List<string> ItemNumbers)
            {
                var lstFields = from q in fItem
                                orderby q.Value
                                select q.Key;
                string sFieldList = string.Join(",", lstFields.ToArray());

                var strb = new SQLFilterBuilder();
                strb.AppendFormat(string.Format("SELECT {0} FROM INVENTRY ", sFieldList));
                strb.Append(" WHERE ");
                StringBuilder sb = new StringBuilder();
                int i;
                for (i = 0; i < ItemNumbers.Count; i++)
                {
                    sb.Append("{" + i + "},");
                }
                // Each item number is a numbered parameter. An empty list makes sb empty, and
                // Remove then throws.
                strb.AppendFormat(" ITEMNUMBER IN (" + sb.Remove(sb.Length - 1, 1) + ") ", ItemNumbers.ToArray());
                strb.AppendFormat(" ORDER BY ITEMNUMBER");

                return (List<object[]>)SQLDataListParams.Execute(strb);
            }

            private string _altDescField = string.Empty;
            private Dictionary<int, string> _altLangs = new Dictionary<int, string>();

            /// <summary>
            /// Create an instance of an item merger to synchroinze the given list of items from the remote system into the local database
            /// </summary>
            /// <param name="ItemNumbers">The list of items to download from the remote database</param>
            public SQLItemMerger(List<string> ItemNumbers)
            {
                InitMerger();
                // Don't try to fetch them over if bad connection
                try
                {
                    _rightList = SQLFetchItems(ItemNumbers);
                    var sqlFilter = string.Format("ITEMNUMBER IN ({0})", "'" + string.Join("','", ItemNumbers.Select(n => n?.Replace("'", "''")).ToArray()) + "'");
                    _leftList = WORMapperBusinessBase<Inventry>.GetEditableRootList(sqlFilter, "ITEMNUMBER");
                }
                catch (Exception ex)
                {
                    _rightList = null;
                    ATRLiteManager.SetDisconnected(ex);
                }
            }

            /// <summary>
            /// Create an instance of an item merger to synchronzie the item data on the remote system into the local database
            /// </summary>
            public SQLItemMerger()
            {
                InitMerger();
                // Don't try to fetch them over if bad connection
                try
                {
                    _rightList = SQLFetchItems();
                    if (IsChangeTrackingEnabled("INVENTRY"))
                    {
                        // Same change-tracking pattern as for stations. The key from CT sits at
                        // index fItem.Count, just after the selected fields, and rows with a null
                        // first column are deleted items that must be removed locally.
                        _leftList = WORMapperEditableRootList<Inventry>.Get(from q in _rightList select q[fItem.Count] as string, "ITEMNUMBER");
                        _rightList = from q in _rightList where q[0] != null select q;
                    }
                    else
                    {
                        _leftList = WORMapperBusinessBase<Inventry>.GetEditableRootList("", "ItemNumber");
                    }
                }
                catch (Exception ex)
                {
                    _rightList = null;
                    ATRLiteManager.SetDisconnected(ex);
                }
            }

            private void InitMerger()
            {
                // Go query the item class by those assigned to those item numbers
                var settings = Settings.Default;

                // First check if the language names should go in separate fields.
                AddLanguageToFieldList(settings.AltDescField, 0);
                AddLanguageToFieldList(settings.AltLang1, 1);
                AddLanguageToFieldList(settings.AltLang2, 2);
                AddLanguageToFieldList(settings.AltLang3, 3);
                AddLanguageToFieldList(settings.AltLang4, 4);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < Settings.Default.MyCribs.Count; i++)
                {
                    sb.Append("{" + i + "},");
                }
                // Item classes are limited to those used by items stocked in the configured cribs.
                _itemClasses = WORMapperBusinessBase<ITEMCLASS>.GetList("exists(select * from inventry where exists(select * from station where station.crib in (" + sb.Remove(sb.Length - 1, 1) + ") and station.item = inventry.itemnumber) and inventry.itemclass = itemclass.itemclass)", "ITEMCLASS.ITEMCLASS", Settings.Default.MyCribs.Cast<string>().ToArray());
            }

            /// <summary>
            /// Index 0 is the alternate description field, and 1 to 4 are UDF fields for alternate
            /// languages. A name that is neither mapped nor resolvable on INVENTRY is ignored.
            /// </summary>
            private void AddLanguageToFieldList(string value, int i)
            {
                if (i != 0)
                {
                    value = ValviVik.ATR.BOL.Properties.Settings.AltLangUDFFieldName(value);
                }

                if (!fItem.ContainsKey(value) && string.IsNullOrEmpty(Csla.WORMapper.DatabaseHelper.ResolveProperty("INVENTRY", value)))
                {
                    value = string.Empty;
                }

                if (!string.IsNullOrEmpty(value))
                {
                    if (i == 0)
                        _altDescField = value;
                    else
                        _altLangs[i] = value;

                    // New columns go at the end of the field map, so their index equals their
                    // position in the select list.
                    if (!fItem.ContainsKey(value))
                        fItem.Add(value, fItem.Count);
                }
            }

            /// <summary>
            /// If true the source data was properly read from the remote database
            /// </summary>
            public bool Mergable
            {
                get
                {
                    return _rightList != null;
                }
            }

            /// <summary>
            /// Compares the local with the remote list to see if they match or not
            /// </summary>
            /// <param name="leftItem">The local list item</param>
            /// <param name="rightItem">The remote list item</param>
            /// <returns>-1 if the item is in the local but not the remote list, 0 if it's in the both lists, and 1 if it's in the remote list but not the local list</returns>
            protected override int Compare(Inventry leftItem, object[] rightItem)
            {
                // This comparison is case-sensitive, unlike the station merger. It has to agree
                // with the ordering used in GetLeftList and GetRightList, or matches are missed.
                return string.Compare(leftItem.ItemNumber, GetString(rightItem[fItem["ItemNumber"]]));
            }

            /// <summary>
            /// Returns the sorted list of local data items
            /// </summary>
            /// <returns></returns>
            protected override IEnumerable<Inventry> GetLeftList()
            {
                return from i in _leftList
                       orderby i.ItemNumber
                       select i;
            }

            /// <summary>
            /// Returns the sorted remote list of data items
            /// </summary>
            /// <returns></returns>
            protected override IEnumerable<object[]> GetRightList()
            {
                return from i in _rightList
                       orderby GetString(i[0])
                       select i;
            }

            /// <summary>
            /// Called when the local item was found in the remote list, so it updates the local item with the data from the remote
            /// </summary>
            /// <param name="leftItem"></param>
            /// <param name="rightItem"></param>
            /// <returns></returns>
            protected override AdvanceFlag MatchedItem(Inventry leftItem, object[] rightItem)
            {
                MatchInfo(rightItem, leftItem);
                PerformanceManager.TaskUpdate++;
                return AdvanceFlag.BothLists;
            }
        }
        #endregion

        #endregion
    }
}
