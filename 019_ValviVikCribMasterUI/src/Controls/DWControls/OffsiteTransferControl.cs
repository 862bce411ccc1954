/*
 * The dialog page is bound to the OffsiteTransfer that a binding source has as its current item.
 * UpdateBindingSource takes that transfer, describes it in the info label and puts its quantity in
 * the editor. ok_Click writes the quantity back and saves the transfer. Both buttons end through
 * OnDone, which raises Done with a NotifyArgs that carries the dialog result. If the save fails,
 * the error is shown and Done is not raised, so the page stays open for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls.DWControls
{
    /// <summary>
    /// The "Create Offsite Transfer" dialog page: shows the order's bin and the other site's
    /// surplus bin, takes the quantity, and OK saves the OffsiteTransfer it is bound to (Cancel
    /// leaves it).
    /// </summary>
    public class OffsiteTransferControl : DelayedBindingControl, INotifyWhenDone
    {
        private readonly Label _infoLabel = new Label { Dock = DockStyle.Top, Height = 60, Padding = new Padding(8) };
        /// <summary>
        /// Minimum 1 keeps a saved quantity positive, and Maximum int.MaxValue lets the (int) cast
        /// in ok_Click never overflow.
        /// </summary>
        private readonly NumericUpDown _quantityEdit = new NumericUpDown { Minimum = 1, Maximum = int.MaxValue, Width = 80 };
        /// <summary>
        /// Only UpdateBindingSource sets this, and ok_Click then replaces it with the object Save
        /// returns, so a second OK works on the saved instance.
        /// </summary>
        private OffsiteTransfer _transfer;

        public OffsiteTransferControl()
        {
            Size = new Size(420, 170);
            var fields = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8, 0, 8, 0) };
            fields.Controls.Add(new Label { Text = "Quantity:", AutoSize = true, Padding = new Padding(0, 5, 0, 0) });
            fields.Controls.Add(_quantityEdit);
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 40 };
            var ok = new SimpleButton { Text = "OK", Size = new Size(75, 23), Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new Point(250, 9) };
            var cancel = new SimpleButton { Text = "Cancel", Size = new Size(75, 23), Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new Point(332, 9) };
            ok.Click += ok_Click;
            cancel.Click += (s, e) => OnDone(DialogResult.Cancel);
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            // WinForms docks the controls added last first: the button panel takes the bottom, the
            // label takes the top, and the fields fill what is left.
            Controls.Add(fields);
            Controls.Add(_infoLabel);
            Controls.Add(buttons);
        }

        public event EventHandler Done;

        protected override void UpdateBindingSource(BindingSource src)
        {
            // If the source is null, or its current item is not an OffsiteTransfer, this stays
            // null and OK just reports Cancel.
            _transfer = src == null ? null : src.Current as OffsiteTransfer;
            if (_transfer != null)
            {
                _infoLabel.Text = string.Format("Item {0}: from {1} of site {2} ({3}) holding {4}, to {5}.",
                    _transfer.ItemNumber, _transfer.FromCribBin, _transfer.FromSiteNo, _transfer.FromSiteName, _transfer.Available, _transfer.ToCribBin);
                // Math.Max keeps the value inside the editor's range. A stored Quantity of 0 shows
                // as 1, because a value under Minimum would throw.
                _quantityEdit.Value = Math.Max(1, _transfer.Quantity);
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (_transfer == null)
            {
                OnDone(DialogResult.Cancel);
                return;
            }
            _transfer.Quantity = (int)_quantityEdit.Value;
            try
            {
                // A failed save leaves Done unraised.
                _transfer = _transfer.Save();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return;
            }
            OnDone(DialogResult.OK);
        }

        private void OnDone(DialogResult result)
        {
            if (Done != null)
                Done(this, new NotifyArgs(result));
        }
    }
}
