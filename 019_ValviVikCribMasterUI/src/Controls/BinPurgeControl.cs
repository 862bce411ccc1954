/*
 * Purges one bin. Setting CribBin loads the bin into a PurgeBin and fills the label and the
 * secondary-bin check box, and the radio group picks what happens to the bin. OK copies the
 * choices into the PurgeBin, validates it and saves it, and Done then carries a NotifyArgs with
 * OK; the Cancel button raises Done with Cancel. After a save, CurrentPurgeBin returns the saved
 * object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Purges a bin location (PurgeBin): zeroes its stock and keeps, empties or removes the bin;
    /// raises Done with OK after the purge, or with Cancel.
    /// </summary>
    public class BinPurgeControl : DelayedBindingControl, INotifyWhenDone
    {
        /// <summary>
        /// Replaced by the object that Save returns, so CurrentPurgeBin shows the saved state after
        /// OK.
        /// </summary>
        private PurgeBin _purgeBin = PurgeBin.Create();
        private readonly LabelControl binLabelControl = new LabelControl();
        private readonly RadioGroup binOptionRadioGroup = new RadioGroup();
        private readonly CheckEdit primaryBinCheckEdit = new CheckEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public event EventHandler Done;

        public BinPurgeControl()
        {
            binLabelControl.Location = new Point(12, 12);
            binOptionRadioGroup.Location = new Point(12, 36);
            binOptionRadioGroup.Size = new Size(336, 84);
            binOptionRadioGroup.Properties.Items.AddRange(new[]
                {
                    new RadioGroupItem(PurgeBin.KeepItem, "Zero the quantity, keep the item in the bin"),
                    new RadioGroupItem(PurgeBin.ClearItem, "Zero the quantity and remove the item from the bin"),
                    new RadioGroupItem(PurgeBin.RemoveBin, "Zero the quantity and delete the bin")
                });
            // KeepItem is the default, so OK without touching the group keeps the item in the bin.
            binOptionRadioGroup.EditValue = PurgeBin.KeepItem;
            primaryBinCheckEdit.Location = new Point(12, 126);
            primaryBinCheckEdit.Width = 336;
            okButton.Text = "OK";
            okButton.Location = new Point(186, 160);
            okButton.Click += okButton_Click;
            cancelButton.Text = "Cancel";
            // When the control sits in a modal form, the button's DialogResult also closes that
            // form, besides raising Done.
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(267, 160);
            cancelButton.Click += (s, e) => OnDone(DialogResult.Cancel);
            Controls.AddRange(new Control[] { binLabelControl, binOptionRadioGroup, primaryBinCheckEdit, okButton, cancelButton });
            Size = new Size(360, 196);
        }

        /// <summary>The bin to purge.</summary>
        public string CribBin
        {
            get { return _purgeBin.CribBin; }
            set
            {
                _purgeBin.CribBin = value;
                // BinObject is read after CribBin is set; when no bin matches, the label just
                // shows the value as given.
                STATION bin = _purgeBin.BinObject;
                binLabelControl.Text = bin == null ? value : string.Format("Purge {0}  item {1}, quantity {2}", bin.CribBin, bin.Item, bin.BinQuantity.GetValueOrDefault());
                int secondaryBins = _purgeBin.SecondaryBinCount;
                primaryBinCheckEdit.Properties.Caption = string.Format("Clear the primary bin of the {0} bins that name this bin", secondaryBins);
                // The box is enabled only when some bin names this one as its primary, e.g. a
                // count of 2 enables it and 0 disables it.
                primaryBinCheckEdit.Enabled = secondaryBins > 0;
            }
        }

        /// <summary>The purge as the user chose it (after OK, as saved).</summary>
        public PurgeBin CurrentPurgeBin
        {
            get { return _purgeBin; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // EditValue holds the value of the chosen item, one of the three PurgeBin constants.
            _purgeBin.BinOption = (int)binOptionRadioGroup.EditValue;
            _purgeBin.PrimaryBinOption = primaryBinCheckEdit.Checked ? 1 : 0;
            // Saving and Done happen only when the helper returns true; on false nothing is saved
            // and the control stays open for another try.
            if (ExceptionHelper.ShowWarningsOrErrors(_purgeBin))
            {
                _purgeBin = _purgeBin.Save();
                OnDone(DialogResult.OK);
            }
        }

        private void OnDone(DialogResult result)
        {
            // Without a subscriber nothing is raised; the check keeps the call away from a null
            // delegate.
            if (Done != null)
                Done(this, new NotifyArgs(result));
        }
    }
}
