using DevExpress.XtraBars;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The host page of an option editor (option tree, option pages): a bar with an edit item
    /// above the editor, which an option command shows when its editor needs it.
    /// </summary>
    public class OptionPageControl : DelayedBindingControl
    {
        private readonly BarManager barManager1 = new BarManager();
        private readonly Bar bar1 = new Bar();
        public BarEditItem barEditItem1 = new BarEditItem();

        public OptionPageControl()
        {
            barManager1.Form = this;
            barManager1.Bars.Add(bar1);
            barManager1.Items.Add(barEditItem1);
            bar1.AddItem(barEditItem1);
            barEditItem1.Visibility = BarItemVisibility.Never;
        }
    }
}
