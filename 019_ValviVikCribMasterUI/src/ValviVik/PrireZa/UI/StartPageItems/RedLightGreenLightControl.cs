/*
 * Shows a crib's status lines in a list box that fills the panel, one "description: count" entry
 * per line. The lines come from the OnGetStatusList handler, which is handed the current crib and
 * fills StatusObjectList. RefreshStatus runs on prebinding and whenever Crib takes a new value,
 * after CribChanged has been raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// The system status panel: the status lines of a crib, each with its count. Its owner
    /// supplies the lines through OnGetStatusList; choosing another crib raises CribChanged.
    /// </summary>
    public class RedLightGreenLightControl : DelayedBindingControl
    {
        public delegate void CribChangedEventHandler(object sender, int NewCrib);

        public class GetStatusListEventArgs : EventArgs
        {
            public GetStatusListEventArgs(int crib)
            {
                Crib = crib;
            }

            public int Crib { get; private set; }

            public IList<SystemStatusObject> StatusObjectList { get; set; }
        }

        public event CribChangedEventHandler CribChanged;

        public event EventHandler<GetStatusListEventArgs> OnGetStatusList;

        private readonly ListBox statusListBox = new ListBox { Dock = DockStyle.Fill };
        private int _crib;

        public RedLightGreenLightControl()
        {
            Controls.Add(statusListBox);
        }

        public int Crib
        {
            get { return _crib; }
            set
            {
                // Assigning the same crib again does nothing: no event and no refresh.
                if (_crib != value)
                {
                    _crib = value;
                    if (CribChanged != null)
                        CribChanged(this, value);
                    RefreshStatus();
                }
            }
        }

        protected override void PrebindControls()
        {
            RefreshStatus();
        }

        /// <summary>Reads the status lines of the crib again and shows each with its count.</summary>
        public void RefreshStatus()
        {
            // The box is cleared first, so with no handler or a null list it stays empty instead
            // of keeping the previous crib's lines.
            statusListBox.Items.Clear();
            if (OnGetStatusList == null)
                return;
            var args = new GetStatusListEventArgs(_crib);
            OnGetStatusList(this, args);
            if (args.StatusObjectList == null)
                return;
            foreach (var status in args.StatusObjectList)
            {
                // ExpireList is called on each line before its Count is read; for example, "Past
                // due" with Count 3 shows as "Past due: 3".
                status.ExpireList();
                statusListBox.Items.Add(string.Format("{0}: {1}", status.StatusDescription, status.Count));
            }
        }
    }
}
