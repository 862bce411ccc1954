using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The history tab of an employee (or a user table record), added to the property page by PropertyPageHelper.
    /// </summary>
    public class EmployeeHistoryCntrl : DelayedBindingControl
    {
    }
}
