namespace ValviVik.CribMaster.UI.Controls.Ranger
{
    /// <summary>
    /// The date range part of a report page, for the report section TheSection.
    /// </summary>
    public class RangerDateControl : DelayedBindingControl
    {
        public int TheSection { get; set; }
    }
}
