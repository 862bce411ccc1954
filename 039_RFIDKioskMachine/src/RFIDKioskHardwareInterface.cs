/*
 * Reports a kiosk's hardware status by finding the registered machine for this crib and checking
 * its tag reader; initialization and disposal do nothing.
 */
using System.Linq;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.ATR.MachineManagement.Hardware;

namespace RFIDKioskMachine
{
    public class RFIDKioskHardwareInterface : IMachineHardwareInterface, IShowCheckoutItems
    {
        public event HardwareEventHandler ReportStatus;
        public void Initialize() { }
        public virtual int Crib { get; set; }
        public HardwareStatus QueryStatus(string cribBin)
        {
            // First throws if no registered machine has this crib, and the cast throws if that
            // machine is not an RFIDKiosk.
            var kiosk = (RFIDKiosk)GlobalManager.Machines.First(m => m.Crib == Crib);

            if (!kiosk.TagReader.ReaderOk)
            {
                return HardwareStatus.HardwareFailed;
            }
            return HardwareStatus.HardwareReady;
        }

        public void Dispose() {}
    }
}
