using System;
using System.Collections.Generic;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.Receiving
{
    /// <summary>
    /// Which purchase order lines are to be received: the lines not yet received, of the current
    /// crib unless AllCribs. The filter names the columns of the receive list (ID, PONUMBER,
    /// ITEM, CRIBBIN, CRIB, QUANTITY, RECEIVED). Saved, it receives the lines of
    /// ReceiveList (Add appends to it): the received quantity goes into the line's bin (or its alternate
    /// bin) with a RECEIVE transaction, and the line's open quantity drops by it (its Recd back to 0); a line with
    /// nothing left open, or marked complete, is closed.
    /// </summary>
    [Serializable]
    public class ReceiveSelector : TransactionableObject<ReceiveSelector>
    {
        public const string ReceiveType = "RECEIVE";

        private ReceiveOneItemList _receiveList = new ReceiveOneItemList();

        private ReceiveSelector()
        {
        }

        /// <summary>
        /// How the lines are received: into their bins (DefaultQuantities), the same but only
        /// lines not yet received (OnlyRecordIfNotReceived), into inspection with no stock moved
        /// (ToInspectionNoBin), or out of inspection into their bins (InspectPass).
        /// </summary>
        public enum Mode
        {
            DefaultQuantities,
            OnlyRecordIfNotReceived,
            ToInspectionNoBin,
            InspectPass,
            Receive = DefaultQuantities,
            Received = DefaultQuantities,
            Inspect = ToInspectionNoBin,
            SendToInspection = ToInspectionNoBin
        }

        /// <summary>The UPC (or item number, or confirm number) last scanned or typed.</summary>
        public string UPCorBarCode { get; set; }

        /// <summary>The TRANS batch of the last receive.</summary>
        public int? BatchId { get; private set; }

        /// <summary>How many lines the last save went through.</summary>
        public int ProcessedCount { get; private set; }

        /// <summary>One more of the line comes in.</summary>
        public void IncrementReceiveQty(ReceiveOneItem item)
        {
            item.RecdQuantity = item.RecdQuantity + 1;
        }

        /// <summary>The lines sent to inspection and not yet received, of the current crib unless AllCribs.</summary>
        public string GetInspectFilter()
        {
            string filter = "RECEIVED IS NULL AND TOINSPECTIONDATE IS NOT NULL";
            if (!AllCribs)
                filter += string.Format(" AND CRIB = {0}", ContextHelper.CurrentCrib);
            return filter;
        }

        public Mode ReceiveMode { get; set; }

        /// <summary>The serial ID the received unit of a serialized item gets.</summary>
        public string FirstSerialID { get; set; }

        public bool AllCribs { get; set; }

        /// <summary>What the receiving screen's filter and scan editors show: crib, supplier, PO, scan type (0 one item, 1 one case, 2 all ordered), expiration date, serial and confirmation numbers.</summary>
        public int? Crib { get; set; }
        public string VendorNumber { get; set; }
        public string PONumber { get; set; }
        public int ScanType { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string SerialNumber { get; set; }
        public string ConfirmNumber { get; set; }

        public string GetReceiveFilter()
        {
            string filter = "RECEIVED IS NULL";
            if (!AllCribs)
                filter += string.Format(" AND CRIB = {0}", ContextHelper.CurrentCrib);
            return filter;
        }

        /// <summary>A whole receive list to save.</summary>
        public ReceiveOneItemList ReceiveList
        {
            get { return _receiveList; }
            set
            {
                _receiveList = value;
                PropertyHasChanged("ReceiveList");
            }
        }

        public void Add(ReceiveOneItem item)
        {
            _receiveList.Add(item);
            PropertyHasChanged("ReceiveList");
        }

        public override void Update(TransactionContext transaction)
        {
            var items = new List<ReceiveOneItem>();
            if (_receiveList != null)
                items.AddRange(_receiveList);
            string employee = EMPLOYEE.GetCurrentUserId();
            DateTime now = DateTimeHelper.CurrentTime;
            ProcessedCount = 0;
            foreach (ReceiveOneItem item in items)
            {
                if (item.RecdQuantity <= 0 && !item.MarkedComplete)
                    continue;
                if (ReceiveMode == Mode.OnlyRecordIfNotReceived)
                {
                    PODETAIL line = item.GetPODetail();
                    if (line != null && line.Received.HasValue)
                        continue;
                }
                ProcessedCount++;
                item.Saved = true;
                if (ReceiveMode == Mode.ToInspectionNoBin)
                {
                    transaction.ExecuteCommand("UPDATE PODETAIL SET ToInspectionDate = {0} WHERE ID = {1}", now, item.PODetailID);
                    continue;
                }
                if (BatchId == null && item.RecdQuantity > 0)
                    BatchId = CribStock.NextBatchId(transaction);
                if (ReceiveMode == Mode.InspectPass)
                    transaction.ExecuteCommand("UPDATE PODETAIL SET ToInspectionDate = NULL WHERE ID = {0}", item.PODetailID);
                if (item.RecdQuantity > 0)
                {
                    string cribBin = string.IsNullOrEmpty(item.AlternateCribBinForReceive) ? item.CribBin : item.AlternateCribBinForReceive;
                    STATION bin = STATION.Get(cribBin);
                    if (bin == null)
                        throw new InvalidOperationException(string.Format("Receive into '{0}': no such bin.", cribBin));
                    transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", item.RecdQuantity, cribBin);
                    CribStock.Record(transaction, bin, ReceiveType, item.RecdQuantity, new CribStock.Entry { EmployeeID = employee, LotNo = item.LotNo, TransDate = now, BatchId = BatchId });
                    transaction.ExecuteCommand("UPDATE PODETAIL SET Quantity = Quantity - {0} WHERE ID = {1}", item.RecdQuantity, item.PODetailID);
                    item.Quantity -= item.RecdQuantity;
                    item.RecdQuantity = 0;
                    item.ActualPODReceiveID = item.PODetailID;
                    if (!string.IsNullOrEmpty(FirstSerialID))
                    {
                        if (WORMapperBusinessBase<ItemSerial>.Count("SerialID = {0}", FirstSerialID) == 0)
                            transaction.ExecuteCommand("INSERT INTO ItemSerial (SerialID, ItemNumber, CribBin, Status, StatusDate, DateInService) VALUES ({0}, {1}, {2}, {3}, {4}, {4})",
                                FirstSerialID, item.Item, cribBin, (int)GaugeStatuses.CheckedIn, now);
                        else
                            transaction.ExecuteCommand("UPDATE ItemSerial SET CribBin = {0}, Status = {1}, StatusDate = {2} WHERE SerialID = {3}",
                                cribBin, (int)GaugeStatuses.CheckedIn, now, FirstSerialID);
                    }
                }
                transaction.ExecuteCommand("UPDATE PODETAIL SET Received = {0} WHERE ID = {1} AND ({2} = 1 OR Quantity <= 0)", now, item.PODetailID, item.MarkedComplete ? 1 : 0);
                if (item.MarkedComplete || item.Quantity <= 0)
                    item.Received = now;
            }
        }
    }

    /// <summary>
    /// One purchase order line to receive: what was ordered, how many come in (RecdQuantity) and
    /// where they go (the line's bin, or AlternateCribBinForReceive).
    /// </summary>
    [Serializable]
    public class ReceiveOneItem : BusinessBase<ReceiveOneItem>
    {
        private int _recdQuantity;
        private int? _lotNo;
        private string _alternateCribBin;
        private bool _markedComplete;

        private ReceiveOneItem()
        {
        }

        internal ReceiveOneItem(object[] row)
        {
            ID = Convert.ToInt32(row[0]);
            PONumber = row[1] == null || row[1] is DBNull ? 0 : Convert.ToInt32(row[1]);
            Item = row[2] as string;
            CribBin = row[3] as string;
            Crib = row[4] == null || row[4] is DBNull ? (int?)null : Convert.ToInt32(row[4]);
            Quantity = row[5] == null || row[5] is DBNull ? 0 : Convert.ToInt32(row[5]);
            _recdQuantity = Quantity;
            if (row.Length > 6)
            {
                ItemDescription = row[6] as string;
                VendorPONumber = row[7] as string;
                DateOrdered = row[8] == null || row[8] is DBNull ? (DateTime?)null : Convert.ToDateTime(row[8]);
                VendorNumber = row[9] as string;
            }
            MarkOld();
        }

        /// <summary>A line to receive for the purchase order detail, all of it by default.</summary>
        public static ReceiveOneItem Create(PODETAIL detail)
        {
            var result = new ReceiveOneItem
            {
                ID = detail.ID,
                PONumber = detail.PONumber ?? 0,
                Item = detail.Item,
                ItemDescription = detail.ItemDescription,
                CribBin = detail.CribBin,
                VendorNumber = detail.VendorNumber,
                Crib = string.IsNullOrEmpty(detail.CribBin) ? (int?)null : STATION.CribOf(detail.CribBin),
                Quantity = detail.Quantity ?? 0,
                Received = detail.Received,
            };
            result._recdQuantity = result.Quantity;
            PO po = detail.PONumber.HasValue ? WORMapperBusinessBase<PO>.Get(detail.PONumber.Value) : null;
            result.VendorPONumber = po == null ? null : po.VendorPO;
            result.ValidationRules.CheckRules();
            return result;
        }

        public int ID { get; private set; }
        public int PODetailID { get { return ID; } }
        [ValviVik.CribMaster.Util.DisplayColumn("Seq", -1)]
        public int OriginalSeqNo { get { return ID; } }
        public int PONumber { get; private set; }
        [ValviVik.CribMaster.Util.DisplayColumn("PO Number", 0)]
        public string VendorPONumber { get; private set; }
        [ValviVik.CribMaster.Util.DisplayColumn("Supplier", 6)]
        public string VendorNumber { get; private set; }
        [ValviVik.CribMaster.Util.DisplayColumn("Item", 1)]
        public string Item { get; private set; }
        [ValviVik.CribMaster.Util.DisplayColumn("Description", 2)]
        public string ItemDescription { get; private set; }
        [ValviVik.CribMaster.Util.DisplayColumn("Crib-Bin", 5)]
        public string CribBin { get; set; }
        [ValviVik.CribMaster.Util.DisplayColumn("Crib", 7)]
        public int? Crib { get; private set; }
        [ValviVik.CribMaster.Util.DisplayColumn("Quantity", 3)]
        public int Quantity { get; internal set; }
        [ValviVik.CribMaster.Util.DisplayColumn("Date Ordered", 8)]
        public DateTime? DateOrdered { get; private set; }
        public DateTime? Received { get; internal set; }

        [ValviVik.CribMaster.Util.DisplayColumn("Recd", 4)]
        public int RecdQuantity
        {
            get { return _recdQuantity; }
            set { if (_recdQuantity != value) { _recdQuantity = value; PropertyHasChanged("RecdQuantity"); } }
        }

        public string AlternateCribBinForReceive
        {
            get { return _alternateCribBin; }
            set { if (_alternateCribBin != value) { _alternateCribBin = value; PropertyHasChanged("AlternateCribBinForReceive"); } }
        }

        public int? LotNo
        {
            get { return _lotNo; }
            set { if (_lotNo != value) { _lotNo = value; PropertyHasChanged("LotNo"); } }
        }

        /// <summary>Closes the line when it is saved, whatever is left open.</summary>
        public bool MarkedComplete
        {
            get { return _markedComplete; }
            set { if (_markedComplete != value) { _markedComplete = value; PropertyHasChanged("MarkedComplete"); } }
        }

        /// <summary>Whether all of the line must carry one lot.</summary>
        public bool EnforceSingleLotNum { get; set; }

        /// <summary>Set when an advance shipping notice supplied the line's quantity and cost.</summary>
        public bool ASNValueSet { get; set; }
        public decimal? ASNUnitCost { get; set; }
        public int? ASNDetailID { get; set; }

        /// <summary>Whether the item's receiving check list must be completed first.</summary>
        public bool RequiresCheckList
        {
            get
            {
                INVENTRY item = string.IsNullOrEmpty(Item) ? null : WORMapperBusinessBase<INVENTRY>.Get(Item);
                if (item == null || !item.UseCheckList.GetValueOrDefault(false)) return false;
                int process = GetCheckListProcess();
                foreach (CheckList c in item.CheckList)
                    if (c.CheckListProcess == process) return true;
                return false;
            }
        }

        public bool CheckListComplete { get; set; }
        public TimeSpan CheckListTimespan { get; set; }

        /// <summary>The check-list process of receiving.</summary>
        public int GetCheckListProcess()
        {
            return CheckListProcesses.Receive;
        }

        public PODETAIL GetPODetail()
        {
            return WORMapperBusinessBase<PODETAIL>.Get(ID);
        }

        /// <summary>A line is its PO line: the copy the selector's save returns finds the row it came from.</summary>
        public override bool Equals(object obj)
        {
            ReceiveOneItem other = obj as ReceiveOneItem;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID;
        }

        /// <summary>Whether the last save of the selector went through this line.</summary>
        internal bool Saved { get; set; }

        public bool IsSaved()
        {
            return Saved;
        }

        /// <summary>Serial IDs passed over when the received units were numbered (they were taken).</summary>
        public int SkippedSerialIDCount { get; internal set; }

        /// <summary>The counter of the transfer the save created for the line (0: none).</summary>
        public int SaveNewTransferCounter { get; internal set; }

        /// <summary>When the line was sent to inspection (null: not in inspection).</summary>
        public DateTime? ToInspectionDate
        {
            get { PODETAIL line = GetPODetail(); return line == null ? null : line.ToInspectionDate; }
        }

        /// <summary>The UPC and the vendor's confirmation number of the line, which a scan may match.</summary>
        public string UPCCode
        {
            get { PODETAIL line = GetPODetail(); return line == null ? null : line.UPCCode; }
        }

        public string ConfirmNumber
        {
            get { PODETAIL line = GetPODetail(); return line == null ? null : line.ConfirmNumber; }
        }

        /// <summary>The PO line that holds what was received of this line (this line, or the part split off from it).</summary>
        public int ActualPODReceiveID { get; internal set; }

        /// <summary>Puts the whole line into inspection now; no stock moves until it passes.</summary>
        public void SendToInspection()
        {
            TransactionContext.ExecuteInTransaction("Base", delegate(TransactionContext tx)
            {
                tx.ExecuteCommand("UPDATE PODETAIL SET ToInspectionDate = {0} WHERE ID = {1}", DateTimeHelper.CurrentTime, ID);
            });
        }

        /// <summary>
        /// Whether a line may be received into another bin: the bin must exist and, unless the
        /// receipt is a transfer, be in the line's own crib.
        /// </summary>
        public static bool ValidateAltLocation(string oldCribBin, int oldCrib, string newCribBin, int newCrib, bool isTransfer)
        {
            if (string.IsNullOrEmpty(newCribBin))
                return true;
            if (STATION.Get(newCribBin) == null)
                return false;
            return isTransfer || oldCrib == 0 || oldCrib == newCrib;
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<ReceiveOneItem>(ConfirmToleranceRequired, "RecdQuantity");
        }

        /// <summary>
        /// Receiving more than is open on the line needs the operator's confirmation (a warning).
        /// </summary>
        private static bool ConfirmToleranceRequired(ReceiveOneItem target, RuleArgs e)
        {
            if (target._recdQuantity <= target.Quantity) return true;
            e.Severity = RuleSeverity.Warning;
            e.Description = string.Format("{0} of {1} is more than the {2} ordered. Continue?", target._recdQuantity, target.Item, target.Quantity);
            return false;
        }
    }

    /// <summary>The processes a check list belongs to (CheckList.CheckListProcess).</summary>
    public static class CheckListProcesses
    {
        public const int Issue = 0;
        public const int Return = 1;
        public const int Receive = 2;
    }

    /// <summary>
    /// The purchase order lines (PODETAIL, with the crib of their bin) the filter keeps, by
    /// purchase order and line. Manager is the selector that last saved the list.
    /// </summary>
    [Serializable]
    public class ReceiveOneItemList : System.ComponentModel.BindingList<ReceiveOneItem>
    {
        public ReceiveSelector Manager { get; set; }

        public static ReceiveOneItemList GetList(string filter)
        {
            string sql = "SELECT ID, PONUMBER, ITEM, CRIBBIN, CRIB, QUANTITY, ITEMDESCRIPTION, VENDORPO, DATEORDERED, VENDORNUMBER FROM (SELECT P.ID AS ID, P.PONumber AS PONUMBER, P.Item AS ITEM, P.CribBin AS CRIBBIN, S.Crib AS CRIB, P.Quantity AS QUANTITY, P.Received AS RECEIVED, P.ToInspectionDate AS TOINSPECTIONDATE, P.ItemDescription AS ITEMDESCRIPTION, O.VendorPO AS VENDORPO, P.DateOrdered AS DATEORDERED, P.VendorNumber AS VENDORNUMBER"
                + " FROM PODETAIL P LEFT JOIN STATION S ON S.CribBin = P.CribBin LEFT JOIN PO O ON O.PONumber = P.PONumber) R"
                + (string.IsNullOrEmpty(filter) ? string.Empty : " WHERE " + filter)
                + " ORDER BY PONUMBER, ID";
            var list = new ReceiveOneItemList();
            foreach (object[] row in SQLDataListParams.Execute(sql))
                list.Add(new ReceiveOneItem(row));
            return list;
        }
    }

    /// <summary>
    /// Scraps part of a PO line at receiving: the quantity leaves the line's open quantity and a
    /// SCRAP transaction of the line's bin records it with the reason; a line with nothing left
    /// open is closed.
    /// </summary>
    [Serializable]
    public class ScrapOneItem : TransactionableObject<ScrapOneItem>
    {
        public const string ScrapType = "SCRAP";

        private int _poDetailID;

        public static ScrapOneItem Create(PODETAIL detail)
        {
            ScrapOneItem result = Create();
            result._poDetailID = detail.ID;
            result.Quantity = detail.Quantity ?? 0;
            result.Item = detail.Item;
            PO po = detail.PONumber.HasValue ? WORMapperBusinessBase<PO>.Get(detail.PONumber.Value) : null;
            result.VendorPONumber = po == null ? null : po.VendorPO;
            result.MarkDirty();
            return result;
        }

        /// <summary>The line's open quantity when the scrap was made, its item and its vendor PO number.</summary>
        public int Quantity { get; private set; }
        public string Item { get; private set; }
        public string VendorPONumber { get; private set; }

        public PODETAIL GetPODetail()
        {
            return WORMapperBusinessBase<PODETAIL>.Get(_poDetailID);
        }

        public int ScrapQuantity { get; set; }
        public string TransReasonCode { get; set; }

        public override void Update(TransactionContext transaction)
        {
            PODETAIL line = WORMapperBusinessBase<PODETAIL>.Get(_poDetailID);
            if (line == null)
                throw new InvalidOperationException(string.Format("PO line {0} does not exist.", _poDetailID));
            STATION bin = string.IsNullOrEmpty(line.CribBin) ? null : STATION.Get(line.CribBin);
            if (bin != null)
                CribStock.Record(transaction, bin, ScrapType, ScrapQuantity,
                    new CribStock.Entry { EmployeeID = EMPLOYEE.GetCurrentUserId(), ReasonCode = TransReasonCode });
            transaction.ExecuteCommand("UPDATE PODETAIL SET Quantity = Quantity - {0} WHERE ID = {1}", ScrapQuantity, _poDetailID);
            transaction.ExecuteCommand("UPDATE PODETAIL SET Received = {0} WHERE ID = {1} AND Quantity <= 0", DateTimeHelper.CurrentTime, _poDetailID);
        }
    }

    /// <summary>
    /// Takes a PO line back out of inspection: saved, the line is no longer dated into
    /// inspection and is received again as any open line.
    /// </summary>
    [Serializable]
    public class UninspectOneItem : TransactionableObject<UninspectOneItem>
    {
        private int _poDetailID;

        public static UninspectOneItem Create(ReceiveOneItem item)
        {
            UninspectOneItem result = Create();
            result._poDetailID = item.PODetailID;
            result.MarkDirty();
            return result;
        }

        public PODETAIL GetPODetail()
        {
            return WORMapperBusinessBase<PODETAIL>.Get(_poDetailID);
        }

        /// <summary>When the line went into inspection, as the line is now (null once taken out).</summary>
        public DateTime? ToInspectionDate
        {
            get { PODETAIL line = GetPODetail(); return line == null ? null : line.ToInspectionDate; }
        }

        public override void Update(TransactionContext transaction)
        {
            transaction.ExecuteCommand("UPDATE PODETAIL SET ToInspectionDate = NULL WHERE ID = {0} AND Received IS NULL", _poDetailID);
        }
    }

    /// <summary>
    /// A PO line (or part of it) that failed inspection: the failed quantity is split off into a
    /// line of its own, closed as received with the reason, for the return to the vendor; the
    /// rest stays open.
    /// </summary>
    [Serializable]
    public class FailOneItem : TransactionableObject<FailOneItem>
    {
        public static FailOneItem Create(ReceiveOneItem item, string reasonCode)
        {
            FailOneItem result = Create();
            result.ReceiveOneItem = item;
            result.TransReasonCode = reasonCode;
            result.FailQuantity = item.Quantity;
            result.MarkDirty();
            return result;
        }

        public ReceiveOneItem ReceiveOneItem { get; private set; }
        public string TransReasonCode { get; private set; }
        public int FailQuantity { get; set; }

        /// <summary>The purchase order the failed part goes back on.</summary>
        public int? ReturnPONumber { get; private set; }

        /// <summary>The pending (return) order the failed part is bought back through, if any.</summary>
        public int? PendingOrderID { get; set; }

        /// <summary>Whether the return goes on the line's original PO (replacement expected).</summary>
        public bool AddToOriginalPOforReturns { get; set; }

        public override void Update(TransactionContext transaction)
        {
            PODETAIL line = ReceiveOneItem.GetPODetail();
            if (line == null)
                throw new InvalidOperationException(string.Format("PO line {0} does not exist.", ReceiveOneItem.ID));
            DateTime now = DateTimeHelper.CurrentTime;
            int failedLine = line.ID;
            if (FailQuantity < (line.Quantity ?? 0))
            {
                transaction.ExecuteCommand("INSERT INTO PODETAIL (PONumber, Item, ItemDescription, Quantity, CribBin, VendorNumber, Cost) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                    line.PONumber, line.Item, line.ItemDescription, FailQuantity, line.CribBin, line.VendorNumber, line.Cost);
                failedLine = Convert.ToInt32(transaction.ExecuteScalar("SELECT MAX(ID) FROM PODETAIL"));
                transaction.ExecuteCommand("UPDATE PODETAIL SET Quantity = Quantity - {0} WHERE ID = {1}", FailQuantity, line.ID);
            }
            transaction.ExecuteCommand("UPDATE PODETAIL SET Received = {0}, ToInspectionDate = NULL, Comments = {1} WHERE ID = {2}",
                now, TransReasonCode, failedLine);
            ReceiveOneItem.ActualPODReceiveID = failedLine;
            ReturnPONumber = line.PONumber;
        }
    }
}
