using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using ValviVik.CribMaster.BOL.Managers.IssueManager;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Reissues to the logged-in employee the checked-out serial IDs of the tool holder who has
    /// just authenticated: the items scanned while this screen shows are listed, and Reissue
    /// issues each through the suite's issue manager as a reissue of its serial ID, then goes
    /// back to the issue screen.
    /// </summary>
    public class ReIssueItemsScreen : XtraUserControl, IHaveState
    {
        /// <summary>A scanned item to reissue.</summary>
        public class ReissueItem
        {
            public string Item { get; set; }
            public string CribBin { get; set; }
            public string SerialID { get; set; }
        }

        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view = new GridView();
        private readonly SimpleButton _reissueButton = new SimpleButton { Text = "Reissue", Dock = DockStyle.Right, Width = 120 };

        public ReIssueItemsScreen()
        {
            Name = "ReIssueItemsScreen";
            _grid.MainView = _view;
            _view.GridControl = _grid;
            _view.OptionsBehavior.Editable = false;
            _grid.DataSource = ItemsToReissue;
            _reissueButton.Click += (s, e) => ReissueItems();
            Controls.Add(_grid);
            Controls.Add(_reissueButton);
        }

        public UIController.States MyState
        {
            get { return UIController.States.ReIssue; }
        }

        /// <summary>
        /// The items (item, crib bin, serial id) scanned while this screen is shown, to be reissued.
        /// </summary>
        public BindingList<ReissueItem> ItemsToReissue { get; } = new BindingList<ReissueItem>();

        public void HandleItem(string item, string cribBin, string serialId)
        {
            ItemsToReissue.Add(new ReissueItem { Item = item, CribBin = cribBin, SerialID = serialId });
        }

        /// <summary>Reissues the listed items to the current employee; a failed one stays listed.</summary>
        public void ReissueItems()
        {
            foreach (var item in new System.Collections.Generic.List<ReissueItem>(ItemsToReissue))
            {
                try
                {
                    var bin = new IssueBin();
                    bin.Initialize(ValviVik.CribMaster.Data.STATION.Get(item.CribBin), 1, IssueBinFlags.None, Actions.Reissue);
                    bin.SerialID = item.SerialID;
                    var issue = IssueManager.Create();
                    issue.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
                    issue.IssueSingleBin(bin);
                    ItemsToReissue.Remove(item);
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Global.OnErrorMessage(ex.Message, ex);
                }
            }
            if (ItemsToReissue.Count == 0)
                UIController.Global.TransitionState(MyState, UIController.Transitions.ShowIssue);
        }
    }
}
