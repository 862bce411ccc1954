using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Merges the components of a kit item into another kit: the merge page (KitMergeControl)
    /// opens on the kit the menu names as the source, the user picks the destination kit and how
    /// duplicate components are merged, and OK merges them.
    /// </summary>
    public class MergeKitComponentsCommand : UICommand
    {
        public MergeKitComponentsCommand()
            : base("MergeKitComponentsCommand", OnInvoke)
        {
            Description = "Merge Kit Components";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var item = e.Target as INVENTRY;
            if (item == null)
                return;
            var merger = new KitComponentMerger { SourceItemNumber = item.ItemNumber };
            var control = new KitMergeControl();
            using (XtraForm form = ValviVik.CribMaster.UI.ControlFactory.CreateControlForm("Merge Kit Components", control, false, true))
            {
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var okButton = new Button { Text = "OK" };
                buttons.Controls.Add(cancelButton);
                buttons.Controls.Add(okButton);
                form.Controls.Add(buttons);
                form.CancelButton = cancelButton;
                okButton.Click += (s, args) =>
                {
                    try
                    {
                        KitManager.MergeKitComponents(merger);
                    }
                    catch (Exception ex)
                    {
                        WxMessageBox.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    form.DialogResult = DialogResult.OK;
                };
                // bound once shown: the page takes its own binding source when its handle is made
                form.Shown += (s, args) => control.SetBindingSource(new BindingSource(merger, string.Empty));
                if (form.ShowDialog() == DialogResult.OK)
                    UIController.RefreshCurrentMDIPage();
            }
        }
    }
}
