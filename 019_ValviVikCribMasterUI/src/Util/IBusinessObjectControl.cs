namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// Marks a control that edits the one business object of the page hosting it.
    /// </summary>
    public interface IBusinessObjectControl
    {
    }
}
