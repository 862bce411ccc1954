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
    /// status date to ItemSerial. The serial ID must exist.
    /// </summary>
    [Serializable]
    public class StatusSetter : TransactionableObject<StatusSetter>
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
            result.MarkDirty();
            result.ValidationRules.CheckRules();
            return result;
        }

        public string SerialID { get { return _serialID; } }

        public GaugeStatuses Status { get { return _status; } }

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
            transaction.ExecuteCommand("UPDATE ItemSerial SET Status = {0}, StatusReasonCode = {1}, StatusDate = {2} WHERE SerialID = {3}",
                (int)_status, _statusReasonCode, DateTimeHelper.CurrentTime, _serialID);
        }
    }
}
