namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the stock-outs: items whose transactions of the last 30 days left the crib out of stock.
    /// </summary>
    public class StockOutsGraph : StartPagePanel
    {
        public StockOutsGraph() : base("Stock Outs") { }

        protected override string Sql
        {
            get { return "SELECT Item, COUNT(*) AS StockOuts FROM TRANS WHERE Crib = {0} AND CribOutOfStock = 1 AND Transdate >= {1} GROUP BY Item ORDER BY Item"; }
        }

        protected override int Days { get { return 30; } }
    }
}
