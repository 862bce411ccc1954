using System;
using System.Collections.Generic;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.Data;

namespace AMSVendingMachine
{
    [FriendlyName("AMS Toolbox")]
    public class AMSMachine : IMachine, IAdjust, ICount, IIssue, IStockable
    {
        protected AMSHardwareInterface _hardwareInterface;
        /// <summary>
        /// Static, so all AMS machines share it; Issue must set it just before the vend that reads
        /// it during motor number calculation.
        /// </summary>
        internal static int _currentBinQty;

        public AMSMachine()
        {
            _hardwareInterface = new AMSHardwareInterface();
        }

        public void Initialize()
        {
            _hardwareInterface.Initialize();
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get
            {
                return _hardwareInterface;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public int Crib
        {
            get
            {
                return _hardwareInterface.Crib;
            }
            set
            {
                _hardwareInterface.Crib = value;
            }
        }

        public IssueMode MachineIssueMode => IssueMode.Vend;

        public void Dispose()
        {
            _hardwareInterface.Dispose();
        }

        /// <summary>
        /// The quantity parameter is not used; each call vends one item.
        /// </summary>
        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            // A Feature needed by the AMS is the concept of a "grouped bin" where there are xx motor numbers
            // that form the  grouped bin.  Since the transactions may be for half or so of the group, some mathematics are 
            // employed to correctly position the machine appropriately.  This "currentBinQty" parameter helps figure this out...
            _currentBinQty = currentBinQty; // the setter does nothing for us, it's just a temp static variable used in Extensions.cs...
            // VendSelection returns VendNow's bool outside debug mode.
            if ((bool)(_hardwareInterface.VendSelection(cribBin)))
                return true;
            else
                return false;
        }

        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return false;
        }

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        /// <summary>
        /// Must match GetCribType in Settings, which also returns 16.
        /// </summary>
        public int CribType => 16;

        public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties)
        {
            return MachineManager.GlobalManager.StandardStock(binQuanties, Crib);
        }
    }

    [FriendlyName("AMS Locker")]
    public class AMSLocker : AMSMachine, IReturn
    {
        public AMSLocker()
        {
        }

        /// <summary>
        /// Returning to a locker opens the bin the same way a vend does; returnQuantity is not
        /// used.
        /// </summary>
        public bool Return(string bin, int returnQuantity)
        {
            return (bool)_hardwareInterface.VendSelection(bin);
        }
    }
}
