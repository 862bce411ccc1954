namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the inventory value (bin quantity times item price) of every crib.
    /// </summary>
    public class ValueByCribGraph : StartPagePanel
    {
        public ValueByCribGraph() : base("Inventory Value By Crib") { }

        protected override string Sql
        {
            get { return "SELECT S.Crib, SUM(S.BinQuantity * I.Price) AS InventoryValue FROM STATION S INNER JOIN INVENTRY I ON I.ItemNumber = S.Item GROUP BY S.Crib ORDER BY S.Crib"; }
        }
    }
}
