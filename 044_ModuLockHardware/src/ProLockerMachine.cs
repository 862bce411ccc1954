/*
 * Controls a locker bank whose bins are described by ModulockCAInterface.BinOpenInfo: a starting
 * locker, a Joined count of doors that open together, and a Grouped count of such sets. Issue and
 * Return turn quantities into zero-based door indexes, using the station's EffectiveDefaultQty as
 * pack size and taking full sets to sit at the end of a bin's range. Stock opens bins through this
 * class's zero-quantity Issue. Receive runs a helper whose hardware step calls GlobalManager.Issue
 * with zero quantities and forwards its results through Received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.MachineManagement;
using Csla.WORMapper;
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using static ValviVik.ATR.Hardware.MachineManager;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.Controls.Interfaces;
using ValviVik.ATR.Hardware.MachineSpecificBL;

namespace ModuLockHardware
{
    [FriendlyName("ProLock")]
    public class ProLockerMachine : IMachine, IDisposable, IAdjust, ICount, IIssue, IReturn, IStockable, IReceive
    {
        #region ReceiveHelper
        /// <summary>
        /// Receive helper, built with a Sorter, whose hardware action is a zero-quantity issue
        /// through GlobalManager.
        /// </summary>
        public class ProLockReceiveHelper : ReceiveHelper
        {
            public ProLockReceiveHelper()
                : base(new Sorter())
            {
            }
            protected override bool HardwareAction(string bin)
            {
                return GlobalManager.Issue(bin, 0, 0);
            }
        }
        #endregion

        Properties.Settings _settings;
        ModulockCAInterface _hardware;
        /// <summary>
        /// The interface is created here, so Crib, which is stored on it, can be set before
        /// Initialize.
        /// </summary>
        public ProLockerMachine()
        {
            this._hardware = new ModulockCAInterface();
        } 

        #region IMachine Members

        public void Initialize()
        {
            // Of these settings only SmartLockers is read, in UserChoosesIssueQuantity.
            _settings = Properties.Settings.Default.GetCribSettings(
                this.Crib, typeof(ProLockerMachine)) as Properties.Settings;

            _hardware.Initialize();
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get
            {
                return _hardware;
            }
            set
            {
                _hardware = value as ModulockCAInterface;
            }
        }

        public int Crib
        {
            get { return _hardware.Crib; }
            set { _hardware.Crib = value; }
        }

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.PickUpFromBin; }
        }

        /// <summary>
        /// Virtual, so a derived machine can report its own type code.
        /// </summary>
        public virtual int CribType
        {
            get { return 13; }
        }

        public void Dispose()
        {
           _hardware.Dispose();
        }


        /// <summary>
        /// Forwards each result from the receive helper to Received subscribers, if any.
        /// </summary>
        private void Helper_Received(string cribBin, bool successful)
        {
            if(this.Received!=null)
                this.Received(cribBin, successful);
        }



        #endregion

        #region IAdjust Members

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        #endregion

        #region IReceive Members

        public event ReceiveReporter Received;

        #endregion

        #region IIssue Members
        
        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            ModulockCAInterface.BinOpenInfo boi = 
                _hardware.GetHardwareAddressFromCribBin(cribBin) as ModulockCAInterface.BinOpenInfo;
            
            List<int> doors = new List<int>();
            // Zero quantity and zero current quantity mean a count, and all Joined * Grouped doors
            // open. Example: StartingLocker 5, Joined 2, Grouped 3 opens doors 4 to 9.
            if (quantity == 0 && currentBinQty == 0)
            {
                //count
                for (int i = 0, j = boi.Joined * boi.Grouped; i < j; i++)
                    doors.Add(boi.StartingLocker + i - 1);
            }
            else
            {
                //issue
                int startLock = boi.StartingLocker;
                int noLocksToOpen = 1;
                // With a single set there is nothing to choose, so Joined doors from the start
                // open whatever the quantity.
                if (boi.Grouped > 1)
                {
                    int remaining = 1;
                    STATION s = Csla.WORMapper.WORMapperBusinessBase<STATION>.Get(cribBin);
                    // Without a station record the pack size stays 1 and one set opens.
                    if (s != null)
                    {
                        remaining = s.EffectiveDefaultQty;
                        noLocksToOpen = quantity / remaining;
                    }

                    // Full sets sit at the end, so the first full set follows the empty ones.
                    // Example: Joined 2, Grouped 3, pack 1, current 2, quantity 1 moves the start
                    // to 5 + 2 * (3 - 2) = 7 and opens doors 6 and 7.
                    startLock += boi.Joined * (boi.Grouped - currentBinQty / remaining);
                }

                // The set count is scaled to doors; a quantity below one pack leaves the door list
                // empty.
                noLocksToOpen *= boi.Joined;

                for (int i = 0; i < noLocksToOpen; i++)
                    doors.Add(startLock + i - 1);
            }
            
            // ModulockCAInterface.VendSelection returns a boxed bool; only true counts as opened.
            return ((this._hardware.VendSelection(doors) as bool?) == true);
        }

        public bool UserChoosesIssueQuantity(string cribBin)
        {           
            // The user picks the quantity unless the bin id contains a g in either case, and the
            // SmartLockers setting lets the user pick even then.
            return !cribBin.Contains('g') && !cribBin.Contains('G') || _settings.SmartLockers;
        }

        #endregion

        #region IReturn Members

        public bool Return(string cribBin, int quantity)
        {
            ModulockCAInterface.BinOpenInfo boi = 
                _hardware.GetHardwareAddressFromCribBin(cribBin) as ModulockCAInterface.BinOpenInfo;

            List<int> doors = new List<int>();
            int startLock = boi.StartingLocker;
            int noLocksToOpen = 1;
            int amount = 1;
            if (boi.Grouped > 1)
            {
                int binQty = 0;
                STATION s = Csla.WORMapper.WORMapperBusinessBase<STATION>.Get(cribBin);
                if (s != null)
                {
                    amount = s.EffectiveDefaultQty;
                    binQty = s.BinQuantity ?? 0;
                }

                // Exactly one set opens: the empty set just before the first full one, once the
                // returned packs are counted. Example: Joined 1, Grouped 4, StartingLocker 10,
                // pack 1, bin quantity 2, returning 1 gives start 10 + (4 - 2 - 1) = 11 and door
                // 10.
                startLock += boi.Joined * (boi.Grouped - binQty / amount - quantity / amount);
                
            }

            noLocksToOpen *= boi.Joined;

            for (int i = 0; i < noLocksToOpen; i++)
                doors.Add(startLock + i - 1);
            
            return ((this._hardware.VendSelection(doors) as bool?) == true);
        }

        #endregion

        #region IStockable Members

        public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties)
        {
            // Each bin chosen by StandardStock is opened in full through the count path of Issue;
            // only bins that opened are returned, each with the quantity StandardStock gave.
            Dictionary<string, int> toOpen = GlobalManager.StandardStock(binQuanties, this.Crib);
            Dictionary<string, int> stocked = new Dictionary<string, int>();
           
            foreach (var toOpenKvp in toOpen)
            {
                if (Issue(toOpenKvp.Key, 0, 0))
                    stocked.Add(toOpenKvp.Key, toOpenKvp.Value);
            }
            return stocked;
        }

        #endregion

        #region IReceive Members

        public void Receive(List<string> bins, ReceiveModes mode)
        {
            // A fresh helper is used on each call, and the handler is removed after SpecialReceive
            // so the helper keeps no link to this machine.
            ProLockReceiveHelper helper = new ProLockReceiveHelper();
            helper.MyCrib = this.Crib;
            helper.Received += Helper_Received;
            helper.SpecialReceive(mode);
            helper.Received -= Helper_Received;

        }

		    #endregion
    }
}
