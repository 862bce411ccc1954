/*
 * Synchronizes local tables with rows fetched from the server by pairing a local list with a
 * remote list on a key and applying the differences locally. Each nested merger extends
 * ListMergeEngine and supplies several pieces: the local list (left) of editable business objects,
 * and the remote list (right) of object arrays whose columns are found through field-index maps,
 * or user wrapper objects. It also supplies a key comparison, orderings that must agree with it,
 * and handlers for matched, local-only and remote-only entries. Matched entries are updated and
 * local-only ones are marked deleted; remote-only ones are created, except in the trans reason
 * merger. After the base merge, DoMerge saves the local list item by item and records counts on
 * Utilities.PerformanceManager. Most fetching constructors catch failures, mark the manager
 * disconnected and leave a list null, which Mergable reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.Data;
using Wilson.ORMapper;
using Csla.WORMapper;
using ErikEJ.SqlCe;
using Csla;
using ValviVik.ATR.Data.Util;
using LinkedFiles = ValviVik.ATR.Data.LinkedFiles;
using TransReason = ValviVik.ATR.Data.TransReason;

namespace ValviVik.ATR.BOL
{
    public partial class DataDownloader
    {
        #region Linked Files

        /// <summary>
        /// Merges local LinkedFiles records with linked-file rows fetched from the server, keyed by
        /// integer Id.
        /// </summary>
        internal class SQLLinkedFilesMerger : ListMergeEngine<LinkedFiles, object[]>
        {
            /// <summary>
            /// Local records: with change tracking, only those whose ids appear in the fetched
            /// rows; otherwise the whole table ordered by ID.
            /// </summary>
            WORMapperEditableRootList<LinkedFiles> _leftList;
            /// <summary>
            /// Remote rows as object arrays; columns are located through fLinkedFiles, and column 0
            /// is also read as the id when sorting.
            /// </summary>
            IEnumerable<object[]> _rightList;

            public SQLLinkedFilesMerger()
            {
                // If the fetch or the local load throws, the manager is marked disconnected and
                // one or both lists stay null, so Mergable returns false; DoMerge reads
                // _leftList.Count and must not be called then.
                try
                {
                    _rightList = DataDownloader.SQLFetchLinkedFiles();
                    // With change tracking, the id at index fLinkedFiles.Count, one past the named
                    // columns, is read from every fetched row, and only local records with those
                    // ids are loaded.
                    if (DataDownloader.IsChangeTrackingEnabled("LINKEDFILES"))
                    {
                        _leftList = WORMapperEditableRootList<LinkedFiles>.Get(_rightList.Select(q => DataDownloader.GetValue<int>(q[fLinkedFiles.Count])), "ID");
                        // Rows whose first column is null are dropped from the right side. Their
                        // ids were still used to load local records, so those records find no
                        // partner and reach UnmatchedLeftItem, which deletes them.
                        _rightList = _rightList.Where(q => q[0] != null);
                    }
                    else
                        _leftList = LinkedFiles.GetEditableRootList("", "ID");
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
            }

            /// <summary>
            /// True only when both the fetch and the local load succeeded; callers should test it
            /// before calling DoMerge.
            /// </summary>
            public Boolean Mergable
            {
                get
                {
                    return (_rightList != null && _leftList != null);
                }
            }

            protected override int Compare(LinkedFiles leftItem, object[] rightItem)
            {
                // Must agree with GetLeftList and GetRightList, which sort ascending by integer
                // id. The right side sorts on column 0, so fLinkedFiles["Id"] and column 0 must be
                // the same column for entries to pair.
                return leftItem.Id.CompareTo(DataDownloader.GetValue<int>(rightItem[fLinkedFiles["Id"]]));
            }

            public override void DoMerge()
            {
                // Runs the base merge, which drives the Compare, MatchedItem and Unmatched
                // overrides; edits and deletions made on left items are saved by the loop that
                // follows.
                base.DoMerge();
                for (int i = 0; i < _leftList.Count; i++)
                    try
                    {
                        // Each item is saved on its own, so one failure is counted in TaskError
                        // and the remaining items are still saved.
                        _leftList.SaveItem(i);
                    }
                    catch (System.Exception)
                    {
                        Utilities.PerformanceManager.TaskError++;
                    }

                // TaskCount is the size of the local list, not the number of remote rows.
                Utilities.PerformanceManager.TaskCount = _leftList.Count;
            }

            protected override IEnumerable<LinkedFiles> GetLeftList()
            {
                return _leftList.OrderBy(l => l.Id);
            }

            protected override IEnumerable<Object[]> GetRightList()
            {
                return _rightList.OrderBy(l => DataDownloader.GetValue<int>(l[0]));
            }

            protected override AdvanceFlag MatchedItem(LinkedFiles leftItem, object[] rightItem)
            {
                try
                {
                    leftItem.KeyName = DataDownloader.GetString(rightItem[fLinkedFiles["KeyName"]]);

                    // LocalFileExist gives a local path for the remote file name or an empty
                    // value; when it is empty the remote name is stored as is.
                    string newFileName = LocalLinks.LocalFileExist(DataDownloader.GetString(rightItem[fLinkedFiles["FileName"]]));
                    leftItem.FileName = string.IsNullOrEmpty(newFileName) ? DataDownloader.GetString(rightItem[fLinkedFiles["FileName"]]) : newFileName;

                    leftItem.TableType = DataDownloader.GetValueOrNull<int>(rightItem[fLinkedFiles["TableType"]]);
                    // For supported image files, the name is replaced by what GetFile returns with
                    // true as its second argument. If that is empty, it falls back to
                    // LocalFileExist, which may itself leave FileName empty.
                    if (ATRLiteManager.Global.IsSupportedImage(DataDownloader.GetString(rightItem[fLinkedFiles["FileName"]])))
                    {
                        leftItem.FileName = LocalLinks.GetFile(DataDownloader.GetString(rightItem[fLinkedFiles["FileName"]]), true);
                        if (string.IsNullOrEmpty(leftItem.FileName))
                            leftItem.FileName = LocalLinks.LocalFileExist(DataDownloader.GetString(rightItem[fLinkedFiles["FileName"]]));
                    }
                }
                catch (Exception e)
                {
                    // A failure is logged at Info level and counted, but the entry is still
                    // counted as updated and both sides advance.
                    ATRLiteManager.Logger.Info("LinkedFilesMerger-{0}", e);
                    if (Utilities.PerformanceManager != null)
                        Utilities.PerformanceManager.TaskError++;
                }
 
                if (Utilities.PerformanceManager != null)
                        Utilities.PerformanceManager.TaskUpdate++;
                return AdvanceFlag.Both;
            }

            protected override AdvanceFlag UnmatchedLeftItem(LinkedFiles leftItem)
            {
                // Only marks the record for deletion; DoMerge's SaveItem loop runs over the list
                // after the merge.
                leftItem.Delete();
                Utilities.PerformanceManager.TaskDelete++;
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(Object[] rightItem)
            {
                try
                {
                    // New records are built from the remote row and saved immediately rather than
                    // through DoMerge's list save; TaskAdd is reached only when Save succeeds.
                    LinkedFiles item = LinkedFiles.Create();
                    item.Id = DataDownloader.GetValue<int>(rightItem[fLinkedFiles["Id"]]);
                    item.KeyName = DataDownloader.GetString(rightItem[fLinkedFiles["KeyName"]]);
                    item.FileName = DataDownloader.GetString(rightItem[fLinkedFiles["FileName"]]);
                    item.TableType = DataDownloader.GetValueOrNull<int>(rightItem[fLinkedFiles["TableType"]]);
                    // Unlike MatchedItem, GetFile receives the current connection state here, and
                    // there is no LocalFileExist fallback, so FileName takes whatever GetFile
                    // returns.
                    if (ATRLiteManager.Global.IsSupportedImage(DataDownloader.GetString(rightItem[fLinkedFiles["FileName"]])))
                        item.FileName = LocalLinks.GetFile(DataDownloader.GetString(rightItem[fLinkedFiles["FileName"]]), ATRLiteManager.Connected);
                    item = item.Save();
                    Utilities.PerformanceManager.TaskAdd++;
                }
                catch (Exception e)
                {
                    ATRLiteManager.Logger.Info("LinkedFilesMerger-{0}", e);
                    Utilities.PerformanceManager.TaskError++;
                }
                return base.UnmatchedRightItem(rightItem);
            }

        }

        #endregion

        #region User

        #region User Merge
        /// <summary>
        /// Generic merger for user-like tables: T is the local business type and V wraps server
        /// user rows, both exposing the IUserData fields that are copied. Both lists come from the
        /// caller and are matched on a string key.
        /// </summary>
        internal class SQLUserMerger<T, V> : ListMergeEngine<T, V>
            where T : WORMapperBusinessBase<T>, IUserData, IObjectHelper
            where V : UserMergeWrapper, IUserData
        {
            WORMapperEditableRootList<T> _leftList;
            List<V> _rightList;
            /// <summary>
            /// New local items built for remote-only users; they are not saved one by one but
            /// inserted in a single batch at the end of DoMerge.
            /// </summary>
            List<T> _addList;

            public SQLUserMerger(WORMapperEditableRootList<T> leftList, List<V> rightList)
            {
                _leftList = leftList;
                _rightList = rightList;
                _addList = new List<T>();
            }

            protected override int Compare(T leftItem, V rightItem)
            {
                // The cast requires T's primary key to be a string. Both keys are upper-cased
                // before comparing, so "u100" and "U100" pair as the same user.
                string leftId = (string)leftItem.GetPrimaryKeyValue();
                string rightId = rightItem.Id;
                return (string.Compare(leftId.ToUpper(), rightId.ToUpper()));
            }

            protected override IEnumerable<T> GetLeftList()
            {
                // The left side is ordered by its primary key through GetString and the right side
                // by Id; these orders must agree with Compare for entries to pair.
                return _leftList.OrderBy(u => DataDownloader.GetString(u.GetPrimaryKeyValue()));
            }

            protected override IEnumerable<V> GetRightList()
            {
                return _rightList.OrderBy(u => u.Id);
            }

            protected override AdvanceFlag MatchedItem(T leftItem, V rightItem)
            {
                leftItem.Name = rightItem.Name;
                // An empty UserLocalID falls back to the user's Id: Id "U100" with UserLocalID ""
                // stores "U100".
                leftItem.UserLocalID = string.IsNullOrEmpty(rightItem.UserLocalID) ? rightItem.Id : rightItem.UserLocalID;
                leftItem.UserSiteID = rightItem.UserSiteID;

                // MatchedItem also fills newly created items in UnmatchedRightItem, which then
                // undoes this TaskUpdate increment.
                if (Utilities.PerformanceManager != null)
                    Utilities.PerformanceManager.TaskUpdate++;
                return AdvanceFlag.Both;
            }

            public override void DoMerge()
            {
                base.DoMerge();
                for (int i = 0; i < _leftList.Count; i++)
                    try
                    {                                       
                        _leftList.SaveItem(i);                     
                    }
                    catch (System.Exception)
                    {
                        Utilities.PerformanceManager.TaskError++;
                    }

                Utilities.PerformanceManager.TaskCount = _leftList.Count;

                // Items queued by UnmatchedRightItem are inserted only after existing rows are
                // saved, in one batch whose method depends on the local database provider.
                if (_addList.Count > 0)
                {
                    if (ATRSchemaManager.GetLocalProvider() == Provider.SQLite)
                    {
                        // SQLite stores hand the whole queued list to the bulk inserter.
                        SQLiteBulkInserter<T> inserter = new SQLiteBulkInserter<T>();
                        inserter.BulkInsert(_addList);
                    }
                    else
                    {
                        // Other providers use SqlCeBulkCopy with the "ATR" connection string, read
                        // from ATR.EXE.config opened as a mapped configuration file.
                        ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                        map.ExeConfigFilename = "ATR.EXE.config";
                        var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

                        using (SqlCeBulkCopy bulkCopy = new SqlCeBulkCopy(config.ConnectionStrings.ConnectionStrings["ATR"].ConnectionString))
                        {
                            // The destination table is named after type T, so each T used here
                            // must map to a table of the same name.
                            bulkCopy.DestinationTableName = typeof(T).Name;
                            // Write from the source to the destination.
                            bulkCopy.WriteToServer(_addList);
                        }
                    }
                }
            }

            protected override AdvanceFlag UnmatchedLeftItem(T leftItem)
            {
                leftItem.Delete();
                // The delete is counted only when a performance manager is present.
                if (Utilities.PerformanceManager != null)
                   Utilities.PerformanceManager.TaskDelete++;
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(V rightItem)
            {
                Type dictT = typeof(T);
                // A fresh T receives the remote Id, then MatchedItem copies Name, UserLocalID and
                // UserSiteID onto it.
                T item = WORMapperBusinessBase<T>.Create();
                (item as IUserData).Id = rightItem.Id;
                MatchedItem(item,rightItem);
                if (item != null)
                {
                    try
                    {
                        // The item is only queued here; DoMerge bulk-inserts the queue after
                        // saving the existing users.
                        _addList.Add(item);
                        Utilities.PerformanceManager.TaskAdd++;
                        // MatchedItem already counted one update, so this decrement undoes it:
                        // each new user ends as one add and zero updates.
                        Utilities.PerformanceManager.TaskUpdate--;                     
                    }
                    catch (Exception e)
                    {
                        // dictT supplies only the type name for this error message.
                        ATRLiteManager.Logger.Error(string.Format(@"Unable to save User field {0}:{1}", dictT.Name, rightItem.Id), e);
                        Utilities.PerformanceManager.TaskError++;
                    }
                }
                
                return base.UnmatchedRightItem(rightItem);
            }
        }        
        #endregion

        #endregion

        #region Item

        #region Item Merge

        internal partial class SQLItemMerger : ListMergeEngine<Inventry, object[]>
        {
            public override void DoMerge()
            {
                base.DoMerge();

                // These saves have no per-item catch. The first SaveItem that throws ends the
                // loop, the later items are not saved, and the exception leaves DoMerge.
                for (int i = 0; i < _leftList.Count; i++)
                    _leftList.SaveItem(i);

                Utilities.PerformanceManager.TaskCount = _leftList.Count;
            }

            protected override AdvanceFlag UnmatchedLeftItem(Inventry leftItem)
            {
                leftItem.Delete();
                Utilities.PerformanceManager.TaskDelete++;
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(Object[] rightItem)
            {
                // The new item is filled from the remote row by MatchInfo and saved immediately.
                Inventry item = Inventry.Create();
                MatchInfo(rightItem, item);
                try
                {
                    item.Save();
                }
                catch (System.Exception ex)
                {
                    ATRLiteManager.Logger.Error(string.Format("Unable to save item {0} locally", item.ItemNumber), ex);
                    Utilities.PerformanceManager.TaskError++;
                }

                // TaskAdd is incremented after the catch, so a failed save is counted in both
                // TaskError and TaskAdd.
                Utilities.PerformanceManager.TaskAdd++;
                return base.UnmatchedRightItem(rightItem);
            }

            /// <summary>
            /// Copies each item column from the remote row, located by name through fItem; several
            /// text fields pass through SetTrimmed setters or TrimToFitDatabaseField before being
            /// stored.
            /// </summary>
            private void MatchInfo(object[] src, Inventry target)
            {
                target.ItemNumber = DataDownloader.GetString(src[fItem["ItemNumber"]]);
                target.SetTrimmedComment(DataDownloader.GetString(src[fItem["Comments"]]));
                target.DefaultQty = DataDownloader.GetValueOrNull<int>(src[fItem["DefaultQty"]]);
                target.SetTrimmedDescription1(DataDownloader.GetString(src[fItem["Description1"]]));
                target.SetTrimmedDescription2(DataDownloader.GetString(src[fItem["Description2"]]));
                target.ItemFODControl = DataDownloader.GetValueOrNull<byte>(src[fItem["ItemFODControl"]]);
                target.ItemType = DataDownloader.GetValueOrNull<byte>(src[fItem["ItemType"]]);
                target.Serialized = DataDownloader.GetValueOrNull<byte>(src[fItem["Serialized"]]);
                target.AccessCode = DataDownloader.GetString(src[fItem["AccessCode"]]);
                target.AccessCodeEx = DataDownloader.GetString(src[fItem["AccessCodeEx"]]);
                target.ItemClass = DataDownloader.GetString(src[fItem["ItemClass"]]);
                // The class description is looked up in _itemClasses ignoring case. An empty
                // description falls back to the class code, and an unknown class gives null. For
                // example, class "abc" matching entry "ABC" with no description stores "ABC".
                var classDesc = _itemClasses.Where(i => string.Equals(target.ItemClass, i.ItemClass, StringComparison.InvariantCultureIgnoreCase))
                    .Select(i => string.IsNullOrEmpty(i.ItemClassDescription) ? i.ItemClass : i.ItemClassDescription).FirstOrDefault();
                target.SetTrimmedItemClassDesc(classDesc);
                target.ReworkedItemNumber = DataDownloader.GetString(src[fItem["ReworkedItemNumber"]]);
                target.TrackLotNumber = DataDownloader.GetValue<bool>(src[fItem["TrackLotNumber"]]);
                target.DelayedIssueInterval = DataDownloader.GetValueOrNull<int>(src[fItem["DelayedIssueInterval"]]);
                // The alternate description comes from the source column named by _altDescField;
                // when no field is configured it is set to null.
                if (!string.IsNullOrEmpty(_altDescField))
                    target.SetTrimmedAltDescription(DataDownloader.GetString(src[fItem[_altDescField]]));
                else
                    target.AltDescription = null;
                // _altLangs maps language slots 1 to 4 to source column names; a slot absent from
                // the map leaves that AltLanguage property unchanged.
                if (_altLangs.ContainsKey(1))
                    target.AltLanguage1 = WORMapperBusinessBase<Inventry>.TrimToFitDatabaseField(DataDownloader.GetString(src[fItem[_altLangs[1]]]), "AltLanguage1");
                if (_altLangs.ContainsKey(2))
                    target.AltLanguage2 = WORMapperBusinessBase<Inventry>.TrimToFitDatabaseField(DataDownloader.GetString(src[fItem[_altLangs[2]]]), "AltLanguage2");
                if (_altLangs.ContainsKey(3))
                    target.AltLanguage3 = WORMapperBusinessBase<Inventry>.TrimToFitDatabaseField(DataDownloader.GetString(src[fItem[_altLangs[3]]]), "AltLanguage3");
                if (_altLangs.ContainsKey(4))
                    target.AltLanguage4 = WORMapperBusinessBase<Inventry>.TrimToFitDatabaseField(DataDownloader.GetString(src[fItem[_altLangs[4]]]), "AltLanguage4");
                target.MfrNumber = DataDownloader.GetString(src[fItem["MfrNumber"]]);
                target.SetTrimmedManufacturer(DataDownloader.GetString(src[fItem["Manufacturer"]]));
                target.UPCCode = DataDownloader.GetString(src[fItem["UPCCode"]]);
                target.IssueUnitOfMeasure = DataDownloader.GetString(src[fItem["IssueUnitOfMeasure"]]);
                // The nullable checklist flag is stored as a byte: true gives 1, while false or
                // null gives 0.
                target.UseCheckList = (byte)(DataDownloader.GetValueOrNull<bool>(src[fItem["UseChecklist"]]).GetValueOrDefault(false) ? 1 : 0);
            }

        }

        #endregion

        #endregion

        #region TransReason

        #region Trans Reason Merge
        internal partial class SQLTransReasonMerger : ListMergeEngine<TransReason, object[]>
        {
            /// <summary>
            /// Local reasons: with change tracking, only those identified by the integer at index
            /// fTransReason.Count of each fetched row; otherwise the whole table ordered by
            /// TransReasonCode.
            /// </summary>
            WORMapperEditableRootList<TransReason> _leftList;

            IEnumerable<object[]> _rightList;

            public SQLTransReasonMerger()
                : base()
            {
                // Same load pattern as the linked-files merger, gated by change tracking on
                // TransReason. On failure the manager is marked disconnected and Mergable stays
                // false.
                try
                {
                    _rightList = DataDownloader.SQLFetchTransReason();
                    if (DataDownloader.IsChangeTrackingEnabled("TransReason"))
                    {
                        _leftList = WORMapperEditableRootList<TransReason>.Get(_rightList.Select(q => DataDownloader.GetValue<int>(q[fTransReason.Count])), "TransReasonCode");
                        // Rows with a null first column are dropped from the right side, so the
                        // local reasons loaded for them become local-only and are deleted.
                        _rightList = _rightList.Where(q => q[0] != null);
                    }
                    else
                        _leftList = TransReason.GetEditableRootList("", "TransReasonCode");
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
            }

            public Boolean Mergable
            {
                get
                {
                    return (_rightList != null && _leftList != null);
                }
            }

            protected override int Compare(TransReason leftItem, object[] rightItem)
            {
                // Reason codes are compared as strings. The right side sorts on column 0, so that
                // column must hold TransReasonCode for the orderings to agree with this
                // comparison.
                return leftItem.TransReasonCode.CompareTo(DataDownloader.GetString(rightItem[fTransReason["TransReasonCode"]]));
            }

            public override void DoMerge()
            {
                base.DoMerge();
                for (int i = 0; i < _leftList.Count; i++)
                    try
                    {
                        _leftList.SaveItem(i);
                    }
                    catch (System.Exception)
                    {
                        Utilities.PerformanceManager.TaskError++;
                    }

                Utilities.PerformanceManager.TaskCount = _leftList.Count;
            }

            protected override IEnumerable<TransReason> GetLeftList()
            {
                return _leftList.OrderBy(l => l.TransReasonCode);
            }

            protected override IEnumerable<Object[]> GetRightList()
            {
                return _rightList.OrderBy(l => DataDownloader.GetString(l[0]));
            }

            protected override AdvanceFlag MatchedItem(TransReason leftItem, object[] rightItem)
            {
                try
                {
                    // Only the description is refreshed from the server row.
                    leftItem.TransReasonDescription = DataDownloader.GetString(rightItem[fTransReason["TransReasonDescription"]]);
                }
                catch (Exception e)
                {
                    ATRLiteManager.Logger.Info("TransReasonMerger-{0}", e);
                    Utilities.PerformanceManager.TaskError++;
                }

                Utilities.PerformanceManager.TaskUpdate++;
                return AdvanceFlag.Both;
            }

            /// <summary>
            /// Only local-only reasons are acted on here; remote-only rows take the base engine's
            /// UnmatchedRightItem.
            /// </summary>
            protected override AdvanceFlag UnmatchedLeftItem(TransReason leftItem)
            {
                leftItem.Delete();
                Utilities.PerformanceManager.TaskDelete++;
                return base.UnmatchedLeftItem(leftItem);
            }
        } 
        #endregion

        #endregion

        #region Item Serial

        #region Item Serial Merge
        /// <summary>
        /// Merges LocalSerial records with serial rows from the server, keyed by the string
        /// SerialID, over the whole table or over a given list of serial ids.
        /// </summary>
        public class SQLItemSerialMerger : ListMergeEngine<LocalSerial, object[]>
        {
            WORMapperEditableRootList<LocalSerial> _leftList;

            IEnumerable<object[]> _rightList;

            public SQLItemSerialMerger(List<string> serialIDs)
            {
                // Builds one numbered placeholder per id. For three ids the filter becomes
                // "SERIALID IN ({0},{1},{2})", and SQLFilterBuilder pairs the placeholders with
                // the ids as parameters.
                string praramArray = string.Join(",", Enumerable.Range(0, serialIDs.Count).ToList().ConvertAll(i => "{" + i.ToString() + "}").ToArray());
                string filter = string.Format("SERIALID IN ({0})", praramArray);
                SQLFilterBuilder whereClause = new SQLFilterBuilder(filter, serialIDs.ToArray());

                // The local load is outside the try, so its failures propagate without marking the
                // manager disconnected.
                _leftList = LocalSerial.GetEditableRootList(whereClause.GetFilterString(), "SERIALID", whereClause.Parameters);
                try
                {
                    _rightList = SQLFetchItemSerial(serialIDs);
                }
                catch (Exception e)
                {
                    // Unlike the parameterless constructor, a fetch failure is rethrown after
                    // marking disconnected, so callers get the exception instead of a false
                    // Mergable.
                    ATRLiteManager.SetDisconnected(e);
                    throw e; 
                }
            }


            public SQLItemSerialMerger()
                : base()
            {
                try
                {
                    _rightList = DataDownloader.SQLFetchItemSerial();
                    if (DataDownloader.IsChangeTrackingEnabled("LocalSerial"))
                    {
                        // Change tracking loads locals by the integer at index fLocalSerial.Count,
                        // using the key column ItemSerial.SerialID; the fallback loads every
                        // serial ordered by SerialID.
                        _leftList = WORMapperEditableRootList<LocalSerial>.Get(
                            _rightList.Select(q => DataDownloader.GetValue<int>(q[fLocalSerial.Count])), "ItemSerial.SerialID");
                        // Rows with a null first column are removed from the right side, leaving
                        // their loaded local serials unmatched so UnmatchedLeftItem deletes them.
                        _rightList = _rightList.Where(q => q[0] != null);
                    }
                    else
                        _leftList = LocalSerial.GetEditableRootList("", "SerialID");
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
            }

            public Boolean Mergable
            {
                get
                {
                    return (_rightList != null && _leftList != null);
                }
            }

            protected override int Compare(LocalSerial leftItem, object[] rightItem)
            {

                // Compare and both orderings use the string SerialID; the right side sorts on
                // column 0, which must hold ItemSerial.SerialID.
                return leftItem.SerialID.CompareTo(GetString(rightItem[fLocalSerial["ItemSerial.SerialID"]]));
            }

            public override void DoMerge()
            {
                base.DoMerge();
                for (int i = 0; i < _leftList.Count; i++)
                    try
                    {
                        _leftList.SaveItem(i);
                    }
                    catch (System.Exception)
                    {
                        Utilities.PerformanceManager.TaskError++;
                    }

                Utilities.PerformanceManager.TaskCount = _leftList.Count;
            }

            protected override IEnumerable<LocalSerial> GetLeftList()
            {
                return _leftList.OrderBy(l => l.SerialID);
            }

            protected override IEnumerable<Object[]> GetRightList()
            {
                return _rightList.OrderBy(l => GetString(l[0]));
            }

            protected override AdvanceFlag MatchedItem(LocalSerial leftItem, object[] rightItem)
            {
                try
                {
                    // A failed field copy is logged and counted, yet the entry is still counted as
                    // updated and both sides advance.
                    MatchInfo(rightItem, leftItem);
                }
                catch (Exception e)
                {
                    ATRLiteManager.Logger.Info("LocalSerialMerger-{0}", e);
                    Utilities.PerformanceManager.TaskError++;
                }


                Utilities.PerformanceManager.TaskUpdate++;
                return AdvanceFlag.Both;
            }

            protected override AdvanceFlag UnmatchedLeftItem(LocalSerial leftItem)
            {
                // Only marks the serial for deletion; DoMerge's save loop runs over the list
                // afterwards.
                leftItem.Delete();
                Utilities.PerformanceManager.TaskDelete++;
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override AdvanceFlag UnmatchedRightItem(Object[] rightItem)
            {
                try
                {
                    // New serials are created with the remote SerialID, filled by MatchInfo and
                    // saved at once; TaskAdd counts only successful saves.
                    LocalSerial item = LocalSerial.Create();
                    item.SerialID = GetString(rightItem[fLocalSerial["ItemSerial.SerialID"]]);
                    MatchInfo(rightItem, item);
                    item = item.Save();
                    Utilities.PerformanceManager.TaskAdd++;
                }
                catch (Exception e)
                {
                    ATRLiteManager.Logger.Info("LocalSerialMerger-{0}", e);
                    Utilities.PerformanceManager.TaskError++;
                }

                return base.UnmatchedRightItem(rightItem);
            }

            /// <summary>
            /// Copies the non-key serial fields; SerialID is set only when a record is created,
            /// because it is the merge key.
            /// </summary>
            private void MatchInfo(object[] src, LocalSerial target)
            {
                target.ItemNumber = GetString(src[fLocalSerial["ItemNumber"]]);
                target.CribBin = GetString(src[fLocalSerial["CribBin"]]);
                target.SerialNumber = GetString(src[fLocalSerial["SerialNumber"]]);
                target.Status = GetValueOrNull<int>(src[fLocalSerial["Status"]]);
                target.StatusDate = GetValueOrNull<DateTime>(src[fLocalSerial["StatusDate"]]);
                target.Comments = GetString(src[fLocalSerial["Comments"]]);
                target.ExpirationDate = GetValueOrNull<DateTime>(src[fLocalSerial["ExpirationDate"]]);
                target.DateLastCount = GetValueOrNull<DateTime>(src[fLocalSerial["DateLastCount"]]);
                target.SerialIDEmployee = GetString(src[fLocalSerial["SerialIDEmployee"]]);
                target.AltScanCode = GetString(src[fLocalSerial["AltScanCode"]]);
                target.DateLastIssue = GetValueOrNull<DateTime>(src[fLocalSerial["DateLastIssue"]]);
                target.NextCertifyDate = GetValueOrNull<DateTime>(src[fLocalSerial["NextCertifyDate"]]);

            }
        } 
        #endregion

        #endregion
    }

 
}
