using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The Approve Requests screen, opened by the Dispatcher as a tabbed page: the open requests
    /// (not released, rejected or closed) whose approver is the logged-in user, in a grid with
    /// the focused request's property page beside it; Approve approves the focused request
    /// (Request.ApproveRequest) and saves it.
    /// </summary>
    public class ApproveRequestsControl : DelayedBindingControl
    {
        private readonly WxGridHost _gridHost = new WxGridHost(typeof(Request));
        private readonly Button _approveButton = new Button { Text = "Approve", AutoSize = true };
        private readonly Label _resultLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };

        public ApproveRequestsControl()
        {
            _gridHost.Grid.DataGenerator = () => ObjectListFactory.GetEditableRootList(typeof(Request), "ReqApproverID = {0} AND ReqStatusNo NOT IN ({1}, {2}, {3})", "ReqNo",
                EMPLOYEE.GetCurrentUserId(), (byte)Request.Status.Released, (byte)Request.Status.Rejected, (byte)Request.Status.Closed);
            _gridHost.Grid.EntityType = typeof(Request);
            LoadRequests();
            if (((ColumnView)_gridHost.Grid.MainGridView).Columns.Count == 0)
                GridViewManager.SetColumns(_gridHost.Grid.MainGridView);
            _approveButton.Click += (sender, e) => Approve();

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, WrapContents = false };
            top.Controls.Add(_approveButton);
            top.Controls.Add(_resultLabel);
            Controls.Add(new GridWithProperties(_gridHost) { Dock = DockStyle.Fill });
            Controls.Add(top);
        }

        public WxGrid Grid
        {
            get { return _gridHost.Grid; }
        }

        private void Approve()
        {
            Request request = _gridHost.Grid.GetSelectedObject() as Request;
            if (request == null)
                return;
            request.ApproveRequest = true;
            if (!ExceptionHelper.ShowWarningsOrErrors(request))
                return;
            try
            {
                // The row is in edit in the grid: the grid's edits are applied and saved as the list pages save them.
                EditManager.SaveDataForControl(this);
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Approve Requests");
                return;
            }
            _resultLabel.Text = string.Format("Request {0} approved.", request.ReqNo);
            LoadRequests();
        }

        private void LoadRequests()
        {
            _gridHost.DataSource = new BindingSource(_gridHost.Grid.DataGenerator.Invoke(), null);
        }
    }
}
