/*
 * Links one barcode reader and one relay to a crib. The constructor opens both serial devices and
 * subscribes to the reader's scan event. Each scan is then resolved to an employee, and that
 * employee's vending access to the gate's crib decides whether the relay is pulsed. Every step,
 * denial and error is reported as text through GateStatusUpdate, so a handler must be attached
 * before scans arrive or UnlockGate is called. ReconfigureGate retunes the existing reader and
 * relay in place rather than building new ones.
 */
using Csla.WORMapper;
using System;
using System.Text;
using System.Timers;
using ValviVik.CribMaster.Data;

namespace CMGateHardware
{
    /// <summary>
    /// A gate service has 1 relay device and 1 barcode reader.
    /// </summary>
    public class Gate
    {
        public event GateStatusEventArgs GateStatusUpdate;

        public string GateName { get; set; }

        private GateReader reader { get; set; }
        private GateRelay relay { get; set; }
        public int GateCrib { get; set; }

        public string GateCOM { get { return relay.gatePort.PortName; } }
        public string ReaderCOM { get { return reader.gatePort.PortName; } }

        public GateRelay.RelayProtocol RelayProtocol { get { return relay.GateRelayProtocol; } }

        public Gate() { }

        public Gate(string name, int Crib, string readerCOM, string relayCOM, int timeout, int resubscribeTime, GateRelay.RelayProtocol relayType)
        {
            AdminPrincipal.Logout();

            reader = new GateReader(new System.IO.Ports.SerialPort(readerCOM), resubscribeTime);
            relay = new GateRelay(new System.IO.Ports.SerialPort(relayCOM), timeout);
            relay.GateRelayProtocol = relayType;

            // Scans arrive on whatever thread GateReader raises ScanEvent from, so the whole
            // lookup and unlock below runs on that thread.
            reader.ScanEvent += new GateReader.ScanMessageFiring(reader_ScanEvent);

            GateName = name;
            GateCrib = Crib;
        }

        void scanTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DebugScanEvent("/E20105\r\n");
        }

        public void ReconfigureGate(string name, int Crib, string readerCOM, string relayCOM, GateRelay.RelayProtocol relayProtocol)
        {
            if (GateName != name)
            {
                GateName = name;
            }

            if (GateCrib != Crib)
            {
                GateCrib = Crib;
            }

            // The port is only reopened when the name really differs, ignoring case, so "com3"
            // against "COM3" leaves the reader untouched.
            if (reader != null && !reader.gatePort.PortName.Equals(readerCOM, StringComparison.CurrentCultureIgnoreCase))
            {
                reader.ChangeCOMPort(readerCOM);
            }

            if (relayCOM != null && !relay.gatePort.PortName.Equals(relayCOM, StringComparison.CurrentCultureIgnoreCase))
            {
                relay.ChangeCOMPort(relayCOM);
            }

            // The protocol is always overwritten, and it takes effect on the relay's next open or
            // lock write.
            relay.GateRelayProtocol = relayProtocol;
        }

        public string GetGateStatus()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(string.Format("Gate {0} : Crib {1} Status:", GateName, GateCrib));
            // Only BadCOM is shown as a failure, and any other relay state reads as Ready.
            switch (relay.GateStatus)
            {
                case GateRelay.RelayStatus.BadCOM:
                    builder.AppendLine(string.Format("Gate Relay: {0} could not be opened", this.GateCOM));
                    break;
                default:
                    builder.AppendLine("Gate Relay: Ready");
                    break;
            }
            builder.AppendLine(string.Format("Gate Reader: {0}", reader.ReaderStatus));

            return builder.ToString();
        }

        public delegate void GateStatusEventArgs(string args);

        /// <summary>
        /// Pushes a string through the same path as a real scan, including the trailing CR/LF trim
        /// and the employee lookup.
        /// </summary>
        public void DebugScanEvent(string id)
        {
            reader_ScanEvent(id);
        }

        void reader_ScanEvent(string message)
        {
            try
            {
                // The reader hands over data ending in "\r\n", which is stripped before the text
                // is shown or resolved.
                message = message.TrimEnd('\r', '\n');

                GateStatusUpdate(string.Format("Gate {0} : \"{1}\" scanned", this.GateName, message));

                string id = string.Empty;

                ValviVik.CribMaster.BOL.Util.BarCodeResolver.GetBarCodeID(message, out id);

                // The crib's SiteID scopes the employee lookup, so the same badge value can
                // resolve differently per site.
                var crib = Crib.Get(GateCrib);

                EMPLOYEE Emp;
                if (EMPLOYEE.ResolveMGateEmployee(out Emp, id, crib.SiteID))
                {
                    if (Emp.HasVendingAccess(GateCrib))
                    {
                        GateStatusUpdate(string.Format("Unlocking Gate {0}:Crib {1} for Employee {2} - {3}", this.GateName, GateCrib, Emp.Id, Emp.Name));
                        EventLog.LogAnEventWithUserX("Unlocking Gate {0}:Crib {1} for Employee {2} - {3}", EventLogTypes.Information, "Unlock", GateCrib.ToString(), Emp.Id, new object[] { this.GateName, GateCrib, Emp.Id, Emp.Name });
                        // This blocks for the relay's OpenTime, so the scan handler returns only
                        // after the gate has locked again.
                        UnlockGate();
                    }
                    else
                    {
                        GateStatusUpdate(string.Format("Entry Denied for Gate {0}:Crib {1} for Employee {2} - {3}", this.GateName, GateCrib, Emp.Id, Emp.Name));
                        EventLog.LogAnEventWithUserX("Entry Denied for Gate {0}:Crib {1} for Employee {2} - {3}", EventLogTypes.Information, "EntryDenied", GateCrib.ToString(), Emp.Id, new object[] { this.GateName, GateCrib, Emp.Id, Emp.Name });

                    }
                }
                else
                {
                    GateStatusUpdate(string.Format("No employee found for value: {0}", id));
                }
            }
            catch (Exception e)
            {
                // Any failure in lookup, logging or unlocking is reported by its message only, and
                // the scan is dropped.
                GateStatusUpdate(string.Format("Scan Exception: {0}", e.Message));
            }
        }

        public void UnlockGate()
        {
            try
            {
                // "Unlocked" is reported before the relay is touched, and "Locked" only if the
                // relay call returns. If the relay throws, for example on BadCOM, the Failure
                // message follows "Unlocked" instead.
                GateStatusUpdate(string.Format("Gate {0}:Crib {1} Unlocked", this.GateName, GateCrib));
                relay.UnlockGate();
                GateStatusUpdate(string.Format("Gate {0}:Crib {1} Locked", this.GateName, GateCrib));
            }
            catch (Exception e)
            {
                GateStatusUpdate(string.Format("Gate {0}:Crib {1} Failure!!! - \"{2}\"", this.GateName, GateCrib, e.Message));
            }
         }
    }
}
