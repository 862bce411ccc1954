using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The linked files tab of a record: the list its property LinkedFilesPropertyName holds, under
    /// the Add / Properties / Delete toolbar. Add puts a new link of the record's table type in the
    /// list, to be given its description and file name in the grid; Delete asks before it takes a
    /// link away; a double click opens the file. The links are saved with the record by the page.
    /// </summary>
    public class LinkedFilesPage : GridWithToolbar
    {
        public LinkedFilesPage(string linkedFilesPropertyName)
            : base(linkedFilesPropertyName)
        {
            LinkedFilesPropertyName = linkedFilesPropertyName;
            AllowEdit = false;
            OnAddCommand += LinkedFiles_OnAdd;
            OnDeleteCommand += LinkedFiles_OnDelete;
            GridControl.MainGridView.DoubleClick += LinkedFilesControl_DoubleClick;
        }

        public string LinkedFilesPropertyName { get; private set; }

        private void LinkedFiles_OnAdd(object sender, EditCommandEventArgs args)
        {
            var list = GridBindingSource.List;
            object record = CurrentObject;
            if (list != null && record != null)
            {
                // A link is told apart from the links of other tables by its table type and is
                // keyed by the record's key (a new record's key is given to it when it is saved).
                LinkedFiles link = LinkedFiles.CreateChild();
                var key = record as Csla.WORMapper.Util.IPrimaryKey;
                var status = record as Csla.Core.ITrackStatus;
                if (key != null && status != null && !status.IsNew && key.GetPrimaryKeyValue() != null)
                {
                    link.KeyName = key.GetPrimaryKeyValue().ToString();
                }
                var tableType = record.GetType().GetProperty("LinkedTableType");
                if (tableType != null)
                {
                    link.TableType = (int)tableType.GetValue(record, null);
                }
                list.Add(link);
                GridBindingSource.Position = GridBindingSource.IndexOf(link);
            }
            args.Handled = true;
        }

        private void LinkedFiles_OnDelete(object sender, EditCommandEventArgs args)
        {
            WxGridView gridView = GridControl.MainGridView;
            LinkedFiles linkedFile = gridView.GetRow(gridView.FocusedRowHandle) as LinkedFiles;
            // The row is deleted only when the user confirms; the default delete never runs.
            if (linkedFile != null && WxMessageBox.Show("Remove link to '{0}', file name {1}", MessageBoxButtons.OKCancel,
                linkedFile.Description, linkedFile.FileName) == DialogResult.OK)
            {
                gridView.DeleteRow(gridView.FocusedRowHandle);
            }
            args.Handled = true;
        }

        private void LinkedFilesControl_DoubleClick(object sender, EventArgs e)
        {
            WxGridView gridView = GridControl.MainGridView;
            LinkedFiles linkedFile = gridView.GetRow(gridView.FocusedRowHandle) as LinkedFiles;
            if (linkedFile != null && !string.IsNullOrEmpty(linkedFile.FileName))
            {
                Shell.Execute(linkedFile.FileName, "open", string.Empty);
            }
        }
    }
}
