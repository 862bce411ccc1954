namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the crib's transactions of the last 24 hours, by type.
    /// </summary>
    public class SiteTransaction24HrTrend : StartPagePanel
    {
        public SiteTransaction24HrTrend() : base("Transactions in the Last 24 Hours") { }

        protected override string Sql
        {
            get { return "SELECT Type, COUNT(*) AS Transactions, SUM(Quantity) AS Quantity FROM TRANS WHERE Crib = {0} AND Transdate >= {1} GROUP BY Type ORDER BY Type"; }
        }

        protected override int Days { get { return 1; } }
    }
}
