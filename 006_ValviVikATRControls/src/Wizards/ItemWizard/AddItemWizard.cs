/*
 * Opens the shared record screen on a new, empty item record.
 */
namespace ValviVik.ATR.Controls.Wizards.ItemWizard
{
    /// <summary>Adds an item.</summary>
    public class AddItemWizard : RecordWizard
    {
        public AddItemWizard() : base("Add Item")
        {
            Record = NewRecord(typeof(ValviVik.CribMaster.Data.INVENTRY));
        }
    }
}
