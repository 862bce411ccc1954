/*
 * Lists each STATION row of the item, in CRIBBIN order, whose bin differs from the current one,
 * ignoring case, and whose crib, taken from the bin by STATION.CribOf, is one of MyCribs. OK with
 * a selection raises Done with OK and that bin; OK with nothing selected does nothing. Cancel
 * raises Done with Cancel and null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.Controls.Screens;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Chooses another bin of the same item, in this kiosk's cribs, to receive or transfer
    /// into; Done reports OK with the chosen bin, or Cancel.
    /// </summary>
    public class AlternateBinControl : XtraUserControl
    {
        private readonly ListBoxControl _bins = new ListBoxControl();

        public event Action<DialogResult, string> Done;

        /// <summary>
        /// An alternate bin chosen earlier is the one left out. For an item in bin A with alternate
        /// B, B is hidden and A can be offered again if its crib is in MyCribs.
        /// </summary>
        public AlternateBinControl(ReceiveOneItem item) : this(item.Item, string.IsNullOrEmpty(item.AlternateCribBinForReceive) ? item.CribBin : item.AlternateCribBinForReceive)
        {
        }

        public AlternateBinControl(CompleteTransfersScreen.XferDisplayObject item) : this(item.ItemNumber, item.CribBinTo)
        {
        }

        private AlternateBinControl(string itemNumber, string currentBin)
        {
            _bins.Dock = DockStyle.Fill;
            // int.Parse throws FormatException for a MyCribs entry that is not a number.
            var myCribs = new HashSet<int>(ValviVik.ATR.BOL.Properties.Settings.Default.MyCribs.Cast<string>().Select(int.Parse));
            foreach (var s in WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.GetList("ITEM = {0}", "CRIBBIN", itemNumber))
                if (!string.Equals(s.CribBin, currentBin, StringComparison.CurrentCultureIgnoreCase) && myCribs.Contains(ValviVik.CribMaster.Data.STATION.CribOf(s.CribBin)))
                    _bins.Items.Add(s.CribBin);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40 };
            var ok = new SimpleButton { Text = Keywords.OK };
            var cancel = new SimpleButton { Text = Keywords.Cancel };
            // Without a selection the click is ignored and the dialog stays open.
            ok.Click += (s, e) => { if (_bins.SelectedItem != null) OnDone(DialogResult.OK, (string)_bins.SelectedItem); };
            cancel.Click += (s, e) => OnDone(DialogResult.Cancel, null);
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(_bins);
            Controls.Add(buttons);
        }

        private void OnDone(DialogResult result, string cribBin)
        {
            if (Done != null) Done(result, cribBin);
        }
    }
}
