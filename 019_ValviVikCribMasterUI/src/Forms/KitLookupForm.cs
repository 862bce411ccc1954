using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Picks kit items and how many of each: a grid of the kit items (within Filter when one is
    /// set) with a quantity column. ValueCache holds each item given a quantity and the quantity.
    /// The printing options, shown on request, ask for the kit setup and kit netting reports.
    /// </summary>
    public class KitLookupForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly GridWithQtyControl _grid;
        private readonly CheckBox _printSetup;
        private readonly CheckBox _printNetting;
        private IList<INVENTRY> _kits;

        public KitLookupForm()
        {
            Text = "Kit Lookup";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            Size = new Size(700, 450);

            _grid = new GridWithQtyControl { Dock = DockStyle.Fill, EntityType = typeof(INVENTRY) };
            _grid.GetDataEvent += (sender, args) => args.DataSource = GetKitList();

            _printSetup = new CheckBox { Text = "Print kit setup report", AutoSize = true, Visible = false };
            _printNetting = new CheckBox { Text = "Print kit netting report", AutoSize = true, Visible = false };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;

            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
            bottom.Controls.Add(cancel);
            bottom.Controls.Add(ok);
            bottom.Controls.Add(_printNetting);
            bottom.Controls.Add(_printSetup);
            Controls.Add(_grid);
            Controls.Add(bottom);
        }

        /// <summary>Narrows the kit items offered; null for every kit item.</summary>
        public SQLFilterBuilder Filter { get; set; }

        public void ShowPrintingOptions(bool show)
        {
            _printSetup.Visible = show;
            _printNetting.Visible = show;
        }

        public bool PrintKitSetupReport
        {
            get { return _printSetup.Checked; }
        }

        public bool PrintKitNettingReport
        {
            get { return _printNetting.Checked; }
        }

        /// <summary>The kit items offered (items of type Kit within Filter), read once.</summary>
        public IList<INVENTRY> GetKitList()
        {
            if (_kits == null)
            {
                var filter = new SQLFilterBuilder("ItemType = {0}", (int)ItemTypes.Kit);
                if (Filter != null && !Filter.IsEmpty)
                    filter.AppendWhereSQL("AND", Filter);
                _kits = WORMapperBusinessBase<INVENTRY>.GetList(filter.GetFilterString(), "ItemNumber", filter.Parameters);
            }
            return _kits;
        }

        /// <summary>Each kit item given a quantity, and the quantity.</summary>
        public Dictionary<object, int> ValueCache
        {
            get { return _grid.ValueCache; }
        }
    }
}
