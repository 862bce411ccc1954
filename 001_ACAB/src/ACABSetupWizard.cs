/*
 * Wraps the setup wizard control in a DevExpress form that fills the window and stays on top.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace ACAB
{
    public class ACABSetupWizard : XtraForm
    {
        public ACABSetupWizard()
        {
            ACABSetupWizardControl ACABSetupWizardControl1 = new ACABSetupWizardControl();
            // Fill docking makes the wizard resize along with the form.
            ACABSetupWizardControl1.Dock = DockStyle.Fill;
            Controls.Add(ACABSetupWizardControl1);
            this.TopMost = true;
        }
    }
}
