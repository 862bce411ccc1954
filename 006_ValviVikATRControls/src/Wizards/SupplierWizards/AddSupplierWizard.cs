/*
 * Opens the shared record screen on a new, empty supplier record.
 */
namespace ValviVik.ATR.Controls.Wizards.SupplierWizards
{
    /// <summary>Adds a supplier.</summary>
    public class AddSupplierWizard : RecordWizard
    {
        public AddSupplierWizard() : base("Add Supplier")
        {
            Record = NewRecord(typeof(ValviVik.CribMaster.Data.VENDOR));
        }
    }
}
