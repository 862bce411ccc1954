using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// RFID tags captured (read or printed) for one item, bin or serial ID. It needs a tag (once
    /// the capture has ended); a tag already assigned elsewhere is a warning (it is moved). Saving
    /// writes each tag's RFID row: what it is assigned to, the lot, status Stock (Unassigned for
    /// new tags).
    /// </summary>
    [Serializable]
    public class RFIDTagCaptureObject : TransactionableObject<RFIDTagCaptureObject>
    {
        private RFIDTagCaptureType _captureType;
        private string _itemNumber;
        private string _cribBin;
        private string _serialID;
        private int? _lotNo;
        private bool _capturing;
        private readonly List<RFIDTagAssignment> _tags = new List<RFIDTagAssignment>();

        private RFIDTagCaptureObject()
        {
        }

        public RFIDTagCaptureType CaptureType { get { return _captureType; } }

        public int? LotNo
        {
            get { return _lotNo; }
            set { if (_lotNo != value) { _lotNo = value; PropertyHasChanged("LotNo"); } }
        }

        /// <summary>While the tags are being captured, the rule that asks for a tag waits.</summary>
        public bool Capturing
        {
            get { return _capturing; }
            set { _capturing = value; ValidationRules.CheckRules("Tags"); }
        }

        public IEnumerable<RFIDTagAssignment> Tags { get { return _tags; } }

        public int TagCount { get { return _tags.Count; } }

        /// <summary>Assigns the tags to an item (INVENTRY), a bin (STATION) or a serial ID (ItemSerial).</summary>
        public void SetCaptureType(object assignee)
        {
            _itemNumber = _cribBin = _serialID = null;
            if (assignee is INVENTRY)
            {
                _captureType = RFIDTagCaptureType.Item;
                _itemNumber = ((INVENTRY)assignee).ItemNumber;
            }
            else if (assignee is STATION)
            {
                _captureType = RFIDTagCaptureType.CribBin;
                _cribBin = ((STATION)assignee).CribBin;
                _itemNumber = ((STATION)assignee).Item;
            }
            else if (assignee is ItemSerial)
            {
                _captureType = RFIDTagCaptureType.SerialID;
                _serialID = ((ItemSerial)assignee).SerialID;
                _cribBin = ((ItemSerial)assignee).CribBin;
                _itemNumber = ((ItemSerial)assignee).ItemNumber;
            }
            else
                _captureType = RFIDTagCaptureType.NewTags;
            PropertyHasChanged("CaptureType");
        }

        public void AddTag(string rfid)
        {
            if (_tags.Any(t => t.RFID == rfid))
                return;
            _tags.Add(new RFIDTagAssignment(rfid));
            PropertyHasChanged("Tags");
        }

        public void RecheckRules()
        {
            ValidationRules.CheckRules();
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<RFIDTagCaptureObject>(TagRequired, "Tags");
            ValidationRules.AddRule<RFIDTagCaptureObject>(TagsAssignedElsewhere, new RuleArgs("Tags", RuleSeverity.Warning));
        }

        private static bool TagRequired(RFIDTagCaptureObject target, RuleArgs e)
        {
            if (target._tags.Count == 0 && !target._capturing)
            {
                e.Description = "No RFID tag was captured.";
                return false;
            }
            return true;
        }

        private static bool TagsAssignedElsewhere(RFIDTagCaptureObject target, RuleArgs e)
        {
            if (target._captureType == RFIDTagCaptureType.NewTags)
                return true;
            foreach (RFIDTagAssignment tag in target._tags)
            {
                if (WORMapperBusinessBase<RFID>.Count("RFID = {0} AND Status <> {1} AND NOT (COALESCE(ItemNumber, '') = {2} AND COALESCE(CribBin, '') = {3} AND COALESCE(SerialID, '') = {4})",
                        tag.RFID, (int)RFIDStatus.Unassigned, target._itemNumber ?? string.Empty, target._cribBin ?? string.Empty, target._serialID ?? string.Empty) > 0)
                {
                    e.Description = string.Format("RFID tag {0} is assigned elsewhere and will be moved.", tag.RFID);
                    return false;
                }
            }
            return true;
        }

        public override void Update(TransactionContext transaction)
        {
            bool assigned = _captureType != RFIDTagCaptureType.NewTags;
            int status = (int)(assigned ? RFIDStatus.Stock : RFIDStatus.Unassigned);
            DateTime now = DateTimeHelper.CurrentTime;
            foreach (RFIDTagAssignment tag in _tags)
            {
                if (transaction.ExecuteCommand("UPDATE RFID SET ItemNumber = {0}, CribBin = {1}, SerialID = {2}, LotNo = {3}, Status = {4}, RfidUpdatedate = {5} WHERE RFID = {6}",
                        _itemNumber, _cribBin, _serialID, _lotNo, status, now, tag.RFID) == 0)
                    transaction.ExecuteCommand("INSERT INTO RFID (RFID, ItemNumber, CribBin, SerialID, LotNo, Status, RfidAdddate) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                        tag.RFID, _itemNumber, _cribBin, _serialID, _lotNo, status, now);
            }
        }

        public override RFIDTagCaptureObject Save()
        {
            RFIDTagCaptureObject saved = base.Save();
            foreach (RFIDTagAssignment tag in saved._tags)
                tag.RFIDObject = WORMapperBusinessBase<RFID>.GetList("RFID = {0}", "", tag.RFID).FirstOrDefault();
            return saved;
        }
    }
}
