namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The user table information page, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class UserTableInfoControl : DelayedBindingControl
    {
    }
}
