using System;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using DateTimeHelper = Csla.WORMapper.Util.DateTimeHelper;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The ATR RFID transaction tester, opened by the Dispatcher as a tabbed page: a transaction
    /// of a chosen tag, kind and employee is sent as a kiosk sends it (an RFIDTransactionSet of
    /// one, saved under a TRANS batch); each one sent is listed with its transaction number, or
    /// why it was not saved.
    /// </summary>
    public class RFIDTransactionSetControl : DelayedBindingControl
    {
        private readonly ComboBoxEdit _tagComboBoxEdit = new ComboBoxEdit { Width = 160 };
        private readonly ComboBoxEdit _typeComboBoxEdit = new ComboBoxEdit { Width = 120 };
        private readonly ComboBoxEdit _employeeComboBoxEdit = new ComboBoxEdit { Width = 120 };
        private readonly Button _sendButton = new Button { Text = "Send", AutoSize = true };
        private readonly ListView _sent = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public RFIDTransactionSetControl()
        {
            _sent.Columns.Add("RFID tag", 80);
            _sent.Columns.Add("Crib/Bin", 100);
            _sent.Columns.Add("Type", 100);
            _sent.Columns.Add("Employee", 100);
            _sent.Columns.Add("Batch", 60);
            _sent.Columns.Add("Trans number", 90);
            _sent.Columns.Add("Error", 300);
            foreach (RFIDTransType type in Enum.GetValues(typeof(RFIDTransType)).Cast<RFIDTransType>().Distinct())
                _typeComboBoxEdit.Properties.Items.Add(type);
            _typeComboBoxEdit.EditValue = RFIDTransType.Issue;
            _typeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _sendButton.Click += (sender, e) => Send();

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, WrapContents = false };
            top.Controls.Add(new Label { Text = "RFID tag:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(_tagComboBoxEdit);
            top.Controls.Add(new Label { Text = "Type:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(_typeComboBoxEdit);
            top.Controls.Add(new Label { Text = "Employee:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(_employeeComboBoxEdit);
            top.Controls.Add(_sendButton);
            Controls.Add(_sent);
            Controls.Add(top);
        }

        protected override void PrebindControls()
        {
            _tagComboBoxEdit.Properties.Items.Clear();
            foreach (RFID tag in WORMapperBusinessBase<RFID>.GetList("CribBin IS NOT NULL", "RFIDNo"))
                _tagComboBoxEdit.Properties.Items.Add(tag.RFIDNo);
            _employeeComboBoxEdit.Properties.Items.Clear();
            foreach (EMPLOYEE employee in WORMapperBusinessBase<EMPLOYEE>.GetList(string.Empty, "ID"))
                _employeeComboBoxEdit.Properties.Items.Add(employee.Id);
            if (_tagComboBoxEdit.Properties.Items.Count > 0)
                _tagComboBoxEdit.EditValue = _tagComboBoxEdit.Properties.Items[0];
            if (_employeeComboBoxEdit.Properties.Items.Count > 0)
                _employeeComboBoxEdit.EditValue = _employeeComboBoxEdit.Properties.Items[0];
        }

        private void Send()
        {
            int rfidNo;
            if (!int.TryParse(_tagComboBoxEdit.Text, out rfidNo))
                return;
            RFID tag = WORMapperBusinessBase<RFID>.Get(rfidNo);
            RFIDTransaction transaction = RFIDTransaction.Create();
            transaction.RFIDNo = rfidNo;
            transaction.TransType = (RFIDTransType)_typeComboBoxEdit.EditValue;
            transaction.EmployeeID = _employeeComboBoxEdit.Text;
            transaction.Crib = tag == null || string.IsNullOrEmpty(tag.CribBin) ? 0 : STATION.CribOf(tag.CribBin);
            transaction.DeviceID = "TESTER-" + transaction.Crib;
            transaction.TransDate = DateTimeHelper.Now;
            RFIDTransactionSet set = RFIDTransactionSet.Create();
            set.TransactionList.Add(transaction);
            string error = null;
            if (!transaction.IsValid)
                error = transaction.ErrorMessage;
            else
            {
                try
                {
                    set = set.Save();
                    transaction = set.TransactionList[0];
                }
                catch (Exception ex)
                {
                    error = ex.GetBaseException().Message;
                }
            }
            _sent.Items.Insert(0, new ListViewItem(new[]
            {
                rfidNo.ToString(), tag == null ? string.Empty : tag.CribBin, transaction.TransType.ToString(), transaction.EmployeeID,
                error == null ? set.TransactionBatchId.ToString() : string.Empty, error == null ? transaction.TransNumber.ToString() : string.Empty, error ?? string.Empty
            }));
        }
    }
}
