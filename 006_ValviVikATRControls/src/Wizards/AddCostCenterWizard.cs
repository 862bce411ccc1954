using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.ATR.Controls.Wizards
{
    /// <summary>
    /// Adds a record to one of the user-defined tables (cost centres and the like): its ID, name
    /// and comments; Finish saves it.
    /// </summary>
    public class AddCostCenterWizard : RecordWizard
    {
        public AddCostCenterWizard(UserTableInfo table) : base(table.Name)
        {
            Binding = NewRecord(table.EntityType);
            var fields = new TableLayoutPanel { ColumnCount = 2, RowCount = 4, Padding = new Padding(10) };
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (string field in new[] { "Id", "Name", "Comments" })
            {
                var editor = new TextEdit { Dock = DockStyle.Fill, Name = field };
                editor.DataBindings.Add("EditValue", Binding, field, true, DataSourceUpdateMode.OnPropertyChanged);
                fields.Controls.Add(new LabelControl { Text = field + ":", Dock = DockStyle.Fill });
                fields.Controls.Add(editor);
            }
            UiUtilities.HookTextEditClicks(fields, true);
            AddPage(table.Name, string.Format("Enter the new {0}. Press Finish to save.", table.Name), fields);
        }
    }
}
