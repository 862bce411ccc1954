/*
 * Reconciles local records of transaction reasons, employees, inventory items, users, stations and
 * linked files with data fetched from the server. Each merger subclasses ListMergeEngine, supplies
 * a left (local, editable) list and a right (server) list plus a Compare on the shared key, and
 * reacts to matched, left-only and right-only entries. Right-only entries are usually created and
 * saved at once. Left-only entries are marked deleted, matched ones are updated in place, and
 * DoMerge then saves the left list item by item. Adds, updates, deletes, errors and totals are
 * tallied on PerformanceManager as the merge runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using Csla.Validation;
using Csla;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using static ValviVik.ATR.BOL.Utilities;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Util;
using CommonResources;
using Csla.WORMapper;
using TransReason = ValviVik.ATR.Data.TransReason;
using EmployeeCrib = ValviVik.CribMaster.Data.EmployeeCrib;
using CustomField = ValviVik.CribMaster.Data.CustomField;


namespace ValviVik.ATR.BOL
{
    public partial class DataDownloader
    {
              
        #region Merge Engine Subclasses
        /// <summary>
        /// Merges transaction reasons
        /// </summary>
        internal partial class SQLTransReasonMerger : ListMergeEngine<TransReason, object[]>
        {
            /// <summary>
            /// Handles a server row that has no local counterpart by creating a local TransReason
            /// from the raw column array and saving it immediately.
            /// </summary>
            protected override AdvanceFlag UnmatchedRightItem(object[] rightItem)
            {
                try
                {
                    TransReason newItem = WORMapperBusinessBase<TransReason>.Create();
                    // fTransReason maps a column name to its position in the object[] row, so each
                    // field is read by name rather than by a fixed index.
                    newItem.TransReasonCode = GetString(rightItem[fTransReason["TransReasonCode"]]);
                    newItem.TransReasonDescription = GetString(rightItem[fTransReason["TransReasonDescription"]]);
                    newItem.Save();
                    // Counted as an add only when Save did not throw; a failure goes to the catch
                    // and is counted as an error instead.
                    PerformanceManager.TaskAdd++;
                }

                catch (Exception ex)
                {
                    // Save or conversion failures are logged at Info level and swallowed, so one
                    // bad row does not stop the rest of the merge.
                    ATRLiteManager.Logger.Info("TransReasonMerger-{0}", ex);
                    PerformanceManager.TaskError++;
                }

                return base.UnmatchedRightItem(rightItem);
            }
        }

        /// <summary>
        /// Performs the merge of employees
        /// </summary>
        internal class EmployeeMerger : ListMergeEngine<Employee, EMPLOYEE>
        {
            /// <summary>
            /// Running count of employees processed; a progress message is raised every 100, and
            /// DoMerge resets it before its save pass.
            /// </summary>
            private int _merging;
            private WORMapperEditableRootList<Employee> _leftList;
            private IEnumerable<EMPLOYEE> _rightList;
            /// <summary>
            /// Only declared here; the constructor never assigns it.
            /// </summary>
            private List<SecurityOptionsFetcher.SecurityOptions> _empSecurityList;
            private IList<EmployeeCrib> _empCribList;
            /// <summary>
            /// Stays null unless both the CribSecurity and ATRTransSecurity settings are on.
            /// </summary>
            private List<SecurityOptionsFetcher.SecurityOptions> _empIssueList;
            private bool _cribSecurity;


            //Constructor routine to initialize
            public EmployeeMerger(string Id)
            {
                _cribSecurity = ATR.BOL.Properties.Settings.Default.CribSecurity;
                // Loads the EmployeeCrib rows whose ID equals the requested Id.
                _empCribList = WORMapperBusinessBase<EmployeeCrib>.GetReadOnlyList("ID = {0}", string.Empty, Id);

                //if enabled get the Issue record in the atr employeesecurity
                if (ATR.BOL.Properties.Settings.Default.CribSecurity && ATR.BOL.Properties.Settings.Default.ATRTransSecurity)
                {
                    _empIssueList = SecurityOptionsFetcher.FetchEmpSecurityList("Transaction", "Issue Items");
                }

                // The local candidates are any employees whose Id, badge number or local ID equals
                // the given value, so a badge scan also finds the right record.
                _leftList = WORMapperBusinessBase<Employee>.GetEditableRootList("Id = {0} OR BADGENUMBER = {0} OR EMPLOYEELOCALID = {0}", "Id", Id);
                // If this yields null, Mergable reports false.
                _rightList = FetchEmployees(Id);
            }

            public bool Mergable
            {
                // True only when the server list was obtained; callers check this before running
                // DoMerge.
                get { return _rightList != null; }
            }

            protected override int Compare(Employee leftItem, EMPLOYEE rightItem)
            {
                // Culture-sensitive string comparison, the same default ordering used by the
                // OrderBy calls below, so the comparison and the list order stay in step.
                return leftItem.Id.CompareTo(rightItem.Id);
            }

            protected override IEnumerable<Employee> GetLeftList()
            {
                // Both sides are ordered by Id, the key Compare uses, so the engine sees them in
                // matching order.
                return _leftList.OrderBy(e => e.Id);
            }

            protected override IEnumerable<EMPLOYEE> GetRightList()
            {
                return _rightList.OrderBy(e => e.Id);
            }

            protected override AdvanceFlag MatchedItem(Employee leftItem, EMPLOYEE rightItem)
            {
                // Copies the server employee's fields onto the local object; the change is
                // persisted later in DoMerge, which saves dirty items.
                Employee.MatchInfo(rightItem, leftItem);

                PerformanceManager.TaskUpdate++;

                _merging++;
                // Example: the 100th, 200th and 300th processed employee each raise a progress
                // message; the 150th does not.
                if (_merging % 100 == 0)
                {
                    ATRLiteManager.Global.OnActionMessage(string.Format(ATRMessage.Merging_Employees_0_, _merging));
                }
                return AdvanceFlag.AdvanceBoth;
            }

            protected override AdvanceFlag UnmatchedLeftItem(Employee leftItem)
            {
                ((Csla.Core.BusinessBase)leftItem).Delete();
                _merging++;
                if (_merging % 100 == 0)
                {
                    ATRLiteManager.Global.OnActionMessage(string.Format(ATRMessage.Merging_Employees_0_, _merging));
                }

                PerformanceManager.TaskDelete++;

                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(EMPLOYEE rightItem)
            {
                // A server employee with no local match is created locally and filled through
                // MatchedItem, so new and existing records receive the same field mapping.
                var empdata = Employee.Create(rightItem);

                MatchedItem((Employee)empdata, rightItem);
                try
                {
                    // MatchedItem just counted an update; this undoes it so a new employee is
                    // tallied as one add, not an update plus an add. Example: TaskUpdate 5 becomes
                    // 6 in MatchedItem and returns to 5 here.
                    PerformanceManager.TaskUpdate--;
                    ((Employee)empdata).Save();
                    PerformanceManager.TaskAdd++;
                }

                catch (Exception ex)
                {
                    // A failed save is logged and counted as an error; the merge continues with
                    // the next employee.
                    ATRLiteManager.Logger.Error(string.Format("Unable to save employee {0} locally", empdata.Id), ex);
                    PerformanceManager.TaskError++;
                }

                return base.UnmatchedRightItem(rightItem);
            }

            //Key routine of this class.  High level engine
            public override void DoMerge()
            {
                // Runs the sorted walk first, which marks deletions and applies updates, then
                // saves the results below.
                base.DoMerge();
                _merging = 0;
                for (int i = 0; i < _leftList.Count; i++)
                {
                    _merging++;
                    if (_merging % 100 == 0)
                    {
                        ATRLiteManager.Global.OnActionMessage(string.Format(ATRMessage.Merging_Employees_0_, _merging));
                    }
                    // Only changed employees are saved, so unchanged records cause no write.
                    if (_leftList[i].IsDirty)
                    {
                        _leftList.SaveItem(i);
                    }
                }
                // TaskCount records the size of the left list after the merge.
                PerformanceManager.TaskCount = _leftList.Count;
                // Refreshes the default employee after the local table has been rewritten.
                ATRLiteManager.RefreshDefaultEmployee();
            }
        }

        /// <summary>
        /// Performs the merge of items
        /// </summary>
        internal class ItemMerger : ListMergeEngine<Inventry, INVENTRY>
        {
            /// <summary>
            /// Name of the custom field holding the alternate description; it is emptied if reading
            /// it ever throws, which disables further attempts.
            /// </summary>
            private string _altDescField = string.Empty;
            /// <summary>
            /// Keys 1 to 4 correspond to the AltLang1 to AltLang4 settings; a key exists only when
            /// that setting is non-empty.
            /// </summary>
            private Dictionary<int, string> _altLangs = new Dictionary<int, string>();
            private WORMapperEditableRootList<Inventry> _leftList;
            private IEnumerable<INVENTRY> _rightList;

            //Constructor routine to initialize
            public ItemMerger()
            {
                // Loads every local item, ordered by ItemNumber.
                _leftList = WORMapperBusinessBase<Inventry>.GetEditableRootList(string.Empty, "ItemNumber");

                try
                {
                    _rightList = FetchItems();

                }
                catch (Exception ex)
                {
                    // A fetch failure marks the manager disconnected and leaves Mergable false
                    // instead of throwing out of the constructor.
                    _rightList = null;
                    ATRLiteManager.SetDisconnected(ex);
                }

                // Determine where to look for the alt description field
                ATR.BOL.Properties.Settings settings = ATR.BOL.Properties.Settings.Default;
                _altDescField = settings.AltDescField;
                // Example: with AltLang1 and AltLang3 set and the others empty, _altLangs holds
                // only keys 1 and 3.
                if (String.IsNullOrEmpty(settings.AltLang1) == false)
                    _altLangs[1] = ATR.BOL.Properties.Settings.AltLangUDFFieldName(settings.AltLang1);
                if (String.IsNullOrEmpty(settings.AltLang2) == false)
                    _altLangs[2] = ATR.BOL.Properties.Settings.AltLangUDFFieldName(settings.AltLang2);
                if (String.IsNullOrEmpty(settings.AltLang3) == false)
                    _altLangs[3] = ATR.BOL.Properties.Settings.AltLangUDFFieldName(settings.AltLang3);
                if (String.IsNullOrEmpty(settings.AltLang4) == false)
                    _altLangs[4] = ATR.BOL.Properties.Settings.AltLangUDFFieldName(settings.AltLang4);
            }

            public bool Mergable
            {
                get { return _rightList != null; }
            }

            protected override int Compare(Inventry leftItem, INVENTRY rightItem)
            {
                // Culture-sensitive comparison on ItemNumber, consistent with the default ordering
                // used by OrderBy in both list getters.
                return string.Compare(leftItem.ItemNumber, rightItem.ItemNumber);
            }

            protected override IEnumerable<Inventry> GetLeftList()
            {
                return _leftList.OrderBy(i => i.ItemNumber);
            }

            protected override IEnumerable<INVENTRY> GetRightList()
            {
                return _rightList.OrderBy(i => i.ItemNumber);
            }

            protected override AdvanceFlag MatchedItem(Inventry leftItem, INVENTRY rightItem)
            {
                // Comment and description texts are passed through the SetTrimmed setters rather
                // than assigned directly.
                leftItem.SetTrimmedComment(rightItem.Comments);
                leftItem.DefaultQty = rightItem.DefaultQty;
                leftItem.SetTrimmedDescription1(rightItem.Description1);
                leftItem.SetTrimmedDescription2(rightItem.Description2);
                leftItem.ItemFODControl = rightItem.ItemFODControl;
                // The server ItemType is narrowed to a byte.
                leftItem.ItemType = (byte)rightItem.ItemType;
                // A null Serialized flag on the server becomes 0 locally.
                leftItem.Serialized = (byte)rightItem.Serialized.GetValueOrDefault();
                leftItem.AccessCode = rightItem.AccessCode;
                leftItem.AccessCodeEx = rightItem.AccessCodeEx;
                leftItem.ItemClass = rightItem.ItemClass;
                leftItem.ReworkedItemNumber = rightItem.ReworkedItemNumber;
                leftItem.TrackLotNumber = rightItem.TrackLotNumber;

                // Alternate description is filled from the configured custom field when one is
                // set; otherwise it is cleared to null.
                if (!string.IsNullOrEmpty(_altDescField))
                {
                    CustomField altDesc = null;
                    string altDescVal = string.Empty;
                    try
                    {
                        // Reads the configured custom field's value for this server item.
                        altDesc = new CustomField(_altDescField, rightItem);
                        if (altDesc != null)
                            altDescVal = altDesc.Value;
                    }
                    catch
                    {
                        // Possibly a bad custom field definition, so empty the setting
                        _altDescField = string.Empty;
                    }
                    leftItem.SetTrimmedAltDescription(altDescVal);
                }
                else
                {
                    leftItem.AltDescription = null;
                }

                // All four language slots are processed on every item, whether or not a key for
                // that slot exists in _altLangs.
                Inventry.SetAltLangField(leftItem, rightItem, 1, _altLangs);
                Inventry.SetAltLangField(leftItem, rightItem, 2, _altLangs);
                Inventry.SetAltLangField(leftItem, rightItem, 3, _altLangs);
                Inventry.SetAltLangField(leftItem, rightItem, 4, _altLangs);

                PerformanceManager.TaskUpdate++;

                return AdvanceFlag.AdvanceBoth;
            }

            //key routine of this class
            public override void DoMerge()
            {
                // After the walk, every local item is saved, not only changed ones, which also
                // carries out the deletions marked during the walk.
                base.DoMerge();
                for (int i = 0; i < _leftList.Count; i++)
                {
                    _leftList.SaveItem(i);
                }
                PerformanceManager.TaskCount = _leftList.Count;
            }

            protected override AdvanceFlag UnmatchedLeftItem(Inventry leftItem)
            {
                ((Csla.Core.BusinessBase)leftItem).Delete();

                PerformanceManager.TaskDelete++;

                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(INVENTRY rightItem)
            {
                // Builds the local item with the same alternate-description field and language map
                // used for updates.
                var newItem = Inventry.Create(rightItem, _altDescField, _altLangs);
                try
                {                    
                    newItem.Save();
                }
               
                catch (Exception ex)
                {
                    // A failed save is logged and counted as an error; TaskAdd is still
                    // incremented after the try block.
                    ATRLiteManager.Logger.Error(string.Format("Unable to save item {0} locally", newItem.ItemNumber), ex);
                    PerformanceManager.TaskError++;
                }
                PerformanceManager.TaskAdd++;
                return base.UnmatchedRightItem(rightItem);
            }
        }

        /// <summary>
        /// Presents a raw server row as IUserData by fixed column position: 0 Id, 1 Name, 2
        /// UserLocalID, 3 UserSiteID, 4 UserInactive, 5 CTId. Every setter throws
        /// NotSupportedException, so the wrapper is read-only.
        /// </summary>
        public class UserMergeWrapper : IUserData
        {
            private object[] _data;

            public UserMergeWrapper(object[] data)
            {
                _data = data;
            }

            public string Id
            {
                get { return GetString(_data[0]); }
                set { throw new NotSupportedException(); }
            }

            public string Name
            {
                get { return GetString(_data[1]); }
                set { throw new NotSupportedException(); }
            }

            public string UserLocalID
            {
                get { return GetString(_data[2]); }
                set { throw new NotSupportedException(); }
            }

            public string UserSiteID
            {
                get { return GetString(_data[3]); }
                set { throw new NotSupportedException(); }
            }

            public override string ToString()
            {
                // Returns the user Id.
                return Id;
            }

            /// <summary>
            /// Keeps track of inactive items.  Inactive items are items that are no longer on the server and need to be deleted on the client.  
            /// </summary>
            public bool UserInactive
            {
                get { return GetValue<bool>(_data[4]); }
                set { throw new NotSupportedException(); }
            }

            public string CTId
            {
                get { return GetString(_data[5]); }
                set { throw new NotSupportedException(); }
            }
        }

        /// <summary>
        /// Generic user merger: T is the local user type and V the server user type, matched by
        /// primary key.
        /// </summary>
        internal class UserMerger<T, V> : ListMergeEngine<T, V>
            where T : WORMapperBusinessBase<T>, IUserData
            where V : WORMapperBusinessBase<V>, CribMaster.Data.Util.IUserTableData
        {
            private WORMapperEditableRootList<T> _leftList;
            private WORMapperReadOnlyListBase<V> _rightList;
            public UserMerger(WORMapperEditableRootList<T> leftList,
                WORMapperReadOnlyListBase<V> rightList)
            {
                _leftList = leftList;
                _rightList = rightList;

            }

            protected override int Compare(T leftItem, V rightItem)
            {
                string id1 = (string)leftItem.GetPrimaryKeyValue();
                string id2 = (string)rightItem.GetPrimaryKeyValue();
                // Keys are compared in upper case, so "abc" and "ABC" match. Both keys must be
                // strings, and the caller-supplied lists must already be ordered compatibly,
                // because the getters below return them unsorted.
                return string.Compare(id1.ToUpper(), id2.ToUpper());
            }

            protected override IEnumerable<T> GetLeftList()
            {
                // Returned as given; no sorting happens here.
                return _leftList;
            }

            protected override IEnumerable<V> GetRightList()
            {
                return _rightList;
            }

            protected override AdvanceFlag MatchedItem(T leftItem, V rightItem)
            {
                // A user inactive on the server is handled as if it were missing there, so the
                // local record is marked for deletion.
                if (rightItem.UserInactive == true)
                    return UnmatchedLeftItem(leftItem);

                // preserve Id since it is a key, and the notifier would interpret its change as an unmatch
                leftItem.Name = rightItem.Name;
                // An empty server local ID falls back to the user Id. Example: Id "U17" with empty
                // UserLocalID stores "U17" locally.
                leftItem.UserLocalID = string.IsNullOrEmpty(rightItem.UserLocalID) ? rightItem.Id : rightItem.UserLocalID;
                leftItem.UserSiteID = rightItem.UserSiteID;

                PerformanceManager.TaskUpdate++;

                return AdvanceFlag.AdvanceBoth;
            }

            //key routine of this class
            public override void DoMerge()
            {
                // Saves every local user after the walk; a failing save is counted as an error and
                // the loop moves on to the next user.
                base.DoMerge();
                for (int i = 0; i < _leftList.Count; i++)
                {
                    try
                    {
                        _leftList.SaveItem(i);
                    }
                    catch (Exception)
                    {
                        PerformanceManager.TaskError++;
                    }
                }
                PerformanceManager.TaskCount = _leftList.Count;
            }

            protected override AdvanceFlag UnmatchedLeftItem(T leftItem)
            {
                // delete/inactivate local user record which no longer exist on the server
                // there should not be any transactions outstanding
                ((Csla.Core.BusinessBase)(object)leftItem).Delete();

                PerformanceManager.TaskDelete++;

                return base.UnmatchedLeftItem(leftItem);
            }
        }

        /// <summary>
        /// Performs the merge of bins
        /// </summary>
        internal class StationMerger : ListMergeEngine<ATR.Data.STATION, CribMaster.Data.STATION>
        {
            /// <summary>
            /// Local stations, ordered by CRIBBIN when loaded.
            /// </summary>
            private WORMapperEditableRootList<ATR.Data.STATION> _leftList;
            private IEnumerable<CribMaster.Data.STATION> _rightList;
            /// <summary>
            /// Local transactions whose UPDATESTATUS is anything other than Uploaded, used to
            /// adjust bin quantities.
            /// </summary>
            private WORMapperReadOnlyListBase<AtrLiteTrans> _currentTranses;
            /// <summary>
            /// Transactions still in progress, taken from the manager at construction time.
            /// </summary>
            private IList<AtrLiteTrans> _pendingTranses;

            //Constructor routine to initialize
            public StationMerger()
            {
                // Unlike the item and employee mergers, GetLeftList returns this list without
                // re-sorting, so the load order is relied on.
                _leftList = WORMapperBusinessBase<ATR.Data.STATION>.GetEditableRootList("", "CRIBBIN");
                try
                {
                    _rightList = FetchStations();

                }
                catch (Exception ex)
                {
                    // A fetch failure marks the manager disconnected and leaves Mergable false.
                    _rightList = null;
                    ATRLiteManager.SetDisconnected(ex);
                }
                _currentTranses = WORMapperBusinessBase<AtrLiteTrans>.GetReadOnlyList(
                    "UPDATESTATUS <> {0}", "CRIBBIN", (byte)StatusCodes.Uploaded);
                _pendingTranses = ATRLiteManager.Global.GetPendingTransactionsInProgress();
            }

            public bool Mergable
            {
                get { return _rightList != null; }
            }

            protected override int Compare(ATR.Data.STATION leftItem, CribMaster.Data.STATION rightItem)
            {
                // Case-insensitive comparison on CribBin.
                return string.Compare(leftItem.CribBin, rightItem.CribBin, true);
            }

            protected override IEnumerable<ATR.Data.STATION> GetLeftList()
            {
                return _leftList;
            }

            protected override IEnumerable<CribMaster.Data.STATION> GetRightList()
            {
                return _rightList;
            }

            protected override AdvanceFlag MatchedItem(ATR.Data.STATION leftItem, CribMaster.Data.STATION rightItem)
            {
                leftItem.BinCapacity = rightItem.BinCapacity;

                // calculate count decrease by "current" transactions which might not have been recorded on the server
                int calculatedDec = ((_currentTranses != null) && (_currentTranses.Count > 0)
                    && _currentTranses.Any(tr => !string.IsNullOrEmpty(tr.CribBin)
                    && tr.CribBin.Equals(rightItem.CribBin))) ?
                    _currentTranses.Where(o => !string.IsNullOrEmpty(o.CribBin) && o.CribBin.Equals(rightItem.CribBin))
                    .Sum(t => t.TransType != RFIDTransType.Issue ? -(t.Quantity ?? 1) : (t.Quantity ?? 1)) : 0;

                // in addition, calculate count decrease by "pending" transactions which might not have been recorded on the server also
                int calculatedDecForPendingTranses = ((_pendingTranses != null) && (_pendingTranses.Count > 0)
                    && _pendingTranses.Any(tr => !string.IsNullOrEmpty(tr.CribBin)
                    && tr.CribBin.Equals(rightItem.CribBin))) ?
                    _pendingTranses.Where(o => !string.IsNullOrEmpty(o.CribBin) && o.CribBin.Equals(rightItem.CribBin))
                    .Sum(t => t.TransType != RFIDTransType.Issue ? -(t.Quantity ?? 1) : (t.Quantity ?? 1)) : 0;

                // total count decrease
                int calculatedDecTotal = calculatedDec + calculatedDecForPendingTranses;
                // The server quantity is reduced by the total, floored at 0, with a null server
                // quantity taken as 0. Example: server 10, total 3 gives 7; total 12 gives 0.
                leftItem.BinQuantity = calculatedDecTotal > (rightItem.BinQuantity ?? 0) ? 0 : ((rightItem.BinQuantity ?? 0) - calculatedDecTotal);

                leftItem.BinType = rightItem.BinType;
                // Copied only when either side has text, so a bin with empty comments on both
                // sides is left unchanged.
                if (String.IsNullOrEmpty(leftItem.Comments) == false || String.IsNullOrEmpty(rightItem.Comments) == false)
                    leftItem.SetTrimmedComments(rightItem.Comments);
                leftItem.Consignment = rightItem.Consignment;
                leftItem.Item = rightItem.Item;
                leftItem.OverrideDefaultQty = rightItem.OverrideDefaultQty;
                leftItem.PrimaryCribBin = rightItem.PrimaryCribBin;
                leftItem.StopIssue = rightItem.StopIssue;
                leftItem.StorageSpace = rightItem.StorageSpace;
                leftItem.DateLastReceipt = rightItem.DateLastReceipt;
                // Skipped when both weights are null, so no assignment or log happens then.
                if (leftItem.UnitWeight.HasValue || rightItem.UnitWeight.HasValue)
                {
                    ATRLiteManager.Logger.DebugFormat("Writing unit weight {0} to local cribbin {1}", rightItem.UnitWeight, leftItem.CribBin);
                    leftItem.UnitWeight = GetBetterUnitWeight(leftItem.UnitWeight, rightItem.UnitWeight);
                }
                leftItem.StationLotNo = rightItem.StationLotNo;

                PerformanceManager.TaskUpdate++;

                return AdvanceFlag.AdvanceBoth;
            }

            /// <summary>
            /// Picks the unit weight to keep: b (server) unless both have values and a's text is
            /// strictly longer with b's text as its prefix, meaning a carries more digits of the
            /// same number.
            /// </summary>
            private decimal? GetBetterUnitWeight(decimal? a, decimal? b)
            {
                // one of the values is null
                if (!a.HasValue || !b.HasValue)
                    return b;

                var sa = a.ToString();
                var sb = b.ToString();
                // Example: a 0.6 and b 0.5 have equal lengths, so b wins.
                if (sa.Length == sb.Length || sb.Length > sa.Length)
                    return b;

                // a = 0.00000002, b = 0 or 0.0, return a
                // a = 0.50000000, b = 0.5 or 0.50000; return a
                for (int i = 0; i < sb.Length; i++)
                {
                    // Example: a "0.50000000" and b "0.5": the three characters of b match a's
                    // start, so a is returned; with a "0.6000" the second-to-third character
                    // differs and b is returned.
                    if (sa[i] != sb[i])
                        return b;
                }
                return a;
            }

            protected override AdvanceFlag UnmatchedLeftItem(ATR.Data.STATION leftItem)
            {
                // delete/inactivate local station record which no longer exist on the server
                // there should not be any transactions outstanding
                ((Csla.Core.BusinessBase)leftItem).Delete();
                PerformanceManager.TaskDelete++;

                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(CribMaster.Data.STATION rightItem)
            {
                // Creates and saves a local station straight from the server row.
                var l = ATR.Data.STATION.Create(rightItem);
                try
                {
                    l.Save();
                }

                catch (Exception ex)
                {
                    // A failed save is logged and counted as an error; TaskAdd is still
                    // incremented after the try block.
                    ATRLiteManager.Logger.Error(string.Format("Unable to save station {0} locally", l.CribBin), ex);
                    PerformanceManager.TaskError++;
                }
                PerformanceManager.TaskAdd++;
                return base.UnmatchedRightItem(rightItem);
            }

            //key routine of this class
            public override void DoMerge()
            {
                base.DoMerge();
                for (int i = 0; i < _leftList.Count; i++)
                {
                    try
                    {
                        // SaveItem can return null; the list entry is then used only to log which
                        // bin was saved.
                        var savedItem = _leftList.SaveItem(i);
                        if (savedItem == null)
                            savedItem = _leftList[i];
                        ATRLiteManager.Logger.DebugFormat("Just saved station {0}", savedItem.CribBin);
                    }
                    catch (Exception ex)
                    {
                        // A failing station is logged with its message and stack trace, counted as
                        // an error, and the loop continues.
                        ATRLiteManager.Logger.ErrorFormat(
                            String.Format("This station couldn't be saved: {0}\r\n{1}\r\n{2}", _leftList[i], ex.Message, ex.StackTrace), ex);
                        PerformanceManager.TaskError++;
                    }
                }
                PerformanceManager.TaskCount = _leftList.Count;
            }
        }

        /// <summary>
        /// Performs the merge of linked files
        /// </summary>
        internal partial class LinkedFilesMerger : ListMergeEngine<ATR.Data.LinkedFiles, ValviVik.CribMaster.Data.LinkedFiles>
        {
            private WORMapperEditableRootList<ATR.Data.LinkedFiles> _leftList;
            private IEnumerable<ValviVik.CribMaster.Data.LinkedFiles> _rightList;

            //Constructor routine to initialize
            public LinkedFilesMerger()
            {
                // Loads every local linked file, ordered by ID.
                _leftList = WORMapperBusinessBase<ATR.Data.LinkedFiles>.GetEditableRootList("", "ID");
                try
                {
                    _rightList = FetchLinkedFiles();
                }
                catch (Exception ex)
                {
                    // On failure _rightList keeps its default null and the manager is marked
                    // disconnected.
                    ATRLiteManager.SetDisconnected(ex);
                }
            }
        }
        #endregion
    }
}
