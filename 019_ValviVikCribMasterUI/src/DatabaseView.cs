namespace ValviVik.CribMaster.UI
{
    /// <summary>
    /// A list screen the explorer opens: its caption, the view (table) name it shows and, for a
    /// custom view, the stored view definition in Tag.
    /// </summary>
    public class DatabaseView
    {
        public string Caption { get; set; }

        public string ViewName { get; set; }

        public object Tag { get; set; }
    }
}
