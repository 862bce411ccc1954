namespace ValviVik.CribMaster.UI
{
    /// <summary>
    /// The client's tree list (the DevExpress TreeList its pages use).
    /// </summary>
    public class WxTreeList : DevExpress.XtraTreeList.TreeList
    {
    }
}
