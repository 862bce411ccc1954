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

        public IssueBin IssueBin { get { return _issueBin; } }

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
