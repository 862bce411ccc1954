namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel that shows the data of one crib and reloads it when the start page's
    /// crib changes.
    /// </summary>
    public interface IRefreshCribData
    {
        void RefreshCribData(int crib);
    }
}
