namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the items whose bins in the crib hold none.
    /// </summary>
    public class ItemsAtZeroQty : StartPagePanel
    {
        public ItemsAtZeroQty() : base("Items at Zero Qty") { }

        protected override string Sql
        {
            get { return "SELECT Item, SUM(BinQuantity) AS Quantity FROM STATION WHERE Crib = {0} GROUP BY Item HAVING SUM(BinQuantity) <= 0 ORDER BY Item"; }
        }
    }
}
