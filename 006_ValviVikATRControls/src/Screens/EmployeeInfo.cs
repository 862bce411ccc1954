/*
 * Lays out five label-and-editor rows in a two-column table and binds each editor's EditValue to a
 * member of whatever record a BindingSource holds. IsReadOnly switches all five editors together.
 * The two lookup editors are public fields so that the owner can reach them directly.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// The employee's own fields: id, name, password, supervisor and site; the supervisor and
    /// site boxes are picked from lists by the wizard (their Click).
    /// </summary>
    public class EmployeeInfo : XtraUserControl
    {
        private readonly TextEdit _id = new TextEdit();
        private readonly TextEdit _name = new TextEdit();
        private readonly TextEdit _password = new TextEdit();
        public LookUpEdit employeeSupervisorLookUpEdit = new LookUpEdit();
        public LookUpEdit employeeSiteIDLookUpEdit = new LookUpEdit();

        public EmployeeInfo()
        {
            _password.Properties.PasswordChar = '*';
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            // The two arrays are parallel: row i pairs labels[i] with edits[i]. Adding a field
            // means adding to both arrays, to the IsReadOnly list and to the bindings.
            string[] labels = { "Id", "Name", "Password", "Supervisor", "Site" };
            Control[] edits = { _id, _name, _password, employeeSupervisorLookUpEdit, employeeSiteIDLookUpEdit };
            for (int i = 0; i < edits.Length; i++)
            {
                table.Controls.Add(new LabelControl { Text = labels[i] }, 0, i);
                edits[i].Dock = DockStyle.Fill;
                table.Controls.Add(edits[i], 1, i);
            }
            Controls.Add(table);
        }

        public bool IsReadOnly
        {
            // Only the id box's flag is read back. This matches all five editors as long as the
            // setter is the only thing that changes them.
            get { return _id.Properties.ReadOnly; }
            set
            {
                foreach (var e in new BaseEdit[] { _id, _name, _password, employeeSupervisorLookUpEdit, employeeSiteIDLookUpEdit })
                    e.Properties.ReadOnly = value;
            }
        }

        /// <summary>Binds the fields to the employee record the source holds.</summary>
        public void SetBindingSource(BindingSource source, bool reset)
        {
            // Old bindings are cleared first so the method can be called again with a new source.
            // WinForms throws when two bindings target the same control property.
            foreach (Control c in new Control[] { _id, _name, _password, employeeSupervisorLookUpEdit, employeeSiteIDLookUpEdit })
                c.DataBindings.Clear();
            // Each member name must match a property on the bound record, for example
            // EmployeeSiteID for the site box. Formatting is enabled for each binding.
            _id.DataBindings.Add("EditValue", source, "Id", true);
            _name.DataBindings.Add("EditValue", source, "Name", true);
            _password.DataBindings.Add("EditValue", source, "Password", true);
            employeeSupervisorLookUpEdit.DataBindings.Add("EditValue", source, "Supervisor", true);
            employeeSiteIDLookUpEdit.DataBindings.Add("EditValue", source, "EmployeeSiteID", true);
        }
    }
}
