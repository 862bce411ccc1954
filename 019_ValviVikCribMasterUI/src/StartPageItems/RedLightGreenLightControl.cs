using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// The system status panel: the status lines of a crib, each with its count. Its owner
    /// supplies the lines through OnGetStatusList; choosing another current crib raises CribChanged.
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
                if (_crib != value)
                {
                    _crib = value;
                    if (CribChanged != null)
                        CribChanged(this, value);
                    RefreshStatus();
                }
            }
        }

        /// <summary>The panel follows the current crib (ContextHelper.CurrentCrib).</summary>
        protected override void PrebindControls()
        {
            ContextHelper.CribChanged += ContextHelper_CribChanged;
            Crib = ContextHelper.CurrentCrib;
            RefreshStatus();
        }

        protected override void UnbindControls()
        {
            ContextHelper.CribChanged -= ContextHelper_CribChanged;
            base.UnbindControls();
        }

        private void ContextHelper_CribChanged(object sender, EventArgs e)
        {
            Crib = ContextHelper.CurrentCrib;
        }

        /// <summary>Reads the status lines of the crib again and shows each with its count.</summary>
        public void RefreshStatus()
        {
            statusListBox.Items.Clear();
            if (OnGetStatusList == null)
                return;
            var args = new GetStatusListEventArgs(_crib);
            OnGetStatusList(this, args);
            if (args.StatusObjectList == null)
                return;
            foreach (var status in args.StatusObjectList)
            {
                status.ExpireList();
                statusListBox.Items.Add(string.Format("{0}: {1}", status.StatusDescription, status.Count));
            }
        }
    }
}
