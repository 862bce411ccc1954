namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Merges purchase orders into one; opened on a PO, which it starts from.
    /// </summary>
    public class MergePOControl : DelayedBindingControl
    {
        public int InitialPONumber { get; set; }
    }
}
