namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The file upload screen, opened by the Dispatcher as a tabbed page.
    /// </summary>
    public class FileUploadControl : DelayedBindingControl
    {
    }
}
