using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    /// <summary>
    /// The user defined field configuration tab of a crib or site: whether the record overrides
    /// the user-defined fields it inherits, and then, one row per user table, the caption and
    /// table-entry setting it uses instead (an empty caption keeps the inherited one). The
    /// override is saved with the record by the page.
    /// </summary>
    public class UserOverrideCntrl : ReadOnlyCapableBindingControl
    {
        private readonly BindingSource recordBindingSource = new BindingSource();
        private readonly LayoutControl layoutControl1;
        private readonly CheckEdit isUserOverrideCheckEdit;
        private readonly WxGrid userOverrideGrid;

        public UserOverrideCntrl()
        {
            layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
            isUserOverrideCheckEdit = new CheckEdit { Name = "isUserOverrideCheckEdit", Text = "Override User Defined Fields" };
            isUserOverrideCheckEdit.DataBindings.Add(new Binding("EditValue", recordBindingSource, "IsUserOverride", true));
            isUserOverrideCheckEdit.EditValueChanged += isUserOverrideCheckEdit_EditValueChanged;
            userOverrideGrid = new WxGrid { Name = "userOverrideGrid", MinimumSize = new System.Drawing.Size(300, 200) };
            AddColumn("TableNumber", "User Table", true);
            AddColumn("Name", "Name", false);
            AddColumn("IsTableEntry", "Table Entry", false);
            layoutControl1.Root.AddItem(string.Empty, isUserOverrideCheckEdit, null, DevExpress.XtraLayout.Utils.InsertType.Bottom).TextVisible = false;
            layoutControl1.Root.AddItem("User Defined Fields", userOverrideGrid, null, DevExpress.XtraLayout.Utils.InsertType.Bottom).TextLocation = DevExpress.Utils.Locations.Top;
            Controls.Add(layoutControl1);
            MainLayoutControl = layoutControl1;
            Name = "UserOverrideCntrl";
        }

        private void AddColumn(string field, string caption, bool readOnly)
        {
            GridColumn column = userOverrideGrid.MainGridView.Columns.AddField(field);
            column.Caption = caption;
            column.Visible = true;
            column.OptionsColumn.ReadOnly = readOnly;
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            recordBindingSource.DataSource = src.Current;
            LoadEntries();
        }

        /// <summary>
        /// The rows are the record's override entries: none while the record does not override.
        /// </summary>
        private void LoadEntries()
        {
            Crib crib = recordBindingSource.Current as Crib;
            SiteProfile site = recordBindingSource.Current as SiteProfile;
            if (crib != null)
                userOverrideGrid.DataSource = crib.GetBindableList();
            else if (site != null)
                userOverrideGrid.DataSource = site.GetBindableList();
            userOverrideGrid.Enabled = (crib != null && crib.IsUserOverride) || (site != null && site.IsUserOverride);
        }

        private void isUserOverrideCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The check is written to the record first, so the entries of the new override are
            // listed.
            if (isUserOverrideCheckEdit.DataBindings.Count > 0 && recordBindingSource.Current != null)
            {
                isUserOverrideCheckEdit.DataBindings[0].WriteValue();
                LoadEntries();
            }
        }
    }
}
