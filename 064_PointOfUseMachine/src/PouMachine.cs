/*
 * Models a point-of-use machine with no device link: status queries report Manual, and adjust,
 * return and issue succeed without touching hardware. Initialize loads the settings for the
 * current crib and uses MultiIssueMode to choose between the plain interface and the multi-issue
 * variant. Crib, HardwareInterface and issue behaviour all go through that chosen interface
 * object. Initialize must run before Issue, so that the issue hook belongs to the interface that
 * matches the settings.
 */
using System.Collections.Generic;
using System.Media;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;

namespace PointOfUseMachine
{
    /// <summary>
    /// Sample Library for Purposed Built Machines
    /// </summary>
    [FriendlyName("Point Of Use")]
    public class PouMachine : IMachine, IIssue, IReturn, ICount, IAdjust, IRemote, IStockable, IAlarm, IMachineHardwareInterface, IShowCheckoutItems
    {
        /// <summary>
        /// Created at construction so that Crib can be read and set before Initialize runs;
        /// Initialize replaces this instance.
        /// </summary>
        private PouMachineInterface _interface = new PouMachineInterface();
        private Properties.Settings _settings;

        #region IMachine Members

        /// <summary>
        /// Called before the machine is used.
        /// </summary>
        public void Initialize()
        {
            var cribID = Crib;

            // Settings caches one instance per crib number, so repeated calls for the same crib
            // share one object.
            _settings = Properties.Settings.Default.GetCribSettings(cribID, GetType()) as Properties.Settings;

            if (_settings.MultiIssueMode)
            {
                _interface = new PouMachineMultiIssue();
            }
            else
            {
                _interface = new PouMachineInterface();
            }

            _interface.Crib = cribID;
            _interface.Initialize();
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get
            {
                return _interface;
            }
            set
            {
                //This class should no longer accept a value on this method!
            }
        }

        public int Crib { get { return _interface.Crib; } set { _interface.Crib = value; } }

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.Lock; }
        }

        public int CribType
        {
            get
            {
                return 22;
            }
        }

        public void Dispose()
        {
        }

        #endregion

        #region IAdjust Members

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        #endregion

        #region IIssue Members

        /// <summary>
        /// The quantities are ignored and the result is always true. The plain interface does
        /// nothing here, while the multi-issue interface registers its station lookup.
        /// </summary>
        public virtual bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            _interface.SetTakeAfterIssue();
            return true;
        }

        /// <summary>
        /// Returns false only in multi-issue mode, where quantities are entered for several scanned
        /// bins at once.
        /// </summary>
        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return !(_interface is PouMachineMultiIssue);
        }

        #endregion

        #region IRemote Members

        public bool Return(string bin, int returnQuantity)
        {
            return true;
        }

        #endregion

        #region IStockable Members

        public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties)
        {
            // Stocking is handed to the global manager, using this machine's crib.
            return MachineManager.GlobalManager.StandardStock(binQuanties, Crib);
        }

        #endregion

        #region IAlarm Members

        /// <summary>
        /// The duration is ignored; the system exclamation sound plays once.
        /// </summary>
        public void PulseAlarm(int duration)
        {
            SystemSounds.Exclamation.Play();
        }

        #endregion

        #region IHardwareStatus Members

        public event HardwareEventHandler ReportStatus;

        public HardwareStatus QueryStatus(string cribBin)
        {
            //Not connected to a crib or machine, user chooses transaction
            return HardwareStatus.Manual;
        }

        public PouMachine()
        {
        }

        #endregion
    }
}
