namespace ValviVik.ATR.Controls.Wizards.ItemWizard
{
    /// <summary>
    /// Adds an item: its item information, then its supplier information, on the item edit
    /// controls EditItemWizard uses; Finish saves it.
    /// </summary>
    public class AddItemWizard : RecordWizard
    {
        public AddItemWizard() : base("Add Item")
        {
            Binding = NewRecord(typeof(ValviVik.CribMaster.Data.INVENTRY));
            var info = new ItemEditControl();
            info.SetupItemInfoControl(ItemEditControl.EditType.New, Binding);
            AddPage("Item Information", "Enter the new item's number and information.", info);
            var supplier = new ItemEditControl();
            supplier.SetupItemInfoControl(ItemEditControl.EditType.Supplier, Binding);
            AddPage("Supplier Information", "Enter the item's supplier information. Press Finish to save.", supplier);
        }
    }
}
