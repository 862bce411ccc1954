using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The new recovery bill selection, opened by the Dispatcher as a tabbed page: the site, the
    /// supplier and the period of the bill. Create makes the bill with a line for each of the
    /// supplier's transactions on the site's consigned bins in the period
    /// (RecoveryBill.AdjustForRecentChanges), saves it and opens its property page.
    /// </summary>
    public class RecoveryBillSelectionControl : DelayedBindingControl
    {
        private readonly ComboBoxEdit siteComboBoxEdit = new ComboBoxEdit();
        private readonly ComboBoxEdit vendorComboBoxEdit = new ComboBoxEdit();
        private readonly DateEdit startDateEdit = new DateEdit();
        private readonly DateEdit endDateEdit = new DateEdit();
        private readonly SimpleButton createButton = new SimpleButton();
        private readonly LabelControl resultLabel = new LabelControl();

        public RecoveryBillSelectionControl()
        {
            var siteLabel = new LabelControl { Location = new Point(12, 15), Text = "Site:" };
            siteComboBoxEdit.Location = new Point(120, 12);
            siteComboBoxEdit.Width = 200;
            var vendorLabel = new LabelControl { Location = new Point(12, 45), Text = "Supplier:" };
            vendorComboBoxEdit.Location = new Point(120, 42);
            vendorComboBoxEdit.Width = 200;
            var startLabel = new LabelControl { Location = new Point(12, 75), Text = "Start date:" };
            startDateEdit.Location = new Point(120, 72);
            startDateEdit.Width = 200;
            var endLabel = new LabelControl { Location = new Point(12, 105), Text = "End date:" };
            endDateEdit.Location = new Point(120, 102);
            endDateEdit.Width = 200;
            createButton.Text = "Create";
            createButton.Location = new Point(120, 138);
            createButton.Click += createButton_Click;
            resultLabel.Location = new Point(12, 172);
            Controls.AddRange(new Control[] { siteLabel, siteComboBoxEdit, vendorLabel, vendorComboBoxEdit, startLabel, startDateEdit, endLabel, endDateEdit, createButton, resultLabel });
            Size = new Size(420, 200);
        }

        protected override void PrebindControls()
        {
            siteComboBoxEdit.Properties.Items.Clear();
            foreach (string site in WORMapperBusinessBase<Crib>.GetList("SiteID IS NOT NULL", "SiteID").Select(c => c.SiteID).Distinct())
                siteComboBoxEdit.Properties.Items.Add(site);
            vendorComboBoxEdit.Properties.Items.Clear();
            foreach (VENDOR vendor in WORMapperBusinessBase<VENDOR>.GetList(string.Empty, "VendorNumber"))
                vendorComboBoxEdit.Properties.Items.Add(vendor.VendorNumber);
            if (siteComboBoxEdit.Properties.Items.Count > 0)
                siteComboBoxEdit.EditValue = siteComboBoxEdit.Properties.Items[0];
            endDateEdit.EditValue = DateTime.Today;
            startDateEdit.EditValue = DateTime.Today.AddMonths(-1);
        }

        private void createButton_Click(object sender, EventArgs e)
        {
            RecoveryBill bill = RecoveryBill.Create();
            bill.RecBillSiteID = siteComboBoxEdit.Text;
            bill.RecBillVendorNumber = vendorComboBoxEdit.Text;
            bill.RecBillStartDate = startDateEdit.EditValue as DateTime?;
            bill.RecBillEndDate = endDateEdit.EditValue is DateTime ? ((DateTime)endDateEdit.EditValue).Date.AddDays(1).AddTicks(-1) : (DateTime?)null;
            try
            {
                bill.AdjustForRecentChanges();
                if (!ExceptionHelper.ShowWarningsOrErrors(bill))
                    return;
                bill = bill.Save();
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Create New Recovery Bill");
                return;
            }
            resultLabel.Text = string.Format("Recovery bill {0} created with {1} line(s).", bill.RecoveryBillNo, bill.RecoveryBillDetailList.Count);
            Dispatcher.ExecuteCommand("PropertyPage", this, bill);
        }
    }
}
