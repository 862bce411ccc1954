namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// A property-page tab that edits a record of its own; GetCurrentObject returns that record.
    /// </summary>
    public class SavableDelayedBindingControl : DelayedBindingControl
    {
        public virtual Csla.Core.BusinessBase GetCurrentObject()
        {
            return null;
        }
    }
}
