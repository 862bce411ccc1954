using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// The issue of one employee (with work order and user fields): says which bins the employee
    /// may pull from and, by its OverdueCheckoutItems rule, whether checkouts past their due date
    /// warn (Options/OverdueItems 1) or stop (2) the issue.
    /// </summary>
    [Serializable]
    public class IssueManager : BusinessBase<IssueManager>
    {
        /// <summary>What overdue checkouts do to an issue (Options/OverdueItems).</summary>
        public enum OverdueOptionType
        {
            None = 0,
            Warn = 1,
            Prevent = 2
        }

        /// <summary>What the bin filter keeps.</summary>
        [Flags]
        public enum FilterOptions
        {
            None = 0,
            PulledQuantities = 0x01
        }

        /// <summary>The employee, work order, user fields and cribs an issue is fetched for.</summary>
        [Serializable]
        public class Criteria
        {
            public string EmployeeID { get; set; }
            public string User1 { get; set; }
            public string User2 { get; set; }
            public string User3 { get; set; }
            public string User4 { get; set; }
            public string User5 { get; set; }
            public string User6 { get; set; }
            public List<int> CribList { get; set; }
            public int? WONo { get; set; }

            public override bool Equals(object obj)
            {
                var other = obj as Criteria;
                return other != null && EmployeeID == other.EmployeeID && WONo == other.WONo
                    && User1 == other.User1 && User2 == other.User2 && User3 == other.User3
                    && User4 == other.User4 && User5 == other.User5 && User6 == other.User6
                    && (CribList ?? new List<int>()).SequenceEqual(other.CribList ?? new List<int>());
            }

            public override int GetHashCode()
            {
                return (EmployeeID ?? string.Empty).GetHashCode() ^ (WONo ?? 0);
            }
        }

        private string _employeeID;
        private int? _woNo;
        private string _user1, _user2, _user3, _user4, _user5, _user6;
        private List<int> _cribList = new List<int>();

        private IssueManager()
        {
        }

        public static IssueManager Create()
        {
            return new IssueManager();
        }

        public static OverdueOptionType OverdueOption
        {
            get { return (OverdueOptionType)GlobalSettingsCache.Get("Options", "OverdueItems", 0); }
        }

        public string EmployeeID
        {
            get { return _employeeID; }
            set { if (_employeeID != value) { _employeeID = value; PropertyHasChanged("EmployeeID"); } }
        }

        public int? WONo
        {
            get { return _woNo; }
            set { if (_woNo != value) { _woNo = value; PropertyHasChanged("WONo"); } }
        }

        public string User1 { get { return _user1; } set { if (_user1 != value) { _user1 = value; PropertyHasChanged("User1"); } } }
        public string User2 { get { return _user2; } set { if (_user2 != value) { _user2 = value; PropertyHasChanged("User2"); } } }
        public string User3 { get { return _user3; } set { if (_user3 != value) { _user3 = value; PropertyHasChanged("User3"); } } }
        public string User4 { get { return _user4; } set { if (_user4 != value) { _user4 = value; PropertyHasChanged("User4"); } } }
        public string User5 { get { return _user5; } set { if (_user5 != value) { _user5 = value; PropertyHasChanged("User5"); } } }
        public string User6 { get { return _user6; } set { if (_user6 != value) { _user6 = value; PropertyHasChanged("User6"); } } }

        /// <summary>
        /// The filter (over STATION joined to INVENTRY) of the bins of the fetched cribs this
        /// issue may take from: with PulledQuantities only bins holding stock; items with item
        /// limits only where a limit row is for no craft or for one of the employee's crafts.
        /// </summary>
        public SQLFilterBuilder GetBinItemFilter(FilterOptions options)
        {
            var filter = new SQLFilterBuilder();
            if (_cribList.Count > 0)
                filter.Append("STATION.Crib IN (" + string.Join(", ", _cribList.Select(c => c.ToString())) + ")");
            else
                filter.Append("1 = 0");
            if ((options & FilterOptions.PulledQuantities) != 0)
                filter.Append(" AND COALESCE(STATION.BinQuantity, 0) > 0");
            filter.Append(new SQLFilterBuilder(" AND (NOT EXISTS (SELECT 1 FROM ITEMLIMIT L WHERE L.ItemNumber = INVENTRY.ItemNumber)"
                + " OR EXISTS (SELECT 1 FROM ITEMLIMIT L WHERE L.ItemNumber = INVENTRY.ItemNumber AND (L.CraftCode IS NULL OR L.CraftCode = ''"
                + " OR L.CraftCode IN (SELECT CraftCode FROM EmployeeCraft WHERE EmployeeID = {0}))))", _employeeID ?? string.Empty));
            return filter;
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            var c = (Criteria)criteria;
            _employeeID = c.EmployeeID;
            _woNo = c.WONo;
            _user1 = c.User1; _user2 = c.User2; _user3 = c.User3;
            _user4 = c.User4; _user5 = c.User5; _user6 = c.User6;
            _cribList = c.CribList == null ? new List<int>() : new List<int>(c.CribList);
            ValidationRules.CheckRules();
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<IssueManager>(OverdueCheckoutItems, "EmployeeID");
        }

        private static bool OverdueCheckoutItems(IssueManager target, RuleArgs e)
        {
            OverdueOptionType option = OverdueOption;
            if (option == OverdueOptionType.None || string.IsNullOrEmpty(target._employeeID))
                return true;
            int overdue = WORMapperBusinessBase<CHECKOUT>.GetList("Employee = {0} AND DATEDUE < {1}", "", target._employeeID, DateTimeHelper.CurrentTime).Count;
            if (overdue == 0)
                return true;
            e.Severity = option == OverdueOptionType.Prevent ? RuleSeverity.Error : RuleSeverity.Warning;
            e.Description = string.Format("Employee {0} has {1} overdue checkout(s).", target._employeeID, overdue);
            return false;
        }
    }
}
