/*
 * Drives one drawer issue against the FlipTop interface and reduces its drawer events to a status.
 * IssueBin opens the bin, then polls every 100 ms until the DrawerEvent handler records a state
 * other than Opened, and maps that state to an IssueStatus. IssueShoppingCartBin first opens the
 * drawer by number and spins until the interface reports it open or a 24-second timer sets the
 * timeout flag, then opens the bin itself. Neither method waits in debug mode.
 */
using CommonResources;
using System.Timers;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

namespace MatrixMachine
{
    internal class MatrixIssuer
    {
        public enum IssueStatus
        {
            Completed = 0,
            NotOpened,
            Rejected
        }

        public MatrixIssuer(MatrixMachineInterface _interface)
        {
            machine = _interface;
        }

        private MatrixMachineInterface machine;

        /// <summary>
        /// Starts as Opened, the enum's zero value, so the wait in IssueBin holds until a Closed,
        /// TimedOut or Rejected event arrives.
        /// </summary>
        private MatrixMachineInterface.DrawerEventType DrawerStatus
        {
            get;
            set;
        }

        private System.Timers.Timer waitTimer;
        /// <summary>
        /// Set on the timer's thread once 24 seconds pass. It starts false on each new instance,
        /// and Issue builds a fresh instance for every call.
        /// </summary>
        private bool DrawerOpenTimedOut = false;

        string ErrorDetails { get; set; }

        public MatrixIssueResult IssueBin(string cribbin)
        {
            MatrixIssueResult result = new MatrixIssueResult();
            // Subscribed before Open so that a drawer event raised during the open call is already
            // recorded.
            machine.DrawerEvent += Machine_DrawerEvent;

            machine.Open(cribbin);
            if (!machine.DebugMode)
            {
                while (this.DrawerStatus == MatrixMachineInterface.DrawerEventType.Opened)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            else
            {
                // Debug mode sends the open and reports success without waiting for any drawer
                // event.
                return new MatrixIssueResult() { IssueResult = IssueStatus.Completed };
            }

            machine.DrawerEvent -= Machine_DrawerEvent;
            // Closed counts as Completed, as does any state not tested here. Only a rejection
            // carries the controller's details.
            if (this.DrawerStatus == MatrixMachineInterface.DrawerEventType.Rejected)
            {
                result.IssueResult = IssueStatus.Rejected;
                result.Details = this.ErrorDetails;
            }
            else if (this.DrawerStatus == MatrixMachineInterface.DrawerEventType.TimedOut)
            {
                result.IssueResult = IssueStatus.NotOpened;
            }
            else
            {
                result.IssueResult = IssueStatus.Completed;
            }

            return result;
        }

        public bool IssueShoppingCartBin(string cribbin)
        {
            if (!this.machine.DrawerOpen && !machine.DebugMode)
            {
                // The using block disposes the 24000 ms timer on every exit, including the early
                // returns.
                using (waitTimer = new System.Timers.Timer(24000))
                {
                    waitTimer.Elapsed += WaitTimer_Elapsed;
                    waitTimer.Start();
                    // ParseDrawerNumber throws for a bin whose second dash-separated part is not a
                    // positive integer, and that exception leaves this method.
                    if (machine.OpenDrawer(machine.ParseDrawerNumber(cribbin)))
                    {
                        // Busy-waits with no sleep until an Opened event sets DrawerOpen or the
                        // timer raises the flag.
                        while (!machine.DrawerOpen)
                        {
                            if (DrawerOpenTimedOut)
                            {
                                MachineManager.OnLogEvent(this, "Drawer open timed out for bin '{0}'!", cribbin);
                                return false;
                            }
                        }
                        waitTimer.Stop();
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // Reached once the drawer is open, or directly when it was already open or in debug
            // mode. Open lights the bin positions and sends the drawer command.
            return machine.Open(cribbin);
        }

        void WaitTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.DrawerOpenTimedOut = true;
        }
        void Machine_DrawerEvent(MatrixDrawerEvent drawerEvent)
        {
            this.DrawerStatus = drawerEvent.EventType;
            this.ErrorDetails = drawerEvent.EventDetails;
        }
    }
}
