/*
 * A modal lot picker: the constructor loads the item's lot numbers into a list, and a selection
 * change stores the chosen value in LotNo. The OK button closes the dialog with DialogResult.OK,
 * and the caller reads LotNo afterwards.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Picks the lot of an item: the item's lot numbers are listed, and OK returns the chosen
    /// one in LotNo.
    /// </summary>
    public class SelectLotNumberForm : XtraForm
    {
        private readonly ListBoxControl _list = new ListBoxControl();

        public SelectLotNumberForm(string itemNumber)
        {
            Text = itemNumber;
            Size = new Size(400, 500);
            _list.Dock = DockStyle.Fill;
            // The item number goes in as parameter {0} of the filter.
            foreach (var lot in WORMapperBusinessBase<LotNumber>.GetList("ITEM={0}", "LOTNO", itemNumber))
                _list.Items.Add(lot.LotNo);
            var ok = new SimpleButton { Text = Keywords.OK, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // The list is added before the button, so it docks last and fills the space the
            // bottom-docked OK button leaves.
            Controls.Add(_list);
            Controls.Add(ok);
            _list.SelectedIndexChanged += (s, e) => { if (_list.SelectedItem != null) LotNo = (int)_list.SelectedItem; };
        }

        /// <summary>
        /// Null until a lot is chosen; setting it also selects the matching entry in the list.
        /// </summary>
        public int? LotNo
        {
            get { return _lotNo; }
            set
            {
                _lotNo = value;
                if (value.HasValue) _list.SelectedItem = value.Value;
            }
        }
        private int? _lotNo;
    }
}
