/*
 * Drives a locker bank in which one bin id can cover several adjacent lockers. An issue or return
 * quantity becomes a starting locker and a count of doors, and each door is then opened through
 * the serial interface that Initialize creates. The locker number comes from
 * ModuLockMachineInterface.GetHardwareAddress, and an optional numeric third dash-separated part
 * of the bin id gives how many lockers are joined. Quantities are counted in packs of the
 * station's EffectiveDefaultQty, with full lockers taken to sit at the end of a joined run and
 * empty ones at its start. Before Initialize runs there is no interface, so every open returns
 * false.
 */
using System;
using ValviVik.ATR.MachineManagement;
using Csla.WORMapper;
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using System.IO.Ports;

namespace ModuLockHardware
{
    [FriendlyName("ModuLock")]
    public class ModuLockMachine : IMachine, IDisposable, IAdjust, ICount, IIssue, IReturn
    {
        // Local members
        private IMachineHardwareInterface _hardware;
        /// <summary>
        /// Read from the crib's SmartLockers setting; selects the capacity-based door range in
        /// Issue.
        /// </summary>
        private bool _smartLockers;


        public void Initialize()
        {
            // Settings are looked up per crib and keyed by this machine type, the same lookup the
            // interface makes in its own Initialize.
            Properties.Settings s = 
                (Properties.Settings)Properties.Settings.Default.GetCribSettings(
                    this.Crib, this.GetType());
            _smartLockers = s.SmartLockers;
            // Replaces any interface assigned through HardwareInterface; initializing it right
            // away tests the serial port before the first vend.
            _hardware = new ModuLockMachineInterface(this.Crib);
            _hardware.Initialize();
        }

        #region IMachine Members

        public IMachineHardwareInterface HardwareInterface
        {
            get { return _hardware; }
            set { _hardware = value; }
        }

        public int Crib { get; set; }

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.PickUpFromBin; }
        }

        public int CribType
        {
            get { return 14; }
        }

        public void Dispose()
        {
            // The interface is still null if Initialize never ran.
            if (this._hardware != null)
                this._hardware.Dispose();
            
        }

        #endregion

        #region IAdjust Members

        /// <summary>
        /// Quantity changes need no hardware action here, so every adjustment is accepted.
        /// </summary>
        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        #endregion

        #region IIssue Members

        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            int repeat = 1;
            string[] cribBinSplit = cribBin.Split('-');
            int joined = 1;
            // Element 3 of the address array is the locker number decoded from the bin id's second
            // part, e.g. "100-B3" gives 1 * 8 + 3 = 11.
            int startLock = (int)((object[])
                ModuLockMachineInterface.GetHardwareAddress(cribBin))[3];

            // Only ids with exactly three parts and a numeric third part are treated as joined
            // runs; any other id opens just the one locker at startLock.
            if (cribBinSplit.Length == 3 && Int32.TryParse(cribBinSplit[2], out joined))
            {
                // A quantity of zero opens every locker in the run.
                if (quantity == 0)
                    repeat = joined;
                else                
                {
                    STATION s = WORMapperBusinessBase<STATION>.Get(cribBin);
                    int curQty = currentBinQty;
                    // Quantities become whole packs; newMax is the 1-based position of the lowest
                    // pack being issued, i.e. the packs left after the issue plus one.
                    int curMax = curQty / s.EffectiveDefaultQty;
                    int newMax = (curQty - quantity) /s.EffectiveDefaultQty + 1;
                    // Capacity per locker in packs; falls back to the current quantity as total
                    // capacity when BinCapacity is null.
                    int maxPerBin = (s.BinCapacity ?? curQty) / joined /
                        s.EffectiveDefaultQty;

                    if (_smartLockers && joined > 1 && curMax != 0 && maxPerBin != 0)
                    {
                        // Lockers fill from the end, so ceil(packs / maxPerBin) lockers are
                        // occupied and the first one sits at joined minus that. Example: joined 4,
                        // capacity 8, pack 1 gives maxPerBin 2; issuing 3 of 8 gives curMax 8,
                        // newMax 6, lower 0, upper 1, so start and start+1 open.
                        int lower = joined - (curMax + maxPerBin - 1) / maxPerBin;
                        int upper = joined - (newMax + maxPerBin - 1) / maxPerBin;
                        startLock += lower;
                        repeat = upper - lower + 1;
                    }
                    else if (joined > 1)
                    {
                        //offset till first min for all grouped items (not bill wise)
                        int offset = joined - currentBinQty / 
                            s.EffectiveDefaultQty;
                        
                        // offset is the number of empty lockers ahead of the first full one,
                        // clamped to 0..joined-1 so the last locker is still addressed. Example:
                        // joined 4, pack 1, current 3, quantity 2 gives offset 1 and repeat 2,
                        // opening start+1 and start+2.
                        if (offset < 0)
                            offset = 0;
                        if (offset >= joined)
                            offset = joined - 1;
                        startLock += offset;

                        // Less than one pack makes repeat 0, so OpenLockers opens nothing and
                        // returns false.
                        repeat = quantity / s.EffectiveDefaultQty;
                        if (repeat > joined - offset)
                            repeat = joined - offset;

                    }
                }
            }

            return OpenLockers(repeat, startLock);            
        }

        /// <summary>
        /// Each door is addressed as "X-n", which GetHardwareAddress parses back to locker n. Only
        /// the last vend's result is returned, and false comes back when repeat is 0 or the
        /// interface cannot vend.
        /// </summary>
        private bool OpenLockers(int repeat, int locker)
        {
            IVendSelection vending = _hardware as IVendSelection;
            bool ret = false;
            if (vending != null)
            {
                for (int i = 0; i < repeat; i++)
                {
                    int offset = locker + i;
                    string hardwareAddress = string.Format("X-{0}", offset);
                    ret = (bool)vending.VendSelection(hardwareAddress);                    
                }
            }
            return ret;
        }


        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return true;
        }

        #endregion 

        #region IReturn Members

        public bool Return(string bin, int returnQuantity)
        {
            int repeat = 1;
            string[] cribBinSplit = bin.Split('-');
            int joined = 1;
            int startLock = (int)((object[])
                ModuLockMachineInterface.GetHardwareAddress(bin))[3];

            if (cribBinSplit.Length == 3 && Int32.TryParse(cribBinSplit[2], out joined))
            {
                STATION s = WORMapperBusinessBase<STATION>.Get(bin);
                // An unset bin quantity counts as empty.
                int binQty = s.BinQuantity ?? 0;
                int offset = joined - binQty / 
                    s.EffectiveDefaultQty;

                // Unlike Issue, offset may reach joined here, which happens when the run is empty.
                if (offset < 0)
                    offset = 0;
                if (offset > joined)
                    offset = joined;
                startLock += offset;

                // Returned packs go into the empty lockers just before the first full one, so the
                // start moves back by the pack count, but never below the locker number parsed
                // from the id's second part. Example: joined 4, pack 1, bin quantity 1, returning
                // 2 gives offset 3, start base+1 and repeat 2, opening base+1 and base+2.
                startLock -= returnQuantity / s.EffectiveDefaultQty;

                if (startLock < Int32.Parse(cribBinSplit[1]))
                    startLock = Int32.Parse(cribBinSplit[1]);

                // The door count uses the returned packs, capped at the number of empty
                // lockers.
                repeat = returnQuantity / s.EffectiveDefaultQty;
                if (repeat > offset)
                    repeat = offset;
            }
 
            // Fewer than one whole pack returned opens nothing and gives false.
            return (repeat>0 && OpenLockers(repeat, startLock));
        }

        #endregion

        
    }
}
