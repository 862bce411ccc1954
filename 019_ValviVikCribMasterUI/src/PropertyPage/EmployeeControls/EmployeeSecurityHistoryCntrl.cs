using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The security history tab of an employee, added to the property page by PropertyPageHelper.
    /// </summary>
    public class EmployeeSecurityHistoryCntrl : DelayedBindingControl
    {
    }
}
