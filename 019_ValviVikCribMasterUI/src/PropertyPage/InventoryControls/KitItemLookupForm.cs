using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// Picks several items, each with a quantity, to add to a kit's bill of material: a grid of
    /// the items other than the kit itself with a quantity column. AddKitItems adds each item
    /// given a quantity to the attached kit item.
    /// </summary>
    public class KitItemLookupForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly GridWithQtyControl _grid;
        private INVENTRY _kit;

        public KitItemLookupForm()
        {
            Text = "Add Kit Items";
            ShowInTaskbar = false;
            MinimizeBox = false;
            Size = new Size(700, 450);

            _grid = new GridWithQtyControl { Dock = DockStyle.Fill, EntityType = typeof(INVENTRY) };
            _grid.GetDataEvent += (sender, args) => args.DataSource = _kit == null ? null
                : WORMapperBusinessBase<INVENTRY>.GetList("ItemNumber <> {0}", "ItemNumber", _kit.ItemNumber);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
            bottom.Controls.Add(cancel);
            bottom.Controls.Add(ok);
            Controls.Add(_grid);
            Controls.Add(bottom);
        }

        /// <summary>The kit item the picked items are added to.</summary>
        public void Attach(INVENTRY kit)
        {
            _kit = kit;
        }

        public void AddKitItems()
        {
            foreach (KeyValuePair<object, int> entry in _grid.ValueCache)
            {
                if (entry.Value > 0)
                    _kit.AddItemToKit((INVENTRY)entry.Key, entry.Value);
            }
        }
    }
}
