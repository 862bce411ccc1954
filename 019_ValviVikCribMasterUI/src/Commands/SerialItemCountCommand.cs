using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Counts the serial IDs of a bin (a serialized bin, or the bin of a cycle-count row): the
    /// serial IDs in the bin are listed, the user ticks those found, and OK records the count
    /// (closing the bin's cycle count when Mark verified is ticked).
    /// </summary>
    public class SerialItemCountCommand : UICommand
    {
        public SerialItemCountCommand()
            : base("SerialItemCountCommand", OnInvoke)
        {
            Description = "Serial ID Count";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            string cribBin = e.Target is STATION ? ((STATION)e.Target).CribBin
                : e.Target is ItemInventory ? ((ItemInventory)e.Target).CribBin
                : null;
            if (string.IsNullOrEmpty(cribBin))
                return;

            SerialItemCountObject counter = SerialItemCountObject.Create(cribBin);
            using (var form = new XtraForm { Text = "Serial ID Count: " + cribBin, StartPosition = FormStartPosition.CenterParent, Size = new Size(400, 450) })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (ItemSerial serial in counter.ItemSerialList)
                    list.Items.Add(serial.SerialID);
                var verified = new CheckBox { Text = "Mark verified", Checked = counter.MarkVerified, AutoSize = true };
                var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                buttons.Controls.Add(cancelButton);
                buttons.Controls.Add(okButton);
                buttons.Controls.Add(verified);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = okButton;
                form.CancelButton = cancelButton;

                if (form.ShowDialog() != DialogResult.OK)
                {
                    counter.RemoveFromCycleCounting();
                    return;
                }
                foreach (ItemSerial serial in counter.ItemSerialList)
                {
                    if (list.CheckedItems.Contains(serial.SerialID))
                        counter.AddSerialId(serial);
                }
                counter.MarkVerified = verified.Checked;
            }
            if (ExceptionHelper.ShowWarningsOrErrors(counter))
            {
                counter.Save();
                UIController.RefreshCurrentMDIPage();
            }
        }
    }
}
