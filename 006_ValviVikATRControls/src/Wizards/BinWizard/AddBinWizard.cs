using ValviVik.ATR.Controls.Wizards.BinWizard;
using ValviVik.CribMaster.UI.PropertyPage.BinControls;

namespace ValviVik.ATR.Controls.Wizards
{
    /// <summary>Adds a bin: its bin information, then its order information; Finish saves it.</summary>
    public class AddBinWizard : RecordWizard
    {
        public AddBinWizard() : base("Add Bin")
        {
            Binding = NewRecord(typeof(ValviVik.CribMaster.Data.STATION));
            var info = new BinInfoControl();
            UiUtilities.HookTextEditClicks(info, true);
            info.SetBindingSource(Binding, true);
            AddPage("Bin Information", "Enter the new bin's crib, bin and item.", info);
            var order = new BinOrderControl();
            order.SetBindingSource(Binding);
            AddPage("Order Information", "Enter the bin's order information. Press Finish to save.", order);
        }
    }
}
