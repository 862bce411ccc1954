/*
 * Drives cabinet door locks through a relay board on a serial port, one relay output per cab
 * number taken from a crib bin string. CabLockMachine and CabLockMultistore are the machine types
 * the manager calls; both create a CabLockHardwareInterface in Initialize and send every issue,
 * return and stocked bin through VendSelection. VendSelection queues Open on the thread pool, so
 * callers learn only whether the work was queued. Open energises the relays, keeps them on for
 * DoorTimeout or until a prompt is dismissed, then switches them off. A one-shot timer can switch
 * them off early and close the prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CABoardInterface;
using CommonResources;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using CabLockHardware.Properties;
using Csla.WORMapper;
using ATRMessage = CommonResources.ATRMessage;

namespace CabLockHardware
{
    /// <summary>
    /// Machine type in which every issue, return and stocked bin unlocks its door through the
    /// shared hardware interface, with an operator prompt on each open.
    /// </summary>
    [FriendlyName("CabLock/MagLock")]
    public class CabLockMachine : IMachine, IAdjust, ICount, IIssue, IReturn, IStockable
    {
        private Settings _mySettings;
        private CabLockHardwareInterface _hardware;

        /// <summary>
        /// Must run before any other member. It creates _hardware, and the hardware's Initialize
        /// builds the relay groups from this crib's bins.
        /// </summary>
        public void Initialize()
        {
            _mySettings = Settings.Default.GetCribSettings(this.Crib, this.GetType()) as Settings;
            _hardware = new CabLockHardwareInterface(Crib, this.GetType());
            // With zero openables, OpenAll on this machine's interface loops no times.
            // ShowMessageBox set to true makes each Open wait for the prompt instead of a fixed
            // sleep.
            _hardware.SetNumberOfOpenables(0);
            _hardware.ShowMessageBox = true;
            _hardware.Initialize();
        }
        public IMachineHardwareInterface HardwareInterface
        {
            get { return _hardware; }
            set { _hardware = (CabLockHardwareInterface)value; }
        }

        public int Crib { get; set; }

        public IssueMode MachineIssueMode
        {
            get
            {
                return (IssueMode.SingleItem);
            }
        }

        public void Dispose()
        {
            _hardware.Dispose();
        }

        /// <summary>
        /// Reports success without touching the hardware.
        /// </summary>
        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        /// <summary>
        /// True only means VendSelection did not throw. The door opens later on a pool thread, and
        /// failures there go to OnMachineError, not to this return value.
        /// </summary>
        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            bool bRetVal = false;

            try
            {
                var res = _hardware.VendSelection(cribBin);
                bRetVal = true;
            }
            catch
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return true;
        }

        /// <summary>
        /// Takes the same path as Issue, so a return unlocks the same door. returnQuantity is not
        /// used.
        /// </summary>
        public bool Return(string bin, int returnQuantity)
        {
            bool bRetVal = false;

            try
            {
                var res = _hardware.VendSelection(bin);
                bRetVal = true;
            }
            catch
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        public int CribType
        {
            get
            {
                return 15;
            }
        }

        /// <summary>
        /// StandardStock supplies the bins to open with their quantities. A bin is kept in the
        /// result only when its open was queued. For example, {"01-03": 5} gives {"01-03": 5} once
        /// the work item is accepted.
        /// </summary>
        public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties)
        {
            var dispenseLocs = MachineManager.GlobalManager.StandardStock(binQuanties, Crib);
            var retVal = new Dictionary<string, int>();

            foreach (var kvp in dispenseLocs)
            {
                if ((bool) _hardware.VendSelection(kvp.Key))
                {
                    retVal.Add(kvp.Key, kvp.Value);
                }
            }
            return retVal;
        }
    }

    /// <summary>
    /// Same door handling as CabLockMachine. The prompt is switched by a setting, the quantity is
    /// not chosen by the user, and items in the opened door can be listed after an issue.
    /// </summary>
    [FriendlyName("MultiStore")]
    public class CabLockMultistore : IMachine, IAdjust, ICount, IIssue, IReturn, ITakeAfterIssue, IStockable
    {
        private Settings _mySettings;
        private CabLockHardwareInterface _hardware;

        public void Initialize()
        {
            _mySettings = Settings.Default.GetCribSettings(this.Crib, this.GetType()) as Settings;
            _hardware = new CabLockHardwareInterface(Crib, this.GetType());
            // When the setting is false, Open keeps the door unlocked for DoorTimeout and then
            // relocks without waiting for anyone.
            _hardware.ShowMessageBox = _mySettings.MultiStoreIssueDoorPopup;
            _hardware.Initialize();
        }

        /// <summary>
        /// Finds the bin of the latest issue, falling back to the last pending transaction. It then
        /// returns every station in the same crib and door that still has stock, or an empty list
        /// when no bin is known.
        /// </summary>
        public static IList<STATION> TakeAfterIssue()
        {
            string bin = ATRLiteManager.Global.MostRecentIssueBin;
            if (string.IsNullOrEmpty(bin))
            {
                var pendingTrans = ATRLiteManager.Global.GetPendingTransactionsInProgress();
                if (pendingTrans != null && pendingTrans.Count > 0)
                {
                    // issue in progress
                    var trans = pendingTrans.LastOrDefault();
                    if (trans != null) bin = trans.CribBin;
                }
            }

            if (!string.IsNullOrEmpty(bin))
            {
                // The bin needs at least one dash. For example, "01-03-02" gives the pattern
                // "01-03-%", which matches every bin behind door 03 of crib 01.
                string[] binParts = bin.Split('-');
                string key = string.Format("{0}-{1}-%", binParts[0], binParts[1]);
                return STATION.GetReadOnlyList("CRIBBIN LIKE {0} AND BINQUANTITY > 0", "CRIBBIN", key);
            }
            return new List<STATION>();
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get { return _hardware; }
            set { _hardware = (CabLockHardwareInterface)value; }
        }

        public int Crib { get; set; }

        public IssueMode MachineIssueMode
        {
            get
            {
                return (IssueMode.SingleItem);
            }
        }

        public void Dispose()
        {
            _hardware.Dispose();
        }

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            // Registers the list callback on each issue, before the door is opened, so the manager
            // can show what else sits behind that door.
            ATRLiteManager.Global.TakeAfterIssue = TakeAfterIssue;
            bool bRetVal = false;

            try
            {
                var res = _hardware.VendSelection(cribBin);
                bRetVal = true;
            }
            catch
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// False here, unlike CabLockMachine, so the issue quantity is not left to the user.
        /// </summary>
        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return false;
        }

        public bool Return(string bin, int returnQuantity)
        {
            bool bRetVal = false;

            try
            {
                var res = _hardware.VendSelection(bin);
                bRetVal = true;
            }
            catch
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        public int CribType
        {
            get
            {
                return 9;
            }
        }

        public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties)
        {
            var dispenseLocs = MachineManager.GlobalManager.StandardStock(binQuanties, Crib);
            var retVal = new Dictionary<string, int>();

            foreach (var kvp in dispenseLocs)
            {
                if ((bool)_hardware.VendSelection(kvp.Key))
                {
                    retVal.Add(kvp.Key, kvp.Value);
                }
            }
            return retVal;
        }
    }

    /// <summary>
    /// Maps crib bins to relay outputs on a CABoard16 and pulses them open and closed. Some
    /// addresses switch a group of outputs instead of one.
    /// </summary>
    internal class CabLockHardwareInterface : IMachineHardwareInterface, IShowCheckoutItems, IVendSelection, IOpenable				
    {
        private int _myCrib;
        private CABoard16 _board;
        private Settings _mySettings;
        /// <summary>
        /// Keyed by a used address that comes after a gap. The value lists every output from the
        /// previous used address plus one up to and including the key.
        /// </summary>
        private Dictionary<int, int[]> _groups;

        #region public interface

        public bool ShowMessageBox { get; set; }
        /// <summary>
        /// Sixteen until SetNumberOfOpenables replaces it. The value only bounds OpenAll.
        /// </summary>
        private int _numberOfOpenables = 16;
        /// <summary>
        /// Constructor of the controller.
        /// </summary>
        /// <param name="crib">The crib of this machine</param>
        /// <param name="machineType">The machine type</param>
        public CabLockHardwareInterface(int crib, Type machineType)
        {
            // The settings give the COM port and baud rate. The board is only driven later, in
            // Open and in the timer callback.
            _mySettings = Settings.Default.GetCribSettings(crib, machineType) as Settings;
            _board = new CABoard16(_mySettings.COMPort, _mySettings.BaudRate);
            _myCrib = crib;
        }

        /// <summary>
        /// Dispatched when the IMachine has a status update
        /// </summary>
        public event HardwareEventHandler ReportStatus;

        /// <summary>
        /// Initialize the hardware.
        /// </summary>
        public void Initialize()
        {
            // Collects each distinct relay address of the crib's bins, skipping bins whose format
            // could not be parsed.
            List<int> numbers = new List<int>();
            foreach (string cribBin in MachineManager.GlobalManager.CribBinProvider(_myCrib))
            {
                int address = (int)this.GetHardwareAddressFromCribBin(cribBin);
                if (address == -1)
                    continue;
                if (!numbers.Contains(address))
                {
                    numbers.Add(address);
                }
            }
            numbers.Sort();
            int itemsBefore = 0;
            _groups = new Dictionary<int, int[]>();
            // Trace with addresses [0,1,4,5]. Indexes 0 and 1 give difference 0. Index 2 gives
            // 4-2-0=2, so _groups[4]=[2,3,4]. Index 3 gives 5-3-2=0. Starting at [2,3] gives
            // _groups[2]=[0,1,2].
            for (int i = 0; i < numbers.Count; i++)
            {
                int value = numbers[i];
                // Counts the outputs skipped before this address that are not yet covered by an
                // earlier group. A result of zero means the address follows its neighbour with no
                // gap.
                int difference = value - i - itemsBefore;
                if (difference == 0)
                    continue;
                itemsBefore += difference;
                int previousItem = i > 0 ? numbers[i - 1] : -1;
                List<int> outputs = new List<int>();
                for (int j = previousItem + 1; j <= value; j++)
                {
                    outputs.Add(j);
                }
                _groups[value] = outputs.ToArray();
            }
        }

        public HardwareStatus QueryStatus(string cribBin)
        {
            // The lock state is never read, so the status is always Unknown.
            return HardwareStatus.Unknown;
        }

        /// <summary>
        /// Dispose the hardware.
        /// </summary>
        public void Dispose()
        {
            _board.Dispose();
        }

        /// <summary>
        /// Execute a vendselection
        /// </summary>
        public object VendSelection(object hardwareAddress)
        {
            // The argument must be a crib bin string, not a numeric address. The boxed bool only
            // says whether Open was queued.
            return this.OpenAsync((string) hardwareAddress);
        }
        
        /// <summary>
        /// This function is used to convert a bin/cab into a hardwareaddress of a vend order
        /// </summary>
        /// <param name="cribBin">A string containing the crib and bin</param>
        /// <returns>A HID variable, which Initialize and VendSelection functions can use</returns>
        public object GetHardwareAddressFromCribBin(string cribBin)
        {
            //Split Bin at the dash
            string[] cribBinSplit = cribBin.Split('-');

            //Save the Cab Number as an Int if possible
            int cabNumber = -1;
            // The second dash-separated part is the 1-based cab number, so "01-03" gives address
            // 2.
            if (int.TryParse(cribBinSplit[1], out cabNumber))
            {
                cabNumber = cabNumber - 1;
            }
            else
            {
                cabNumber = -1;
                // Reports the bad bin and returns -1. Initialize skips -1, and Open returns false
                // for it.
                MachineManager.GlobalManager.OnMachineError(
                    string.Format(ATRMessage.Invalid_CribBin_Format_0, cribBin),
                    string.Format(ATRMessage.Bin_0_has_an_invalid_format_The_expected_CribBin_format_for_this_machine_is_CRIBDOORNUMBERXX, cribBin), MessageBoxButtons.OK, new Exception("Invalid Bin Format"));
            }
            //Return the Cab Number
            return cabNumber;
        }

        /// <summary>
        /// Opens the drawer associated with the bin given as input to the function.
        /// </summary>
        /// <param name="bin">A string in the format of a crib bin.</param>
        /// <returns>True if drawer opens, false if it fails.</returns>
        public bool Open(string bin)
        {
            // Opens the relays, holds them for the prompt or DoorTimeout, then closes them. It
            // blocks the calling thread for that whole time.
            int outputIdentifier = (int)this.GetHardwareAddressFromCribBin(bin);

            int openTimeout = _mySettings.DoorTimeout;

            if (outputIdentifier == -1)
                return false; // probably a bin that was a garbage value
            
            // Created disarmed. It is armed only on the prompt path, so the lock closes after
            // DoorTimeout even if nobody presses OK.
            System.Threading.Timer timer = new System.Threading.Timer(ThreadingTimerCallback, outputIdentifier, Timeout.Infinite, Timeout.Infinite);
            
            try
            {
                if (_groups.ContainsKey(outputIdentifier))
                {
                    // Group outputs are switched one at a time, 50 ms apart.
                    foreach (int j in _groups[outputIdentifier])
                    {
                        _board.OpenRelay(j);
                        Thread.Sleep(50);
                    }
                }
                else
                {
                    _board.OpenRelay(outputIdentifier);
                }
                
                if (ShowMessageBox)
                {
                    timer.Change(openTimeout, Timeout.Infinite);
                    // Shows outputIdentifier + 1, the 1-based cab number. If the prompt is still
                    // open when the timer fires, the callback closes the relays and the prompt.
                    UIController.Global.UserInteractionRequest(string.Format(ATRMessage.Open_drawer_0_on_Crib_1_Do_not_press_OK_until_you_have_opened_the_drawer, outputIdentifier + 1, _myCrib), ATRMessage.Open_Drawer, MessageBoxButtons.OK, false);
                }
                else
                {
                    // Thread.Sleep takes milliseconds, so DoorTimeout is read as milliseconds
                    // here.
                    Thread.Sleep(openTimeout);
                }

                // close it manually, to ensure that the timer does not trigger, since we already close by hand
                if (outputIdentifier != -1)
                {
                    //close the output. May be obsolete since the timer function does take care of this.
                    timer.Change(Timeout.Infinite, Timeout.Infinite);

                    if (_groups.ContainsKey(outputIdentifier))
                    {
                        foreach (int j in _groups[outputIdentifier])
                        {
                            _board.CloseRelay(j);
                            Thread.Sleep(50);
                        }
                    }
                    else
                    {
                        _board.CloseRelay(outputIdentifier);
                    }
                    outputIdentifier = -1;
                }
            }
            finally
            {
                // Disposing in finally also stops an armed timer when opening a relay throws.
                timer.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Runs on a pool thread once DoorTimeout has passed. It closes group outputs with no delay
        /// between them.
        /// </summary>
        private void ThreadingTimerCallback(object state)
        {
            int outputIdentifier = (int) state;

            if (_groups.ContainsKey(outputIdentifier))
            {
                foreach (int j in _groups[outputIdentifier])
                {
                    _board.CloseRelay(j);
                }
            }
            else
            {
                _board.CloseRelay(outputIdentifier);
            }
            outputIdentifier = -1;
            
            // The prompt is found by its window title, so it is only closed when it is the active
            // form titled "Open Drawer". It is closed on its own UI thread.
            CloseMessageBox();
        }

        /// <summary>
        /// Closes the active window if it is named: "Open Drawer"
        /// </summary>
        private static void CloseMessageBox()
        {
            // ActiveForm is null when the application is not in the foreground, and then the
            // prompt is left open.
            Form currentForm = Form.ActiveForm;
            if (currentForm != null && currentForm.Text.Equals("Open Drawer"))
                currentForm.BeginInvoke(new Action(currentForm.Close));
        }

        /// <summary>
        /// Opens all the cab doors one after another, pausing 100ms between each. The open method is used and does not happen asynchronously.
        /// </summary>
        /// <returns></returns>
        public bool OpenAll()
        {
            // The prompt is suppressed while the doors are opened in turn. Each Open sleeps
            // DoorTimeout, so the whole call takes about NumberOfOpenables times (DoorTimeout plus
            // 100 ms).
            bool showMessageBoxReverseFlag = ShowMessageBox;
            ShowMessageBox = false;
            for (int i = 0; i < NumberOfOpenables; i++)
            {
                // For i = 0 this builds "00-01", which maps to address 0.
                string bin = string.Format("00-{0:00}", i + 1);
                Open(bin);
                Thread.Sleep(100);
            }
            ShowMessageBox = showMessageBoxReverseFlag;
            return true;
        }

        public void SetNumberOfOpenables(int n)
        {
            _numberOfOpenables = n;
        }

        public int NumberOfOpenables { get { return _numberOfOpenables; } }

        /// <summary>
        /// The result is whether the work item was queued. Open's own false result is dropped, and
        /// exceptions are passed to OnMachineError instead of reaching the caller.
        /// </summary>
        private bool OpenAsync(string cribBin)
        {
            return ThreadPool.QueueUserWorkItem(state =>
            {
                var bin = (string) state;
                try
                {
                    Open(bin);
                }
                catch (Exception ex)
                {
                    MachineManager.GlobalManager.OnMachineError(ex.Message, ex);
                }
            }, cribBin);
        }
        #endregion
    }
}
