namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: the checkouts of the crib's bins past their due date.
    /// </summary>
    public class ItemsPastDue : StartPagePanel
    {
        public ItemsPastDue() : base("Items Past Due") { }

        protected override string Sql
        {
            get { return "SELECT C.Employee, C.Item, C.SerialID, C.Quantity, C.DATEDUE FROM CHECKOUT C INNER JOIN STATION S ON S.CribBin = C.CribBin WHERE S.Crib = {0} AND C.DATEDUE < {1} ORDER BY C.DATEDUE"; }
        }
    }
}
