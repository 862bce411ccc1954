/*
 * Steps through the transfers added with AddTransfer, showing one at a time in the confirm control
 * and saving the deletion of each one the user confirms. _index points at the transfer on screen.
 * Next advances it and, after the last transfer, closes the form with OK, so the caller reads
 * DeletedList once the form returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks, one transfer after another, whether to delete it and why: Delete saves the
    /// deletion (with the reason chosen) and the request joins DeletedList, Skip leaves it, Cancel
    /// stops.
    /// </summary>
    public class ConfirmTransferDeletionForm : XtraForm
    {
        private readonly ConfirmTransferDeletionControl confirmControl = new ConfirmTransferDeletionControl { Dock = DockStyle.Fill };
        private readonly Button deleteButton = new Button { Text = "Delete" };
        private readonly Button skipButton = new Button { Text = "Skip" };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        /// <summary>
        /// Each request is wrapped in its deleter when it is added, so AddTransfer must be called
        /// before the form loads.
        /// </summary>
        private readonly List<TransferDeleter> _pending = new List<TransferDeleter>();
        private readonly List<TransferRequest> _deleted = new List<TransferRequest>();
        private int _index;

        public ConfirmTransferDeletionForm()
        {
            Text = "Delete Transfer";
            ClientSize = new Size(480, 300);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(skipButton);
            buttons.Controls.Add(deleteButton);
            Controls.Add(confirmControl);
            Controls.Add(buttons);
            CancelButton = cancelButton;
            deleteButton.Click += deleteButton_Click;
            skipButton.Click += (s, e) => Next();
        }

        /// <summary>The requests deleted.</summary>
        public List<TransferRequest> DeletedList
        {
            get { return _deleted; }
        }

        public void AddTransfer(TransferRequest request)
        {
            _pending.Add(TransferDeleter.Create(request));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Starting at -1 lets the first Next show transfer 0. With no transfers added, the
            // form closes with OK at once.
            _index = -1;
            Next();
        }

        private void Next()
        {
            _index++;
            if (_index >= _pending.Count)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            confirmControl.SetCurrentObject(_pending[_index]);
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            TransferDeleter deleter = _pending[_index];
            try
            {
                // A failed save shows its message and stays on the same transfer, so the user can
                // retry, skip or cancel. Deletions saved before a Cancel stay saved and stay
                // listed.
                deleter.Save();
                _deleted.Add(deleter.TransferRequest);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return;
            }
            // For example, with three transfers, Delete, Skip, Delete leaves two requests in
            // DeletedList and the form answers OK.
            Next();
        }
    }
}
