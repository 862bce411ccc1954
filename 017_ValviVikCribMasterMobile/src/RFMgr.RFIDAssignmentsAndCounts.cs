/*
 * Assigns scanned RFID tags to an item, a crib bin or a serial, and runs RFID count sessions for a
 * crib. Tag reads collect in TagMapPerm, keyed by tag text, with hit counts and first and last
 * seen times. They arrive live through RFIDAddOneTag or are reloaded from stored detail rows
 * through RFIDCountReadSession. RFIDPerformAssignments writes RFID records for the collected tags,
 * and RFIDCountStoreSession saves them as detail rows under a session. Context such as the item,
 * bin, serial, login and session number is shared through Hot, and the screen flow moves on
 * through SetCurrentAction. RFIDCountStoreSession creates a new session only when
 * Hot.RFIDCountSessionNo is 0, so RFIDCountSessionExists, which resets and loads that number,
 * decides whether detail rows join an existing session.
 */
using Csla.WORMapper;
using Csla.WORMapper.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Picks one of four paths: several tags for a crib bin (needs Hot.RFIDTaggingCribBin, more
        /// than one tag and fAllowRFIDAssignCribBinMultipleTags), one tag for a crib bin, one tag
        /// for a serial (Hot.SerialId set), or all tags for an item. For each tag it updates the
        /// existing RFID row (reassign) or creates one (assign), records the step with
        /// AddToTheList, and picks the next action. It always returns true; results show up only
        /// through Hot and the current action.
        /// </summary>
        private bool RFIDPerformAssignments()
        {
            int nRecords;
            int nTagsReassigned;
            int nTagsAssigned;
            int nTagsFailed;
            string Tag = string.Empty;
            nRecords = TagMapPerm.Count();
            // Tag is filled only when exactly one tag was read. With zero or several tags it stays
            // empty. The single-bin path then does nothing and the serial path reports failure.
            if (nRecords == 1)
            {
                foreach (COpenTag pTag in TagMapPerm.Values)
                {
                    Tag = pTag.m_Tag;
                }
            }
            nTagsReassigned = 0;
            nTagsAssigned = 0;
            nTagsFailed = 0;
            // With several tags in crib-bin mode and the flag off, control falls to the single-bin
            // path below, where Tag is empty, so no record is written and no action is set.
            if (Hot.RFIDTaggingCribBin && nRecords > 1 && fAllowRFIDAssignCribBinMultipleTags)
            {
                foreach (COpenTag pTag in TagMapPerm.Values)
                {
                    string CandidateTag = pTag.m_Tag;
                    if (RFIDIsAssigned(CandidateTag))
                    {
                        // RFIDIsAssigned said yes, but the row is still read again here. If no row
                        // comes back, the tag only counts as failed and the loop goes on with the
                        // rest.
                        RFID rFID = RFID.GetFirst("RFID={0}", string.Empty, CandidateTag);
                        if (rFID != null)
                        {
                            rFID.EmployeeID = string.Empty;
                            rFID.ItemNumber = Hot.ItemID;
                            rFID.SerialID = string.Empty;
                            rFID.CribBin = Hot.CribBin;
                            rFID.LotNo = 0;
                            rFID.LastTransaction = DateTimeHelper.Now;
                            rFID.LastEmployee = Hot.LoginID;
                            rFID.LastCrib = 0;
                            rFID = rFID.Save();
                            nTagsReassigned++;
                            AddToTheList("REASSIGN", Hot.CribBin, Hot.ItemID, "", CandidateTag, 1);
                        }
                        else
                        {
                            nTagsFailed++;
                        }
                    }
                    else
                    {
                        RFID rFID = RFID.Create();
                        rFID.RFIDMember = CandidateTag;
                        rFID.EmployeeID = string.Empty;
                        rFID.ItemNumber = Hot.ItemID;
                        rFID.CribBin = Hot.CribBin;
                        rFID.LotNo = 0;
                        rFID.LastTransaction = DateTimeHelper.Now;
                        rFID.LastEmployee = Hot.LoginID;
                        rFID.LastCrib = 0;
                        rFID = rFID.Save();
                        nTagsAssigned++;
                        AddToTheList("ASSIGN", Hot.CribBin, Hot.ItemID, "", CandidateTag, 1);
                    }
                }
                // The counts are copied to Hot for the confirmation screen. Any success at all
                // leads to confirmation. For example, 3 tags with 2 reassigned and 1 failed give
                // RF_RFIDASSIGNCONFIRMCRIBBINS with Hot.RFIDTagsFailed = 1.
                Hot.RFIDTagsAssigned = nTagsAssigned;
                Hot.RFIDTagsReassigned = nTagsReassigned;
                Hot.RFIDTagsFailed = nTagsFailed;
                if (Hot.RFIDTagsAssigned != 0 || Hot.RFIDTagsReassigned != 0)
                {
                    SetCurrentAction(RF_RFIDASSIGNCONFIRMCRIBBINS);
                }
                else
                {
                    SetCurrentAction(RF_RFIDASSIGNFAILED);
                }
                // Crib-bin tagging mode ends after the batch, whatever the outcome.
                Hot.RFIDTaggingCribBin = false;
            }
            else if (Hot.RFIDTaggingCribBin)
            {
                if (!string.IsNullOrEmpty(Tag))
                {
                    string serialString = string.Empty;
                    // The serial is carried onto the tag only when the bin holds exactly one
                    // assigned serial ID. Otherwise SerialID is written as empty.
                    if (this.RFIDCountAssignedSerialIDs(Hot.CribBin) == 1)
                    {
                        ItemSerial item = ItemSerial.GetFirst("CribBin={0}", string.Empty, Hot.CribBin);
                        if (item != null)
                        {
                            serialString = item.SerialID;
                            Hot.SerialId = item.SerialID;
                        }
                    }
                    if (RFIDIsAssigned(Tag))
                    {
                        RFID rFID = RFID.GetFirst("RFID={0}", string.Empty, Tag);
                        if (rFID != null)
                        {
                            rFID.EmployeeID = string.Empty;
                            rFID.ItemNumber = Hot.ItemID;
                            rFID.SerialID = serialString;
                            rFID.CribBin = Hot.CribBin;
                            rFID.LotNo = 0;
                            rFID.LastTransaction = DateTimeHelper.Now;
                            rFID.LastEmployee = Hot.LoginID;
                            rFID.LastCrib = 0;
                            rFID = rFID.Save();
                            nTagsReassigned++;
                            AddToTheList("REASSIGN", Hot.CribBin, Hot.ItemID, "", Tag, 1);
                            // Tagging mode is cleared only on success. On the failure path it
                            // stays set, so the same mode is still active on the next attempt.
                            SetCurrentAction(RF_RFIDASSIGNCONFIRMCRIBBIN);
                            Hot.RFIDTaggingCribBin = false;
                        }
                        else
                        {
                            nTagsFailed++;
                            SetCurrentAction(RF_RFIDASSIGNFAILED);
                        }
                    }
                    else
                    {
                        RFID rFID = RFID.Create();
                        rFID.RFIDMember = Tag;
                        rFID.EmployeeID = string.Empty;
                        rFID.ItemNumber = Hot.ItemID;
                        rFID.SerialID = serialString;
                        rFID.CribBin = Hot.CribBin;
                        rFID.LotNo = 0;
                        rFID.LastTransaction = DateTimeHelper.Now;
                        rFID.LastEmployee = Hot.LoginID;
                        rFID.LastCrib = 0;
                        rFID = rFID.Save();
                        nTagsAssigned++;
                        AddToTheList("ASSIGN", Hot.CribBin, Hot.ItemID, "", Tag, 1);
                        SetCurrentAction(RF_RFIDASSIGNCONFIRMCRIBBIN);
                        Hot.RFIDTaggingCribBin = false;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(Hot.SerialId))
            {
                // Serial path: one tag is bound to Hot.SerialId and the bin is left blank.
                if (!string.IsNullOrEmpty(Tag))
                {
                    if (RFIDIsAssigned(Tag))
                    {
                        // If the read tag is already the serial's current tag (compared
                        // case-insensitively), nothing is written and the flow goes straight to
                        // confirmation.
                        if (!string.IsNullOrEmpty(Hot.RFIDTag) &&
                            Tag.Equals(Hot.RFIDTag, StringComparison.OrdinalIgnoreCase))
                        {
                            SetCurrentAction(RF_RFIDASSIGNCONFIRMSERIAL);
                        }
                        else
                        {
                            // An existing tag moves to this serial. Its crib bin and employee are
                            // cleared so that it belongs only to the serial.
                            RFID rFID = RFID.GetFirst("RFID={0}", string.Empty, Tag);
                            if (rFID != null)
                            {
                                rFID.ItemNumber = Hot.ItemID;
                                rFID.SerialID = Hot.SerialId;
                                rFID.EmployeeID = string.Empty;
                                rFID.CribBin = string.Empty;
                                rFID.LotNo = 0;
                                rFID.LastTransaction = DateTimeHelper.Now;
                                rFID.LastEmployee = Hot.LoginID;
                                rFID.LastCrib = 0;
                                rFID = rFID.Save();
                                nTagsReassigned++;
                                AddToTheList("REASSIGN", "", Hot.ItemID, Hot.SerialId, Tag, 1);
                                // The serial's previous tag record, Hot.RFIDTag, is deleted, so
                                // the serial ends up with only the newly read tag.
                                if (!string.IsNullOrEmpty(Hot.RFIDTag))
                                {
                                    rFID = RFID.GetFirst("RFID={0}", string.Empty, Hot.RFIDTag);
                                    if (rFID != null)
                                    {
                                        rFID.Delete();
                                        rFID = rFID.Save();
                                    }
                                }
                                SetCurrentAction(RF_RFIDASSIGNCONFIRMSERIAL);
                            }
                            else
                            {
                                nTagsFailed++;
                                SetCurrentAction(RF_RFIDASSIGNFAILED);
                            }
                        }
                    }
                    else
                    {
                        RFID rFID = RFID.Create();
                        rFID.RFIDMember = Tag;
                        rFID.EmployeeID = string.Empty;
                        rFID.ItemNumber = Hot.ItemID;
                        rFID.SerialID = Hot.SerialId;
                        rFID.LotNo = 0;
                        rFID.LastTransaction = DateTimeHelper.Now;
                        rFID.LastEmployee = Hot.LoginID;
                        rFID.LastCrib = 0;
                        rFID = rFID.Save();
                        nTagsAssigned++;
                        AddToTheList("ASSIGN", "", Hot.ItemID, Hot.SerialId, Tag, 1);
                        // The previous tag is removed here as well, just as in the reassign path
                        // above.
                        if (!string.IsNullOrEmpty(Hot.RFIDTag))
                        {
                            rFID = RFID.GetFirst("RFID={0}", string.Empty, Hot.RFIDTag);
                            if (rFID != null)
                            {
                                rFID.Delete();
                                rFID = rFID.Save();
                            }
                        }
                        SetCurrentAction(RF_RFIDASSIGNCONFIRMSERIAL);
                    }
                }
                else
                {
                    // Zero or several tags were read, so there is no single tag to bind to the
                    // serial, and the attempt fails.
                    nTagsFailed++;
                    SetCurrentAction(RF_RFIDASSIGNFAILED);
                }
            }
            else
            {
                // Item path: every collected tag is bound to Hot.ItemID with Hot.LotNumberAuto as
                // its lot, with no serial, bin or employee.
                foreach (COpenTag pTag in TagMapPerm.Values)
                {
                    string CandidateTag = pTag.m_Tag;
                    if (RFIDIsAssigned(CandidateTag))
                    {
                        RFID rFID = RFID.GetFirst("RFID={0}", string.Empty, CandidateTag);
                        if (rFID != null)
                        {
                            rFID.ItemNumber = Hot.ItemID;
                            rFID.SerialID = string.Empty;
                            rFID.EmployeeID = string.Empty;
                            rFID.CribBin = string.Empty;
                            rFID.LotNo = Hot.LotNumberAuto;
                            rFID.LastTransaction = DateTimeHelper.Now;
                            rFID.LastEmployee = Hot.LoginID;
                            rFID.LastCrib = 0;
                            rFID = rFID.Save();
                            nTagsReassigned++;
                            AddToTheList("REASSIGN", "", Hot.ItemID, "", CandidateTag, 1);
                        }
                        else
                        {
                            nTagsFailed++;
                        }
                    }
                    else
                    {
                        RFID rFID = RFID.Create();
                        rFID.RFIDMember = CandidateTag;
                        rFID.ItemNumber = Hot.ItemID;
                        rFID.SerialID = string.Empty;
                        rFID.EmployeeID = string.Empty;
                        rFID.CribBin = string.Empty;
                        rFID.LotNo = Hot.LotNumberAuto;
                        rFID.LastTransaction = DateTimeHelper.Now;
                        rFID.LastEmployee = Hot.LoginID;
                        rFID.LastCrib = 0;
                        rFID = rFID.Save();
                        nTagsAssigned++;
                        AddToTheList("ASSIGN", "", Hot.ItemID, "", CandidateTag, 1);
                    }
                }
                Hot.RFIDTagsAssigned = nTagsAssigned;
                Hot.RFIDTagsReassigned = nTagsReassigned;
                Hot.RFIDTagsFailed = nTagsFailed;
                // As in the multi-bin path, one success is enough for confirmation. Failures are
                // reported only through Hot.RFIDTagsFailed.
                if (Hot.RFIDTagsAssigned != 0 || Hot.RFIDTagsReassigned != 0)
                {
                    this.SetCurrentAction(RF_RFIDASSIGNCONFIRMITEM);
                }
                else
                {
                    this.SetCurrentAction(RF_RFIDASSIGNFAILED);
                }
            }
            return true;
        }
        /// <summary>
        /// Returns 1 when the crib has two non-serialized station rows with the same item, and 0
        /// otherwise. It also returns 0 when duplicate bins are allowed. The rows are sorted by
        /// Item, so duplicates sit next to each other and comparing each row with the one before it
        /// is enough. For example, items A, B, b give 1.
        /// </summary>
        private int RFIDCountCribHasDupes(int Crib)
        {
            if (this.fRFIDCountAllowDupeCribBins)
            {
                return 0;
            }
            string lastLocItem = string.Empty;
            int retDupe = 0;
            WORMapperBusinessListBase<STATION> stationRows = null;
            stationRows = STATION.GetList("Station.Crib={0} and (Serialized=0 or Serialized is null)", "Item", Crib);
            if (stationRows.Count > 0)
            {
                foreach (STATION stationRow in stationRows)
                {
                    // An empty item never counts as a match, but it still becomes lastLocItem, so
                    // the next row is compared against an empty value.
                    if (!string.IsNullOrEmpty(stationRow.Item) &&
                        !string.IsNullOrEmpty(lastLocItem) &&
                        lastLocItem.Equals(stationRow.Item, StringComparison.OrdinalIgnoreCase))
                    {
                        retDupe = 1;
                        break;
                    }
                    lastLocItem = stationRow.Item;
                }
            }
            return retDupe;
        }
        /// <summary>
        /// Loads the crib's session number into Hot, or 0 if there is none. The return value
        /// depends only on whether ItemInventory rows exist for the crib. So it can return false
        /// while a session number is set, or true while none is.
        /// </summary>
        private bool RFIDCountSessionExists(int Crib)
        {
            bool fRet = false;
            Hot.RFIDCountSessionNo = 0;
            RFIDCountSession session = RFIDCountSession.GetFirst("Crib={0}", string.Empty, Crib);
            if (session != null)
            {
                Hot.RFIDCountSessionNo = session.RFIDCountSessionNo;
            }
            var count = ItemInventory.GetFirst("ItemInventory.Crib={0}", string.Empty, Crib);
            if (count != null)
            {
                fRet = true;
            }
            return fRet;
        }
        /// <summary>
        /// The session rows are deleted first so that the second statement sees their detail rows
        /// as orphans and removes them. That statement also removes orphan details from any other
        /// crib. Inventory rows for the crib go last.
        /// </summary>
        private void RFIDCountClearSession(int Crib)
        {
            SQLCommand.Execute(string.Format("DELETE from RFIDCountSession WHERE CRIB={0}", Crib));
            SQLCommand.Execute("DELETE FROM RFIDCountDetail WHERE NOT EXISTS (SELECT * FROM RFIDCountSession WHERE RFIDCountSession.RFIDCountSessionNo = RFIDCountDetail.RFIDCountSessionNo)");
            SQLCommand.Execute(string.Format("DELETE from ItemInventory WHERE ItemInventory.CRIB={0}", Crib));
        }
        private void RFIDCountScheduleCribBins(int Crib)
        {
            BinScheduler.Create(Crib, true).Save(BinScheduler.CountBins.ScheduleSpecified);
            // The time recorded here becomes ScheduledTime when RFIDCountStoreSession later
            // creates a session.
            Hot.RFIDScheduledTime = DateTimeHelper.Now;
        }
        /// <summary>
        /// Counts collected tags flagged as on target. Only RFIDAddOneTag sets that flag, and null
        /// entries are skipped.
        /// </summary>
        private int RFIDCountOnTarget()
        {
            int OnTarget = 0;
            foreach (COpenTag pTag in TagMapPerm.Values)
            {
                if (pTag != null && pTag.bOnTarget)
                {
                    OnTarget++;
                }
            }
            return OnTarget;
        }
        /// <summary>
        /// Saves a counted quantity for the single bin in Hot.CribBin. On success it logs a COUNT
        /// entry and sets fRFIDOneBinCounted. A missing bin or a failed save leads to the problem
        /// action, with the reason in Hot.IssueErrorText.
        /// </summary>
        private void RFIDCountOneBinRecord()
        {
            STATION pRecordLocal = STATION.Get(Hot.CribBin);
            if (pRecordLocal != null)
            {
                bool fTestAdjUsage;
                // The user's choice is used when the user is asked about adjusting usage.
                // Otherwise the global Purchasing setting decides, and it defaults to false.
                if (fAskAdjustUsage == true)
                {
                    fTestAdjUsage = Hot.CountAdjustUsage;
                }
                else
                {
                    fTestAdjUsage = GlobalSettingsCache.Get("Purchasing", "AdjustUsage", false);
                }
                bool success = false;
                try
                {
                    var bqc = BinQuantityChanger.Create(pRecordLocal, Hot.ItemQuantity);
                    bqc.EmployeeId = Hot.LoginID;
                    bqc.CountDateTime = DateTimeHelper.Now;
                    if (fTestAdjUsage == true)
                    {
                        // With usage adjustment the count is flagged as both counted and adjusted.
                        // Otherwise it is flagged as counted only.
                        bqc.CountOptions = InventoryManager.CountFlags.Counted |
                                            InventoryManager.CountFlags.Adjusted;
                    }
                    else
                    {
                        bqc.CountOptions = InventoryManager.CountFlags.Counted;
                    }
                    bqc.ReasonCode = Hot.TransReasonCode;
                    bqc.Comment = Hot.TransReasonCodeDesc;
                    bqc.LotNumber = Hot.LotNumber;
                    bqc = bqc.Save();
                    success = true;
                }
                catch (Exception ex)
                {
                    // The log gets the innermost exception, but the message shown comes from the
                    // outer exception.
                    StaticLogger<Debug>.LogErrorException(
                        "Error processing action (RFIDCountOneBinRecord): #" + CurrentAction,
                            ExceptionHelper.GetInnermostException(ex));
                    Hot.IssueErrorText = ex.Message;
                }
                if (success)
                {
                    fRFIDOneBinCounted = true;
                    AddToTheList("COUNT", Hot.CribBin, Hot.ItemID, Hot.SerialId, Hot.ItemName, Hot.ItemQuantity);
                    SetCurrentAction(RF_RFIDCOUNTONEBIN);
                }
                else
                {
                    SetCurrentAction(RF_RFIDCOUNTPROBLEM);
                }
            }
            else
            {
                Hot.IssueErrorText = "CribBin record could not be located";
                SetCurrentAction(RF_RFIDCOUNTPROBLEM);
            }
        }
        /// <summary>
        /// Rebuilds a map entry from a stored detail row. Missing hits become 0, and missing times
        /// become the current time. The indexer overwrites existing entries, so with duplicate RFID
        /// rows the last one wins. No ignore or on-target checks run here, so bOnTarget keeps its
        /// default.
        /// </summary>
        private void RFIDAddOneTagDB(RFIDCountDetail pD)
        {
            COpenTag pTag = new COpenTag
            {
                m_Tag = pD.RFID,
                Hits = pD.Hits.GetValueOrDefault(0),
                bReported = false,
                LastSeen = pD.LastSeen.GetValueOrDefault(DateTimeHelper.Now),
                FirstSeen = pD.FirstSeen.GetValueOrDefault(DateTimeHelper.Now),
                bStored = false
            };
            TagMapPerm[pD.RFID] = pTag;
        }

        /// <summary>
        /// Records one live tag read in TagMapPerm, applying the ignore rules and the count-mode
        /// rules the first time a tag is seen.
        /// </summary>
        private void RFIDAddOneTag(string Tag)
        {
            // The action is captured once at entry, so every mode test below uses the same value.
            int beginIndex = CurrentAction;
            DateTime dateNow = DateTimeHelper.Now;
            // Everything from the first dot onward is dropped, so "ABC.1" and "ABC.2" count as the
            // same key, "ABC".
            int index = Tag.IndexOf(".");
            if (index >= 0)
            {
                Tag = Tag.Substring(0, index);
            }
            // A repeated read only raises the hit count and LastSeen. The ignore and on-target
            // checks are not run again.
            if (TagMapPerm.TryGetValue(Tag, out COpenTag pTag))
            {
                pTag.Hits++;
                pTag.LastSeen = dateNow;
                return;
            }
            bool ok = true;
            // Only the most recently ignored tag is remembered. Two employee tags read in turn
            // therefore each trigger a database lookup every time they are seen.
            if (!string.IsNullOrEmpty(RFIDLastIgnoredTag) &&
                RFIDLastIgnoredTag.Equals(Tag, StringComparison.OrdinalIgnoreCase))
            {
                ok = false;
            }
            // Tags already assigned to an employee are left out when
            // fRFIDIgnoreEmployeeTagOnAssignment is set. Such tags are never added to the map, so
            // each later read checks them again unless one matches RFIDLastIgnoredTag.
            if (ok && fRFIDIgnoreEmployeeTagOnAssignment &&
                RFID.GetFirst("RFID={0} AND EmployeeID Is Not NULL AND EmployeeID <> ''", string.Empty, Tag) != null)
            {
                ok = false;
                RFIDLastIgnoredTag = Tag;
            }
            bool fOnTarget = false;
            // While counting serials, a tag bound to a serial marks that serial as counted now.
            // The tag is still added below, with bOnTarget false.
            if (ok &&
                beginIndex == RFMgr.RF_RFIDCOUNTREADING &&
                fRFIDCountSerial == true)
            {
                RFID foundTagRecord = RFID.GetFirst("RFID={0}", string.Empty, Tag);
                if ((foundTagRecord != null) &&
                    (!string.IsNullOrEmpty(foundTagRecord.SerialID)))
                {
                    Hot.TheDateTime = DateTimeHelper.Now;
                    Hot.strTheDateTime = DatabaseHelper.GetDateTimeString(Hot.TheDateTime);
                    CountSetDateCounted(Hot.TheDateTime, foundTagRecord.SerialID);
                    fRFIDUpdatedSerialLastCount = true;
                }
            }
            else if (ok &&
                beginIndex == RFMgr.RF_RFIDCOUNTREADING &&
                fRFIDCountOneBin == true)
            {
                RFID foundTagRecord = RFID.GetFirst("RFID={0}", string.Empty, Tag);
                if (foundTagRecord != null)
                {
                    if (string.IsNullOrEmpty(Hot.CribBin))
                    {
                        if (string.IsNullOrEmpty(foundTagRecord.SerialID) &&
                            string.IsNullOrEmpty(foundTagRecord.EmployeeID) &&
                            string.IsNullOrEmpty(foundTagRecord.CribBin) &&
                            string.IsNullOrEmpty(foundTagRecord.ItemNumber))
                        {
                            Hot.RFIDDisplayTagValue = Tag;
                            fOnTarget = true;
                        }
                    }
                    else
                    {
                        if ((string.IsNullOrEmpty(foundTagRecord.SerialID)) &&
                            (string.IsNullOrEmpty(foundTagRecord.EmployeeID)))
                        {
                            if (!string.IsNullOrEmpty(foundTagRecord.CribBin))
                            {
                                if (foundTagRecord.CribBin.Equals(Hot.CribBin, StringComparison.OrdinalIgnoreCase))
                                {
                                    fOnTarget = true;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(foundTagRecord.ItemNumber) &&
                                    foundTagRecord.ItemNumber.Equals(Hot.ItemID, StringComparison.OrdinalIgnoreCase))
                                {
                                    fOnTarget = true;
                                }
                            }
                        }
                    }
                }
            }
            // Add cannot meet a duplicate key, because TryGetValue above already returned for any
            // tag present in the map.
            if (ok)
            {
                pTag = new COpenTag
                {
                    m_Tag = Tag,
                    Hits = 1,
                    bReported = false,
                    LastSeen = dateNow,
                    FirstSeen = dateNow,
                    bStored = false,
                    bOnTarget = fOnTarget
                };
                TagMapPerm.Add(Tag, pTag);
            }
        }

        /// <summary>
        /// Reloads a stored session's tags into TagMapPerm, merging them with any tags already
        /// there.
        /// </summary>
        private void RFIDCountReadSession(int SessionNo)
        {
            WORMapperBusinessListBase<RFIDCountDetail> rows = RFIDCountDetail.GetList("RFIDCountSessionNo={0}", string.Empty, SessionNo);
            if (rows.Count > 0)
            {
                foreach (RFIDCountDetail item in rows)
                {
                    RFIDAddOneTagDB(item);
                }
            }
        }
        /// <summary>
        /// Saves the collected tags as detail rows of the crib's session, creating the session
        /// first when Hot.RFIDCountSessionNo is 0. An empty map writes nothing, not even a session.
        /// Tags with no RFID definition are logged and skipped.
        /// </summary>
        private void RFIDCountStoreSession(int Crib)
        {
            if (TagMapPerm.Count != 0)
            {
                if (Hot.RFIDCountSessionNo == 0)
                {
                    RFIDCountSession pRecordSession;
                    pRecordSession = RFIDCountSession.Create();
                    pRecordSession.EmployeeID = Hot.LoginID;
                    pRecordSession.Crib = Crib;
                    pRecordSession.ScheduledTime = Hot.RFIDScheduledTime;
                    pRecordSession = pRecordSession.Save();
                    Hot.RFIDCountSessionNo = pRecordSession.RFIDCountSessionNo;
                }
                foreach (COpenTag pTag in TagMapPerm.Values)
                {
                    string CandidateTag = pTag.m_Tag;
                    if (!string.IsNullOrEmpty(CandidateTag) &&
                        RFID.Count("RFID={0}", CandidateTag) > 0)
                    {
                        RFIDCountDetail RFIDCountDetailRecord;
                        RFIDCountDetailRecord = RFIDCountDetail.Create();
                        RFIDCountDetailRecord.RFIDCountSessionNo = Hot.RFIDCountSessionNo;
                        RFIDCountDetailRecord.RFID = CandidateTag;
                        RFIDCountDetailRecord.Hits = pTag.Hits;
                        RFIDCountDetailRecord.FirstSeen = pTag.FirstSeen;
                        RFIDCountDetailRecord.LastSeen = pTag.LastSeen;
                        RFIDCountDetailRecord = RFIDCountDetailRecord.Save();
                    }
                    else
                    {
                        StaticLogger<Debug>.LogInfo(
                            "Skipping tag count for '{0}', no definition in RFID",
                            CandidateTag);
                    }
                }
                // Within this session, every detail row that has a later row (higher
                // RFIDCountDetailNo) for the same RFID is deleted, so only the newest row per tag
                // remains. If the same tags are stored twice, the second set survives.
                SQLCommand.Execute(string.Format("DELETE FROM RFIDCountDetail WHERE RFIDCountSessionNo = {0} ", Hot.RFIDCountSessionNo)
                                    + "AND EXISTS (SELECT RFIDCountDetailNo FROM RFIDCountDetail t2 WHERE RFIDCountDetail.RFID = t2.RFID AND RFIDCountDetail.RFIDCountDetailNo < t2.RFIDCountDetailNo)");
            }
        }
    }
}
