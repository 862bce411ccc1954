using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The limits tab of an item limit group, added to the property page by PropertyPageHelper:
    /// the group's issue limits by craft code (its ItemLimitGrpLimitList), added and edited in
    /// place and saved with the group.
    /// </summary>
    public class GrpItemLimitsControl : GridWithToolbar
    {
        public GrpItemLimitsControl()
            : base("ItemLimitGrpLimitList")
        {
            OnAddCommand += PropertyPageHelper.GridWithToolBar_InPlaceAdd;
        }
    }
}
