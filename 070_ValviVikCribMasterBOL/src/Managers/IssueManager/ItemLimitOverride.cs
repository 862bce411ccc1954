using System;
using Csla;
using Csla.Validation;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// The override that lets an issue past an exceeded item limit: the bin it is for, the
    /// employee the items go to and the reason given, which a valid override must carry.
    /// </summary>
    [Serializable]
    public class ItemLimitOverride : BusinessBase<ItemLimitOverride>
    {
        private IssueBin _issueBin;
        private string _issueToEmployee;
        private string _transReason;

        private ItemLimitOverride()
        {
        }

        /// <summary>An override for the bin; the bin carries it from then on.</summary>
        public static ItemLimitOverride Create(IssueBin issueBin)
        {
            var result = new ItemLimitOverride();
            result.Initialize(issueBin);
            return result;
        }

        public void Initialize(IssueBin issueBin)
        {
            _issueBin = issueBin;
            issueBin.ItemLimitOverride = this;
            ValidationRules.CheckRules();
        }

        /// <summary>An override for the whole issue of the manager, asked for with the message.</summary>
        public static ItemLimitOverride Create(IssueManager manager, string message)
        {
            var result = new ItemLimitOverride();
            result.Initialize(manager, message);
            return result;
        }

        public void Initialize(IssueManager manager, string message)
        {
            Message = message;
            manager.ItemLimitOverride = this;
            ValidationRules.CheckRules();
        }

        public IssueBin IssueBin { get { return _issueBin; } }

        /// <summary>Whether the approving employee must still give a password (false once done at the device).</summary>
        public bool RequirePassword { get; set; } = true;

        /// <summary>The employee who approved the override.</summary>
        public string OverrideEmployeeID { get; set; }

        /// <summary>Why the override is needed, as shown to the supervisor.</summary>
        public string Message { get; set; }

        /// <summary>The text the event log records for an accepted override.</summary>
        public string EventLogMessage { get; set; }

        /// <summary>Saves a valid override; false, with the override unchanged, when it is not valid.</summary>
        public bool Save(out ItemLimitOverride saved)
        {
            saved = this;
            if (!IsValid)
                return false;
            saved = Save();
            return true;
        }

        protected override void DataPortal_Insert()
        {
            ValviVik.CribMaster.Data.EventLog.LogAnEvent("{0}", ValviVik.CribMaster.Data.EventLogTypes.SupervisorOverrideAccepted, "ItemLimitOverride", IssueToEmployee, EventLogMessage ?? Message ?? TransReason);
        }

        public string IssueToEmployee
        {
            get { return _issueToEmployee; }
            set
            {
                if (_issueToEmployee != value)
                {
                    _issueToEmployee = value;
                    PropertyHasChanged("IssueToEmployee");
                }
            }
        }

        public string TransReason
        {
            get { return _transReason; }
            set
            {
                if (_transReason != value)
                {
                    _transReason = value;
                    PropertyHasChanged("TransReason");
                }
            }
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "TransReason");
        }
    }
}
