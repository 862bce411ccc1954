using System;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Merges purchase orders into one; opened on a PO, which it starts from. Lists the other
    /// open POs of the PO's supplier; Merge moves the lines of the checked ones onto the PO and
    /// deletes them (POManager.MergePO).
    /// </summary>
    public class MergePOControl : DelayedBindingControl
    {
        private readonly Label _poLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly Button _mergeButton = new Button { Text = "Merge", AutoSize = true };
        private readonly Label _resultLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly ListView _orders = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, CheckBoxes = true };

        public MergePOControl()
        {
            _orders.Columns.Add("PO Number", 100);
            _orders.Columns.Add("Supplier PO", 120);
            _orders.Columns.Add("PO Date", 120);
            _orders.Columns.Add("Status", 90);
            _orders.Columns.Add("Lines", 60);
            _mergeButton.Click += (sender, e) => Merge();
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, WrapContents = false };
            top.Controls.Add(_poLabel);
            top.Controls.Add(_mergeButton);
            top.Controls.Add(_resultLabel);
            Controls.Add(_orders);
            Controls.Add(top);
        }

        public int InitialPONumber { get; set; }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Docked after the option page's bar, which then stays above the page instead of over it.
            BringToFront();
        }

        protected override void PrebindControls()
        {
            LoadOrders();
        }

        private void LoadOrders()
        {
            _orders.Items.Clear();
            PO po = WORMapperBusinessBase<PO>.Get(InitialPONumber);
            if (po == null)
            {
                _poLabel.Text = "No purchase order chosen";
                _mergeButton.Enabled = false;
                return;
            }
            _poLabel.Text = string.Format("Merge into PO {0} of supplier {1}:", po.PONumber, po.Vendor);
            foreach (PO other in WORMapperBusinessBase<PO>.GetList("Vendor = {0} AND PONumber <> {1} AND (POStatusNo IS NULL OR POStatusNo NOT IN ({2}, {3}))", "PONumber",
                po.Vendor, po.PONumber, (int)POStatuses.Closed, (int)POStatuses.Rejected))
            {
                var row = new ListViewItem(new[]
                {
                    other.PONumber.ToString(), other.VendorPO, other.PODate.HasValue ? other.PODate.Value.ToShortDateString() : string.Empty,
                    other.POStatusNo.HasValue ? ((POStatuses)other.POStatusNo.Value).ToString() : string.Empty, other.PODetailList.Count.ToString()
                }) { Tag = other.PONumber };
                _orders.Items.Add(row);
            }
            _mergeButton.Enabled = _orders.Items.Count > 0;
        }

        private void Merge()
        {
            var numbers = _orders.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => (int)i.Tag).ToList();
            if (numbers.Count == 0)
            {
                WxMessageBox.Show("Check the purchase orders to merge into PO {0}.", MessageBoxButtons.OK, MessageBoxIcon.Information, InitialPONumber);
                return;
            }
            if (WxMessageBox.Show("Merge PO {0} into PO {1}? Their lines move to PO {1} and they are deleted.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, string.Join(", ", numbers), InitialPONumber) != DialogResult.Yes)
                return;
            int merged = 0;
            try
            {
                foreach (int number in numbers)
                {
                    POManager.MergePO(InitialPONumber, number);
                    merged++;
                }
            }
            catch (Exception ex)
            {
                WxMessageBox.Show(ex.Message);
            }
            PO po = WORMapperBusinessBase<PO>.Get(InitialPONumber);
            _resultLabel.Text = string.Format("Merged {0} purchase order(s) into PO {1}; it has {2} line(s).", merged, InitialPONumber, po == null ? 0 : po.PODetailList.Count);
            LoadOrders();
        }
    }
}
