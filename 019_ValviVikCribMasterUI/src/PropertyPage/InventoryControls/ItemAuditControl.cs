using ValviVik.CribMaster.UI.PropertyPage.CommonControls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The audit tab of an item, added to the property page by PropertyPageHelper: the item's
    /// table audit history (its AuditHistory list), as every other record's Audit tab shows it.
    /// </summary>
    public class ItemAuditControl : AuditCntrl
    {
    }
}
