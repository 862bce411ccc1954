namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the bins at zero quantity.
    /// </summary>
    public class BinsAtZeroQty : StartPagePanel
    {
        public BinsAtZeroQty() : base("Bins at Zero Qty") { }

        protected override string Sql
        {
            get { return "SELECT CribBin, Item, BinQuantity FROM STATION WHERE Crib = {0} AND BinQuantity <= 0 ORDER BY CribBin"; }
        }
    }
}
