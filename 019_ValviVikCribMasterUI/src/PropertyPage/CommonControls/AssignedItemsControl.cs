using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The assigned items tab of a user table record, added to the property page by PropertyPageHelper
    /// when the table restricts items: every active item, ticked where it is assigned to the record
    /// (its UserItemList); a tick assigns the item through the record's AddAssignedItem, an untick
    /// takes it back through RemoveAssignedItem, and the page saves the record.
    /// </summary>
    public class AssignedItemsControl : ReadOnlyCapableBindingControl
    {
        private CheckedListBoxControl itemCheckedListBox;
        private object _current;
        private bool _loading;

        public AssignedItemsControl()
        {
            this.itemCheckedListBox = new CheckedListBoxControl();
            this.itemCheckedListBox.Name = "itemCheckedListBox";
            this.itemCheckedListBox.Dock = DockStyle.Fill;
            this.Controls.Add(this.itemCheckedListBox);
            this.Name = "AssignedItemsControl";
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                foreach (object row in ObjectListFactory.GetLookupList(typeof(INVENTRY), "(INACTIVEITEM=0 OR INACTIVEITEM IS NULL)", "ITEMNUMBER"))
                {
                    INVENTRY item = (INVENTRY)row;
                    this.itemCheckedListBox.Items.Add(item.ItemNumber, item.ItemNumber + " - " + item.Description1);
                }
                this.itemCheckedListBox.ItemCheck += itemCheckedListBox_ItemCheck;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            _current = src.Current;
            if (_current is IUserTableData)
            {
                _loading = true;
                for (int i = 0; i < this.itemCheckedListBox.ItemCount; i++)
                {
                    this.itemCheckedListBox.SetItemChecked(i, IsAssigned((string)this.itemCheckedListBox.Items[i].Value));
                }
                _loading = false;
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            this.itemCheckedListBox.Enabled = !bReadOnly;
        }

        private bool IsAssigned(string itemNumber)
        {
            // Every user table (UserTable<T, U>) has the assigned item methods.
            return ((dynamic)_current).IsAssignedItem(itemNumber);
        }

        private void itemCheckedListBox_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (_loading || !(_current is IUserTableData))
            {
                return;
            }
            string itemNumber = (string)this.itemCheckedListBox.Items[e.Index].Value;
            bool isChecked = e.State == CheckState.Checked;
            if (isChecked != IsAssigned(itemNumber))
            {
                if (isChecked)
                {
                    ((dynamic)_current).AddAssignedItem(itemNumber);
                }
                else
                {
                    ((dynamic)_current).RemoveAssignedItem(itemNumber);
                }
            }
        }
    }
}
