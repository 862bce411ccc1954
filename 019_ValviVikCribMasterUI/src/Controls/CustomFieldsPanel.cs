namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The panel of a record's custom fields on a property page: the fields of table TableName
    /// for the record DataSource (taken from the page's binding source when AutoUpdateDatasource
    /// is set), with or without a caption, read-only when the user may not edit.
    /// </summary>
    public class CustomFieldsPanel : DelayedBindingControl
    {
        public string TableName { get; set; }

        public object DataSource { get; set; }

        public bool AutoUpdateDatasource { get; set; }

        public bool ShowCaption { get; set; }

        public bool ReadOnly { get; private set; }

        public void SetReadOnly(bool readOnly)
        {
            ReadOnly = readOnly;
            foreach (System.Windows.Forms.Control c in Controls)
                c.Enabled = !readOnly;
        }
    }
}
