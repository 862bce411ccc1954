using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The assignments tab of a user table record: the records of type FromIDType (employees or the
    /// records of another user table), ticked where they are assigned to this record (its
    /// UserXRefList); a tick assigns one through the record's AddAssignedXRef, an untick takes it
    /// back through RemoveAssignedXRef, and the page saves the record.
    /// </summary>
    public class AssignedXRefControl : ReadOnlyCapableBindingControl
    {
        private CheckedListBoxControl xRefCheckedListBox;
        private object _current;
        private bool _loading;

        public AssignedXRefControl()
        {
            this.xRefCheckedListBox = new CheckedListBoxControl();
            this.xRefCheckedListBox.Name = "xRefCheckedListBox";
            this.xRefCheckedListBox.Dock = DockStyle.Fill;
            this.Controls.Add(this.xRefCheckedListBox);
            this.Name = "AssignedXRefControl";
        }

        public Type FromIDType { get; set; }

        protected override void PrebindControls()
        {
            if (!DesignMode && FromIDType != null)
            {
                foreach (object row in ObjectListFactory.GetLookupList(FromIDType, string.Empty))
                {
                    // Employees and user table records both have Id and PrimaryDescription.
                    dynamic record = row;
                    string id = record.Id;
                    string description = record.PrimaryDescription;
                    this.xRefCheckedListBox.Items.Add(id, id + " - " + description);
                }
                this.xRefCheckedListBox.ItemCheck += xRefCheckedListBox_ItemCheck;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            _current = src.Current;
            if (_current is IUserTableData)
            {
                _loading = true;
                for (int i = 0; i < this.xRefCheckedListBox.ItemCount; i++)
                {
                    this.xRefCheckedListBox.SetItemChecked(i, IsAssigned((string)this.xRefCheckedListBox.Items[i].Value));
                }
                _loading = false;
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            this.xRefCheckedListBox.Enabled = !bReadOnly;
        }

        private bool IsAssigned(string fromId)
        {
            // Every user table (UserTable<T, U>) has the assigned cross-reference methods.
            return ((dynamic)_current).IsAssignedXRef(fromId);
        }

        private void xRefCheckedListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (_loading || !(_current is IUserTableData))
            {
                return;
            }
            string fromId = (string)this.xRefCheckedListBox.Items[e.Index].Value;
            bool isChecked = e.State == CheckState.Checked;
            if (isChecked != IsAssigned(fromId))
            {
                if (isChecked)
                {
                    ((dynamic)_current).AddAssignedXRef(fromId);
                }
                else
                {
                    ((dynamic)_current).RemoveAssignedXRef(fromId);
                }
            }
        }
    }
}
