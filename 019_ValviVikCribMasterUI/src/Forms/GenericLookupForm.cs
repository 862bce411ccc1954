/*
 * Offers a list in a read-only grid under a prompt; the caller sets LabelText and DataSource,
 * shows the form modally, and after an OK reads SelectedRow. OK, Enter and a double-click on a
 * data row all close with DialogResult.OK, while Cancel and Esc close with Cancel.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Lets the user pick one row of a list: a prompt, the list in a grid, OK and Cancel. After OK
    /// SelectedRow is the row that had the focus.
    /// </summary>
    public class GenericLookupForm : XtraForm
    {
        private readonly Label promptLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(6) };
        /// <summary>
        /// Single full-row selection and no added or deleted rows mean the current row always
        /// stands for one item of the data source.
        /// </summary>
        private readonly DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoGenerateColumns = true
            };
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public GenericLookupForm()
        {
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            // The Fill grid is added first, so the label and button panel are docked before it and
            // it takes the space left.
            Controls.Add(grid);
            Controls.Add(promptLabel);
            Controls.Add(buttonPanel);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterParent;
            grid.CellDoubleClick += (s, e) =>
                {
                    // Double-clicking a header gives RowIndex -1 and is ignored; setting
                    // DialogResult closes the modal form.
                    if (e.RowIndex >= 0)
                    {
                        DialogResult = DialogResult.OK;
                    }
                };
        }

        public string LabelText
        {
            get { return promptLabel.Text; }
            set { promptLabel.Text = value; }
        }

        /// <summary>
        /// With AutoGenerateColumns the grid makes one column for each public property of the bound
        /// items.
        /// </summary>
        public object DataSource
        {
            get { return grid.DataSource; }
            set { grid.DataSource = value; }
        }

        /// <summary>The row with the focus, or null when the list is empty.</summary>
        public object SelectedRow
        {
            // This reads the focused row even after Cancel, so callers must check DialogResult
            // themselves.
            get { return grid.CurrentRow != null ? grid.CurrentRow.DataBoundItem : null; }
        }
    }
}
