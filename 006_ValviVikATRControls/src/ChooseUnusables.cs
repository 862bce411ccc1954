/*
 * Fills a checked list with the SERIALID of each local CHECKOUT row of the current employee that
 * has a serial ID, ordered by serial ID. Done looks up each ticked serial as a LocalSerial, sets
 * its Status to GaugeStatuses.Unusable and saves it, skipping IDs with no local serial. It then
 * raises UnusableSelectionCompleted. MyState reports the Return state to the UI controller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// At log-in, the employee ticks which of the serial IDs out to them come back unusable.
    /// Done marks the ticked ones Unusable and raises UnusableSelectionCompleted.
    /// </summary>
    public class ChooseUnusables : XtraUserControl, IHaveState
    {
        private readonly CheckedListBoxControl _list = new CheckedListBoxControl();

        public event Action UnusableSelectionCompleted;

        public ChooseUnusables()
        {
            Name = "ChooseUnusables";
            _list.Dock = DockStyle.Fill;
            // The employee is read once here, so the list reflects whoever was current when the
            // control was built.
            foreach (var c in WORMapperBusinessBase<ValviVik.ATR.Data.CHECKOUT>.GetList("EMPLOYEE={0} AND SERIALID IS NOT NULL", "SERIALID", ATRLiteManager.Global.CurrentEmployee))
                _list.Items.Add(c.SerialID);
            var done = new SimpleButton { Text = Keywords.OK, Dock = DockStyle.Bottom };
            done.Click += (s, e) => Done();
            Controls.Add(_list);
            Controls.Add(done);
        }

        public UIController.States MyState
        {
            get { return UIController.States.Return; }
        }

        public void Done()
        {
            // The ticked items are copied into a list first, so the loop does not enumerate the
            // control's live collection.
            foreach (var item in _list.CheckedItems.Cast<object>().ToList())
            {
                LocalSerial serial = LocalSerial.Get(item.ToString());
                if (serial == null) continue;
                serial.Status = (int)GaugeStatuses.Unusable;
                serial.Save();
            }
            // Raised even when nothing was ticked, so the caller moves on in every case.
            if (UnusableSelectionCompleted != null) UnusableSelectionCompleted();
        }
    }
}
