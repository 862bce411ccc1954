using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Inspects a kit (the serialized kit a menu names, or a kit bin): the kit's bill of
    /// material is shown, each component with the quantity the kit takes and, for a kit serial
    /// ID, the component serial IDs that are in the kit.
    /// </summary>
    public class InspectKitCommand : UICommand
    {
        public InspectKitCommand()
            : base("InspectKitCommand", OnInvoke)
        {
            Description = "Inspect Kit";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // The menus pass a kit serial ID (the record or its ID), a kit bin or a kit bin's ID.
            ItemSerial serial = e.Target as ItemSerial;
            STATION bin = e.Target as STATION;
            if (e.Target is string)
            {
                bin = STATION.Get((string)e.Target);
                if (bin == null)
                    serial = ItemSerial.Get((string)e.Target);
            }
            KitManager.KitBOM bom;
            string caption;
            if (serial != null)
            {
                bom = KitManager.KitBOM.Get(new KitManager.KitBOM.Criteria(serial.ItemNumber, serial.CribBin, 1, serial.SerialID));
                caption = string.Format("Kit Inspection: {0} (serial ID {1})", serial.ItemNumber, serial.SerialID);
            }
            else if (bin != null)
            {
                bom = KitManager.KitBOM.Get(new KitManager.KitBOM.Criteria(bin.Item, bin.CribBin, 1));
                caption = string.Format("Kit Inspection: {0} (bin {1})", bin.Item, bin.CribBin);
            }
            else
            {
                return;
            }

            using (var form = new XtraForm { Text = caption, StartPosition = FormStartPosition.CenterParent, Size = new Size(700, 450) })
            {
                var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
                list.Columns.Add("Item", 150);
                list.Columns.Add("Description", 250);
                list.Columns.Add("Quantity", 70);
                list.Columns.Add("Serial ID", 150);
                foreach (KitManager.KitEssence component in bom.Components)
                {
                    list.Items.Add(new ListViewItem(new[] { component.ItemNumber, component.Description1,
                        component.Serialized ? component.KitQuantity.ToString() : component.Quantity.ToString(), component.SerialId }));
                }
                var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                form.Controls.Add(list);
                form.Controls.Add(close);
                form.CancelButton = close;
                form.ShowDialog();
            }
        }
    }
}
