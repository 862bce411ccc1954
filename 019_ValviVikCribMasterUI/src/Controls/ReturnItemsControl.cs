/*
 * Pairs a ReturnManager with a checkbox list of the CHECKOUT rows whose EMPLOYEE matches the
 * manager's EmployeeID. Leaving the employee box sets EmployeeID, and the manager's
 * PropertyChanged event reloads the list. The Return button feeds the checked rows into the
 * manager, validates and saves. A fresh manager is then made and given the same employee, so the
 * list is read anew.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Returns items an employee has checked out: the employee's checkouts are listed, and the
    /// checked ones are returned good, in full, through the ReturnManager.
    /// </summary>
    public class ReturnItemsControl : XtraUserControl
    {
        private readonly TextBox _employeeBox;
        private readonly ListView _checkouts;
        /// <summary>
        /// Replaced by every Reset. The handler moves to each new instance, so only the current
        /// manager reloads the list.
        /// </summary>
        private ReturnManager _manager;

        public ReturnItemsControl()
        {
            _employeeBox = new TextBox { Width = 150 };
            // Sets the value through the manager rather than loading directly, so typing and code
            // that sets EmployeeID share one reload path.
            _employeeBox.Leave += (sender, e) => Manager.EmployeeID = _employeeBox.Text;
            _checkouts = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true };
            _checkouts.Columns.Add("Item", 150);
            _checkouts.Columns.Add("Serial ID", 120);
            _checkouts.Columns.Add("Bin", 120);
            _checkouts.Columns.Add("Quantity", 70);
            var returnButton = new Button { Text = "Return", AutoSize = true };
            returnButton.Click += (sender, e) => ReturnChecked();

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
            top.Controls.Add(new Label { Text = "Employee:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(_employeeBox);
            top.Controls.Add(returnButton);
            Controls.Add(_checkouts);
            Controls.Add(top);
            Reset();
        }

        /// <summary>The return being made; setting its EmployeeID lists that employee's checkouts.</summary>
        public ReturnManager Manager
        {
            get { return _manager; }
        }

        /// <summary>Starts a new, empty return.</summary>
        public void Reset()
        {
            if (_manager != null)
                _manager.PropertyChanged -= Manager_PropertyChanged;
            _manager = ReturnManager.Create();
            _manager.PropertyChanged += Manager_PropertyChanged;
            LoadCheckouts();
        }

        private void Manager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "EmployeeID")
                LoadCheckouts();
        }

        private void LoadCheckouts()
        {
            // Shows the manager's employee even when it was set from code; null shows as empty.
            _employeeBox.Text = _manager.EmployeeID ?? string.Empty;
            _checkouts.Items.Clear();
            // An empty employee leaves the list empty without querying.
            if (string.IsNullOrEmpty(_manager.EmployeeID))
                return;
            foreach (CHECKOUT checkout in WORMapperBusinessBase<CHECKOUT>.GetList("EMPLOYEE = {0}", "Item", _manager.EmployeeID))
            {
                // Tag keeps the CHECKOUT so ReturnChecked can hand the row's record to the
                // manager.
                _checkouts.Items.Add(new ListViewItem(new[] { checkout.Item, checkout.SerialID, checkout.CribBin,
                    checkout.Quantity.ToString() }) { Tag = checkout });
            }
        }

        private void ReturnChecked()
        {
            if (_checkouts.CheckedItems.Count == 0)
                return;
            // The first checkout goes in as SingleCheckOut, which has the list's rule checked again.
            foreach (ListViewItem row in _checkouts.CheckedItems)
            {
                if (row == _checkouts.CheckedItems[0])
                    _manager.SingleCheckOut = new ReturnBin((CHECKOUT)row.Tag, ((CHECKOUT)row.Tag).Quantity ?? 0, ReturnCodes.Good);
                else
                    _manager.ReturnList.Add((CHECKOUT)row.Tag, ReturnCodes.Good);
            }
            // Validation runs after all rows are added. On failure the manager's error text is
            // shown and nothing is saved.
            if (!_manager.IsValid)
            {
                WxMessageBox.Show(((IDataErrorInfo)_manager).Error);
                return;
            }
            // Kept because Reset replaces the manager; setting it on the new one reloads that
            // employee's checkouts.
            string employeeID = _manager.EmployeeID;
            _manager.Save();
            Reset();
            _manager.EmployeeID = employeeID;
        }
    }
}
