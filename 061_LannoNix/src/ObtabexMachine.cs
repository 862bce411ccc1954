/*
 * Exposes the machine-level operations (issue, return, stock, receive, readiness and exclusion
 * checks) on top of a LannoNixInterface that it creates and owns. The constructor loads a helper
 * type by reflection from a DLL in the application directory and gives the instance to both this
 * machine and the interface; without it, Receive does nothing. Initialize starts the hardware and
 * hooks the UI screen flow, so that each Logout first closes any carousel door left open by bins
 * issued during the session. Issue and Return record bins in _justVendedBins, and the Logout hook
 * reads and resets that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.ATR.Hardware;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.MachineManagement.Hardware;
using System.Diagnostics;

namespace LannoNix
{
    [FriendlyName("Prostock")]
    public class ObtabexMachine : IMachine, IAdjust, ICount, IIssue, IReceive, ISupplyMachineUserInterface, IReturn, IStockable, IExcludeBins
    {
        #region fields
        private IObtabexHelper _helper;

        /// <summary>
        /// Set on the first CustomScreenLogic call; without it every later call would add another
        /// wrapping layer around each Logout action.
        /// </summary>
        private bool _alreadyFired;

        /// <summary>
        /// Owned by this machine; the HardwareInterface setter casts, so assigning any other
        /// IMachineHardwareInterface throws InvalidCastException.
        /// </summary>
        private LannoNixInterface _hardwareInterface;

        private static Dictionary<int, Action<Response, Response.ResponseEventArgs>> _responseMonitors = new Dictionary<int, Action<Response, Response.ResponseEventArgs>>();
        private static Dictionary<int, KeyValuePair<int, int>> _responseParameters = new Dictionary<int, KeyValuePair<int, int>>();

        internal static Dictionary<int, KeyValuePair<int, Response.ResponseType>> _carouselRotateStatuses = new Dictionary<int, KeyValuePair<int, Response.ResponseType>>();

        /// <summary>
        /// Static, so once the helper type is found, every later machine instance reuses it without
        /// searching the directory again.
        /// </summary>
        private static Type _helperType = null;

        /// <summary>
        /// Bins issued since the last Logout. CloseOpenCarousels reads them to find carousel doors
        /// to close.
        /// </summary>
        private List<string> _justVendedBins = new List<string>();
        #endregion

        public ObtabexMachine()
        {
            this._hardwareInterface = new LannoNixInterface();

            this.InstantiateHelper();
        }

        #region IMachine Members

        /// <summary>
        /// Takes the first matching file in the application base directory. If no file matches or
        /// the type is absent, _helper stays null, and an instance that isn't an IObtabexHelper is
        /// dropped by the 'as' cast.
        /// </summary>
        private void InstantiateHelper()
        {
            if (_helperType == null)
            {
                string[] hits = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*QuariLia.dll");
                if (hits.Length > 0)
                {
                    Assembly assy = Assembly.LoadFile(hits[0]);
                    if (assy == null)
                    {
                        return;
                    }
                    _helperType = assy.GetType("QuariLia.ObtabexMachineHelper");
                }
            }
            if (_helperType != null)
            {
                this._helper = Activator.CreateInstance(_helperType) as IObtabexHelper;
                if (this._helper != null)
                {
                    this._helper.Machine = this;
                    this._hardwareInterface.Helper = this._helper;
                }
            }
        }

        public void Initialize()
        {
            if (this._hardwareInterface != null)
            {
                // Crib must already be set through the Crib property, because the interface loads
                // its settings per crib.
                this._hardwareInterface.Initialize();
            }
            // The UI controller passes its transition table to this delegate, which is how the
            // Logout wrapping gets installed.
            ValviVik.ATR.Controls.UIController.Global.CustomScreenFlowDelegate = CustomScreenLogic;
        }

        /// <summary>
        /// Wraps every Logout transition so that carousel doors close before the original action
        /// runs. The _alreadyFired guard stops the table from being wrapped twice.
        /// </summary>
        private void CustomScreenLogic(ref Dictionary<ValviVik.ATR.Controls.UIController.States, Dictionary<ValviVik.ATR.Controls.UIController.Transitions, Action>> transitionTable)
        {
            if (_alreadyFired)
            {
                return;
            }
            _alreadyFired = true;

            foreach (var state in new List<ValviVik.ATR.Controls.UIController.States>(transitionTable.Where(o => o.Value.ContainsKey(ValviVik.ATR.Controls.UIController.Transitions.Logout)).Select(o => o.Key)))
            {
                // Each state's own Logout action is captured so that its wrapper runs that action
                // after the doors are handled.
                var finallyAction = transitionTable[state][ValviVik.ATR.Controls.UIController.Transitions.Logout];

                Action outerAction = new Action(() =>
                                    {
                                        CloseOpenCarousels();
                                        finallyAction();
                                    });

                transitionTable[state][ValviVik.ATR.Controls.UIController.Transitions.Logout] = outerAction;
            }
        }

        /// <summary>
        /// Does nothing unless DoorCloseTimeout (seconds) is positive and bins were issued. It
        /// keeps the zones of issued bins whose door reports Open and whose firmware allows
        /// closing, counts down, and then closes them.
        /// </summary>
        private void CloseOpenCarousels()
        {
            var timeOut = ((Properties.Settings)Properties.Settings.Default.GetCribSettings(this.Crib, typeof(ObtabexMachine))).DoorCloseTimeout;
            if (timeOut > 0 && _justVendedBins.Count > 0)
            {
                List<int> toClose = new List<int>();
                foreach (string bin in _justVendedBins)
                {
                    var arr = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(bin);
                    int zone = 0;
                    // A bin whose first address part isn't numeric is skipped, and the door query
                    // runs only after the zone parses.
                    if (int.TryParse(arr[0], out zone) && OutboundCommand.QueryCarouselDoorStatus(zone, this._hardwareInterface.ComPort) == SwitchState.Open && this._hardwareInterface.IsCarouselDoorClosable(zone))
                    {
                        toClose.Add(zone);
                    }
                }

                if (toClose.Count > 0)
                {
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    // Example with a timeout of 5: integer division shows 5 at 0–999 ms and 4 at
                    // 1200 ms, down to 1. The loop polls every 50 ms and pumps UI messages so the
                    // form keeps repainting.
                    while (sw.ElapsedMilliseconds < timeOut * 1000)
                    {
                        ProgressBarForm.ShowIndefinite(string.Format("Carousel Door Closing in...{0}", timeOut - (sw.ElapsedMilliseconds / 1000)));
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    ProgressBarForm.ShowIndefinite("Door Closing");
                    foreach (int zone in toClose)
                    {
                        OutboundCommand.CloseCarouselDoor(zone, this._hardwareInterface.ComPort);
                    }
                    ProgressBarForm.StopIndefinite();
                }
                // The list is reset after the check, whether or not any door was closed.
                _justVendedBins = new List<string>();
            }
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get { return this._hardwareInterface; }
            set { this._hardwareInterface = (LannoNixInterface)value; }
        }

        public int Crib
        {
            // Crib is stored on the interface, so the machine and its hardware always share one
            // value.
            get { return this._hardwareInterface.Crib; }
            set
            {
                this._hardwareInterface.Crib = value;
            }
        }

        #endregion

        #region IIssue Members

        public IssueMode MachineIssueMode
        {
            get { return IssueMode.Sync; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (_hardwareInterface != null)
            {
                this._hardwareInterface.Dispose();
            }
        }

        #endregion

        #region IIssue Members

        /// <summary>
        /// Records the bin so that its carousel door can be closed at Logout. Debug mode records
        /// nothing.
        /// </summary>
        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            if (this._hardwareInterface.DebugMode)
            {
                return true;
            }
            // Recorded before the vend, so the door is still considered at Logout even if the vend
            // reports failure.
            this._justVendedBins.Add(cribBin);
            return (bool)this._hardwareInterface.VendSelection(cribBin);
        }

        private static void OutboundCommand_ResponseAdded(Response arg1, Response.ResponseEventArgs arg2)
        {
            if (arg1.Code == 'k' || arg1.Code == 'x')
            {
                int zone = arg1.Data1;
                if (_carouselRotateStatuses.ContainsKey(zone))
                {
                    if (arg1.Code == 'k')
                    {
                        int slot = arg1.Data2;
                        if (_carouselRotateStatuses[zone].Key == slot)
                        {
                            var kvp = _responseParameters.FirstOrDefault(pair => pair.Value.Key == zone && pair.Value.Value == slot);
                            var key = kvp.Key;
                            if (key == 0)
                            {
                                return;
                            }
                            OutboundCommand.ResponseAdded -= _responseMonitors[key];
                            _responseMonitors.Remove(key);
                            _responseParameters.Remove(key);
                            _carouselRotateStatuses[zone] = new KeyValuePair<int, Response.ResponseType>(slot, Response.ResponseType.Ok);
                            arg2.Handled = true;
                        }
                    }
                    else
                    {
                        Response.ResponseType responseType = arg1.Type;
                        if (responseType == Response.ResponseType.AlarmAcknowledgation)
                        {
                            responseType = Response.ResponseType.GeneralFailure;
                        }
                        _carouselRotateStatuses[zone] = new KeyValuePair<int, Response.ResponseType>(0, responseType);

                        var kvp = _responseParameters.FirstOrDefault(pair => pair.Value.Key == zone);
                        var key = kvp.Key;
                        if (key == 0)
                        {
                            return;
                        }
                        OutboundCommand.ResponseAdded -= _responseMonitors[key];
                        _responseMonitors.Remove(key);
                        _responseParameters.Remove(key);
                        arg2.Handled = true;
                    }
                }
            }
        }
        #endregion

        #region IAdjust Members

        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        #endregion

        #region IReceive Members.

        public bool ReadyToVend(string cribBin)
        {
            string[] hardwareAddress = (string[])LannoNixInterface.StaticGetHardwareAddressFromCribBin(cribBin);
            // Example: "4-L2" gives zone 4 and bin "L2".
            int zone = int.Parse(hardwareAddress[0]);

            return this.ReadyToVend(zone, hardwareAddress[1]);
        }
        public bool ReadyToVend(int zone, string bin)
        {
            if (_hardwareInterface.DebugMode)
            {
                return true;
            }
            // A bin containing 'L' in either case is a locker. Its number minus one is the
            // zero-based locker index, so "L3" gives 2, and it is ready when that door is not
            // reported Open.
            if (bin.Contains('l') || bin.Contains('L'))
            {
                int locker = int.Parse(bin.ToUpper().Replace("L", "")) - 1;
                return OutboundCommand.QueryLockerDoorStatus(zone, locker, this._hardwareInterface.ComPort) != SwitchState.Open;
            }
            else
            {
                // A carousel is ready when it isn't rotating and its door isn't Open; the door is
                // queried only if the rotation check passes.
                return OutboundCommand.GetCarouselStatus(zone, this._hardwareInterface.ComPort) != Response.ResponseType.CarouselRotating && OutboundCommand.QueryCarouselDoorStatus(zone, this._hardwareInterface.ComPort) != SwitchState.Open;
            }
        }

        public string ConfigTitle
        {
            get { return string.Intern(CommonResources.ATRMessage.Prostock_Configuration); }
        }

        public string ConfigDescription
        {
            get { return string.Intern(CommonResources.ATRMessage.Assign_drawers_calibrate_and_test_carousels_for_the_Prostock_machine); }
        }

        public Type ControlType
        {
            get { return typeof(ObtabexConfigControl); }
        }
        #endregion

        #region IReturn Members

        /// <summary>
        /// Goes through Issue with quantity 1, so the bin is opened and also queued for door
        /// closing at Logout; returnQuantity is not passed on.
        /// </summary>
        public bool Return(string bin, int returnQuantity)
        {
            return this.Issue(bin, 1, 0);
        }

        #endregion

        #region ISupplyMachineUserInterface Members

        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return true;
        }

        #endregion

        #region IReceive Members


        /// <summary>
        /// The helper's Received events are relayed to this machine's Received only while the
        /// helper's Receive runs synchronously on this thread. The handler is detached afterwards,
        /// and without a helper nothing fires.
        /// </summary>
        void IReceive.Receive(List<string> bins, ReceiveModes mode)
        {
            if (this._helper != null)
            {
                this._helper.Received += OnReceived;

                ReceiveArgs args = new ReceiveArgs { Bins = bins, Mode = mode, ResentEvent = new AutoResetEvent(false) };

                this._helper.Receive(args.Bins, args.Mode);

                this._helper.Received -= OnReceived;
            }
        }


        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            ReceiveArgs a = e.Argument as ReceiveArgs;
            try
            {
                this._helper.Receive(a.Bins, a.Mode);
            }
            finally
            {
                if (a.ResentEvent != null)
                {
                    a.ResentEvent.Set();
                }
            }
        }

        private class ReceiveArgs
        {
            public List<string> Bins { get; set; }
            public ReceiveModes Mode { get; set; }
            public AutoResetEvent ResentEvent { get; set; }
        }

        private void ReceiveDone(object state)
        {

        }

        private void OnReceived(string cribBin, bool successful)
        {
            if (this.Received != null)
            {
                this.Received(cribBin, successful);
            }
        }

        public event ReceiveReporter Received;

        #endregion

        public int CribType
        {
            get { return 10; }
        }

        /// <summary>
        /// Runs the standard stock calculation first, and in debug mode returns its result
        /// unchanged. Otherwise every resulting bin is queued to open, and mgr_Success records each
        /// bin that did not fail. After a 500 ms pause, each recorded bin takes its quantity from
        /// the standard result, and only recorded bins are returned.
        /// </summary>
        public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties)
        {
            Dictionary<string, int> result = MachineManager.GlobalManager.StandardStock(binQuanties, this.Crib);
            if (this._hardwareInterface.DebugMode)
            {
                return result;
            }

            _successes = new Dictionary<string, int>();
            HardwareOpenCommandManager mgr = new HardwareOpenCommandManager();
            mgr.Success += this.mgr_Success;
            mgr.QueueBins(result.Keys.Select(k => k), this._hardwareInterface.ComPort, true);

            Thread.Sleep(500);
            // The keys are snapshotted because the loop writes back into _successes, and writing
            // to a dictionary while enumerating it can invalidate the enumeration.
            foreach (string binKey in new List<string>(_successes.Keys))
            {
                string key = binKey;
                if (!result.ContainsKey(key))
                {
                    // A recorded bin not found as a key is matched to the first result key that
                    // contains it as a substring; with no match it keeps the 0 set by mgr_Success.
                    key = result.Keys.Where(k => k.Contains(key)).FirstOrDefault();
                    if (string.IsNullOrEmpty(key))
                    {
                        continue;
                    }
                }
                this._successes[binKey] = result[key];
            }

            mgr.Success -= this.mgr_Success;

            return _successes;
        }

        /// <summary>
        /// Replaced at the start of each Stock call and filled by mgr_Success while that call's
        /// commands run.
        /// </summary>
        Dictionary<string, int> _successes;
        /// <summary>
        /// Unsuccessful, UserCancelled and ExcludedByError are the only states that leave a bin
        /// unrecorded; every other final state counts as a success.
        /// </summary>
        private void mgr_Success(HardwareOpenCommand obj)
        {
            if (obj.CurrentState != CommandState.Unsuccessful &&
                obj.CurrentState != CommandState.UserCancelled &&
                obj.CurrentState != CommandState.ExcludedByError)
            {
                _successes[obj.CribBin] = 0;
            }
        }

        #region IExcludeBins Members

        /// <summary>
        /// True only when the bin's zone is in ExcludedCarousels. Carousels still in the lobby
        /// don't count, and a non-numeric zone gives false.
        /// </summary>
        public bool Exclude(string cribBin)
        {
            var hardwareAddress = LannoNixInterface.StaticGetHardwareAddressFromCribBin(cribBin) as string[];
            int zone = int.MinValue;
            return int.TryParse(hardwareAddress[0], out zone) && this._hardwareInterface.ExcludedCarousels.Contains(zone);
        }

        #endregion
    }
}
