using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.BinControls
{
    /// <summary>
    /// The FIFO tab of a bin, added to the property page by PropertyPageHelper.
    /// </summary>
    public class BinFIFOHistory : DelayedBindingControl
    {
    }
}
