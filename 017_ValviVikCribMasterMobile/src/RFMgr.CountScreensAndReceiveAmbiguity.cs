/*
 * Runs the counting screens and builds the purchase-order filter used when receiving. Most count
 * methods are static handlers that take the manager and a flag. With the flag set they build and
 * show a prompt; otherwise they inspect mgr.RX and choose the next state with SetCurrentAction,
 * and some call another handler directly so the same input is processed there. CountCribBin loads
 * the scanned bin's item, quantities and a timestamp into mgr.Hot, and the quantity, usage,
 * tolerance and serial handlers then read and update that shared record. For serialized bins, each
 * scan goes through CountSerialVerify, which stamps every counted serial's DateLastCount with
 * Hot.TheDateTime, and finishing the bin checks it against midnight of that day. The receiving
 * helpers reset the ambiguity flags, assemble POFilterBuilder from whichever Hot fields are set,
 * and count the PO detail lines that match.
 */
using System;
using System.Windows.Forms;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;


using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;
namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Offers to create a serial that CountSerialVerify could not find. With fOut set it shows
        /// Hot.SerialId and the choices. Otherwise, only a mgr.RX starting with *1 creates an
        /// ItemSerial for the current bin and item, stamps its count date, makes it Available and
        /// adds a CREATE line. Any other input returns to the serialized count state without
        /// creating anything.
        /// </summary>
        private static bool CountCreateSerial(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string szPrompt = string.Format("*_14!{0}\r\nDoes Not Exist Yet!\r\nF1=Create Serial ID\r\nF4=Cancel", mgr.Hot.SerialId);
                mgr.SetDisplay(szPrompt);
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    // The new record is saved first as Returned, with StatusDate, DateInService
                    // and DateLastCount all set to now. It becomes Available only through the
                    // later StatusSetter call, so the CREATE line and the complete state depend on
                    // that call returning a result.
                    var obj = ItemSerial.Create();
                    if (obj != null)
                    {
                        obj.SerialID = mgr.Hot.SerialId;
                        obj.CribBin = mgr.Hot.CribBin;
                        obj.ItemNumber = mgr.Hot.ItemID;
                        obj.Status = (int?)GaugeStatuses.Returned;
                        obj.StatusDate = DateTimeHelper.Now;
                        obj.DateInService = DateTimeHelper.Now;
                        obj.DateLastCount = DateTimeHelper.Now;
                        obj.Save();
                    }
                    // Stamps DateLastCount with Hot.TheDateTime, the timestamp taken when the bin
                    // was scanned, so this serial looks like one counted in this pass. This runs
                    // even when Create returned null, because CountSetDateCounted ignores serials
                    // it cannot load.
                    mgr.CountSetDateCounted(mgr.Hot.TheDateTime, mgr.Hot.SerialId);
                    if (SerialItemManager.StatusSetter.SetStatus(mgr.Hot.SerialId,
                        GaugeStatuses.Available,
                        mgr.Hot.CribBin) != null)
                    {
                        mgr.AddToTheList("CREATE",
                            mgr.Hot.CribBin,
                            mgr.Hot.ItemID,
                            mgr.Hot.SerialId,
                            mgr.Hot.ItemName,
                            1);
                        mgr.SetCurrentAction(RF_COUNTCREATECOMPLETE);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_COUNTCREATEFAILED);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_COUNTSERIALIZED);
                }
            }
            return (true);
        }
        /// <summary>
        /// Asks whether the count adjustment should go into usage, stores the answer in
        /// Hot.CountAdjustUsage and then records the bin count. The AdjustUsage global setting
        /// decides which answer is the default: when it is on, an empty mgr.RX means yes and *1
        /// means no; when it is off the meanings swap. The prompt is chosen from the same setting,
        /// so its ENTER and F1 labels match the parsing below.
        /// </summary>
        private static bool CountUsage(
            RFMgr mgr,
            bool fOut)
        {
            if (fOut)
            {
                string szPrompt;
                if (GlobalSettingsCache.Get(
                    GlobalSettingsEnums.PurchasingKeys.Module_Name,
                    GlobalSettingsEnums.PurchasingKeys.AdjustUsage,
                    false))
                {
                    szPrompt = "@$14!INCLUDE IN USAGE?\r\nENTER=YES F1=NO\r\nF4=CANCEL";
                }
                else
                    szPrompt = "@$14!INCLUDE IN USAGE?\r\nENTER=NO F1=YES\r\nF4=CANCEL";
                mgr.SetDisplay(szPrompt);
            }
            else
            {
                // *4 goes to the exit state without calling CountRecordBinCount, so nothing is
                // recorded for the bin.
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_COUNTEXIT);
                    return true;
                }
                // fUsage starts false, so input that is neither empty nor *1 counts as no under
                // either setting. Example: with the setting on, "X" gives false and empty gives
                // true; with it off, "*1" gives true and empty gives false.
                var fUsage = false;
                if (GlobalSettingsCache.Get(
                    GlobalSettingsEnums.PurchasingKeys.Module_Name,
                    GlobalSettingsEnums.PurchasingKeys.AdjustUsage,
                    false))
                {
                    if (string.IsNullOrEmpty(mgr.RX))
                        fUsage = true;
                    else
                    {
                        if (mgr.RX.StartsWith("*1"))
                            fUsage = false;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mgr.RX))
                        fUsage = false;
                    else
                    {
                        if (mgr.RX.StartsWith("*1"))
                            fUsage = true;
                    }
                }
                mgr.Hot.CountAdjustUsage = fUsage;
                // Hot.CountAdjustUsage is set before CountRecordBinCount is called, so the stored
                // choice is already in place when the count is recorded.
                mgr.CountRecordBinCount();
            }
            return true;
        }
        private static bool CountQuantity(
            RFMgr mgr,
            bool fOut)
        {
            if (fOut)
            {
                string szPrompt;
                // The item name is fitted to 20 characters, and the {0,-20} format left-aligns and
                // pads it so the first prompt line is at least 20 wide.
                var szDescCur = mgr.Fit(mgr.Hot.ItemName, 20);
                // The F2=Space option appears only when storage-space prompting is on and the bin
                // has a nonzero space ID. In blind mode the expected quantity is left out of the
                // prompt, and in normal mode it is shown.
                if ((mgr.fPromptForStorageSpace)
                    && (mgr.Hot.CribBinSpaceID != 0)
                )
                {
                    if (mgr.fCountBlind)
                        szPrompt = string.Format("#24!{0,-20}\r\nEnter Quantity\r\nF2=Space F4=Cancel", szDescCur);
                    else
                        szPrompt = string.Format("#24!{0,-20}\r\nQuantity Is {1}\r\nF2=Space F4=Cancel", szDescCur, mgr.Hot.ItemQuantity);
                }
                else
                {
                    if (mgr.fCountBlind)
                        szPrompt = string.Format("#4!{0,-20}\r\nEnter Quantity", szDescCur);
                    else
                        szPrompt = string.Format("#4!{0,-20}\r\nQuantity Is {1}", szDescCur, mgr.Hot.ItemQuantity);
                }
                // Hot.CMAXDone keeps this prompt from sending a second COUNT telegram for the same
                // bin while it stays 1, for example when the prompt is redisplayed after a bad
                // quantity. The quantity sent is Hot.ItemQuantity as it is when the prompt is
                // built.
                if ((mgr.Hot.CMAXDone == 0)
                    && (!string.IsNullOrEmpty(mgr.Hot.CribBin))
                )
                {
                    var obj = TransactionableObject<CMAXTelegram>.Create();
                    obj.CribBin = mgr.Hot.CribBin;
                    obj.Action = "COUNT";
                    obj.Person = mgr.Hot.LoginID;
                    obj.Quantity = string.Format("{0}", mgr.Hot.ItemQuantity);
                    obj.Instructions = "CribMaster Radio";
                    CMaxManager.Global.DoCMAX(obj);
                    mgr.Hot.CMAXDone = 1;
                }
                // Looks for a linked file on this item master record whose FileName matches the
                // LIKE pattern http:%.jpg, that is, a name starting with http: and ending in .jpg.
                // GetFirst receives "ID" as its second argument and returns null when nothing
                // matches.
                var carrier = new SQLFilterBuilder();
                carrier.AppendFormat(
                    "TableType={0} and KeyName={1} and FileName like {2}",
                    (int)LinkTable.ItemMaster,
                    mgr.Hot.ItemID,
                    "http:%.jpg");

                LinkedFiles obj2 = 
                    LinkedFiles.GetFirst(
                        carrier.GetFilterString(), 
                        "ID", 
                        carrier.Parameters);
                if (obj2 != null)
                {
                    szPrompt = "I" + szPrompt;
                    mgr.ImageSpecification = obj2.FileName;
                }
                mgr.SetDisplay(szPrompt);
            }
            else
            {
                // *4 calls NotItem and returns to the bin scan state without recording anything.
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotItem();
                    mgr.SetCurrentAction(RF_COUNTCRIBBIN);
                }
                else
                {
                    if (mgr.RX.StartsWith("*2"))
                    {
                        mgr.SetCurrentAction(RF_COUNTSPACE);
                    }
                    else
                    {
                        // When LikeCribBinID accepts mgr.RX, a bin scanned at the quantity prompt
                        // starts the next bin at once. NotSerial is called, the first two
                        // characters are removed, and CountCribBin processes the rest as if it had
                        // been scanned at the bin prompt. The current bin is left unrecorded.
                        if (mgr.LikeCribBinID(mgr.RX))
                        {
                            mgr.RX = mgr.RX.Substring(2);
                            mgr.NotSerial();
                            CountCribBin(mgr, false);
                        }
                        else
                        {
                            // A value longer than two characters that starts with /Q loses that
                            // prefix, so "/Q25" is parsed as 25. Exactly "/Q" keeps its prefix and
                            // goes to the numeric check unchanged.
                            if ((mgr.RX.Length > 2)
                                && (mgr.RX[0] == '/')
                                && (mgr.RX[1] == 'Q')
                            )
                            {
                                mgr.RX = mgr.RX.Substring(2);
                            }
                            // A non-empty value must pass IsAllNumeric, have at most 8 characters
                            // and convert through atol to a value between 0 and ULONG_MAX. The
                            // 8-character limit keeps the value at most 99,999,999, which fits in
                            // an int. An empty value is valid only outside blind mode.
                            int q;
                            var isvalid = true;
                            q = 0;
                            if (!string.IsNullOrEmpty(mgr.RX))
                            {
                                if (!mgr.IsAllNumeric(mgr.RX))
                                    isvalid = false;
                                else
                                {
                                    if (mgr.RX.Length > 8)
                                        isvalid = false;
                                    else
                                    {
                                        q = mgr.atol(mgr.RX);
                                        if ((q > mgr.ULONG_MAX) || (q < 0))
                                            isvalid = false;
                                    }
                                }
                            }
                            else
                            {
                                if (!mgr.fCountBlind)
                                {
                                    // Outside blind mode, empty input confirms the displayed
                                    // quantity. Example: a prompt reading Quantity Is 12 followed
                                    // by empty input gives q = 12.
                                    q = mgr.Hot.ItemQuantity;
                                }
                                else
                                {
                                    isvalid = false;
                                }
                            }
                            // The tolerance test runs only when a tolerance percentage or
                            // threshold is configured and the quantity has not just been
                            // confirmed. A suspicious value is saved in Hot.CountToleranceQuantity
                            // so CountConfirmTolerance can show it and resubmit it.
                            var isuspect = false;
                            if (isvalid)
                            {
                                if ((mgr.cCountTolerancePct != 0)
                                    || (mgr.cCountToleranceThreshold != 0)
                                )
                                {
                                    if (!mgr.Hot.CountToleranceOK)
                                    {
                                        isuspect =
                                        mgr.CountToleranceSuspicious(
                                            mgr.cCountTolerancePct,
                                            mgr.cCountToleranceThreshold,
                                            mgr.Hot.ItemQuantity,
                                            q);
                                        if (isuspect)
                                        {
                                            mgr.Hot.CountToleranceQuantity = q;
                                        }
                                    }
                                }
                            }
                            // The confirmation flag is cleared on every pass. A confirmed override
                            // therefore applies to one resubmission only, and the next entry is
                            // tested again.
                            mgr.Hot.CountToleranceOK = false;
                            // An accepted quantity replaces Hot.ItemQuantity, and the first step
                            // that applies wins: reason code, then usage, then lot number, else
                            // the count is recorded now. Example: a lot-tracked item with BinQty
                            // 10 and no lot number, with reason and usage prompting off, goes to
                            // the lot state on a count of 12 but records at once on a count of 10.
                            if (isvalid && !isuspect)
                            {
                                mgr.Hot.ItemQuantity = q;
                                if (mgr.fCountGetReasonCode
                                    && GlobalSettingsCache.Get(
                                        "Options",
                                        GlobalSettingsEnums.GenericKeys.ReasonCode_COUNT,
                                        false))
                                {
                                    // TransReasonCode is preloaded with the configured default
                                    // count reason, or an empty string when no default is set,
                                    // before the reason prompt is shown.
                                    mgr.Hot.TransReasonCode = string.Empty;
                                    mgr.Hot.TransReasonCode =
                                        GlobalSettingsCache.Get(
                                        "Options",
                                            GlobalSettingsEnums.GenericKeys.ReasonCode_COUNT_Def,
                                        "");
                                    mgr.SetCurrentAction(RF_COUNTREASON);
                                }
                                else
                                {
                                    if (mgr.fAskAdjustUsage)
                                    {
                                        mgr.SetCurrentAction(RF_COUNTUSAGE);
                                    }
                                    else
                                    {
                                        if ((mgr.Hot.ItemTrackLot)
                                            && (string.IsNullOrEmpty(mgr.Hot.LotNumber))
                                            && (mgr.Hot.BinQty != mgr.Hot.ItemQuantity)
                                        )
                                        {
                                            mgr.SetCurrentAction(RF_COUNTLOTNUMBER);
                                        }
                                        else
                                        {
                                            mgr.CountRecordBinCount();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A suspicious quantity goes to the tolerance confirmation. Any
                                // other value that failed validation goes to the bad quantity
                                // state, and Hot.ItemQuantity is left unchanged.
                                if (isuspect)
                                {
                                    mgr.SetCurrentAction(RF_COUNTTOLERANCEBAD);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_COUNTBADQUANTITY);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Sets the bin quantity to the number of serials that match the bin filter and have
        /// DateLastCount on or after Reference, then records that quantity as the bin count.
        /// Callers pass midnight of the scan day, so serials stamped by CountSetDateCounted during
        /// this count are included. The date is formatted by DatabaseHelper and appended to the
        /// filter text from GetBinQuantityFilter.
        /// </summary>
        private void CountPushToRecordBinCount(
            DateTime Reference)
        {
            var carrier = ItemSerial.GetBinQuantityFilter(this.Hot.CribBin);

            ItemSerial.Count(
                carrier);

            string sztheDateTime = DatabaseHelper.GetDateTimeString(Reference);

            var count = ItemSerial.Count(
                carrier + string.Format(" AND ItemSerial.DateLastCount >= {0}", sztheDateTime));

            Hot.ItemQuantity = count;
            CountRecordBinCount();
        }
        /// <summary>
        /// Stamps one serial's DateLastCount and saves the record. An unknown serial ID is ignored
        /// without error. Every serial counted in a bin receives the same Hot.TheDateTime, and
        /// CountSerialVerify compares against that value to detect a repeat scan.
        /// </summary>
        private void CountSetDateCounted(
            DateTime TheDateTime,
            string SerialId)
        {
            var obj = ItemSerial.Get(SerialId);
            if (obj != null)
            {
                obj.DateLastCount = TheDateTime;
                obj.Save();
            }
        }
        /// <summary>
        /// Classifies a scanned serial against the bin being counted and returns an eReturnCode as
        /// an int. Along the way it fills Hot with the serial's details and a status line for the
        /// next screen. Exists means the serial is in this bin, in a checked-in status and has not
        /// yet been counted. NotAssigned means a Returned serial of the bin's item that is stored
        /// elsewhere. NotCheckedOut means a serial stored in another bin, and BadSerial means there
        /// is no record. Every other problem returns NotCheckedIn.
        /// </summary>
        private int CountSerialVerify(
            string SerialId,
            string CribBin)
        {
            int rc = (int)eReturnCode.Exists;
            var obj = ItemSerial.Get(SerialId);
            if (obj != null)
            {
                // A serial whose stored bin differs from this one, compared without regard to
                // case, is reported as misplaced right away, before any status check. The report
                // uses Hot.CribBin and the login ID. An empty stored bin is not treated as a
                // different one.
                if (!string.IsNullOrEmpty(obj.CribBin)
                    && (!obj.CribBin.Equals(CribBin, StringComparison.OrdinalIgnoreCase))
                )
                {
                    var m = TransactionableObject<InventryManager.MarkSerialIDMisplaced>.Create();
                    m.SerialID = obj.SerialID;
                    m.CribBin = Hot.CribBin;
                    m.EmployeeID = Hot.LoginID;
                    m.Save();
                }
                Hot.SerialId = obj.SerialID;
                Hot.SerialCertDate = GeneralGetCertDate(Hot.SerialId);
                // The home crib is taken from HomeCrib; when that is null or 0, the crib of the
                // serial's stored bin is used instead, and SerialHardHomeCrib keeps the raw value.
                // Example: HomeCrib null with a stored bin gives SerialHomeCrib from CribOf and
                // SerialHardHomeCrib 0.
                Hot.SerialHomeCrib = 0;
                Hot.SerialHomeCrib = (int)(obj.HomeCrib ?? 0);
                Hot.SerialHardHomeCrib = (int)(obj.HomeCrib ?? 0);
                if ((Hot.SerialHomeCrib == 0)
                    && (!string.IsNullOrEmpty(obj.CribBin))
                )
                {
                    Hot.SerialHomeCrib = STATION.CribOf(obj.CribBin);
                }
                // The home area is looked up only for a nonzero crib, so a serial with no home
                // crib and no stored bin keeps whatever area Hot already held.
                if (Hot.SerialHomeCrib != 0)
                {
                    Hot.SerialHomeArea =
                        this.FetchHomeArea(Hot.SerialHomeCrib, false);
                }
                Hot.SerialReturnOption =
                    GeneralDetermineSerializedReturnPolicy(
                        Hot.SerialId);
                Hot.SerialStatus = (int)(obj.Status ?? 0);
                FetchSerialCheckoutEmployee(obj);
                // For a serial in this bin, only Available, InRepair, Calibration and KitCheckIn
                // count as checked in. Any other status is rejected; when
                // fCountSerializedCheckOutUpdateDLC is set, its count date is still stamped.
                if (!string.IsNullOrEmpty(obj.CribBin)
                    && (obj.CribBin.Equals(CribBin, StringComparison.OrdinalIgnoreCase))
                )
                {
                    if ((obj.Status != (int)GaugeStatuses.Available)
                        && (obj.Status != (int)GaugeStatuses.InRepair)
                        && (obj.Status != (int)GaugeStatuses.Calibration)
                        && (obj.Status != (int)GaugeStatuses.KitCheckIn)
                    )
                    {
                        Hot.SerialStatusText = string.Format("Is Not Checked In");
                        if (fCountSerializedCheckOutUpdateDLC)
                        {
                            CountSetDateCounted(Hot.TheDateTime, SerialId);
                        }
                        rc = (int)eReturnCode.NotCheckedIn;
                    }
                    else
                    {
                        string szDate = string.Empty;
                        if (obj.DateLastCount.HasValue)
                            szDate = 
                                DatabaseHelper.GetDateTimeString(
                                obj.DateLastCount.Value);
                        // A repeat scan is detected by comparing formatted date strings. A serial
                        // already stamped with this bin's Hot.TheDateTime formats equal to
                        // Hot.strTheDateTime, so it is reported as Already Scanned and returns
                        // NotCheckedIn instead of Exists.
                        if (szDate.Equals(Hot.strTheDateTime, StringComparison.OrdinalIgnoreCase))
                        {
                            Hot.SerialStatusText = string.Format("Already Scanned!");
                            rc = (int)eReturnCode.NotCheckedIn;
                        }
                        else
                        {
                            // Only this branch leaves rc as Exists: the serial is checked in, in
                            // the right bin, and not yet stamped during this count.
                            CountSetDateCounted(Hot.TheDateTime, SerialId);
                        }
                    }
                }
                else
                {
                    // A serial not stored in this bin is classified by status in a fixed order:
                    // Returned, OutOfService, Scrapped, Lost, then Calibration. Any other status
                    // returns NotCheckedOut when the serial has a stored bin, which names that
                    // bin, and NotCheckedIn when it has none.
                    if (obj.Status == (int)GaugeStatuses.Returned)
                    {
                        // For a Returned serial the item is compared without regard to case. The
                        // bin's own item leads to the assign offer, while a different item is
                        // reported as wrong for the bin.
                        if (obj.ItemNumber.Equals(Hot.ItemID, StringComparison.OrdinalIgnoreCase))
                        {
                            Hot.SerialStatusText = string.Format("Is Not Assigned!");
                            rc = (int)eReturnCode.NotAssigned;
                        }
                        else
                        {
                            Hot.SerialStatusText = string.Format("Wrong Item For Bin!");
                            rc = (int)eReturnCode.NotCheckedIn;
                        }
                    }
                    else
                    {
                        if (obj.Status == (int)GaugeStatuses.OutOfService)
                        {
                            Hot.SerialStatusText = string.Format("Is Out of Service!");
                            rc = (int)eReturnCode.NotCheckedIn;
                        }
                        else
                        {
                            if (obj.Status == (int)GaugeStatuses.Scrapped)
                            {
                                Hot.SerialStatusText = string.Format("Is Scrapped!");
                                rc = (int)eReturnCode.NotCheckedIn;
                            }
                            else
                            {
                                if (obj.Status == (int)GaugeStatuses.Lost)
                                {
                                    Hot.SerialStatusText = string.Format("Was Lost! Eureka!");
                                    rc = (int)eReturnCode.NotCheckedIn;
                                }
                                else
                                {
                                    if (obj.Status == (int)GaugeStatuses.Calibration)
                                    {
                                        Hot.SerialStatusText = string.Format("Is In Calibration!");
                                        rc = (int)eReturnCode.NotCheckedIn;
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(obj.CribBin))
                                        {
                                            Hot.SerialStatusText = string.Format("In Bin {0}",
                                                    obj.CribBin);
                                            rc = (int)eReturnCode.NotCheckedOut;
                                        }
                                        else
                                        {
                                            Hot.SerialStatusText = string.Format("No Crib Bin Stored");
                                            rc = (int)eReturnCode.NotCheckedIn;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // For an unknown serial, Hot.SerialId is set from RX. CountCreateSerial then shows
                // that value and uses it as the new serial ID.
                Hot.SerialId = RX;
                rc = (int)eReturnCode.BadSerial;
            }
            return rc;
        }
        /// <summary>
        /// Shows the state's default display. Any input clears fRFIDOneBinCounted and returns to
        /// the one-bin RFID count state.
        /// </summary>
        private static bool RFIDCountProblem(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.fRFIDOneBinCounted = false;
                mgr.SetCurrentAction(RF_RFIDCOUNTONEBIN);
            }
            return true;
        }
        /// <summary>
        /// Offers to assign a Returned serial of this item to the current bin. *1 makes it
        /// Available in Hot.CribBin through StatusSetter. Only when that returns a result is an
        /// ASSIGNED line added and the count date stamped, so a failed assignment leaves the serial
        /// uncounted. Any other input resumes serial scanning.
        /// </summary>
        private static bool CountAssign(
    RFMgr mgr,
    bool fOut)
        {
            if (fOut)
            {
                string szPrompt = string.Format(
                "*_14!{0}\r\n{1}\r\nF1=Assign Now\r\nF4=Cancel",
                mgr.Hot.SerialId, mgr.Hot.SerialStatusText);
                mgr.SetDisplay(szPrompt);
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    if (SerialItemManager.StatusSetter.SetStatus(mgr.Hot.SerialId,
                        GaugeStatuses.Available,
                        mgr.Hot.CribBin) != null)
                    {
                        mgr.AddToTheList("ASSIGNED",
                            mgr.Hot.CribBin,
                            mgr.Hot.ItemID,
                            mgr.Hot.SerialId,
                            mgr.Hot.ItemName,
                            1);
                        mgr.CountSetDateCounted(mgr.Hot.TheDateTime, mgr.Hot.SerialId);
                        mgr.SetCurrentAction(RF_COUNTASSIGNCOMPLETE);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_COUNTASSIGNFAILED);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_COUNTSERIALIZED);
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the state's prompt format with the suspicious quantity. An empty mgr.RX accepts
        /// that quantity: CountToleranceOK is set, the saved quantity is written back into mgr.RX
        /// as text, and it is run through CountQuantity again, which now skips the tolerance test.
        /// Any other input drops the count and returns to the bin scan.
        /// </summary>
        private static bool CountConfirmTolerance(
                    RFMgr mgr,
                    bool fOut)
        {
            if (fOut)
            {
                string szPrompt = string.Format(
                    mgr.FindAction(mgr.CurrentAction).pPrompt,
                        mgr.Hot.CountToleranceQuantity);
                mgr.SetDisplay(szPrompt);
            }
            else
            {
                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.Hot.CountToleranceOK = true;
                    mgr.RX = string.Format("{0}", mgr.Hot.CountToleranceQuantity);
                    CountQuantity(mgr, false);
                }
                else
                {
                    mgr.SetCurrentAction(RF_COUNTCRIBBIN);
                }
            }
            return true;
        }
        /// <summary>
        /// Shows the state's default display and returns to the bin scan on any input.
        /// </summary>
        private static bool CountProblem(
            RFMgr mgr,
            bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_COUNTCRIBBIN);
            }
            return true;
        }
        /// <summary>
        /// Error screen after a rejected serial that still accepts the next scan. *1 finishes the
        /// bin the same way as the done path in CountSerial, but without checking
        /// fCountSerialDirect or an empty bin. Any other input is handed straight to CountSerial to
        /// be handled as a new scan or command.
        /// </summary>
        private static bool CountSerialNotCheckedIn(
            RFMgr mgr,
            bool fOut)
        {
            if (fOut)
            {
                string szPrompt = string.Format("*_14!{0}\r\n{1}\r\nScan Next Serial\r\nF1=DONE   F4=Cancel",
                    mgr.Hot.SerialId, mgr.Hot.SerialStatusText);
                mgr.SetDisplay(szPrompt);
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    // The reference is midnight of the scan day, so the validator and
                    // CountPushToRecordBinCount consider serials stamped at any time that day.
                    // Example: a bin scanned at 14:35 gives 00:00 of the same day.
                    var szReferenceDate = new DateTime(
                           mgr.Hot.TheDateTime.Year,
                           mgr.Hot.TheDateTime.Month,
                           mgr.Hot.TheDateTime.Day,
                           0, 0, 0);
                    var m = TransactionableObject<InventryManager.SerializedBinCountValidator>.Create();
                    m.CribBin = mgr.Hot.CribBin;
                    m.ReferenceDate = szReferenceDate;
                    // An empty result from the validator leads to the verified state. Otherwise,
                    // with book adjustments on, the bin quantity is recounted from the stamped
                    // serials and recorded; with them off, the bin is reported as not verified.
                    var obj = m.Save();
                    if (obj.Count == 0)
                    {
                        mgr.SetCurrentAction(RF_COUNTVERIFIED);
                    }
                    else
                    {
                        if (mgr.fCountSerializedBookAdjustments)
                        {
                            mgr.CountPushToRecordBinCount(szReferenceDate);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_COUNTNOTVERIFIED);
                        }
                    }
                }
                else
                {
                    CountSerial(mgr, false);
                }
            }
            return true;
        }
        /// <summary>
        /// Same flow as the not-checked-in screen, except the prompt reads Put followed by the
        /// serial ID, above the status line. For this state that line names the bin where the
        /// serial is stored.
        /// </summary>
        private static bool CountSerialWrongBin(
            RFMgr mgr,
            bool fOut)
        {
            if (fOut)
            {
                string szPrompt = string.Format("*_14!Put {0}\r\n{1}\r\nScan Next Serial\r\nF1=DONE   F4=Cancel",
                    mgr.Hot.SerialId, mgr.Hot.SerialStatusText);
                mgr.SetDisplay(szPrompt);
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    // Same done path as above: a midnight reference, a validator save, then the
                    // verified state, a recount from stamped serials, or the not verified state.
                    var szReferenceDate = new DateTime(
                           mgr.Hot.TheDateTime.Year,
                           mgr.Hot.TheDateTime.Month,
                           mgr.Hot.TheDateTime.Day,
                           0, 0, 0);
                    var m = TransactionableObject<InventryManager.SerializedBinCountValidator>.Create();
                    m.CribBin = mgr.Hot.CribBin;
                    m.ReferenceDate = szReferenceDate;
                    var obj = m.Save();
                    if (obj.Count == 0)
                    {
                        mgr.SetCurrentAction(RF_COUNTVERIFIED);
                    }
                    else
                    {
                        if (mgr.fCountSerializedBookAdjustments)
                        {
                            mgr.CountPushToRecordBinCount(szReferenceDate);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_COUNTNOTVERIFIED);
                        }
                    }
                }
                else
                {
                    CountSerial(mgr, false);
                }
            }
            return true;
        }
        /// <summary>
        /// Main loop of a serialized bin count. Each scan is checked by CountSerialVerify and
        /// routed by its return code, and after a good scan control comes back here so the next
        /// serial can follow. Empty input returns to the bin scan without validation, *4 exits, and
        /// *1 finishes the bin.
        /// </summary>
        private static bool CountSerial(
            RFMgr mgr,
            bool fOut)
        {
            if (fOut)
            {
                string szPrompt = string.Format(
                    mgr.FindAction(mgr.CurrentAction).pPrompt,
                        mgr.Hot.ItemName);
                mgr.SetDisplay(szPrompt);
            }
            else
            {
                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.SetCurrentAction(RF_COUNTCRIBBIN);
                }
                else
                {
                    if (mgr.RX.StartsWith("*1"))
                    {
                        // t stays 0 when Hot.CribBin is empty, so finishing without a bin goes to
                        // the verified state whenever fCountSerialDirect is off.
                        var szReferenceDate = new DateTime(
                            mgr.Hot.TheDateTime.Year,
                            mgr.Hot.TheDateTime.Month,
                            mgr.Hot.TheDateTime.Day,
                            0, 0, 0);
                        int t = 0;
                        if (!string.IsNullOrEmpty(mgr.Hot.CribBin))
                        {
                            var m = TransactionableObject<InventryManager.SerializedBinCountValidator>.Create();
                            m.CribBin = mgr.Hot.CribBin;
                            m.ReferenceDate = szReferenceDate;
                            var obj = m.Save();
                            t = obj.Count;
                        }
                        // With fCountSerialDirect set, finishing exits the count whatever the
                        // validator returned.
                        if (mgr.fCountSerialDirect)
                        {
                            mgr.SetCurrentAction(RF_COUNTEXIT);
                        }
                        else
                        {
                            if (t == 0)
                            {
                                mgr.SetCurrentAction(RF_COUNTVERIFIED);
                            }
                            else
                            {
                                if (mgr.fCountSerializedBookAdjustments)
                                {
                                    mgr.CountPushToRecordBinCount(szReferenceDate);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_COUNTNOTVERIFIED);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (mgr.RX.StartsWith("*4"))
                        {
                            mgr.SetCurrentAction(RF_COUNTEXIT);
                        }
                        else
                        {
                            // Return codes map to states. Exists adds a COUNT line and stays in
                            // serial scanning. BadSerial offers creation only when both item and
                            // bin are known. NotCheckedOut goes to the wrong-bin screen,
                            // NotCheckedIn to the not-checked-in screen, NotAssigned to the assign
                            // offer, and any other code to invalid serial.
                            int rc = mgr.CountSerialVerify(mgr.RX, mgr.Hot.CribBin);
                            if (rc == (int)eReturnCode.Exists)
                            {
                                mgr.AddToTheList("COUNT",
                                    mgr.Hot.CribBin,
                                    mgr.Hot.ItemID,
                                    mgr.Hot.SerialId,
                                    mgr.Hot.ItemName,
                                    1);
                                mgr.SetCurrentAction(RF_COUNTSERIALIZED);
                            }
                            else
                            {
                                if (rc == (int)eReturnCode.BadSerial)
                                {
                                    if (!string.IsNullOrEmpty(mgr.Hot.ItemID)
                                        && !string.IsNullOrEmpty(mgr.Hot.CribBin))
                                    {
                                        mgr.SetCurrentAction(RF_COUNTCREATESERIAL);
                                    }
                                    else
                                    {
                                        mgr.SetCurrentAction(RF_COUNTINVALIDSERIAL);
                                    }
                                }
                                else
                                {
                                    if (rc == (int)eReturnCode.NotCheckedOut)
                                    {
                                        mgr.SetCurrentAction(RF_COUNTINWRONGBIN);
                                    }
                                    else
                                    {
                                        if (rc == (int)eReturnCode.NotCheckedIn)
                                        {
                                            mgr.SetCurrentAction(RF_COUNTNOTCHECKEDIN);
                                        }
                                        else
                                        {
                                            if (rc == (int)eReturnCode.NotAssigned)
                                            {
                                                mgr.SetCurrentAction(RF_COUNTASSIGN);
                                            }
                                            else
                                            {
                                                mgr.SetCurrentAction(RF_COUNTINVALIDSERIAL);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// After the space status display, input returns to the space prompt when StateIs reports
        /// RF_COUNTFULLOK, and to the quantity prompt otherwise.
        /// </summary>
        private static bool CountSpaceStatus(
            RFMgr mgr,
            bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.StateIs(RF_COUNTFULLOK))
                {
                    mgr.SetCurrentAction(RF_COUNTSPACE);
                }
                else
                {
                    mgr.SetCurrentAction(RF_COUNTQUANTITY);
                }
            }
            return true;
        }

        /// <summary>
        /// Starts counting one bin: it looks up the scanned value, checks access, loads into Hot
        /// everything the later count handlers read, and picks the serialized or quantity path.
        /// CountQuantity also calls it directly when a bin is scanned at the quantity prompt.
        /// </summary>
        private static bool CountCribBin(
            RFMgr mgr,
            bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                // Empty input or *4 ends the count without looking anything up.
                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.SetCurrentAction(RF_COUNTEXIT);
                }
                else
                {
                    if (mgr.RX.StartsWith("*4"))
                    {
                        mgr.SetCurrentAction(RF_COUNTEXIT);
                    }
                    else
                    {
                        // A value with no bin record, or a bin with no item, goes to the bad-bin
                        // state. A bin that fails SecurityOK goes to the denied state. In all
                        // three cases Hot is left unchanged.
                        var obj = STATION.Get(mgr.RX);
                        if (obj != null)
                        {
                            if (!string.IsNullOrEmpty(obj.Item))
                            {
                                if (!mgr.SecurityOK(obj.CribBin))
                                {
                                    mgr.SetCurrentAction(RF_COUNTCRIBBINDENIED);
                                }
                                else
                                {
                                    mgr.Hot.CribBin = mgr.RX;
                                    mgr.Hot.CribBinSpaceID = obj.CribSpaceId ?? 0;
                                    mgr.Hot.ItemID = obj.Item;
                                    // ItemName is set twice. The value from PickDescFromStat is
                                    // overwritten by FetchItemDescription, which also fills
                                    // Hot.ItemType and Hot.Serialized through out parameters; the
                                    // Serialized flag then picks the path below.
                                    mgr.Hot.ItemName =
                                        mgr.Trunc(
                                            mgr.XDesc(
                                                mgr.PickDescFromStat(obj)));
                                    mgr.Hot.ItemQuantity = obj.BinQuantity ?? 0;
                                    mgr.Hot.CribBinStorageSpace = obj.StorageSpace ?? 0;
                                    mgr.Hot.ItemName =
                                        mgr.XDesc(
                                            mgr.FetchItemDescription(
                                                mgr.Hot.CribBin,
                                                out mgr.Hot.ItemType,
                                                out mgr.Hot.Serialized)
                                        );
                                    // TheDateTime is taken once per bin. Every serial counted in
                                    // this bin is stamped with it, and its string form is what
                                    // CountSerialVerify compares to spot a repeat scan.
                                    mgr.Hot.TheDateTime = DateTimeHelper.Now;
                                    mgr.Hot.strTheDateTime =
                                        DatabaseHelper.GetDateTimeString(mgr.Hot.TheDateTime);
                                    mgr.Hot.ItemTrackLot = obj.InventoryItem.TrackLotNumber;
                                    mgr.Hot.BinQty = obj.BinQuantity ?? 0;
                                    mgr.Hot.ItemFillToMax = obj.Maximum ?? 0;
                                    // An override order point, when present, takes the place of
                                    // the standard one; a null standard order point becomes 0.
                                    if (obj.OverrideOrderPoint.HasValue)
                                        mgr.Hot.ItemOrderPoint = obj.OverrideOrderPoint.Value;
                                    else
                                        mgr.Hot.ItemOrderPoint = obj.OrderPoint ?? 0;
                                    mgr.Hot.ItemOnOrder = obj.OnOrder ?? 0;
                                    // A serialized bin sends a COUNT telegram with quantity 1 and
                                    // goes straight to serial scanning; the quantity prompt and
                                    // its CMAXDone check are not used on this path.
                                    if (mgr.Hot.Serialized)
                                    {
                                        if (!string.IsNullOrEmpty(mgr.Hot.CribBin))
                                        {
                                            var m = TransactionableObject<CMAXTelegram>.Create();
                                            m.CribBin = mgr.Hot.CribBin;
                                            m.Action = "COUNT";
                                            m.Person = mgr.Hot.LoginID;
                                            m.Quantity = string.Format("{0}", 1);
                                            m.Instructions = "CribMaster Radio Serial";
                                            CMaxManager.Global.DoCMAX(m);
                                        }
                                        mgr.SetCurrentAction(RF_COUNTSERIALIZED);
                                    }
                                    else
                                    {
                                        // fAlwaysCountZero skips the quantity prompt by feeding
                                        // "0" into CountQuantity. That value is validated and
                                        // tolerance-checked like typed input, and it passes even
                                        // in blind mode because it is not empty.
                                        if (mgr.fAlwaysCountZero)
                                        {
                                            mgr.RX = "0";
                                            CountQuantity(mgr, false);
                                        }
                                        else
                                        {
                                            mgr.SetCurrentAction(RF_COUNTQUANTITY);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_COUNTCRIBBINBAD);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_COUNTCRIBBINBAD);
                        }
                    }
                }
            }
            return true;
        }
        // RECEIVING SPECIFIC
        private void ClearReceiveAmbiguity()
        {
            ReceiveNoAmbig.fConfirmNumber = false;
            ReceiveNoAmbig.fCribBin = false;
            ReceiveNoAmbig.fItemName = false;
            ReceiveNoAmbig.fPONumber = false;
            ReceiveNoAmbig.fVendorID = false;
            ReceiveNoAmbig.fVendorPONumber = false;
        }
        /// <summary>
        /// Builds the PO detail filter into POFilterBuilder from whichever Hot fields are set. An
        /// EXISTS subquery requires a parent PO in Ordered or Partial status, matched on vendor PO
        /// number when one is given. Every later condition is appended inside that subquery, ahead
        /// of the single closing parenthesis. Empty strings and zero numbers add no condition.
        /// Example: with only Hot.ItemID set, the filter is the EXISTS status test, the
        /// not-received test with CribBin IS NOT NULL, and Item equal to the ID.
        /// </summary>
        private void ReceiveBuildFilter()
        {
            {
                var carrier = new SQLFilterBuilder();
                carrier.Clear();
                if (!string.IsNullOrEmpty(Hot.VendorPONumber))
                {
                    carrier.AppendFormat(
                        "EXISTS (SELECT * FROM PO WHERE PO.PONUMBER = PODETAIL.PONUMBER AND (PO.POStatusNo={0} OR PO.POStatusNo={1}) and PO.VendorPO={2}",
                        (int)POStatuses.Ordered, 
                        (int)POStatuses.Partial,
                        Hot.VendorPONumber);
                }
                else
                {
                    carrier.AppendFormat(
                        "EXISTS (SELECT * FROM PO WHERE PO.PONUMBER = PODETAIL.PONUMBER AND (PO.POStatusNo={0} OR PO.POStatusNo={1})",
                        (int)POStatuses.Ordered,
                        (int)POStatuses.Partial);
                }
                // With a specific detail line (PODetailID nonzero), a line without a crib bin is
                // allowed; otherwise lines without a CribBin are excluded. In both cases only
                // lines not yet received or sent to inspection qualify.
                if (Hot.PODetailID != 0)
                {
                    carrier.AppendFormat(
                        " AND (Received IS NULL AND ToInspectionDate IS NULL)");
                }
                else
                {
                    carrier.AppendFormat(
                        " AND (Received IS NULL AND ToInspectionDate IS NULL AND CribBin IS NOT NULL)");
                }
                // A supplier login limits the lines to its own vendor number, using the login ID
                // as that number.
                if (Hot.LoginSupplier)
                {
                    carrier.AppendFormat(
                        " AND (VendorNumber={0})",
                        Hot.LoginID);
                }
                if (Hot.PODetailID != 0)
                {
                    carrier.AppendFormat(
                        " AND (OriginalSeqNo={0})",
                        Hot.PODetailID);
                }
                if (Hot.PONumber != 0)
                {
                    carrier.AppendFormat(
                        " AND (PO.PONumber={0})",
                        Hot.PONumber);
                }
                if (!string.IsNullOrEmpty(Hot.ConfirmNumber))
                {
                    carrier.AppendFormat(
                        " AND (ConfirmNumber={0})",
                        Hot.ConfirmNumber);
                }
                if (!string.IsNullOrEmpty(Hot.VendorID))
                {
                    carrier.AppendFormat(
                        " AND (VendorNumber={0})",
                        Hot.VendorID);
                }
                if (!string.IsNullOrEmpty(Hot.CribBin))
                {
                    carrier.AppendFormat(
                        " AND (CribBin={0})",
                        Hot.CribBin);
                }
                if (!string.IsNullOrEmpty(Hot.UPC))
                {
                    carrier.AppendFormat(
                        " AND (UPCCode={0})",
                        Hot.UPC);
                }
                if (!string.IsNullOrEmpty(Hot.ItemID))
                {
                    carrier.AppendFormat(
                        " AND (Item={0})",
                        Hot.ItemID);
                }
                // fUseDescription2 decides whether the item name is matched against Description2
                // or ItemDescription; only one of the two is ever tested.
                if (!string.IsNullOrEmpty(Hot.ItemName))
                {
                    if (fUseDescription2)
                    {
                        carrier.AppendFormat(
                            " AND (Description2={0})",
                            Hot.ItemName);
                    }
                    else
                    {
                        carrier.AppendFormat(
                            " AND (ItemDescription={0})",
                            Hot.ItemName);
                    }
                }
                // Closes the parenthesis opened after EXISTS. Every branch above relies on this
                // single close, so any condition added to this method must come before it.
                carrier.AppendFormat(
                        ")");
                // The builder is stored for ReceiveCountItems, so ReceiveBuildFilter has to run
                // before counting.
                POFilterBuilder = carrier;
            }
        }
        /// <summary>
        /// Counts the PODETAIL rows that match POFilterBuilder and its parameters. In quick receive
        /// mode with neither a vendor PO number nor an item set, it returns 2 without querying the
        /// database.
        /// </summary>
        private int ReceiveCountItems()
        {
            if (fQuickReceive)
            {
                if (string.IsNullOrEmpty(Hot.VendorPONumber)
                    && (string.IsNullOrEmpty(Hot.ItemID)))
                    return 2;
            }
            this.POFilterBuilder.GetFilterString();
            var count = PODETAIL.Count(this.POFilterBuilder.GetFilterString(), POFilterBuilder.Parameters);
            return count;
        }
        /// <summary>
        /// Returns true when any of the vendor PO number, vendor, item name or bin flags is set.
        /// The confirm number and PO number flags do not affect the result.
        /// </summary>
        private bool ReceiveAnyNoAmbig()
        {
            if ((ReceiveNoAmbig.fVendorPONumber)
                || (ReceiveNoAmbig.fVendorID)
                || (ReceiveNoAmbig.fItemName)
                || (ReceiveNoAmbig.fCribBin)
                )
                return true;
            return false;
        }
    }
}
