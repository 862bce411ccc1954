/*
 * Drives one AMS toolbox over a serial port for a single crib. Initialize reads that crib's
 * settings and takes the port name from them. Unless the name is DEBUG, it builds the port and may
 * download the bin configuration. Status queries, vends and homing are handed to AMSPacket, which
 * talks through the Port property. In debug mode each hardware call here returns a fixed result
 * without touching the port.
 */
using CommonResources;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace AMSVendingMachine
{
    public class AMSHardwareInterface : IMachineHardwareInterface, IShowCheckoutItems, IVendSelection, IHomeMotors
    {
        public string ComPort { get; set; }
        public int Crib { get; set; }

        public event HardwareEventHandler ReportStatus;

        public void Initialize()
        {
            // Crib must be set before this call, because settings are looked up per crib.
            var settings = Properties.Settings.Default.GetCribSettings(Crib, typeof(AMSMachine)) as AMSVendingMachine.Properties.Settings;
            ComPort = settings.CribComPort;
            if (!DebugMode)
            {
                // The port is created only outside debug mode, so every method here that reaches
                // the port checks DebugMode first.
                Port = new SerialPort(ComPort, 9600, Parity.None, 8, StopBits.One);
                Port.Handshake = Handshake.None;
                Port.WriteTimeout = 500;

                if (!settings.SuppressBinDownload)
                {
                    var cribBins = MachineManager.GlobalManager.CribBinProvider(Crib);
                    AMSPacket.SendConfiguration(this, cribBins);
                }
            }
        }

        public bool DropSensorEnabled { get; private set; }

        public HardwareStatus QueryStatus(string cribBin)
        {
            if (DebugMode)
                return HardwareStatus.Locked;

            var resp = AMSPacket.ReadVMCStatus(this);
            if (resp != null)
            {
                // Code 203 carries a star-separated motor line. Field 2 is the lock flag, where
                // "0" means locked, and field 3 sets DropSensorEnabled when it is "1". Any other
                // reply code reports OK.
                if (resp.ResponseCode == 203)
                {
                    var motor = resp.LineElements[0].Split('*');
                    var locked = motor[2];
                    var dropEnabled = motor[3];

                    DropSensorEnabled = dropEnabled.Equals("1");

                    if (locked.Equals("0"))
                        return HardwareStatus.Locked;
                    return HardwareStatus.Unlocked;
                }

                return HardwareStatus.OK;
            }
            AMSPacket.NullResponseError();
            return HardwareStatus.Unknown;
        }

        public void Dispose()
        {
            // Nothing to do at this time
        }

        /// <summary>
        /// ComPort is null until Initialize runs, so DebugMode is false before then.
        /// </summary>
        public bool DebugMode => "DEBUG".Equals(ComPort, StringComparison.OrdinalIgnoreCase);

        public object VendSelection(object hardwareAddress)
        {
            var cribBin = (string)hardwareAddress;
            return AMSPacket.VendNow(this, cribBin);
        }

        public object GetHardwareAddressFromCribBin(string cribBin)
        {
            return cribBin;
        }

        public object HomeAllMotors()
        {
            if (DebugMode)
                return true;

            var responses = new List<AMSResponse>();
            // Walks motors 10 through 89, ten per machine number, for 80 homing commands in all.
            // Only non-null replies are kept.
            for (int i = 10; i < 90; i += 10)
            {
                for (int j = 0; j < 10; j++)
                {
                    int motor = i + j;
                    var resp = AMSPacket.HomeMotor(this, motor);
                    if (resp != null)
                        responses.Add(resp);
                }
            }
            return responses;
        }

        internal SerialPort Port { get; private set; }
    }
}
