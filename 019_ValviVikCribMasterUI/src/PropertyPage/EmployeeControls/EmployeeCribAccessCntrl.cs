using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The crib access tab of an employee, added to the property page by PropertyPageHelper.
    /// </summary>
    public class EmployeeCribAccessCntrl : DelayedBindingControl
    {
    }
}
