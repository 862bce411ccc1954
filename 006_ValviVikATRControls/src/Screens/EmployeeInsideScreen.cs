using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Shown while the walk-in weigh station lets the employee in and he is inside. The user is
    /// not timed out meanwhile; when he has left and the station has booked what the scales
    /// saw, the IssueAccepted transition shows those transactions.
    /// </summary>
    public class EmployeeInsideScreen : XtraUserControl, IHaveState
    {
        private readonly LabelControl _message = new LabelControl { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 24), Text = "Please enter the weigh station.\r\nWhat you take is booked when the door closes behind you." };
        private readonly List<IPassiveIssue> _stations;

        public EmployeeInsideScreen()
        {
            Name = "EmployeeInsideScreen";
            Controls.Add(_message);
            UIController.Global.UseTimeout = false;
            _stations = MachineManager.GlobalManager.Machines.OfType<IPassiveIssue>().ToList();
            foreach (IPassiveIssue station in _stations)
                station.EndIssue += Station_EndIssue;
            Disposed += (o, e) => Unhook();
        }

        private void Unhook()
        {
            foreach (IPassiveIssue station in _stations)
                station.EndIssue -= Station_EndIssue;
        }

        private void Station_EndIssue(IPassiveIssue station, IList<PassiveIssueObject> issued)
        {
            Unhook();
            UIController.Global.RequestSynchronizationContext.Invoke().Post(state =>
            {
                if (UIController.Global.ActiveScreen == this)
                    UIController.Global.TransitionState(MyState, UIController.Transitions.IssueAccepted);
            }, null);
        }

        public UIController.States MyState
        {
            get { return UIController.States.WIWSEnterTransStopping2; }
        }
    }
}
