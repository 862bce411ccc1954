/*
 * Controls an electronic-lock cabinet whose bins are numbered by door and whose doors open through
 * ModulockCAInterface. Initialize collects the door index of every bin in the crib and builds
 * Groups, which assigns a bin the unused doors just before its own. Issue and Return both build a
 * BinOpenInfo from the bin id and Groups and pass its door list to VendSelection, so quantities
 * never change which doors open. BinOpenInfo reads Groups, which only Initialize builds.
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
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using System.Windows.Forms;
using ModuLockHardware.Properties;
using CabLockHardware;
using CommonResources;


namespace ModuLockHardware
{
    [FriendlyName("MultiStore-EL")]
    public class MultiStoreElectronicLockMachine : IMachine, IDisposable, IAdjust, ICount, IIssue, IReturn, ITakeAfterIssue
    {


        #region Inner Class

        /// <summary>
        /// Turns a bin id such as 100-04 into zero-based door index 3, then opens the whole group
        /// stored under that index when there is one. A non-numeric second part or a door number of
        /// 0 throws.
        /// </summary>
        internal class BinOpenInfo
        {
            public BinOpenInfo(string cribBin, Dictionary<int, int[]> groups)
            {

                //format should be:
                //cribBin (like 100-04)
                string[] cribParts = cribBin.Split('-');
                int startingLocker = -1;
                if (cribParts.Length < 2 || !Int32.TryParse(cribParts[1], out startingLocker))
                    throw new Exception("Bin format not supported");

                //drawers and layouts are stored in zero based code
                startingLocker--;
                DoorsToOpen = new List<int>();

                if (startingLocker != -1)
                {
                    if (groups.ContainsKey(startingLocker))
                        DoorsToOpen.AddRange(groups[startingLocker]);
                    else
                        DoorsToOpen.Add(startingLocker);    
                }
                else
                    throw new Exception("Wrong bin format");
            }

            internal List<int> DoorsToOpen { get; private set; }
        }

        #endregion 
        
        #region Variables

        Properties.Settings _mySettings;
        /// <summary>
        /// Created in the constructor, so Crib, which is stored on it, can be set before
        /// Initialize.
        /// </summary>
        ModulockCAInterface _hardware;

        #endregion 
        
        public MultiStoreElectronicLockMachine()
        {
            this._hardware = new ModulockCAInterface();
        } 

        /// <summary>
        /// Maps a bin's door index to every door it opens, including the unassigned doors before
        /// it; a door that directly follows the previous bin's door has no entry.
        /// </summary>
        public Dictionary<int, int[]> Groups { get; private set; }
        
        #region IMachine Members

        public void Initialize()
        {
            _mySettings = (Properties.Settings)
                Properties.Settings.Default.GetCribSettings(
                    this.Crib, this.GetType());

           //configure the grouping for bins. See documentation for more 
            List<int> doors = new List<int>();
            // Bins with an unreadable number give -1 and are skipped, and a door shared by several
            // bins is counted once.
            foreach (string cribBin in GlobalManager.CribBinProvider(this.Crib))
            {
                int k = GetHardwareAddressFromCribBin(cribBin);
                if (k != -1 && !doors.Contains(k))
                    doors.Add(k);
            }

            doors.Sort();
            int counter = 0;
            this.Groups = new Dictionary<int, int[]>();
            for (int i = 0; i < doors.Count; i++)
            {
                int crtDoor = doors[i];
                // counter holds the doors already absorbed into groups, so diff is the number of
                // unassigned doors just before this one. Example: doors 0, 1, 4, 5 make a group
                // only at i = 2, where diff is 4 - 2 - 0 = 2, so Groups[4] = {2, 3, 4}; door 5
                // then gives diff 0.
                int diff = crtDoor - i - counter;
                if (diff == 0) continue; //no group needed

                counter += diff;
                // The group runs from the door after the previous bin's door, or from door 0 for
                // the first bin, through this door.
                int minLocker = i > 0 ? doors[i - 1] : -1;
                List<int> crtGroup = new List<int>();
                for (int j = minLocker + 1; j <= crtDoor; j++)
                    crtGroup.Add(j);
                this.Groups[crtDoor] = crtGroup.ToArray();
            }

            _hardware.Initialize();
        }

        /// <summary>
        /// Returns the zero-based door index. A missing or non-numeric second part is reported and
        /// yields -1, which Initialize skips.
        /// </summary>
        public int GetHardwareAddressFromCribBin(string cribBin)
        {
            string[] split = cribBin.Split('-');
            int number = 0;
			if (split.Length < 2 || !Int32.TryParse(split[1], out number))
            {
                GlobalManager.
                    OnMachineError(string.Format(ATRMessage.Invalid_CribBin_Format_0,cribBin),
                    string.Format(ATRMessage.Bin_0_has_an_invalid_format_The_expected_CribBin_format_for_this_machine_is_CRIBDOORNUMBERXX, cribBin),
                    MessageBoxButtons.OK, new Exception("Invalid Bin Format"));
            }

            return number - 1; //the module numbers are from 0 to max - 1
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get
            {
                return _hardware;
            }
            set
            {
                // An interface of any other type leaves _hardware null.
                _hardware = value as ModulockCAInterface;
            }
        }

        /// <summary>
        /// The crib is stored on the hardware interface, so replacing HardwareInterface also
        /// changes the crib read here.
        /// </summary>
        public int Crib {
            get{return _hardware.Crib;}
            set {_hardware.Crib=value;}
        }

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.PickUpFromBin; }
        }

        public int CribType
        {
            get { return 19; }
        }

        public void Dispose()
        {
            _hardware.Dispose();
        }


        #endregion

        #region IAdjust Members

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        #endregion

 

        #region IIssue Members

        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            // The TakeAfterIssue flag is copied from the CabLock multistore setting before every
            // issue; the quantity arguments take no part in it.
            ATRLiteManager.Global.TakeAfterIssue = CabLockMultistore.TakeAfterIssue;

            BinOpenInfo boi = new BinOpenInfo(cribBin, this.Groups);
            return (bool)_hardware.VendSelection(boi.DoorsToOpen);
        }

        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return false;
        }

        #endregion 

        #region IReturn Members

        public bool Return(string bin, int returnQuantity)
        {
            // A return opens the same doors as an issue of that bin, whatever the quantity.
            BinOpenInfo boi = new BinOpenInfo(bin, this.Groups);
            return (bool)_hardware.VendSelection(boi.DoorsToOpen);
        }

        #endregion

        
    }
}
