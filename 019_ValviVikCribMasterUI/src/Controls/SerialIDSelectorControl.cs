/*
 * Binds a CheckedListBox to a SerialIDSelector. Assigning Selector lists the ItemSerial rows with
 * its item number, bin and checked-in status, and ticks those already in SelectedSerialIDList.
 * Each tick or untick changes that list at once, and a label shows its count against
 * TargetQuantity.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Lists the serial IDs of the selector's item checked in to its bin; the ones ticked (at
    /// most TargetQuantity) become the selector's SelectedSerialIDList.
    /// </summary>
    public class SerialIDSelectorControl : XtraUserControl
    {
        private readonly CheckedListBox serialListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "SerialID" };
        private readonly Label countLabel = new Label { Dock = DockStyle.Bottom, Height = 20 };
        private SerialIDSelector _selector;

        public SerialIDSelectorControl()
        {
            Size = new System.Drawing.Size(360, 300);
            Controls.Add(serialListBox);
            Controls.Add(countLabel);
            serialListBox.ItemCheck += serialListBox_ItemCheck;
        }

        public SerialIDSelector Selector
        {
            get { return _selector; }
            set
            {
                _selector = value;
                serialListBox.Items.Clear();
                // A null selector leaves the list empty, and ticks are then ignored.
                if (_selector == null)
                    return;
                foreach (ItemSerial serial in WORMapperBusinessBase<ItemSerial>.GetList("ItemNumber = {0} AND CribBin = {1} AND Status = {2}", "SerialID",
                    _selector.ItemNumber, _selector.CribBin, (int)GaugeStatuses.CheckedIn))
                {
                    // Matches by SerialID rather than by object, since the selected list may hold
                    // other instances of the same serial.
                    serialListBox.Items.Add(serial, _selector.SelectedSerialIDList.Any(s => s.SerialID == serial.SerialID));
                }
                ShowCount(_selector.SelectedSerialIDList.Count);
            }
        }

        private void serialListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_selector == null)
                return;
            var serial = (ItemSerial)serialListBox.Items[e.Index];
            if (e.NewValue == CheckState.Checked)
            {
                // ItemCheck fires before the state changes, so setting NewValue undoes the tick. A
                // TargetQuantity of 0 or less means no limit. With a target of 2 and 2 already
                // chosen, a third tick is undone.
                if (_selector.TargetQuantity > 0 && _selector.SelectedSerialIDList.Count >= _selector.TargetQuantity)
                {
                    e.NewValue = CheckState.Unchecked;
                    return;
                }
                _selector.SelectedSerialIDList.Add(serial);
            }
            else
            {
                // Removes every entry with this SerialID, duplicates included.
                _selector.SelectedSerialIDList.RemoveAll(s => s.SerialID == serial.SerialID);
            }
            ShowCount(_selector.SelectedSerialIDList.Count);
        }

        private void ShowCount(int count)
        {
            // Called only after _selector is known to be non-null.
            countLabel.Text = string.Format("{0} of {1} serial IDs chosen", count, _selector.TargetQuantity);
        }
    }
}
