using System;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.SerialItemManager
{
    /// <summary>
    /// Gives a serial ID a new status (with a reason code); saving writes the status, reason and
    /// status date to ItemSerial and records the change in SerialStatusHistory. The serial ID must exist.
    /// </summary>
    [Serializable]
    public class StatusSetter : TransactionableObject<StatusSetter>, IItemSerialStatusSetter
    {
        private string _serialID;
        private GaugeStatuses _status;
        private string _statusReasonCode;

        private StatusSetter()
        {
        }

        public static StatusSetter Create(string serialID, GaugeStatuses status)
        {
            StatusSetter result = Create();
            result._serialID = serialID;
            result._status = status;
            result._previousStatus = status;
            result.MarkDirty();
            result.ValidationRules.CheckRules();
            return result;
        }

        /// <summary>The status change that also moves the serial into cribBin.</summary>
        public static StatusSetter Create(string serialID, GaugeStatuses status, string cribBin)
        {
            StatusSetter result = Create(serialID, status);
            result._cribBin = cribBin;
            return result;
        }

        /// <summary>
        /// The status change that also records why (comment), by whom (employee, -1 for none),
        /// the serial's new parent (parentSerialID, none when empty) and the kind of move.
        /// </summary>
        public static StatusSetter Create(string serialID, GaugeStatuses status, string comment, int employee, string parentSerialID, Transfers.TransferTypes transferType, SerialStatusTransitionFlags flags)
        {
            StatusSetter result = Create(serialID, status);
            result.Comment = comment;
            result.Employee = employee;
            result.ParentSerialID = parentSerialID;
            result.TransferType = transferType;
            result.Flags = flags;
            return result;
        }

        public string Comment { get; set; }
        public int Employee { get; set; } = -1;

        /// <summary>The serial the serial goes into (ItemSerial.ParentID); none when empty.</summary>
        public string ParentSerialID { get; set; }

        public Transfers.TransferTypes TransferType { get; set; }

        public string SerialID { get { return _serialID; } }

        public string SerialId
        {
            get { return _serialID; }
            set { if (_serialID != value) { _serialID = value; PropertyHasChanged("SerialId"); } }
        }

        public GaugeStatuses Status
        {
            get { return _status; }
            set { if (_status != value) { _status = value; PropertyHasChanged("Status"); } }
        }

        /// <summary>The status the setter was created with: the serial's status before the change.</summary>
        public GaugeStatuses PreviousStatus { get { return _previousStatus; } }
        private GaugeStatuses _previousStatus;

        /// <summary>The bin the serial is in; a changed bin moves the serial with the status.</summary>
        public string CribBin
        {
            get { return _cribBin; }
            set { if (_cribBin != value) { _cribBin = value; PropertyHasChanged("CribBin"); } }
        }
        private string _cribBin;

        public SerialStatusTransitionFlags Flags { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>The serial the setter belongs to: a back reference, left out of the setter's undo state.</summary>
        [field: Csla.NotUndoable]
        public ItemSerial ItemSerialObject { get; set; }

        /// <summary>The setter a serial's page binds: the serial's own status, reason code and bin, nothing changed yet.</summary>
        public static StatusSetter CreateFor(ItemSerial serial)
        {
            StatusSetter result = Create(serial.SerialID, (GaugeStatuses)serial.Status.GetValueOrDefault(), serial.CribBin);
            result._statusReasonCode = serial.StatusReasonCode;
            result.ItemSerialObject = serial;
            result.MarkClean();
            return result;
        }

        /// <summary>The serial's sequence number (ItemSerial.Sequence), shown on the serial page.</summary>
        public int? DisplaySequence
        {
            get { return _serialID == null ? null : WORMapperBusinessBase<ItemSerial>.GetField<int?>("Sequence", _serialID); }
        }

        /// <summary>The description of the status reason code, shown on the serial page.</summary>
        public string StatusReasonCodeDescription
        {
            get { return ValviVik.CribMaster.Data.StatusReasonCode.GetReasonCodeDescription(_statusReasonCode); }
        }

        /// <summary>
        /// Forgets the serial's row the setter holds (ItemSerialObject), as a mapped row forgets
        /// the values it was read with.
        /// </summary>
        public void ClearConcurrencyCache()
        {
            ItemSerialObject = null;
        }

        /// <summary>
        /// Gives the serial the status in the bin and saves; null when the serial is unknown or
        /// the save fails its rules.
        /// </summary>
        public static StatusSetter SetStatus(string serialID, GaugeStatuses status, string cribBin)
        {
            StatusSetter setter = Create(serialID, status);
            setter.CribBin = cribBin;
            if (!setter.IsValid)
                return null;
            setter = setter.Save();
            return setter.IsSaved() ? setter : null;
        }

        /// <summary>Whether the status went to the database (nothing left unsaved).</summary>
        public bool IsSaved()
        {
            return !IsDirty;
        }

        /// <summary>The reason of the transaction that changed the status, as the caller gives it.</summary>
        public string TransReasonCode { get; set; }

        public string StatusReasonCode
        {
            get { return _statusReasonCode; }
            set { if (_statusReasonCode != value) { _statusReasonCode = value; PropertyHasChanged("StatusReasonCode"); } }
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<StatusSetter>(SerialIDExists, "SerialID");
        }

        private static bool SerialIDExists(StatusSetter target, RuleArgs e)
        {
            if (target._serialID == null)
                return true;
            if (WORMapperBusinessBase<ItemSerial>.Count("SerialID = {0}", target._serialID) == 0)
            {
                e.Description = string.Format("Serial ID '{0}' does not exist.", target._serialID);
                return false;
            }
            return true;
        }

        public override void Update(TransactionContext transaction)
        {
            DateTime statusDate = DateTimeHelper.CurrentTime;
            transaction.ExecuteCommand("UPDATE ItemSerial SET Status = {0}, StatusReasonCode = {1}, StatusDate = {2} WHERE SerialID = {3}",
                (int)_status, _statusReasonCode, statusDate, _serialID);
            if (!string.IsNullOrEmpty(_cribBin))
                transaction.ExecuteCommand("UPDATE ItemSerial SET CribBin = {0} WHERE SerialID = {1}", _cribBin, _serialID);
            if (!string.IsNullOrEmpty(ParentSerialID))
                transaction.ExecuteCommand("UPDATE ItemSerial SET ParentID = {0} WHERE SerialID = {1}", ParentSerialID, _serialID);
            WORMapperBusinessBase<ItemSerial>.Get(_serialID).RecordStatusHistory(transaction, EMPLOYEE.GetCurrentUserId(), statusDate);
            // the serial the setter was made for (a page's) lists the new row too
            if (ItemSerialObject != null)
                ItemSerialObject.ClearChildProperty("StatusHistory");
        }
    }
}
