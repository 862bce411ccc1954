using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The linked files tab of a record: the list its property LinkedFilesPropertyName holds.
    /// </summary>
    public class LinkedFilesPage : DelayedBindingControl
    {
        public LinkedFilesPage(string linkedFilesPropertyName)
        {
            LinkedFilesPropertyName = linkedFilesPropertyName;
        }

        public string LinkedFilesPropertyName { get; private set; }
    }
}
