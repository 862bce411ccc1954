using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The assigned items tab of a user table record, added to the property page by PropertyPageHelper.
    /// </summary>
    public class AssignedItemsControl : DelayedBindingControl
    {
    }
}
