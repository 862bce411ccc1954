/*
 * Sends one-shot lock and unlock commands to a relay controller on a serial port. Each command
 * opens the port, writes a fixed byte sequence and closes the port again. A static lock object
 * makes calls from different threads run one at a time. The protocol name selects the bytes sent,
 * and a port named "DEBUG" in any case makes both commands return without doing anything.
 */
using System;
using System.IO.Ports;
using ValviVik.ATR.BOL;

namespace AccuDrawerCAHardware
{
    /// <summary>
    ///     Helping container class containing the API to interact with the MagneticLock
    ///     devices.
    /// </summary>
    public static class MagneticLock
    {
        private static object _syncObject = new object();

        /// <summary>
        /// The parse ignores case. A null, empty or unknown name is caught, logged and replaced by
        /// Pencom. A numeric string such as "1" parses to NCD, while a number outside the enum
        /// parses without error and then reaches the default branch, which throws.
        /// </summary>
        private static RelayProtocol ParseProtocol(string protocol)
        {
            var used = RelayProtocol.Pencom;
            try
            {
                used = (RelayProtocol) Enum.Parse(typeof (RelayProtocol), protocol, true);
            }
            catch (Exception e)
            {
                ATRLiteManager.Logger.Error("Failed to parse protocol '" + protocol + "' for Magenetic lock! Defaulting to 'PENCOM'...", e);
            }
            return used;
        }

        /// <summary>
        ///     Static command for unlocking MagneticLock on AccuDrawer Carousel Machine.
        /// </summary>
        /// <param name="comPort"></param>
        /// <param name="protocol"></param>
        /// <exception cref="Exception">Protocol is not defined.</exception>
        public static void Unlock(string comPort, string protocol="PENCOM")
        {
            if (string.Equals("DEBUG", comPort, StringComparison.InvariantCultureIgnoreCase))
                return;
            lock (_syncObject)
            {
                var used = ParseProtocol(protocol);
                // OpenComPort sets only the port name, so the link uses the SerialPort defaults of
                // 9600 baud, no parity, 8 data bits and one stop bit.
                using (var serialPort = OpenComPort(comPort))
                {
                    byte[] data;
                    switch (used)
                    {
                        case RelayProtocol.Pencom:
                            // Lock and Unlock use the same command layout for each protocol and
                            // differ only in their command bytes.
                            data = new byte[] {(byte) 'A', (byte) 'H', (byte) '1', (byte) 13, (byte) 0};
                            break;
                        case RelayProtocol.NCD:
                            data = new byte[] {254, 1};
                            break;
                        default:
                            throw new Exception("Unknown relay protocol requested.");
                    }

                    // If Write throws, the using block still disposes the port.
                    serialPort.Write(data, 0, data.Length);
                    serialPort.Close();
                }
            }
        }

        /// <summary>
        ///     Static command for locking MagneticLock on AccuDrawer Carousel Machine.
        /// </summary>
        /// <param name="comPort"></param>
        /// <param name="protocol"></param>
        /// <exception cref="Exception">Protocol is not defined.</exception>
        public static void Lock(string comPort, string protocol = "PENCOM")
        {
            if (string.Equals("DEBUG", comPort, StringComparison.InvariantCultureIgnoreCase))
                return;
            lock (_syncObject)
            {
                var used = ParseProtocol(protocol);
                using (var serialPort = OpenComPort(comPort))
                {
                    byte[] data;
                    switch (used)
                    {
                        case RelayProtocol.Pencom:
                            data = new byte[] {(byte) 'A', (byte) 'L', (byte) '1', (byte) 13, (byte) 0};
                            break;
                        case RelayProtocol.NCD:
                            data = new byte[] {254, 0};
                            break;
                        default:
                            throw new Exception("Unknown relay protocol requested.");
                    }

                    serialPort.Write(data, 0, data.Length);
                    serialPort.Close();
                }
            }
        }

        /// <summary>
        /// The caller owns the open port it returns. An Open failure, such as a port already in
        /// use, propagates out of Lock or Unlock.
        /// </summary>
        private static SerialPort OpenComPort(string comPort)
        {
            var serialPort = new SerialPort(comPort);
            serialPort.Open();
            return serialPort;
        }

        public enum RelayProtocol
        {
            Pencom,
            NCD
        }
    }
}
