using System;
using System.Globalization;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// Session-clearing helpers (Not*), scan classifiers (Like*) and the lookups that the other
    /// parts of RFMgr call. A scan carries a "/" and a type code ahead of its value, of the
    /// length the callers strip: "/B" bin, "/I" item, "/S" serial, "/E" employee, "/W" work
    /// order, "/V" supplier, "/L" lot, "/R" reservation; "/$B" bin prefix, "/$C" crib, "/$T"
    /// transfer, "/$P" PO line, "/$R" reason, "/$L" lot, "/$N" ASN, "/$S" alternate scan code;
    /// "/$WT" work-order task, "/$KT" task, "/$WL" work-order location, "/$AT" asset.
    /// </summary>
    public partial class RFMgr
    {
        #region clearing the session state

        void NotItem()
        {
            Hot.ItemID = String.Empty;
            Hot.ItemName = String.Empty;
            Hot.ItemClass = String.Empty;
            Hot.AltUDFDescription = String.Empty;
            Hot.Description2 = String.Empty;
            Hot.ItemOnOrder = 0;
            Hot.ItemQuantity = 0;
            Hot.ItemDefaultQuantity = 0;
            Hot.ItemWaterMarkQuantity = 0;
            Hot.ItemOrderPoint = 0;
            Hot.ItemFillToMax = 0;
            Hot.ItemDupeQuantity = 0;
            Hot.ItemTrackUsage = false;
            Hot.ItemTrackLot = false;
            Hot.ItemType = 0;
            Hot.ItemFOD = 0;
            Hot.Expendable = false;
            Hot.CribBin = String.Empty;
            Hot.BinQty = 0;
            Hot.CribBinStopIssue = false;
            Hot.fCribBinToBeAssigned = false;
            Hot.LotNumber = String.Empty;
            Hot.LotNumberAuto = 0;
            Hot.LotExpireDay = 0;
            Hot.LotExpireMonth = 0;
            Hot.LotExpireYear = 0;
            Hot.TransReasonCode = String.Empty;
            Hot.TransReasonCodeDesc = String.Empty;
            Hot.IssueDupeOK = false;
            Hot.IssueRecentOK = false;
            Hot.IssueOverdueOK = false;
            Hot.IssueOverLimitsOK = 0;
            Hot.IssueWithReservationsOK = false;
            Hot.IssueAssemblyIncompleteOK = false;
            NotCribBinPrefix();
            NotSerial();
        }

        /// <summary>Clears the employee and what was scanned for that employee.</summary>
        void NotEmployee()
        {
            AlmostNotEmployee();
            NotItem();
            NotUserDefined();
        }

        /// <summary>Clears the employee but keeps the item already scanned.</summary>
        void AlmostNotEmployee()
        {
            Hot.TentativeEmployeeID = String.Empty;
            Hot.EmployeeIDScanned = false;
            Hot.EmployeeID = String.Empty;
            Hot.EmployeeName = String.Empty;
            Hot.EmployeeAccessCode = String.Empty;
            Hot.EmployeeFOD = 0;
            Hot.IssueOverrideLimitsEmployee = String.Empty;
        }

        /// <summary>Clears the item, PO, transfer and check-list state but keeps the employee.</summary>
        void NotMostButKeepEmployee()
        {
            NotItem();
            NotPO();
            NotTransfer();
            NotCheckList();
            NotKitMove();
        }

        void NotUserDefined()
        {
            for (int i = 0; i < Hot.UserID.Length; i++)
            {
                Hot.UserID[i] = String.Empty;
                if (Hot.UserName != null && i < Hot.UserName.Length)
                    Hot.UserName[i] = String.Empty;
            }
        }

        void NotPO()
        {
            Hot.VendorPONumber = String.Empty;
            Hot.PONumber = 0;
            Hot.PODetailID = 0;
            Hot.VendorID = String.Empty;
            Hot.UPC = String.Empty;
            Hot.ConfirmNumber = String.Empty;
            Hot.POType = 0;
            Hot.MarkReceiveComplete = false;
            Hot.ReceiveToleranceOK = false;
            Hot.ReceiveQuantityDifference = 0;
            Hot.ReceiveQuantityPercentDifference = 0;
            Hot.ReceiveOriginalQuantity = 0;
            Hot.ReceiveRequiresInspection = false;
            Hot.ReceiveOriginalCribBin = String.Empty;
            Hot.ReceiveOriginalCrib = 0;
            Hot.PORequiresLotNumber = false;
        }

        /// <summary>NotPO, and the advance shipping notice as well.</summary>
        void NotPOEx()
        {
            NotPO();
            Hot.ASN = String.Empty;
            Hot.ASNDetailCount = 0;
        }

        void NotWOKeepEmployee()
        {
            Hot.WONo = String.Empty;
            Hot.WOID = String.Empty;
            Hot.WOPreferredCraft = String.Empty;
            Hot.WOStatus = String.Empty;
            Hot.WOAssigned = String.Empty;
            Hot.WOLogLabor = false;
            Hot.WOLaborHours = 0;
            Hot.WOLaborMinutes = 0;
            Hot.WOAssetNo = 0;
            Hot.WOAssetID = String.Empty;
            Hot.WOAssetDescription = String.Empty;
            Hot.WOAssetLocation = String.Empty;
            NotWOTask();
            NotWOLocation();
        }

        void NotWO()
        {
            NotWOKeepEmployee();
            Hot.WOEmployee = String.Empty;
            Hot.WOEmployeeName = String.Empty;
            Hot.WOEmployeeCraft = String.Empty;
        }

        void NotWOTask()
        {
            Hot.TaskNo = 0;
            Hot.WOTaskComplete = false;
            Hot.WOTaskNo = 0;
            Hot.WOLaborNo = 0;
            Hot.WOLaborGeneral = false;
            Hot.WOLaborExists = false;
            Hot.WOTaskID = String.Empty;
            Hot.WOTaskDescription = String.Empty;
        }

        void NotWOLocation()
        {
            Hot.WOLocationCurrent = String.Empty;
            Hot.WOLocationNew = String.Empty;
            Hot.WOLocationDescCurrent = String.Empty;
            Hot.WOLocationDescNew = String.Empty;
        }

        void NotKitMove()
        {
            Hot.KitMoveItemID = String.Empty;
            Hot.KitMoveItemName = String.Empty;
            Hot.KitMoveCribBin = String.Empty;
            Hot.KitMoveSerialID = String.Empty;
            Hot.KitMoveParentID = String.Empty;
            Hot.KitMoveSerialCertDate = String.Empty;
            Hot.KitMoveRequestedQuantity = 0;
            Hot.KitMovePendingTransfersIn = 0;
            Hot.KitMovePendingTransfersOut = 0;
            Hot.KitMovePendingTransfersCount = 0;
            Hot.KitMoveOfferTransfer = 0;
            Hot.KitMoveCribBinQuantity = 0;
            Hot.KitMoveItemType = 0;
            Hot.KitMoveTrackLot = false;
            Hot.KitMoveSerialStatus = 0;
            Hot.KitScrappedID = String.Empty;
            Hot.KitAddOrRemove = 0;
            Hot.KitRebuildTransferType = 0;
        }

        void NotGetKit()
        {
            Hot.GetKit = String.Empty;
            NotKitMove();
        }

        void NotCheckList()
        {
            Hot.CheckListSequence = 0;
            Hot.CheckListInstruction = String.Empty;
            Hot.CheckListScanRequired = false;
            Hot.CheckListID = String.Empty;
            Hot.CheckListBadScan = false;
        }

        void NotLink()
        {
            Hot.LinkID = String.Empty;
            Hot.LinkType = 0;
        }

        void NotIssueReservation()
        {
            Hot.IssueReservationNo = 0;
            Hot.IssueReservationDetailNo = 0;
            Hot.IssueReservationStatus = 0;
            Hot.IssueReservationStatusDesc = String.Empty;
        }

        #endregion

        #region scan classifiers

        private static bool LikePrefix(string s, string prefix)
        {
            return s != null && s.Length > prefix.Length && s.StartsWith(prefix, StringComparison.Ordinal);
        }

        bool LikeCribBinID(string s) { return LikePrefix(s, "/B"); }
        bool LikeItemID(string s) { return LikePrefix(s, "/I"); }
        bool LikeSerialID(string s) { return LikePrefix(s, "/S"); }
        bool LikeEmployeeID(string s) { return LikePrefix(s, "/E"); }
        bool LikeWONO(string s) { return LikePrefix(s, "/W"); }
        bool LikeSupplier(string s) { return LikePrefix(s, "/V"); }
        bool LikeLotNo(string s) { return LikePrefix(s, "/L"); }
        bool LikeReservationNo(string s) { return LikePrefix(s, "/R"); }
        bool LikeAltScanCode(string s) { return LikePrefix(s, "/$S"); }
        bool LikeCribBinPrefixID(string s) { return LikePrefix(s, "/$B"); }
        bool LikeCribID(string s) { return LikePrefix(s, "/$C"); }
        bool LikeTransferID(string s) { return LikePrefix(s, "/$T"); }
        bool LikePOSequence(string s) { return LikePrefix(s, "/$P"); }
        bool LikeReasonCode(string s) { return LikePrefix(s, "/$R"); }
        bool LikeAltLotNo(string s) { return LikePrefix(s, "/$L"); }
        bool LikeASN(string s) { return LikePrefix(s, "/$N"); }
        bool LikeWOTaskNo(string s) { return LikePrefix(s, "/$WT"); }
        bool LikeTask(string s) { return LikePrefix(s, "/$KT"); }
        bool LikeWOLocationID(string s) { return LikePrefix(s, "/$WL"); }
        bool LikeAsset(string s) { return LikePrefix(s, "/$AT"); }

        #endregion

        #region lookups

        /// <summary>Cuts a description to the width of one display line.</summary>
        string Trunc(string s)
        {
            if (s == null)
                return String.Empty;
            return s.Length > 20 ? s.Substring(0, 20) : s;
        }

        /// <summary>Writes one completed handheld operation to the session log.</summary>
        void AddToTheList(string what, string cribBin, string itemId, string serialId, string itemName, int quantity)
        {
            Debug.LogInfo("Device {0} [{1}] {2}: bin {3} item {4} serial {5} \"{6}\" qty {7}",
                MyDevice, Hot.EmployeeID, what, cribBin, itemId, serialId, itemName, quantity);
        }

        WORMapperReadOnlyListBase<CHECKOUT> GetCheckoutList(string filter, string sort, params object[] parameters)
        {
            return WORMapperBusinessBase<CHECKOUT>.GetReadOnlyList(filter, sort, parameters);
        }

        string FetchEmployeeName(string employeeId)
        {
            if (String.IsNullOrEmpty(employeeId))
                return String.Empty;
            EMPLOYEE e = EMPLOYEE.GetFirst("ID={0}", string.Empty, employeeId);
            return e == null ? String.Empty : e.Name;
        }

        void FetchSerialCheckoutEmployee(ItemSerial serial)
        {
            Hot.SerialCheckOutEmployee = String.Empty;
            Hot.SerialCheckOutEmployeeName = String.Empty;
            if (serial == null)
                return;
            CHECKOUT co = CHECKOUT.GetFirst("SerialID={0}", "ID DESC", serial.SerialID);
            if (co != null)
            {
                Hot.SerialCheckOutEmployee = co.Employee;
                Hot.SerialCheckOutEmployeeName = FetchEmployeeName(co.Employee);
            }
        }

        void GeneralGetAssemblyStatus(ItemSerial serial)
        {
            Hot.SerialAssemblyStatus = serial == null || serial.AssemblyStatus == null
                ? String.Empty
                : ((ItemSerial.AssemblyStatuses)serial.AssemblyStatus.Value).ToString();
        }

        string GetSerialStatusText(int? status)
        {
            if (status == null)
                return String.Empty;
            SerialStatus s = SerialStatus.Get(status.Value);
            return s == null ? status.Value.ToString(CultureInfo.InvariantCulture) : s.StatusDescription;
        }

        /// <summary>"Cert Date: " and the next calibration date of a gauge serial, else empty.</summary>
        string GeneralGetCertDate(string serialId)
        {
            if (String.IsNullOrEmpty(serialId))
                return String.Empty;
            Gauge g = Gauge.GetFirst("SerialID={0}", string.Empty, serialId);
            if (g == null || g.NextCertifyDate == null)
                return String.Empty;
            return "Cert Date: " + g.NextCertifyDate.Value.ToShortDateString();
        }

        /// <summary>
        /// Re-reads the cert date after a status change. True when the serial is a gauge whose
        /// cert date changed, so the caller shows the new date; fStore keeps it in Hot.
        /// </summary>
        bool GeneralGetNewCertDate(string serialId, int serialStatus, bool fStore)
        {
            string newDate = GeneralGetCertDate(serialId);
            if (String.IsNullOrEmpty(newDate) || newDate == Hot.SerialCertDate)
                return false;
            if (fStore)
                Hot.SerialCertDate = newDate;
            return true;
        }

        ItemSerial.ReturnOptions GeneralDetermineSerializedReturnPolicy(string serialId)
        {
            ItemSerial serial = ItemSerial.GetFirst("SerialID={0}", string.Empty, serialId);
            if (serial == null)
                return ItemSerial.ReturnOptions.None;
            return serial.GetHomeCribReturnOption();
        }

        static string WOStatusName(WO work)
        {
            return ((WOStatus.Statuses)work.WOStatusNo.GetValueOrDefault((byte)WOStatus.Statuses.Open)).ToString();
        }

        bool WONOIsValid(string woNo)
        {
            WO work = WO.Get(atol(woNo));
            if (work == null)
                return false;
            Hot.WONo = String.Format("{0}", work.WONo);
            Hot.WOID = work.WOID;
            Hot.WOStatus = WOStatusName(work);
            return true;
        }

        /// <summary>A work-order scan ("/W" and the number, or the number itself).</summary>
        bool WOValidID(string s)
        {
            string id = LikeWONO(s) ? s.Substring(2) : s;
            WO work = WO.GetFirst("WOID={0}", string.Empty, id);
            if (work == null)
                work = WO.Get(atol(id));
            if (work == null)
                return false;
            Hot.WONo = String.Format("{0}", work.WONo);
            Hot.WOID = work.WOID;
            Hot.WOStatus = WOStatusName(work);
            Hot.WOEmployee = work.AssignedToEmployee;
            return true;
        }

        bool WOEmployeeIsValid(string s)
        {
            string id = LikeEmployeeID(s) ? s.Substring(2) : s;
            EMPLOYEE e = EMPLOYEE.GetFirst("ID={0}", string.Empty, id);
            if (e == null || e.EmployeeInactive.GetValueOrDefault(0) != 0)
                return false;
            Hot.WOEmployee = e.ID;
            Hot.WOEmployeeName = e.Name;
            return true;
        }

        #endregion

        #region action handlers

        private static bool ShowSerialStatus(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                ItemSerial serial = ItemSerial.GetFirst("SerialID={0}", string.Empty, mgr.RX);
                if (serial == null)
                {
                    mgr.SetDisplay(String.Format("*_4!{0}\r\nUNKNOWN SERIAL ID\r\nF4=CANCEL", mgr.Fit(mgr.RX, 20)));
                }
                else
                {
                    mgr.FetchSerialCheckoutEmployee(serial);
                    mgr.SetDisplay(String.Format("_4!{0}\r\n{1}\r\n{2}\r\n{3}", mgr.Fit(serial.SerialID, 20),
                        mgr.Fit(mgr.GetSerialStatusText(serial.Status), 20),
                        mgr.Fit(mgr.Hot.SerialCheckOutEmployeeName, 20), mgr.Fit(mgr.GeneralGetCertDate(serial.SerialID), 20)));
                }
            }
            else
                mgr.SetCurrentAction(RF_MAIN);
            return true;
        }

        private static bool ShowWorkOrderStatus(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                WO work = WO.GetFirst("WOID={0}", string.Empty, mgr.RX);
                if (work == null)
                    work = WO.Get(mgr.atol(mgr.RX));
                if (work == null)
                    mgr.SetDisplay(String.Format("*_4!{0}\r\nUNKNOWN WORK ORDER\r\nF4=CANCEL", mgr.Fit(mgr.RX, 20)));
                else
                    mgr.SetDisplay(String.Format("_4!WO {0}\r\n{1}\r\n{2}\r\nF4=CANCEL", work.WONo,
                        mgr.Fit(WOStatusName(work), 20), mgr.Fit(work.AssignedToEmployee ?? String.Empty, 20)));
            }
            else
                mgr.SetCurrentAction(RF_MAIN);
            return true;
        }

        private static bool GeneralGetCalByWho(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else if (mgr.RX.StartsWith("*4"))
                mgr.SetCurrentAction(RF_MAIN);
            else
            {
                mgr.Hot.CalByWho = mgr.RX;
                mgr.SetCurrentAction(RF_CALIBRATIONDATE);
            }
            return true;
        }

        private static bool GeneralGetNextCalibrationDate(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else if (mgr.RX.StartsWith("*4"))
                mgr.SetCurrentAction(RF_MAIN);
            else
            {
                DateTime d;
                if (!DateTime.TryParse(mgr.RX, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                    mgr.SetCurrentAction(RF_BADCALDATE);
                else
                {
                    mgr.Hot.NextCalibrationYear = d.Year;
                    mgr.Hot.NextCalibrationMonth = d.Month;
                    mgr.Hot.NextCalibrationDay = d.Day;
                    if (mgr.GeneralGetNewCertDate(mgr.Hot.SerialId, mgr.Hot.SerialStatus, true))
                        mgr.SetCurrentAction(RF_STATUSNEWCERTDATE);
                    else
                        mgr.SetCurrentAction(RF_STATUSNOTCHANGED);
                }
            }
            return true;
        }

        private static bool StatusNotChanged(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
                mgr.SetCurrentAction(RF_MAIN);
            return true;
        }

        private static bool StatusShowNewCertDate(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sCertDate = mgr.Hot.SerialCertDate;
                int dot = sCertDate.IndexOf(":");
                if (dot >= 0 && dot + 2 <= sCertDate.Length)
                    sCertDate = sCertDate.Substring(dot + 2);
                mgr.SetDisplay(string.Format("@$_4!NEW CERT DATE IS NOW\r\n{0}\r\nPress Enter Key", sCertDate));
            }
            else
                mgr.SetCurrentAction(RF_MAIN);
            return true;
        }

        private static bool CountLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else if (mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
            {
                mgr.Hot.LotNumber = string.Empty;
                mgr.SetCurrentAction(RF_COUNTQUANTITY);
            }
            else
            {
                if (mgr.LikeLotNo(mgr.RX))
                    mgr.RX = mgr.RX.Substring(2);
                else if (mgr.LikeAltLotNo(mgr.RX))
                    mgr.RX = mgr.RX.Substring(3);
                mgr.Hot.LotNumber = mgr.RX;
                LotNumber lotNumber = LotNumber.GetFirst(
                    "LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", "",
                    mgr.Hot.LotNumber, mgr.Hot.ItemID);
                if (lotNumber != null)
                {
                    mgr.Hot.LotNumberAuto = lotNumber.LotNo;
                    mgr.CountRecordBinCount();
                }
                else
                    mgr.SetCurrentAction(RF_COUNTBADLOTNUMBER);
            }
            return true;
        }

        private static bool CountBadLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay(string.Format("*_E14!{0,-20}\r\nUNKNOWN LOT NUMBER\r\nF1=CREATE\r\nF4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20)));
            else if (mgr.RX.StartsWith("*1"))
            {
                LotNumber lotNumber = LotNumber.Create();
                lotNumber.LotItemNumber = mgr.Hot.ItemID;
                lotNumber.LotNumberMember = mgr.Hot.LotNumber;
                lotNumber = lotNumber.Save();
                mgr.Hot.LotNumberAuto = lotNumber.LotNo;
                mgr.CountRecordBinCount();
            }
            else
            {
                mgr.Hot.LotNumber = string.Empty;
                mgr.SetCurrentAction(RF_COUNTLOTNUMBER);
            }
            return true;
        }

        #endregion
    }
}
