using System.Windows.Forms;
using ValviVik.CribMaster.UI.PropertyPage.BinControls;

namespace ValviVik.ATR.Controls.Wizards.BinWizard
{
    /// <summary>
    /// Edits a bin: the bin is chosen from the list, then its bin and order information are
    /// edited; Finish saves it.
    /// </summary>
    public class EditBinWizard : RecordWizard
    {
        public EditBinWizard() : base("Edit Bin")
        {
            var chooser = new BinChooserControl();
            Binding = chooser.StationBindingSource;
            var choose = AddPage("Choose a bin to edit.", "Select a CribBin and press Next.", chooser);
            choose.AllowBack = false;
            choose.AllowNext = Binding.Current != null;
            Binding.CurrentChanged += (s, e) => { choose.AllowNext = Binding.Current != null; wizardControl.UpdateButtonsState(); };
            var info = new BinInfoControl();
            UiUtilities.HookTextEditClicks(info, true);
            info.SetBindingSource(Binding, true);
            AddPage("Bin Information", "Edit the bin's information.", info);
            var order = new BinOrderControl();
            order.SetBindingSource(Binding);
            AddPage("Order Information", "Edit the bin's order information. Press Finish to save.", order);
        }
    }
}
