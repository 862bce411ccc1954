/*
 * Shows in a grid the BinList of the FillCribToMax object that is current in the binding source.
 * OK and Cancel raise Done with the matching DialogResult. The grid is filled only in
 * UpdateBindingSource, so it stays empty until that method gets a source whose Current is a
 * FillCribToMax.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls.PurchasingControls
{
    /// <summary>
    /// The "Fill Crib To Maximum" dialog page: lists the bins below their maximum with the quantity
    /// that fills each (editable; 0 skips a bin) and closes with OK or Cancel.
    /// </summary>
    public class FillBinToMaxControl : DelayedBindingControl, INotifyWhenDone
    {
        private readonly GridControl _binGrid;

        public FillBinToMaxControl()
        {
            Size = new System.Drawing.Size(560, 400);
            _binGrid = new GridControl { Dock = DockStyle.Fill };
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 40 };
            // Both buttons are anchored right and bottom, so they keep their places when the panel
            // widens. Cancel at x 472 sits 7 pixels right of the 75-pixel-wide OK at x 390.
            var ok = new SimpleButton { Text = "OK", Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new System.Drawing.Point(390, 9) };
            var cancel = new SimpleButton { Text = "Cancel", Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new System.Drawing.Point(472, 9) };
            ok.Click += (s, e) => OnDone(DialogResult.OK);
            cancel.Click += (s, e) => OnDone(DialogResult.Cancel);
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(_binGrid);
            Controls.Add(buttons);
        }

        public event EventHandler Done;

        protected override void UpdateBindingSource(BindingSource src)
        {
            // A null source, or a Current of any other type, clears the grid instead of leaving
            // the previous bins on show.
            FillCribToMax filler = src == null ? null : src.Current as FillCribToMax;
            _binGrid.DataSource = filler == null ? null : filler.BinList;
        }

        /// <summary>
        /// The control does not close itself; the host acts on the DialogResult carried in
        /// NotifyArgs.
        /// </summary>
        private void OnDone(DialogResult result)
        {
            if (Done != null)
                Done(this, new NotifyArgs(result));
        }
    }
}
