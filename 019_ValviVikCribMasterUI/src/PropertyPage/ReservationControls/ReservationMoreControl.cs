using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.ReservationControls
{
    /// <summary>
    /// The More tab of a reservation, added to the property page by PropertyPageHelper.
    /// </summary>
    public class ReservationMoreControl : DelayedBindingControl
    {
    }
}
