using ValviVik.CribMaster.UI.PropertyPage.SupplierControls;

namespace ValviVik.ATR.Controls.Wizards.SupplierWizards
{
    /// <summary>
    /// Adds a supplier: its number, name and address, then its purchasing information on the
    /// SupplierPurchaseEditControl; Finish saves it.
    /// </summary>
    public class AddSupplierWizard : RecordWizard
    {
        public AddSupplierWizard() : base("Add Supplier")
        {
            Binding = NewRecord(typeof(ValviVik.CribMaster.Data.VENDOR));
            var address = new SupplierAddressInfo();
            UiUtilities.HookTextEditClicks(address, true);
            address.SetBindingSource(Binding, true);
            AddPage("Supplier Information", "Enter the new supplier's number, name and address.", address);
            var purchasing = new SupplierPurchaseEditControl();
            purchasing.SetupPurchasingInfoControl(Binding);
            AddPage("Purchasing Information", "Enter the supplier's purchasing information. Press Finish to save.", purchasing);
        }
    }
}
