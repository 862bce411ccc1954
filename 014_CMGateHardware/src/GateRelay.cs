/*
 * Drives a serial-port relay that unlocks a gate for a fixed time and then locks it again. The
 * constructor and ChangeCOMPort test the port by opening and closing it, and set GateStatus to
 * Closed if that works or BadCOM if it throws. UnlockGate holds the port open for one cycle: it
 * writes the protocol's open command, sleeps OpenTime milliseconds, writes the lock command and
 * closes the port, even if a step fails. GateRelayProtocol picks the bytes and starts as Pencom,
 * the enum's first member.
 */
using System;
using System.IO.Ports;
using System.Threading;


namespace CMGateHardware
{
    public class GateRelay
    {
        public enum RelayProtocol
        {
            Pencom,
            NCD
        }

        public enum RelayStatus
        {
            BadCOM,
            Open,
            Closed,
        }

        public RelayProtocol GateRelayProtocol { get; set; }
        /// <summary>
        /// Only the port tests set this: Closed means the last test opened the port, BadCOM means
        /// it threw.
        /// </summary>
        public RelayStatus GateStatus { get; private set; }

        /// <summary>
        /// Microsoft data class for the COM port
        /// </summary>
        public SerialPort gatePort { get; set; }

        /// <summary>
        /// Time in milliseconds between opening and closing of the relay
        /// </summary>
        public int OpenTime { get; set; }

        /// <summary>
        /// Constructs a gate relay
        /// </summary>
        /// <param name="sp">SerialPort to use for RS232 communications</param>
        /// <param name="timeout">Time in milliseconds the relay stays open</param>
        public GateRelay(SerialPort sp, int timeout)
        {
            try
            {
                OpenTime = timeout;
                this.gatePort = sp;
                // Opening and closing at once only tests the port; between unlocks the port stays
                // closed.
                gatePort.Open();
                gatePort.Close();
                GateStatus = RelayStatus.Closed;

            }
            catch (Exception)
            {
                GateStatus = RelayStatus.BadCOM;
            }
        }

        /// <summary>
        /// Opens and closes the gate, blocks till finished
        /// </summary>
        public void UnlockGate()
        {
            if (GateStatus != RelayStatus.BadCOM)
            {
                // The port may still be open if an earlier close failed, so it is opened only when
                // needed.
                if (!gatePort.IsOpen)
                    gatePort.Open();

                try
                {
                    OpenGate();
                    // Blocks the calling thread, so the gate stays unlocked for OpenTime
                    // milliseconds; with zero it locks again right away.
                    System.Threading.Thread.Sleep(OpenTime);
                }
                finally
                {
                    // The nested finally closes the port even if the lock command's write throws,
                    // and the outer finally sends the lock command even if the open command or the
                    // sleep failed.
                    try
                    {
                        LockGate();
                    }
                    finally
                    {
                        if (gatePort.IsOpen)
                            gatePort.Close();
                    }
                }
            }
            else
            {
                throw new Exception(string.Format("{0} is not usable", gatePort.PortName));
            }
        }

        private void OpenGate()
        {
            // If the protocol matches no case, this empty array is written and no bytes are sent.
            byte[] command = {};

            switch (GateRelayProtocol)
            {
                case RelayProtocol.Pencom:
                    command = new byte[] { 0x41, 0x48, 0x31, 0x0D, 0x00 };
                    break;
                case RelayProtocol.NCD:
                    command = new byte[] { 0xFE, 0x01 };
                    break;
            }

            gatePort.Write(command, 0, command.Length);
        }

        private void LockGate()
        {
            byte[] command = {};

            switch (GateRelayProtocol)
            {
                case RelayProtocol.Pencom:
                    command = new byte[] { 0x41, 0x4C, 0x31, 0x0D, 0x00 };
                    break;
                case RelayProtocol.NCD:
                    command = new byte[] { 0xFE, 0x00 };
                    break;
            }

            gatePort.Write(command, 0, command.Length);
        }

        public void ChangeCOMPort(string newCom)
        {
            if (gatePort != null && gatePort.IsOpen)
            {
                gatePort.Close();
            }

            gatePort.PortName = newCom;
            try
            {
                gatePort.Open();
                gatePort.Close();
                // A good test here clears an earlier BadCOM, so UnlockGate works again.
                GateStatus = RelayStatus.Closed;
            }
            catch (Exception)
            {
                // A failed probe marks the relay unusable until a working port is set.
                GateStatus = RelayStatus.BadCOM;
            }
        }
    }
}
