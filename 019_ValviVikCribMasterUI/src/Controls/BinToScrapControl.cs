using System;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Scraps items of a bin: of its stock or of its pending rework (the operation it is opened
    /// for), through Rework.BinToScrap; raises Done when the user finishes with OK or Cancel.
    /// </summary>
    public class BinToScrapControl : DelayedBindingControl, INotifyWhenDone
    {
        private readonly LabelControl binLabelControl = new LabelControl();
        private readonly SpinEdit quantitySpinEdit = new SpinEdit();
        private readonly ComboBoxEdit reasonComboBoxEdit = new ComboBoxEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public event EventHandler Done;

        public BinToScrapControl()
        {
            binLabelControl.Location = new Point(12, 15);
            var quantityLabel = new LabelControl { Location = new Point(12, 45), Text = "Quantity:" };
            quantitySpinEdit.Location = new Point(100, 42);
            quantitySpinEdit.Width = 100;
            quantitySpinEdit.Properties.IsFloatValue = false;
            quantitySpinEdit.Properties.MinValue = 1;
            var reasonLabel = new LabelControl { Location = new Point(12, 75), Text = "Reason:" };
            reasonComboBoxEdit.Location = new Point(100, 72);
            reasonComboBoxEdit.Width = 200;
            okButton.Text = "OK";
            okButton.Location = new Point(144, 108);
            okButton.Click += okButton_Click;
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(225, 108);
            cancelButton.Click += (s, e) => OnDone();
            Controls.AddRange(new Control[] { binLabelControl, quantityLabel, quantitySpinEdit, reasonLabel, reasonComboBoxEdit, okButton, cancelButton });
            Size = new Size(380, 150);
        }

        public string CribBin { get; private set; }

        public Rework.BinToScrap.Operation Operation { get; private set; }

        public void SetCribBin(string cribBin, Rework.BinToScrap.Operation operation)
        {
            CribBin = cribBin;
            Operation = operation;
            ShowBin();
        }

        private void ShowBin()
        {
            STATION bin = string.IsNullOrEmpty(CribBin) ? null : STATION.Get(CribBin);
            binLabelControl.Text = bin == null ? string.Empty : string.Format("{0}  {1}  quantity {2}, pending rework {3}", bin.CribBin, bin.Item, bin.BinQuantity.GetValueOrDefault(), bin.PendingRework.GetValueOrDefault());
            int available = Operation == Rework.BinToScrap.Operation.ScrapBin ? (bin == null ? 0 : bin.BinQuantity.GetValueOrDefault()) : (bin == null ? 0 : bin.PendingRework.GetValueOrDefault());
            quantitySpinEdit.Properties.MaxValue = Math.Max(1, available);
            quantitySpinEdit.Value = Math.Max(1, available);
            reasonComboBoxEdit.Properties.Items.Clear();
            foreach (TransReason reason in WORMapperBusinessBase<TransReason>.GetList(string.Empty, "TransReasonCode"))
                reasonComboBoxEdit.Properties.Items.Add(reason.TransReasonCode);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Rework.BinToScrap scrap = Rework.BinToScrap.Create(CribBin, Operation);
            scrap.Quantity = Convert.ToInt32(quantitySpinEdit.Value);
            scrap.ReasonCode = string.IsNullOrEmpty(reasonComboBoxEdit.Text) ? null : reasonComboBoxEdit.Text;
            try
            {
                scrap.Save();
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Scrap");
                return;
            }
            OnDone();
        }

        private void OnDone()
        {
            if (Done != null)
                Done(this, EventArgs.Empty);
        }
    }
}
