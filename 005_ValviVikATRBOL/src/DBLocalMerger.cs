/*
 * Reconciles the local RFID tag cache with the domestic tag status list downloaded for the client
 * crib. The constructor takes a snapshot of both lists and of all inventory items. The overrides
 * supply both lists ordered by upper-cased RFID and a case-insensitive Compare, then handle tags
 * found on both sides, only locally, or only on the server. For a matched tag, the side with the
 * later last-transaction time wins: newer local values are written into the server RFID record,
 * and newer server state drives local StatusChange calls. Pending AtrLiteTrans rows are flagged
 * stale against the server time, and each handler logs its own failure so the merge can go on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.MachineManagement;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using ValviVik.ATR.Data;
using ValviVik.ATR.MachineManagement.Hardware;
using Csla.WORMapper.Util;

namespace ValviVik.ATR.BOL
{
	public class DBLocalMerger : ListMergeEngine<LocalRFID, VRFIDSTATUS>
	{
		private IEnumerable<LocalRFID> _leftList;
		private IEnumerable<VRFIDSTATUS> _rightList;
		/// <summary>
		/// Loaded once so the lot-tracking checks in CopyRfidProperties search memory instead of
		/// querying for each tag; a null list would fall back to per-item lookups.
		/// </summary>
		private IEnumerable<Inventry> _allItems;

		public DBLocalMerger()
		{
		    // The cache contents are put into a List at construction, which fixes the local
		    // snapshot before any handler writes to the cache.
		    _leftList = new List<LocalRFID>(((AutoLoadObjectCache<LocalRFID, string>)ATRLiteRFID.GlobalManager.LocalRFIDCache)
		        .GetCacheContents(false).OrderBy(r => r.RFID.ToUpper()));
			_rightList = DataDownloader.GetDomesticTags(ATRLiteManager.Global.ClientCrib)
			    .OrderBy(r => r.RFID.ToUpper());
			_allItems = Inventry.GetAll();
		}

		protected override int Compare(LocalRFID leftItem, VRFIDSTATUS rightItem)
		{
			// Both sides are upper-cased and compared ignoring case, which matches the upper-cased
			// ordering of the two lists; a negative result means the local tag sorts first.
			return String.Compare(leftItem.RFID.ToUpper(), rightItem.RFID.ToUpper(), true);
		}

		protected override IEnumerable<LocalRFID> GetLeftList()
		{
		    return _leftList.OrderBy(r => r.RFID.ToUpper());
		}

		protected override IEnumerable<VRFIDSTATUS> GetRightList()
		{
            return _rightList.OrderBy(r => r.RFID.ToUpper());
        }

		protected override AdvanceFlag MatchedItem(LocalRFID leftItem, VRFIDSTATUS rightItem)
		{
            try
            {
                // Identity and location fields always follow the server, whichever side has the
                // newer transaction; only status and last-transaction data are decided below.
                CopyRfidProperties(leftItem, rightItem, _allItems);
			    // Local wins when it has a time and the server has none, or when its time is
			    // later. When both times are null or equal, neither branch runs and the status is
			    // left as it is.
			    if ((rightItem.LASTTRANSACTION == null && leftItem.LastTransaction != null) ||
				    (leftItem.LastTransaction != null && leftItem.LastTransaction > rightItem.LASTTRANSACTION))
			    {
				    ATRLiteManager.Logger.DebugFormat("Updating RFID record: Local LastTrans: {0}, BigDB RFID Last Trans: {1}", leftItem.LastTransaction, rightItem.LASTTRANSACTION);
				    try
				    {
					    // If fetching or filling the server record throws, the manager is marked
					    // disconnected, whereas a failed Save is only logged.
					    var rfidStatus = RFID.GetFirst("RFID={0}", "RFID", rightItem.RFID);
                        rfidStatus.LastCrib = leftItem.LastCrib;
					    rfidStatus.LastEmployee = leftItem.LastEmployee;
					    rfidStatus.LastTransaction = leftItem.LastTransaction;
				        rfidStatus.Status = leftItem.Status;
				        try
				        {
				            rfidStatus = rfidStatus.Save();
				        }
				        catch (Exception ex)
				        {
				            ATRLiteManager.Logger.Error(String.Format("Unable to save RFID: {0}", rfidStatus), ex);
				        }
				    }
				    catch (Exception ex)
				    {
					    ATRLiteManager.SetDisconnected(ex);
				    }
			    }
			    else if ((leftItem.LastTransaction == null && rightItem.LASTTRANSACTION != null) ||
				    (leftItem.LastTransaction != null && leftItem.LastTransaction < rightItem.LASTTRANSACTION))
			    {
				    // True only when the server shows the tag returned to crib and its last crib
				    // is this client's crib; null values are read as 0 before comparing.
				    var setToReturneduiAndMyCrib = rightItem.STATUS.GetValueOrDefault() == (int)LocalRFID.RFIDStatus.ReturnedToCrib &&
				                                   rightItem.LASTCRIB.GetValueOrDefault() == ATRLiteManager.Global.ClientCrib;
				    if (leftItem.Status.GetValueOrDefault() == (int) LocalRFID.RFIDStatus.ReturnedToCrib)
				    {
				        if (setToReturneduiAndMyCrib)
				        {
                            var connected = ATRLiteManager.Connected;
                            Exception error;
                            // LASTTRANSACTION cannot be null here: this branch needs either a null
                            // local time with a server time, or a lifted < comparison, which is
                            // false when either side is null.
                            leftItem.StatusChange(LocalRFID.RFIDStatus.ReturnedToCrib, rightItem.LASTEMPLOYEE,
                                                   rightItem.LASTCRIB ?? ATRLiteManager.Global.ClientCrib, null,
                                                   rightItem.LASTTRANSACTION.Value, ref connected, out error);
							if (error != null)
								ATRLiteManager.SetDisconnected(error);
							leftItem.LastTransaction = rightItem.LASTTRANSACTION;
				        }
				        else
				        {
				            // The stale Fifo transaction is built only while the manager is not
				            // initialized, and it takes the tag's LastStatusChange from before the
				            // StatusChange below; it is saved only after the change.
				            AtrLiteTrans trans = null;
				            if (!ATRLiteManager.Global.Initialized)
				            {
				                trans = AtrLiteTrans.Create();
				                trans.EmployeeID = ATRLiteManager.DefaultEmployee;
				                trans.Mode = (byte) AtrLiteTrans.TransactionMode.Fifo;
                                trans.RFIDNo = leftItem.RFIDNo;
				                trans.TransTime = leftItem.LastStatusChange;
				                trans.UpdateStatus = (byte) AtrLiteTrans.StatusTypes.ReadyToProcess;
                                trans.Stale = (byte) 1;
				            }
				            var connected = ATRLiteManager.Connected;
				            Exception error;
						    // A locally returned tag that the server does not show as returned to
						    // this crib is treated as issued, by the default employee at the
						    // current time.
						    leftItem.StatusChange(LocalRFID.RFIDStatus.Issued, ATRLiteManager.DefaultEmployee,
                                                   ATRLiteManager.Global.ClientCrib, null,
                                                   LocalDateTimeHelper.CurrentTime, ref connected, out error);
							if (error != null)
								ATRLiteManager.SetDisconnected(error);
							leftItem.LastStatusChange = leftItem.LastTransaction;
				            if (!ATRLiteManager.Global.Initialized)
				                trans = trans.Save();
				        }
				    }
				    else if (leftItem.Status.GetValueOrDefault() == (int)LocalRFID.RFIDStatus.Issued)
				    {
				        if (setToReturneduiAndMyCrib)
				        {
                            var connected = ATRLiteManager.Connected;
                            Exception error;
                            // Only a server return to this crib changes an issued local tag, and
                            // the change is stamped with the current time rather than the server
                            // time.
                            leftItem.StatusChange(LocalRFID.RFIDStatus.ReturnedToCrib, rightItem.LASTEMPLOYEE,
                                                   rightItem.LASTCRIB ?? ATRLiteManager.Global.ClientCrib, null,
                                                   LocalDateTimeHelper.CurrentTime, ref connected, out error);
							if (error != null)
								ATRLiteManager.SetDisconnected(error);
						}
						// Both times follow the server whether or not the status changed, so the
						// next comparison finds them equal unless either side changes.
						leftItem.LastTransaction = rightItem.LASTTRANSACTION;
						leftItem.LastStatusChange = rightItem.LASTTRANSACTION;
				    }
			    }

			    // Runs after every branch, including when the times are equal, so unprocessed
			    // transactions are checked against the server time on every merge.
			    MarkTransesStaleForRfid(rightItem);
				// Writes the updated tag back to the local cache; this is reached only if nothing
				// above threw.
				leftItem = ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache(leftItem);
            }
			catch (Exception ex)
			{
				ATRLiteManager.Logger.Error(String.Format("DBLocalMerge failed for one pair of *matched domestic tag/local tag* items: Tag # {0}", rightItem.RFID), ex);
			}
			// Every outcome, including a logged failure, advances both lists, so one bad pair does
			// not stop the merge.
			return AdvanceFlag.BothAdvance;
		}

        /// <summary>
        /// Flags an unprocessed transaction for the tag as stale when it is more than 5 seconds
        /// older than the tag's last transaction, or else when it is older than the serial's
        /// StatusDate. For example, with a last transaction at 12:00:10, a transaction at 12:00:04
        /// is marked, while one at 12:00:06 goes on to the serial check. A missing StatusDate
        /// becomes DateTime.MinValue, which no time precedes.
        /// </summary>
        internal static void MarkTransesStaleForRfid(RFID rfid)
        {
            var atrTrans = AtrLiteTrans.GetList("RFIDNo={0} AND UpdateStatus <> {1}", "", rfid.RFIDNo, (byte) AtrLiteTrans.StatusTypes.Processed);
            if (atrTrans != null && atrTrans.Count > 0)
            {
                foreach (var trans in atrTrans)
                {
                    if (rfid.LastTransaction.HasValue && trans.TransTime < rfid.LastTransaction.Value.Subtract(TimeSpan.FromSeconds(5)))
                    {
                        trans.Stale = (byte) AtrLiteTrans.StaleFlags.Marked;
                        continue;
                    }

                    if (!String.IsNullOrEmpty(rfid.SerialID))
                    {
                        var serialStatusDate = ItemSerial.GetField<DateTime?>("StatusDate", rfid.SerialID) ?? DateTime.MinValue;
                        if (trans.TransTime < serialStatusDate)
                        {
                            trans.Stale = (byte)AtrLiteTrans.StaleFlags.Marked;
                        }
                    }
                }
            }
            // The list is saved once, after every row has been checked.
            atrTrans = atrTrans.Save();
        }

        /// <summary>
        /// Applies the same rule as the RFID overload, but reads the downloaded status row's
        /// upper-case fields.
        /// </summary>
        internal static void MarkTransesStaleForRfid(VRFIDSTATUS rfid)
        {
            var atrTrans = AtrLiteTrans.GetList("RFIDNo={0} AND UpdateStatus <> {1}", "", rfid.RFIDNO, (byte) AtrLiteTrans.StatusTypes.Processed);
            if (atrTrans != null && atrTrans.Count > 0)
            {
                foreach (var trans in atrTrans)
                {
                    if (rfid.LASTTRANSACTION.HasValue && trans.TransTime < rfid.LASTTRANSACTION.Value.Subtract(TimeSpan.FromSeconds(5)))
                    {
                        trans.Stale = (byte) AtrLiteTrans.StaleFlags.Marked;
                        continue;
                    }

                    if (!String.IsNullOrEmpty(rfid.SERIALID))
                    {
                        var serialStatusDate = ItemSerial.GetField<DateTime?>("StatusDate", rfid.SERIALID) ?? DateTime.MinValue;
                        if (trans.TransTime < serialStatusDate)
                        {
                            trans.Stale = (byte)AtrLiteTrans.StaleFlags.Marked;
                        }
                    }
                }
            }
            atrTrans = atrTrans.Save();
        }

        /// <summary>
        /// Copies identity, location and serial fields from the server row onto the local tag, and
        /// leaves status and last-transaction fields untouched. LotNo is read from the RFID record
        /// only for items that track lot numbers. SerialIdCribBin falls back to CRIBBIN when the
        /// serial's own bin is empty.
        /// </summary>
        public static void CopyRfidProperties(LocalRFID leftItem, VRFIDSTATUS rightItem, IEnumerable<Inventry> allItems)
        {
            var assignedCrib = GetAssignedCrib(rightItem);
            leftItem.RFID = rightItem.RFID;
            leftItem.AssignedCrib = assignedCrib;
            leftItem.CribBin = rightItem.CRIBBIN;
            leftItem.EmployeeID = rightItem.EMPLOYEEID;
            leftItem.SerialID = rightItem.SERIALID;
            leftItem.ItemNumber = rightItem.ITEMNUMBER;
            if (!string.IsNullOrEmpty(leftItem.ItemNumber) && IsTrackLotNumber(leftItem.ItemNumber, allItems))
            {
                leftItem.LotNo = RFID.GetField<int>("LOTNO", rightItem.RFIDNO);
            }
            leftItem.RFIDNo = rightItem.RFIDNO;
            leftItem.SerialIdCribBin = !String.IsNullOrEmpty(rightItem.SERIALIDCRIBBIN)
                    ? rightItem.SERIALIDCRIBBIN
                    : rightItem.CRIBBIN;
            leftItem.SerialStatus = rightItem.SERIALSTATUS;
        }

        /// <summary>
        /// With no preloaded list it asks Inventry for each item; otherwise it matches item numbers
        /// ignoring case, and a null TrackLotNumber counts as false.
        /// </summary>
        private static bool IsTrackLotNumber(string itemNumber, IEnumerable<Inventry> allItems)
        {
            if (allItems == null)
                return Inventry.GetField<bool>("TrackLotNumber", itemNumber);
            return allItems.Any(i =>
                String.Equals(itemNumber, i.ItemNumber, StringComparison.InvariantCultureIgnoreCase) &&
                (i.TrackLotNumber ?? false));
        }

        /// <summary>
        /// Picks the first available of HOMECRIB, CRIB, the crib of CRIBBIN, then the crib of
        /// SERIALIDCRIBBIN, else null. For example, with no home crib or crib, an empty CRIBBIN and
        /// a SERIALIDCRIBBIN that is set, the crib comes from the serial's bin.
        /// </summary>
        protected static int? GetAssignedCrib(VRFIDSTATUS rightItem) => 
            rightItem.HOMECRIB 
                ?? (rightItem.CRIB.HasValue? (int?) rightItem.CRIB.Value
                    : (String.IsNullOrEmpty(rightItem.CRIBBIN)
                        ? (String.IsNullOrEmpty(rightItem.SERIALIDCRIBBIN) ? (int?)null : MachineManagement.Utilities.CribOf(rightItem.SERIALIDCRIBBIN))
                        : (int?)MachineManagement.Utilities.CribOf(rightItem.CRIBBIN)));

        protected override AdvanceFlag UnmatchedLeftItem(LocalRFID leftItem)
		{
			try
			{
				// When the report-my-tags-only setting is on, any local tag that is not of the
				// client-domestic type is deleted and removed from the cache, whatever its status.
				if (Properties.Settings.Default.RFIDReportMyTagsOnly &&
				    leftItem.TagType != RFID.TagTypes.ClientDomestic)
				{
					leftItem.Delete();
					ATRLiteRFID.GlobalManager.LocalRFIDCache.RemoveKey(leftItem.RFID);
					leftItem.Save();
					return base.UnmatchedLeftItem(leftItem);
				}
				// A returned tag that the server no longer lists is kept, and while the manager is
				// not initialized a stale Fifo transaction is queued from its last status change.
				if (leftItem.Status.GetValueOrDefault() == (int)LocalRFID.RFIDStatus.ReturnedToCrib)
				{
				    if (!ATRLiteManager.Global.Initialized)
				    {
				        var trans = AtrLiteTrans.Create();
                        trans.EmployeeID = ATRLiteManager.DefaultEmployee;
                        trans.Mode = (byte) AtrLiteTrans.TransactionMode.Fifo;
                        trans.RFIDNo = leftItem.RFIDNo;
                        trans.TransTime = leftItem.LastStatusChange;
                        trans.UpdateStatus = (byte) AtrLiteTrans.StatusTypes.ReadyToProcess;
                        trans.Stale = (byte) 1;
                        trans.Save();
					}
					// If the tag has no RFID number, or its bin, item and serial are all empty,
					// its bin is set to Foreign.
					if (leftItem.RFIDNo == null || string.IsNullOrEmpty($"{leftItem.CribBin}{leftItem.ItemNumber}{leftItem.SerialID}"))
						leftItem.CribBin = "Foreign";
				}
				else if (leftItem.Status.GetValueOrDefault() != (int)LocalRFID.RFIDStatus.ReturnedToCrib)
				{
					// A local tag the server no longer lists and that is not returned to crib is
					// deleted and dropped from the cache.
					leftItem.Delete();
					ATRLiteRFID.GlobalManager.LocalRFIDCache.RemoveKey(leftItem.RFID);
				    leftItem.Save();
				}
			}
			catch (Exception ex)
			{
				ATRLiteManager.Logger.Error(String.Format("DBLocalMerge failed for one *unmatched local tag* item: Tag # {0}", leftItem.RFID), ex);
			}
			return base.UnmatchedLeftItem(leftItem);
		}

        protected override AdvanceFlag UnmatchedRightItem(VRFIDSTATUS rightItem)
		{
			try
			{
				// When AddNew returns null, the tag is read from the cache instead and passed to
				// MatchedItem, which logs its own errors.
				var addRfid = ATRLiteRFID.GlobalManager.LocalRFIDCache.AddNew(rightItem.RFID);
				if (addRfid == null)
				{
				    addRfid = ATRLiteRFID.GlobalManager.LocalRFIDCache.ReadCache(rightItem.RFID);
				    MatchedItem(addRfid, rightItem);
				    return base.UnmatchedRightItem(rightItem);
                }

                // A server tag returned to this crib takes its best-guess status; every other new
                // tag starts as issued.
                var allowedStatus = rightItem.STATUS.GetValueOrDefault() == (int) LocalRFID.RFIDStatus.ReturnedToCrib &&
                                    rightItem.LASTCRIB.GetValueOrDefault() == ATRLiteManager.Global.ClientCrib
                    ? (LocalRFID.RFIDStatus) rightItem.BestGuessRFIDStatus()
                    : LocalRFID.RFIDStatus.Issued;
			    var connected = ATRLiteManager.Connected;
			    Exception error;
				// The status time is the server's last transaction, or the current time when the
				// server has none.
				addRfid.StatusChange(allowedStatus, ATRLiteManager.DefaultEmployee, ATRLiteManager.Global.ClientCrib, null,
				    rightItem.LASTTRANSACTION.GetValueOrDefault(LocalDateTimeHelper.CurrentTime), ref connected, out error);
				if (error != null)
					ATRLiteManager.SetDisconnected(error);
				// Mirrors CopyRfidProperties except for LotNo, and also copies the server's last
				// crib, employee and transaction.
				addRfid.AssignedCrib = GetAssignedCrib(rightItem);
				addRfid.CribBin = rightItem.CRIBBIN;
				addRfid.EmployeeID = rightItem.EMPLOYEEID;
				addRfid.SerialID = rightItem.SERIALID;
				addRfid.ItemNumber = rightItem.ITEMNUMBER;
				addRfid.RFIDNo = rightItem.RFIDNO;
				addRfid.LastCrib = rightItem.LASTCRIB;
				addRfid.LastEmployee = rightItem.LASTEMPLOYEE;
				addRfid.LastTransaction = rightItem.LASTTRANSACTION;
                addRfid.SerialIdCribBin = !String.IsNullOrEmpty(rightItem.SERIALIDCRIBBIN)
                        ? rightItem.SERIALIDCRIBBIN
                        : rightItem.CRIBBIN;
				addRfid.SerialStatus = rightItem.SERIALSTATUS;

				addRfid = ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache(addRfid);
			}
			catch (Exception ex)
			{
				ATRLiteManager.Logger.Error(String.Format("DBLocalMerge failed for one *unmatched domestic tag* item: Tag # {0}", rightItem.RFID), ex);
			}
			return base.UnmatchedRightItem(rightItem);
		}
	}
}
