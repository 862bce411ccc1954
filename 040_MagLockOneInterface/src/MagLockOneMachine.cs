/*
 * Adapts the machine-management interfaces to a magnetic-lock cabinet by forwarding its hardware
 * actions to one MagLockOneMachineInterface instance. Issue and Return both just unlock the named
 * bin and ignore quantities. Stocking runs the shared stock routine, then unlocks each bin it
 * handled and reports only the bins that opened.
 */
using System;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using System.Collections.Generic;
using CommonResources;
using System.Runtime.CompilerServices;
using System.IO.Ports;

namespace MagLockOneInterface
{
    [FriendlyName("MagLock One")]
    public class MagLockOneMachine : IMachine, IDisposable, IAdjust,
        ICount, IIssue, IReturn, IStockable
    {
        private MagLockOneMachineInterface _hardwareInterface;

        ///<summary>
        ///  This constructor must take no parameters.
        ///</summary>
        public MagLockOneMachine()
        {
            _hardwareInterface = new MagLockOneMachineInterface();
        }

        public void Initialize()
        {
            _hardwareInterface.Initialize();
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get { return _hardwareInterface; }
            // The setter casts, so assigning any other IMachineHardwareInterface type throws
            // InvalidCastException.
            set { _hardwareInterface = (MagLockOneMachineInterface)value; }
        }

        public int Crib
        {
            get { return _hardwareInterface.Crib; }
            // Setting the crib also refreshes the interface's station number when a station number
            // provider is registered.
            set { _hardwareInterface.Crib = value; }
        }

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.UserChoosesIssueQuantity; }
        }

        public void Dispose()
        {
            _hardwareInterface.Dispose();
        }

        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            // Quantities are ignored: success means the unlock command was written and the status
            // poll afterwards reported NotReady.
            return _hardwareInterface.Open(cribBin);
        }

        public bool Return(string bin, int returnQuantity)
        {
            return _hardwareInterface.Open(bin);
        }

        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return true;
        }

        public bool Adjust(string cribBin, int newQuantity)
        {
            // Bin is already stocked...
            return true;
        }

        public int CribType
        {
            // Same value the settings class returns from GetCribType.
            get { return 18; }
        }

        public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties)
        {
            // The shared routine decides which bins count as stocked; each is then unlocked, and a
            // bin whose lock fails is dropped from the returned map.
            var handled = MachineManager.GlobalManager.StandardStock(binQuanties, this.Crib);
            var absoluteHandled = new Dictionary<string, int>();
            foreach (var bin in handled)
            {
                if (_hardwareInterface.OpenMaglock(bin.Key))
                {
                    absoluteHandled.Add(bin.Key, bin.Value);
                }
            }
            return absoluteHandled;
        }
    }
}
