/*
 * Supplies the hardware interface for a machine with no device, always reporting Manual status.
 * The base class does nothing on Initialize or SetTakeAfterIssue. The multi-issue subclass
 * overrides SetTakeAfterIssue to register a callback that lists the stations of its crib.
 */
using System.Collections.Generic;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;

namespace PointOfUseMachine
{
    public class PouMachineInterface : IMachineHardwareInterface, IShowCheckoutItems
    {
        #region IMachineHardwareInterface Members

        public event HardwareEventHandler ReportStatus;

        public virtual void Initialize()
        {
        }

        internal virtual void SetTakeAfterIssue()
        {
        }

        public int Crib { get; set; }

        public HardwareStatus QueryStatus(string cribBin)
        {
            return HardwareStatus.Manual;
        }
        public void Dispose()
        { }

        #endregion

    }

    public class PouMachineMultiIssue : PouMachineInterface, ITakeAfterIssue
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal override void SetTakeAfterIssue()
        {
            // Stores the method rather than a list, so Crib is read each time the global manager
            // calls it.
            ATRLiteManager.Global.TakeAfterIssue = GetStations;
        }

        private IList<ValviVik.ATR.Data.STATION> GetStations()
        {
            // The Crib value fills the {0} placeholder in the filter.
            return ValviVik.ATR.Data.STATION.GetList("CRIB = {0}", "CRIBBIN", Crib);
        }
    }
}
