using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The dialog that copies blanket PO lines: it hosts a CopyBlanketPoCtrl, which takes the
    /// supplier and blanket PO to start from off this form and closes it with OK or Cancel.
    /// </summary>
    public class CopyBlanketPoForm : XtraForm
    {
        private readonly CopyBlanketPoCtrl _copyControl;

        public CopyBlanketPoForm()
        {
            Text = "Copy Blanket PO";
            _copyControl = new CopyBlanketPoCtrl { Dock = DockStyle.Fill };
            // The control's designed client size, scaled by the font as the control is: the control
            // has already scaled itself (629x424 under a 7x14 font), which cut off its layout.
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(629, 485);
            Controls.Add(_copyControl);
        }

        /// <summary>The supplier the copy starts from (and goes to, until the user picks another).</summary>
        public string VendorNumber { get; set; }

        /// <summary>The blanket PO number the copy starts from.</summary>
        public string BlanketNumber { get; set; }

        /// <summary>The blanket PO the lines were copied to.</summary>
        public BlanketPO GetTargetBlanketPO()
        {
            return _copyControl.GetTargetBlanketPO();
        }
    }
}
