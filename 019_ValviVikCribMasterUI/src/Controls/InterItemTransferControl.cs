using System;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The transfer to a different item screen, opened by the Dispatcher as a tabbed page (on a
    /// bin, which it starts from): moves a quantity of a bin's stock into a bin of another item,
    /// completed at once through TransferManager as an InterItem transfer.
    /// </summary>
    public class InterItemTransferControl : DelayedBindingControl
    {
        private readonly TextEdit fromTextEdit = new TextEdit();
        private readonly LabelControl fromLabelControl = new LabelControl();
        private readonly TextEdit toTextEdit = new TextEdit();
        private readonly LabelControl toLabelControl = new LabelControl();
        private readonly SpinEdit quantitySpinEdit = new SpinEdit();
        private readonly SimpleButton transferButton = new SimpleButton();
        private readonly LabelControl resultLabelControl = new LabelControl();

        public InterItemTransferControl()
        {
            var fromLabel = new LabelControl { Location = new Point(12, 15), Text = "From crib-bin:" };
            fromTextEdit.Location = new Point(120, 12);
            fromTextEdit.Width = 200;
            fromTextEdit.Validated += (s, e) => ShowBins();
            fromLabelControl.Location = new Point(330, 15);
            var toLabel = new LabelControl { Location = new Point(12, 45), Text = "To crib-bin:" };
            toTextEdit.Location = new Point(120, 42);
            toTextEdit.Width = 200;
            toTextEdit.Validated += (s, e) => ShowBins();
            toLabelControl.Location = new Point(330, 45);
            var quantityLabel = new LabelControl { Location = new Point(12, 75), Text = "Quantity:" };
            quantitySpinEdit.Location = new Point(120, 72);
            quantitySpinEdit.Width = 100;
            quantitySpinEdit.Properties.IsFloatValue = false;
            quantitySpinEdit.Properties.MinValue = 1;
            quantitySpinEdit.Properties.MaxValue = int.MaxValue;
            quantitySpinEdit.Value = 1;
            transferButton.Text = "Transfer";
            transferButton.Location = new Point(120, 108);
            transferButton.Click += transferButton_Click;
            resultLabelControl.Location = new Point(12, 142);
            Controls.AddRange(new Control[] { fromLabel, fromTextEdit, fromLabelControl, toLabel, toTextEdit, toLabelControl, quantityLabel, quantitySpinEdit, transferButton, resultLabelControl });
            Size = new Size(600, 170);
        }

        protected override void PrebindControls()
        {
            UICommand.InvokeEventArgs args = AutoLocalContext<UICommand.InvokeEventArgs>.GetCurrent();
            if (args != null && args.Target is STATION)
                fromTextEdit.Text = ((STATION)args.Target).CribBin;
            ShowBins();
        }

        private static string Describe(STATION bin)
        {
            return bin == null ? string.Empty : string.Format("item {0}, quantity {1}", bin.Item, bin.BinQuantity.GetValueOrDefault());
        }

        private void ShowBins()
        {
            fromLabelControl.Text = Describe(string.IsNullOrEmpty(fromTextEdit.Text) ? null : STATION.Get(fromTextEdit.Text));
            toLabelControl.Text = Describe(string.IsNullOrEmpty(toTextEdit.Text) ? null : STATION.Get(toTextEdit.Text));
        }

        private void transferButton_Click(object sender, EventArgs e)
        {
            ShowBins();
            STATION from = string.IsNullOrEmpty(fromTextEdit.Text) ? null : STATION.Get(fromTextEdit.Text);
            STATION to = string.IsNullOrEmpty(toTextEdit.Text) ? null : STATION.Get(toTextEdit.Text);
            int quantity = Convert.ToInt32(quantitySpinEdit.Value);
            string problem = null;
            if (from == null || to == null)
                problem = "Enter an existing crib-bin to transfer from and one to transfer to.";
            else if (string.Equals(from.Item, to.Item, StringComparison.OrdinalIgnoreCase))
                problem = "The crib-bin to transfer to must hold a different item.";
            else if (quantity > from.BinQuantity.GetValueOrDefault())
                problem = string.Format("The quantity must be between 1 and the bin quantity ({0}).", from.BinQuantity.GetValueOrDefault());
            if (problem != null)
            {
                WxMessageBox.Show(problem, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            TransferRequest request = TransferRequest.Create();
            request.ItemNumber = from.Item;
            request.CribBinFrom = from.CribBin;
            request.CribBinTo = to.CribBin;
            request.CribTo = STATION.CribOf(to.CribBin);
            request.Quantity = quantity;
            request.TsfQuantity = quantity;
            request.TransferType = Transfers.TransferTypes.InterItem;
            try
            {
                TransferManager manager = TransferManager.CompleteOneTransfer(request);
                if (!manager.TransferList[0].IsFlagSet(TransferFlags.Succeeded))
                {
                    ExceptionHelper.ShowWarningsOrErrors(manager);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Transfer to Different Item");
                return;
            }
            resultLabelControl.Text = string.Format("Transferred {0} from {1} ({2}) to {3} ({4}).", quantity, from.CribBin, from.Item, to.CribBin, to.Item);
            ShowBins();
        }
    }
}
