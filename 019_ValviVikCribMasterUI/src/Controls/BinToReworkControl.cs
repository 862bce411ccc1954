/*
 * Moves stock of one bin to pending rework. Each time the crib-bin text is validated it is pushed
 * into a BinToRework, and the label is refreshed with the bin's item, quantity and pending rework.
 * OK applies the text and the spin value once more, validates and saves. Done is raised after a
 * save or on Cancel, with empty arguments in both cases, so subscribers cannot tell the two apart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Moves a quantity of a bin's stock to its pending rework (BinToRework); raises Done when the
    /// user finishes with OK or Cancel.
    /// </summary>
    public class BinToReworkControl : DelayedBindingControl, INotifyWhenDone
    {
        private BinToRework _binToRework;
        private readonly TextEdit cribBinTextEdit = new TextEdit();
        private readonly LabelControl binLabelControl = new LabelControl();
        private readonly SpinEdit quantitySpinEdit = new SpinEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public event EventHandler Done;

        /// <param name="station">The bin to start from; null starts with no bin.</param>
        public BinToReworkControl(STATION station)
        {
            // A single BinToRework serves the whole control until a save replaces it; ShowBin and
            // OK both write into it.
            _binToRework = BinToRework.Create();
            var cribBinLabel = new LabelControl { Location = new Point(12, 15), Text = "Crib-bin:" };
            cribBinTextEdit.Location = new Point(100, 12);
            cribBinTextEdit.Width = 200;
            cribBinTextEdit.Validated += (s, e) => ShowBin();
            binLabelControl.Location = new Point(100, 40);
            var quantityLabel = new LabelControl { Location = new Point(12, 67), Text = "Quantity:" };
            quantitySpinEdit.Location = new Point(100, 64);
            quantitySpinEdit.Width = 100;
            quantitySpinEdit.Properties.IsFloatValue = false;
            okButton.Text = "OK";
            okButton.Location = new Point(144, 100);
            okButton.Click += okButton_Click;
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(225, 100);
            cancelButton.Click += (s, e) => OnDone();
            Controls.AddRange(new Control[] { cribBinLabel, cribBinTextEdit, binLabelControl, quantityLabel, quantitySpinEdit, okButton, cancelButton });
            Size = new Size(320, 140);

            // A given station fills in the text and shows its bin at once, because setting Text in
            // code does not raise Validated.
            if (station != null)
            {
                cribBinTextEdit.Text = station.CribBin;
                ShowBin();
            }
        }

        private void ShowBin()
        {
            // Every call sets CribBin from the current text, so BinObject follows the latest
            // value; a value that matches no bin leaves the label empty.
            _binToRework.CribBin = cribBinTextEdit.Text;
            STATION bin = _binToRework.BinObject;
            binLabelControl.Text = bin == null ? "" : string.Format("{0}  quantity {1}, pending rework {2}", bin.Item, bin.BinQuantity.GetValueOrDefault(), bin.PendingRework.GetValueOrDefault());
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Re-applies the text in case it was edited and Validated has not run yet, so the
            // CribBin that is saved matches what is shown.
            ShowBin();
            // IsFloatValue is off, so the value is a whole number and the conversion does not
            // round it.
            _binToRework.Quantity = Convert.ToInt32(quantitySpinEdit.Value);
            // Saving and Done happen only when the helper returns true.
            if (ExceptionHelper.ShowWarningsOrErrors(_binToRework))
            {
                // The saved object replaces the working one.
                _binToRework = _binToRework.Save();
                OnDone();
            }
        }

        private void OnDone()
        {
            if (Done != null)
                Done(this, EventArgs.Empty);
        }
    }
}
