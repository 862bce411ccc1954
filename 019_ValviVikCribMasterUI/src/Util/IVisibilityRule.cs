namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// A property-page tab that decides for the current record whether it is shown.
    /// </summary>
    public interface IVisibilityRule
    {
        bool VisibilityRule(object currentDataObject);

        int VisibilityIndex { get; set; }
    }
}
