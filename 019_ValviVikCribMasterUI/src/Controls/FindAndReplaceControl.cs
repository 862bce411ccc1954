using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The find and replace screen, opened by the Dispatcher as a tabbed page: in a text column of
    /// a table of the Base database, Find counts the rows holding a value, and Replace, once the
    /// user approves the count, writes the new value in their place (in one transaction) and tells
    /// how many rows changed.
    /// </summary>
    public class FindAndReplaceControl : DelayedBindingControl
    {
        /// <summary>A mapped table in the table list.</summary>
        private class TableEntry
        {
            public string Table;
            public Type Type;

            public override string ToString()
            {
                return Table;
            }
        }

        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
        private readonly ComboBox tableComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260, Sorted = true };
        private readonly ComboBox columnComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260, Sorted = true };
        private readonly TextEdit findTextEdit = new TextEdit { Width = 260 };
        private readonly TextEdit replaceTextEdit = new TextEdit { Width = 260 };
        private readonly SimpleButton findButton = new SimpleButton { Text = "Find" };
        private readonly SimpleButton replaceButton = new SimpleButton { Text = "Replace" };
        private readonly LabelControl statusLabelControl = new LabelControl { Padding = new Padding(8, 6, 0, 0) };

        public FindAndReplaceControl()
        {
            AddRow("Table", tableComboBox);
            AddRow("Column", columnComboBox);
            AddRow("Find", findTextEdit);
            AddRow("Replace with", replaceTextEdit);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            buttons.Controls.AddRange(new Control[] { findButton, replaceButton, statusLabelControl });
            tableComboBox.SelectedIndexChanged += (s, e) => ShowColumns();
            findButton.Click += (s, e) => Find();
            replaceButton.Click += (s, e) => Replace();
            Controls.Add(buttons);
            Controls.Add(_table);
            Size = new Size(480, 300);
        }

        private void AddRow(string name, Control editor)
        {
            _table.Controls.Add(new LabelControl { Text = name, AutoSize = true, Padding = new Padding(0, 4, 0, 0) });
            _table.Controls.Add(editor);
        }

        protected override void PrebindControls()
        {
            Wilson.ORMapper.ObjectSpace os = Cfg.GetObjectSpace("Base");
            foreach (string name in DatabaseHelper.GetMappedEntityTypes("Base"))
            {
                string tableName = os.Context.Mappings[name].Table;
                Type type = Type.GetType(os.Context.Mappings[name].Type, false);
                if (!string.IsNullOrEmpty(tableName) && type != null && typeof(ITableMappedClass).IsAssignableFrom(type))
                    tableComboBox.Items.Add(new TableEntry { Table = tableName, Type = type });
            }
        }

        private void ShowColumns()
        {
            columnComboBox.Items.Clear();
            var entry = tableComboBox.SelectedItem as TableEntry;
            if (entry == null)
                return;
            foreach (DataColumnInfo column in DatabaseHelper.GetColumnInfoCollection(entry.Type).Where(c => c.DataType == typeof(string)))
                columnComboBox.Items.Add(column.ColumnName);
        }

        /// <summary>The rows holding the find value; -1 when no table and column are chosen.</summary>
        private int CountRows()
        {
            var entry = tableComboBox.SelectedItem as TableEntry;
            var column = columnComboBox.SelectedItem as string;
            if (entry == null || column == null)
            {
                statusLabelControl.Text = "Choose a table and a column";
                return -1;
            }
            return TransactionContext.GetTransactionContext("Base").GetScalar<int>(
                "SELECT COUNT(*) FROM " + entry.Table + " WHERE " + column + " = {0}", findTextEdit.Text).GetValueOrDefault();
        }

        private void Find()
        {
            int count = CountRows();
            if (count >= 0)
                statusLabelControl.Text = string.Format("{0} rows found", count);
        }

        private void Replace()
        {
            int count = CountRows();
            if (count < 0)
                return;
            if (count == 0)
            {
                statusLabelControl.Text = "No rows found";
                return;
            }
            var entry = (TableEntry)tableComboBox.SelectedItem;
            var column = (string)columnComboBox.SelectedItem;
            if (WxMessageBox.Show("Replace '{0}' with '{1}' in {2} rows of {3}.{4}?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    findTextEdit.Text, replaceTextEdit.Text, count, entry.Table, column) != DialogResult.Yes)
                return;
            int changed = 0;
            try
            {
                TransactionContext.ExecuteInTransaction("Base", tc =>
                {
                    changed = tc.ExecuteCommand("UPDATE " + entry.Table + " SET " + column + " = {0} WHERE " + column + " = {1}", replaceTextEdit.Text, findTextEdit.Text);
                });
            }
            catch (Exception x)
            {
                ExceptionHelper.ShowFriendlyException(x, "Find and Replace");
                return;
            }
            statusLabelControl.Text = string.Format("{0} rows changed", changed);
        }
    }
}
