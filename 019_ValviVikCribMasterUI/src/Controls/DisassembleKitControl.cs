/*
 * The kit's contents come from one of two places. With a SerialID, they are the item serials whose
 * ParentID is that serial. Without one, they are the components of KitManager's bill of materials
 * for the item stocked in CribBin. LoadKit runs on load and again after a successful disassembly.
 * SerialID and CribBin must therefore be set before the control loads.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The Disassemble Kit screen: shows the kit (its bin, and its serial when it has one) with
    /// what is in it, and Disassemble takes it apart through KitManager.DisassembleKit.
    /// </summary>
    public class DisassembleKitControl : XtraUserControl
    {
        private readonly Label _kitLabel;
        private readonly ListView _components;
        private readonly Button _disassembleButton;

        public DisassembleKitControl()
        {
            _kitLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
            _components = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            _components.Columns.Add("Item", 150);
            _components.Columns.Add("Description", 250);
            _components.Columns.Add("Serial ID", 120);
            _components.Columns.Add("Quantity", 70);
            _disassembleButton = new Button { Text = "Disassemble", AutoSize = true };
            _disassembleButton.Click += (sender, e) => Disassemble();

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
            top.Controls.Add(_kitLabel);
            top.Controls.Add(_disassembleButton);
            Controls.Add(_components);
            Controls.Add(top);
        }

        public string SerialID { get; set; }
        public string CribBin { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadKit();
        }

        private void LoadKit()
        {
            _components.Items.Clear();
            _kitLabel.Text = string.IsNullOrEmpty(SerialID) ? string.Format("Kit in bin {0}", CribBin) : string.Format("Kit {0} in bin {1}", SerialID, CribBin);
            if (!string.IsNullOrEmpty(SerialID))
            {
                // Each serial is one unit, so its quantity is shown as 1 and its description is
                // left empty.
                foreach (ItemSerial serial in WORMapperBusinessBase<ItemSerial>.GetList("ParentID = {0}", "SerialID", SerialID))
                    _components.Items.Add(new ListViewItem(new[] { serial.ItemNumber, string.Empty, serial.SerialID, "1" }));
            }
            else
            {
                STATION bin = STATION.Get(CribBin);
                // If CribBin names no bin, the list stays empty.
                if (bin != null)
                {
                    foreach (KitManager.KitEssence component in KitManager.KitBOM.Get(new KitManager.KitBOM.Criteria(bin.Item, CribBin, 1)).Components)
                        _components.Items.Add(new ListViewItem(new[] { component.ItemNumber, component.Description1, string.Empty, component.Quantity.ToString() }));
                }
            }
        }

        private void Disassemble()
        {
            // Any answer other than Yes leaves the kit untouched.
            if (WxMessageBox.Show("Disassemble this kit?", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            try
            {
                KitManager.DisassembleKit(CribBin, SerialID);
            }
            catch (Exception ex)
            {
                // After a failure the button stays enabled, so the user can try again.
                WxMessageBox.Show(ex.Message);
                return;
            }
            // The button is disabled once the kit is taken apart. The list is then reloaded to
            // show what the lookups now return.
            _disassembleButton.Enabled = false;
            LoadKit();
        }
    }
}
