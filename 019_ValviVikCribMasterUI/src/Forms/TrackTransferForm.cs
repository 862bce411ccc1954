/*
 * Lets the user choose one tracking crib for every request in the manager's TransferList and marks
 * each request so that crib gets set. The constructor lists each request and seeds the crib editor
 * from the requests' current cribs. The OK handler then writes the chosen crib and the
 * SetTrackingCrib flag onto every request and gathers them in TrackedList. The requests are
 * changed in place, and nothing is saved here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Shows the selected transfers and the crib that is to track them. OK sets that tracking
    /// crib on every transfer (they join TrackedList); the caller saves TransferManager.
    /// </summary>
    public class TrackTransferForm : XtraForm
    {
        private readonly TransferManager _manager;
        /// <summary>
        /// Filled only by the OK handler, so it stays empty after Cancel and a caller can tell that
        /// no request was marked.
        /// </summary>
        private readonly List<TransferRequest> _tracked = new List<TransferRequest>();
        private readonly ListBox transferListBox = new ListBox { Dock = DockStyle.Fill };
        /// <summary>
        /// The range is 0 to short.MaxValue, and the constructor treats a crib of 0 as a request
        /// with no crib.
        /// </summary>
        private readonly NumericUpDown trackingCribEdit = new NumericUpDown { Minimum = 0, Maximum = short.MaxValue, Width = 80 };
        private readonly Button okButton = new Button { Text = "OK" };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public TrackTransferForm(TransferManager manager)
        {
            _manager = manager;
            Text = "Track Transfers";
            ClientSize = new Size(480, 300);
            FlowLayoutPanel cribPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            cribPanel.Controls.Add(new Label { Text = "Tracking crib:", AutoSize = true, Padding = new Padding(0, 5, 0, 0) });
            cribPanel.Controls.Add(trackingCribEdit);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(transferListBox);
            Controls.Add(cribPanel);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += okButton_Click;
            foreach (TransferRequest request in manager.TransferList)
            {
                transferListBox.Items.Add(string.Format("{0}  {1}  {2} -> {3}", request.ItemNumber, request.TsfQuantity, request.CribBinFrom, request.CribBinTo));
                // Requests with crib 0 leave the editor alone, and when several have a crib the
                // last non-zero one in list order wins: cribs 0, 3, 5 show 5. A crib outside the
                // editor's range makes this assignment throw.
                if (request.TrackingCrib != 0)
                    trackingCribEdit.Value = request.TrackingCrib;
            }
        }

        public TransferManager TransferManager
        {
            get { return _manager; }
        }

        /// <summary>The transfers given the tracking crib.</summary>
        public List<TransferRequest> TrackedList
        {
            get { return _tracked; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Cleared first so each OK rebuilds the list instead of appending to an earlier run.
            _tracked.Clear();
            foreach (TransferRequest request in _manager.TransferList)
            {
                // Every request gets the same crib, including 0, and this overwrites any crib it
                // already had.
                request.TrackingCrib = (int)trackingCribEdit.Value;
                // The OR keeps any flags already set on the request and adds this one.
                request.Flags |= TransferFlags.SetTrackingCrib;
                _tracked.Add(request);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
