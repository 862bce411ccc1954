using DevExpress.XtraLayout;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// A control that shows its pages as tabs of one tabbed layout group.
    /// </summary>
    public interface ITabbedControl
    {
        TabbedControlGroup TabbedControl { get; }
    }
}
