using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The items that may stand in for an item that is out of stock: its Substitute relationships
    /// in the suite, in their order of precedence, with what this kiosk holds of each. Select goes
    /// back to the issue screen with the substitute chosen.
    /// </summary>
    public class SubstituteItemsScreen : XtraUserControl, IHaveState
    {
        /// <summary>One substitute and the quantity of it in this kiosk's bins.</summary>
        public class Substitute
        {
            public string RelatedItemNumber { get; set; }
            public string Description1 { get; set; }
            public string Description2 { get; set; }
            public int? RelatedQuantity { get; set; }
            public int BinQuantity { get; set; }
        }

        private readonly GridControl _grid = new GridControl();
        private readonly GridView _view;

        public SubstituteItemsScreen(string itemNumber)
        {
            Name = "SubstituteItemsScreen";
            ItemNumber = itemNumber;
            _view = ScreenLists.AddGrid(this, _grid, "RelatedItemNumber", "Description1", "Description2", "RelatedQuantity", "BinQuantity");
            ScreenLists.AddButton(this, "Select", SelectSubstitute);
            var substitutes = new List<Substitute>();
            try
            {
                foreach (ItemRelationship relation in ItemRelationship.GetReadOnlyList("ITEMNUMBER = {0} AND RELATIONSHIPTYPEID = {1}", "PRECEDENCE",
                    itemNumber, (int)RelationshipType.PredefinedTypes.Substitute))
                {
                    int inBins = 0;
                    foreach (Data.STATION bin in Data.STATION.GetReadOnlyList("ITEM = {0}", string.Empty, relation.RelatedItemNumber))
                        inBins += bin.BinQuantity.GetValueOrDefault();
                    substitutes.Add(new Substitute
                    {
                        RelatedItemNumber = relation.RelatedItemNumber,
                        Description1 = relation.Description1,
                        Description2 = relation.Description2,
                        RelatedQuantity = relation.RelatedQuantity,
                        BinQuantity = inBins
                    });
                }
            }
            catch (Exception ex)
            {
                ATRLiteManager.SetDisconnected(ex);
            }
            _grid.DataSource = substitutes;
        }

        public string ItemNumber { get; private set; }

        private void SelectSubstitute()
        {
            var chosen = _view.GetFocusedRow() as Substitute;
            Inventry item = chosen == null ? null : Inventry.Get(chosen.RelatedItemNumber);
            UIController.Global.TransitionState(MyState, UIController.Transitions.ShowIssue);
            var issue = UIController.Global.ActiveScreen as IssueScreen;
            if (issue != null && item != null)
                issue.SelectItem(item);
        }

        public UIController.States MyState
        {
            get { return UIController.States.SubstituteItems; }
        }
    }
}
