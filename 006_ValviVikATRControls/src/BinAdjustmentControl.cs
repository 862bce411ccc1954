using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Enters the new quantity of a bin for an adjustment or a count on the numeric pad; Enter
    /// stores it in the changer and ends the dialog with OK.
    /// </summary>
    public class BinAdjustmentControl : XtraUserControl
    {
        private readonly BinQuantityChanger _changer;

        public event Action Done;

        public BinAdjustmentControl(BinQuantityChanger changer, bool adjustNotCount)
        {
            _changer = changer;
            Dock = DockStyle.Fill;
            var pad = new NumericalPadControl { Dock = DockStyle.Fill };
            pad.SetText(changer.NewBinQuantity.ToString());
            pad.TextEntered += text =>
            {
                int n;
                if (!int.TryParse(text, out n)) return;
                _changer.NewBinQuantity = n;
                if (ParentForm != null) ParentForm.DialogResult = DialogResult.OK;
                if (Done != null) Done();
            };
            Controls.Add(pad);
        }
    }
}
