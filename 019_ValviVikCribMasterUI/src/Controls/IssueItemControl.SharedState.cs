using System;
using System.Collections.Generic;
using System.IO;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The state the pieces of the issue screen share: the pick list, the bin list with its
    /// toggles (all cribs, all bins, restricted items only, recently issued items), and the
    /// events the screen raises.
    /// </summary>
    public partial class IssueItemControl
    {
        private readonly IssuePickList _pickList = new IssuePickList();
        private bool _allCribs;
        private bool _allItems;
        private bool _restrictedItemsOnly;
        private bool _recentlyIssued;
        private SQLFilterBuilder _binFilter;
        private IList<STATION> _binList;
        private MemoryStream _defaultLayout;

        public IssueItemControl()
        {
            InitializeComponent();
            _allCribs = LocalSettingsCache.Get("Issue Item", "AllCribs", false);
            _allItems = LocalSettingsCache.Get("Issue Item", "AllBins", false);
            barItemAllCribs.Down = _allCribs;
            barItemAllItems.Down = _allItems;
            _defaultLayout = new MemoryStream();
            issueBinGridView.SaveLayoutToStream(_defaultLayout);
            issueBinBindingSource.DataSource = _pickList;
        }

        /// <summary>The screen starts with a new issue.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_manager == null && !DesignMode)
                Reset();
        }

        public event EmployeeChangingEventHandler EmployeeChanging;
        public event ReservationCreatedEventHandler ReservationCreated;

        /// <summary>The issue in progress, for the program that hosts the screen.</summary>
        public IssueManager IssueManager
        {
            get { return _manager; }
        }

        /// <summary>The screen's toolbar and status bar, which a hosting program adds its own items to.</summary>
        public DevExpress.XtraBars.BarManager BarManager
        {
            get { return barManager1; }
        }

        public UserFieldsControl UserFieldControl
        {
            get { return userFieldsControl1; }
        }

        /// <summary>Shows a message on the screen's status bar.</summary>
        public void ShowStatusMessage(string message)
        {
            barStaticItem1.Caption = message;
        }

        private IssuePickList PickList
        {
            get { return _pickList; }
        }

        /// <summary>The bins shown to pick from.</summary>
        private IList<STATION> BinList
        {
            get { return _binList; }
        }

        private EMPLOYEE CurrentEmployee
        {
            get { return _manager.Employee; }
        }

        /// <summary>The filter of the bins shown.</summary>
        private SQLFilterBuilder CurrentItemFilter
        {
            get { return _binFilter ?? GetBinListFilter(); }
        }

        /// <summary>
        /// The bins the employee may take from (the issue's filter), of every crib with All Cribs,
        /// empty ones too with All Bins, of restricted items only, or of items issued to the
        /// employee before with Recently Issued.
        /// </summary>
        private SQLFilterBuilder GetBinListFilter()
        {
            IssueManager.FilterOptions options = IssueManager.FilterOptions.None;
            if (!_allItems)
                options |= IssueManager.FilterOptions.PulledQuantities;
            if (_allCribs)
                options |= IssueManager.FilterOptions.GlobalCrib;
            SQLFilterBuilder filter = _manager.GetBinItemFilter(options);
            if (_restrictedItemsOnly || barItemRestricted.Down)
                filter.Append(" AND STATION.Item IN (SELECT ItemNumber FROM INVENTRY WHERE COALESCE(Restricted, 0) <> 0)");
            if (_recentlyIssued)
                filter.Append(new SQLFilterBuilder(" AND STATION.Item IN (SELECT Item FROM TRANS WHERE IssuedTo = {0} AND TypeDescription = 'ISSUE')", _manager.EmployeeID ?? string.Empty));
            return filter;
        }

        /// <summary>Reads the bin list again with the current filter.</summary>
        public void RefreshBinList()
        {
            _binFilter = GetBinListFilter();
            _binList = STATION.GetEditableRootList(_binFilter.GetFilterString(), "CRIBBIN", _binFilter.Parameters);
            sTATIONBindingSource.DataSource = _binList;
        }

        /// <summary>The issue takes the user fields of the work order where it has none of its own.</summary>
        private void SetWO(WO wo)
        {
            UserTableInfo.CopyUserFields(wo, _manager, UserTableInfo.context.fAny, false);
        }

        private void RefreshBinListIfFilterChanged()
        {
            if (_binFilter == null || !GetBinListFilter().Equals(_binFilter))
                RefreshBinList();
        }
    }
}
