namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The security access codes page, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class SecurityGrpPermissionsControl : DelayedBindingControl
    {
    }
}
