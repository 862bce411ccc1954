namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the dead stock: bins holding stock with no issue for a year.
    /// </summary>
    public class DeadStock : StartPagePanel
    {
        public DeadStock() : base("Dead Stock") { }

        protected override string Sql
        {
            get { return "SELECT CribBin, Item, BinQuantity, DateLastIssue FROM STATION WHERE Crib = {0} AND BinQuantity > 0 AND (DateLastIssue IS NULL OR DateLastIssue < {1}) ORDER BY CribBin"; }
        }

        protected override int Days { get { return 365; } }
    }
}
