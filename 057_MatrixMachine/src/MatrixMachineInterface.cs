/*
 * Talks to the FlipTop drawer controller over a TCP client and turns its messages into drawer
 * events. Initialize reads the crib's IP and port, logs in, and hooks the client's message, error
 * and disconnect events; an IP of "Debug" sets DebugMode instead and skips the connection.
 * Incoming DrawerOpen, DrawerClosed, DrawerRemainedClosed and Reject messages become DrawerEvent
 * calls, and DrawerOpen tracks the last open or close. Outgoing commands go through
 * SendClientMessage, which spaces them by the crib's CommandDelay using a one-shot timer and the
 * ClearToSend flag. Bin strings are split on dashes into drawer, column and row positions to open.
 */
using Ralnotro.MatrixTCPIP;
using System;
using System.Collections.Generic;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using System.Linq;
using System.Timers;

namespace MatrixMachine
{
    public class MatrixMachineInterface : IMachineHardwareInterface, IShowCheckoutItems, IOpenable
    {
        /// <summary>
        /// One-shot timer whose Elapsed sets ClearToSend once the command delay has passed; it is
        /// created in Initialize.
        /// </summary>
        private Timer CommandDelayTimer { get; set; }
        private bool ClearToSend { get; set; }

        internal bool DebugMode { get; set; }

        /// <summary>
        /// Looked up from the crib's settings on every access.
        /// </summary>
        private int CommandDelay
        {
            get
            {
                return (global::MatrixMachine.Properties.Settings.Default.GetCribSettings(this.Crib, typeof(MatrixMachine)) as global::MatrixMachine.Properties.Settings).CommandDelay;
            }
        }

        /// <summary>
        /// Set by Opened and cleared by Closed events only; TimedOut and Rejected leave it
        /// unchanged.
        /// </summary>
        public bool DrawerOpen { get; private set; }

        public MatrixMachineInterface()
        {
            _client = new global::Ralnotro.MatrixTCPIP.MatrixClient();
        }

        private global::Ralnotro.MatrixTCPIP.MatrixClient _client { get; set; }

        public int Crib { get; set; }

        public int NumberOfOpenables { get { return -1; } }

        public event HardwareEventHandler ReportStatus;

        public void Dispose()
        {
            // The constructor always creates a client, so this logs out in every normal case.
            if (this._client != null)
            {
                this._client.LogOut();
            }
        }
        public event DrawerEventHandler DrawerEvent;
        public delegate void DrawerEventHandler(MatrixDrawerEvent drawerEvent);
        /// <summary>
        /// Updates DrawerOpen before raising DrawerEvent, so handlers already see the new value.
        /// </summary>
        private void OnDrawerEvent(DrawerEventType eventType, string details = null)
        {
            if (eventType == DrawerEventType.Opened)
            {
                this.DrawerOpen = true;
            }
            else if (eventType == DrawerEventType.Closed)
            {
                this.DrawerOpen = false;
            }

            if (this.DrawerEvent != null)
            {
                this.DrawerEvent(new MatrixDrawerEvent() { EventType = eventType, EventDetails = details });
            }
        }
        public enum DrawerEventType
        {
            Opened = 0,
            Closed,
            TimedOut,
            Rejected
        }

        public void Initialize()
        {
            var settings = (global::MatrixMachine.Properties.Settings.Default.GetCribSettings(this.Crib, typeof(MatrixMachine)) as global::MatrixMachine.Properties.Settings);
            string IP = settings.ControllerIP;
            int Port = settings.ControllerPort;
            // AutoReset is false so each send starts exactly one delay period.
            CommandDelayTimer = new Timer() { AutoReset = false };
            CommandDelayTimer.Elapsed += (s, e) =>
            {
                this.ClearToSend = true;
            };
            // Starts clear so the first command is sent without waiting.
            this.ClearToSend = true;
            // For debug only!
            if (IP.Equals("Debug", StringComparison.OrdinalIgnoreCase))
            {
                this.DebugMode = true;
                return;
            }

            // Empty strings are passed for the last two login arguments. A failed login throws
            // before any client handler is hooked.
            if (!_client.LogIn(IP, Port, string.Empty, string.Empty))
            {
                throw new Exception(string.Format("Failed to connect to FlipTop controller on {0}:{1}", IP, Port));
            }
            this._client.OnTCPDisconnected += _client_OnTCPDisconnected;
            this._client.OnTCPErr += _client_OnTCPErr;
            this._client.OnTCPMsg += _client_OnTCPMsg;
        }
        private void _client_OnTCPMsg(object sender, VmEventArgs e)
        {

            string message = string.Format("FlipTop TCP Message: [{0}-{1}-{2}-{3}-{4}-{5}-{6}]",
                e.DrawerID, e.ColID, e.RowID, e.MessageID, e.MsgInfo, e.CommandNum, e.RejectID);
            MachineManager.OnLogEvent(this, message);

            // Message ids other than these four are only logged.
            switch (e.MessageID)
            {
                case MessageID.DrawerClosed:
                    OnDrawerEvent(DrawerEventType.Closed);
                    break;
                case MessageID.DrawerOpen:
                    OnDrawerEvent(DrawerEventType.Opened);
                    break;
                case MessageID.DrawerRemainedClosed:
                    OnDrawerEvent(DrawerEventType.TimedOut);
                    break;
                case MessageID.Reject:
                    // The reject id becomes the event details, which IssueBin passes up as the
                    // rejection text.
                    OnDrawerEvent(DrawerEventType.Rejected, e.RejectID.ToString());
                    break;
            }
        }
        private void _client_OnTCPErr(object sender, VmErrorEventArgs e)
        {
            MachineManager.OnLogEvent(this, string.Format("FlipTop controller TCP error! - [{0}] - {1}", e.ErrorID, e.Error));
        }
        void _client_OnTCPDisconnected(object sender, EventArgs e)
        {
            MachineManager.OnLogEvent(this, "FlipTop controller disconnected!");
        }

        private bool SendClientMessage(MessageID CommandID, int DrawerID, int ColID, int RowID)
        {
            // The delay applies only when CommandDelay is positive. Each send then waits out the
            // previous delay and starts a new one.
            bool delay = this.CommandDelay > 0;
            if (delay && !this.ClearToSend)
            {
                MachineManager.OnDebugLogEvent(this, "Delaying command based on CommandDelay!");
                // Spins without sleeping until the timer's Elapsed handler sets ClearToSend.
                while (!this.ClearToSend)
                {
                }
            }
            MachineManager.OnLogEvent(this, "Sending {0} command '{1},{2},{3}'", CommandID.ToString(), DrawerID, ColID, RowID);
            var result = this._client.SendTCP_IP(CommandID, DrawerID, ColID, RowID);
            if (delay)
            {
                // The interval is in milliseconds with a floor of 100: CommandDelay 40 holds the
                // next command for 100 ms, and 250 holds it for 250 ms.
                int secondsDelay = this.CommandDelay < 100 ? 100 : this.CommandDelay;
                this.ClearToSend = false;
                this.CommandDelayTimer.Interval = secondsDelay;
                this.CommandDelayTimer.Start();
            }

            return result;
        }

        /// <summary>
        /// Sends OpenBin for every parsed position that has a column and row, then opens the
        /// drawer of the first position. A bin with fewer than four parts only opens its drawer.
        /// </summary>
        public bool Open(string bin)
        {
            try
            {

                // ParseLocation always returns at least one entry, so the drawer lookup below has
                // a value. An invalid bin throws and is reported through the catch.
                var locations = this.ParseLocation(bin);
                foreach (var loc in locations)
                {
                    // Entries with column or row 0 stand for the whole drawer and get no bin
                    // command.
                    if (loc[1] > 0 && loc[2] > 0)
                    {
                        this.SendClientMessage(MessageID.OpenBin, loc[0], loc[1], loc[2]);
                    }
                }

                // The drawer command is sent last, after all bin positions.
                this.SendClientMessage(MessageID.OpenSingleDrawer, locations.FirstOrDefault()[0], 0, 0);
            }
            catch (Exception ex)
            {
                var message = string.Format("FlipTop Open error: {0}", ex.Message);
                // Errors go to the global machine error handler, and the caller only sees false.
                MachineManager.GlobalManager.OnMachineError(message, new Exception(message));
                return false;
            }
            return true;
        }
        public bool Open(IEnumerable<string> bins)
        {
            // An empty list returns false before anything is sent, which also keeps locations
            // non-empty below.
            if (bins.Count() == 0) { return false; }
            try
            {
                List<int[]> locations = new List<int[]>();
                foreach (var bin in bins)
                {
                    // Positions of all bins are collected first. Only the first position's drawer
                    // receives the open command.
                    locations.AddRange(this.ParseLocation(bin));
                }

                // The controller's protocol (058) has no message that clears the bin lights of an
                // earlier call, so none is sent first.
                foreach (var loc in locations)
                {
                    if (loc[1] > 0 && loc[2] > 0)
                    {
                        this.SendClientMessage(MessageID.OpenBin, loc[0], loc[1], loc[2]);
                    }
                }

                this.SendClientMessage(MessageID.OpenSingleDrawer, locations.FirstOrDefault()[0], 0, 0);
            }
            catch (Exception ex)
            {
                var message = string.Format("FlipTop Open error: {0}", ex.Message);
                MachineManager.GlobalManager.OnMachineError(message, new Exception(message));
                return false;
            }
            return true;
        }
        public bool OpenAll()
        {
            return false;
        }
        /// <summary>
        /// The cribBin argument is ignored; availability depends only on whether a drawer is open.
        /// </summary>
        public HardwareStatus QueryStatus(string cribBin)
        {
            if (!this.DrawerOpen)
            {
                return HardwareStatus.Available;
            }
            else
            {
                return HardwareStatus.NotAvailable;
            }
        }
        /// <summary>
        /// Parses the cribbin into an int array
        /// </summary>
        /// <param name="cribbin">The criblocation as stored in the database</param>
        /// <returns>Enumerable of int[], { DrawerNumber, ColumnNumber, RowNumber}</returns>
        private IEnumerable<int[]> ParseLocation(string cribbin)
        {
            int drawer;
            int startcol;
            int startrow;
            int doubleamt = 0;
            // Validates the bin first; an invalid drawer part throws before any splitting below.
            drawer = this.ParseDrawerNumber(cribbin);
            var result = new List<int[]>();
            var parts = cribbin.Split('-');
            // With fewer than four parts only the drawer is opened, e.g. C-7 gives [7, 0, 0].
            if (parts.Length < 4)
            {
                result.Add(new int[] { drawer, 0, 0 });
            }
            else
            {
                // Repeats the drawer parse that ParseDrawerNumber already checked. A failed parse
                // of the column, row or fifth part leaves 0.
                int.TryParse(parts[1], out drawer);
                int.TryParse(parts[2], out startcol);
                int.TryParse(parts[3], out startrow);
                if (parts.Length > 4)
                {
                    int.TryParse(parts[4], out doubleamt);
                }
                // A column or row below 1 falls back to the whole drawer.
                if (startcol < 1 || startrow < 1)
                {
                    result.Add(new int[] { drawer, 0, 0 });
                }
                else
                {
                    result.Add(new int[] { drawer, startcol, startrow });
                    // A fifth part above 1 adds one more position at column start + amount - 1 on
                    // the same row, and not the columns between. For example, C-2-3-1-3 gives [2,
                    // 3, 1] and [2, 5, 1].
                    if (doubleamt > 1)
                    {
                        result.Add(new int[] { drawer, startcol + (doubleamt - 1), startrow });
                    }
                }
            }

            return result;
        }

        public bool OpenDrawer(int drawerNumber)
        {
            // Exceptions from sending are caught and reported as false.
            try
            {
                this.SendClientMessage(MessageID.OpenSingleDrawer, drawerNumber, 0, 0);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the second dash-separated part: C-7-2-1 gives 7, while C, C-x and C-0 throw.
        /// </summary>
        public int ParseDrawerNumber(string cribbin)
        {
            var parts = cribbin.Split('-');
            int result;
            if (parts.Length < 2 || !int.TryParse(parts[1], out result) || result < 1)
            {
                throw new Exception(string.Format("Invalid bin/location '{0}'", cribbin));
            }
            return result;
        }
    }
}
