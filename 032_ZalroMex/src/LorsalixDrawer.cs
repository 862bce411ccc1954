/*
 * Runs a single-lock drawer crib through a ZalroMexInterface and reshapes the shared UI state
 * machine for it. The constructor creates the interface, installs CustomScreenLogic as the global
 * screen-flow delegate, and hooks the global door switch so logout is enabled only while the door
 * is closed. CustomScreenLogic points login and take transitions at this class's handlers, which
 * pick the first screen and may unlock the drawer. Issue, Return and Stock unlock a shut drawer
 * and report success. Crib should be set before Initialize, because the interface loads the
 * settings for the current Crib at that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;

using ValviVik.ATR.BOL;

using ValviVik.ATR.Controls;
using static ValviVik.ATR.Controls.UIController;
using ValviVik.ATR.Controls.Screens;

using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.Hardware;

using CommonResources;
using ValviVik.ATR.Data;
using AccuDrawerCAHardware;

namespace ZalroMex
{
    [FriendlyName("eDrawer Gen2")]
    public class LorsalixDrawer : IMachine, IAdjust, ICount, IIssue, IReturn, IStockable
    {
        /// <summary>
        /// Set by the first CustomScreenLogic call, so the transition table is patched once per
        /// instance; any later call returns at once.
        /// </summary>
        bool _alreadyFired = false;
        /// <summary>
        /// The default enables unlock-on-close: the interface locks when the door opens and unlocks
        /// when it closes while an employee is logged in.
        /// </summary>
        public LorsalixDrawer() : this(true) { }
        public LorsalixDrawer(bool unlockOnClose)
        {
            _machineInterface = new ZalroMexInterface(unlockOnClose);
            // Assigning the global delegate replaces whatever was set before, so the most recently
            // constructed drawer decides the screen flow.
            ValviVik.ATR.Controls.UIController.Global.CustomScreenFlowDelegate = CustomScreenLogic;
            ValviVik.ATR.Hardware.MachineManager.GlobalManager.DoorSwitch += new Action<ValviVik.ATR.MachineManagement.Hardware.SwitchState>(GlobalManager_DoorSwitch);
        }

        void GlobalManager_DoorSwitch(ValviVik.ATR.MachineManagement.Hardware.SwitchState obj)
        {
            // enable the logout button if the door is closed.
            ValviVik.ATR.Controls.UIController.Global.SetLogoutEnabled(obj == ValviVik.ATR.MachineManagement.Hardware.SwitchState.Closed);
        }

        /// <summary>
        /// Rewrites the shared table in place: each state's LoginAccepted and ShowTake handlers are
        /// redirected, and Take, Find Items, Notes and Items Out entries are adjusted. The table
        /// must contain Take and PreLogin entries, because the Dictionary indexer throws
        /// KeyNotFoundException for a missing key.
        /// </summary>
        void CustomScreenLogic( ref Dictionary<States, Dictionary<Transitions, Action>> transitionTable)
        {
            if (_alreadyFired)
                return;

            _alreadyFired = true;

            MachineManager.OnLogEvent(this, "Adding custom screen logic for LorsalixDrawer");
            // Every state that already has a LoginAccepted entry is redirected; states without one
            // are left untouched.
            foreach (States state in
                new List<States>(from o in transitionTable where o.Value.ContainsKey(Transitions.LoginAccepted) select o.Key))
            {
                transitionTable[state][Transitions.LoginAccepted] = LorsalixDrawerLoginAccepted;
            }

            foreach (States state in new List<States>(from o in transitionTable where o.Value.ContainsKey(Transitions.ShowTake) select o.Key))
            {
                transitionTable[state][Transitions.ShowTake] = ShowShoppingList;
            }

            // Take loses its own ShowTake entry, so the ShowShoppingList redirect above stays in
            // effect only for the other states.
            transitionTable[States.Take].Remove(Transitions.ShowTake);

            // Entries for Find Items and Notes are added only when missing, which keeps any
            // handler that is already registered.
            if (!transitionTable[States.Take].ContainsKey(Transitions.ShowFindItems))
                transitionTable[States.Take].Add(Transitions.ShowFindItems, Global.ShowFindItems);

            if (!transitionTable[States.Take].ContainsKey(Transitions.ShowNotes))
            {
                transitionTable[States.Take].Add(Transitions.ShowNotes, Global.ShowNotes);
            }

            // When PreLogin has no ShowItemsOut entry, one is added there only. Otherwise every
            // state that already has ShowItemsOut is redirected to the non-RFID screen.
            if (!transitionTable[States.PreLogin].ContainsKey(Transitions.ShowItemsOut))
            {
                transitionTable[States.PreLogin].Add(Transitions.ShowItemsOut, ShowNonRFIDItemsOut);
            }
            else
            {
                foreach (States state in
                new List<States>(from o in transitionTable where o.Value.ContainsKey(Transitions.ShowItemsOut) select o.Key))
                {
                    transitionTable[state][Transitions.ShowItemsOut] = ShowNonRFIDItemsOut;
                }
            }
        }

        void ShowNonRFIDItemsOut()
        {
            Global.SwitchScreens(typeof(NonRFIDItemsOut));
        }
        /// <summary>
        /// Waits for the door to read closed, then forces some shared settings and, if an employee
        /// is logged in, chooses the first screen.
        /// </summary>
        void LorsalixDrawerLoginAccepted()
        {

            // Each pass raises the not-closed machine error and a debug log line; the loop ends
            // only when the switch reports the door shut.
            while (_machineInterface.IsDoorOpen())
            {
                MachineManager.GlobalManager.OnMachineError(ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely, new Exception("Drawer Open"));
                MachineManager.OnDebugLogEvent(this, "Door still open...waiting");
            }

            // this machine wants to use the old fasioned "take at the issue"
            ATRLiteManager.Global.TakeAfterIssue = new Func<IList<STATION>>(delegate { return new List<STATION>(); });

            // A null result passes this cast and skips the forced options; a non-null result of
            // another type throws InvalidCastException.
            Properties.Settings settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(LorsalixDrawer));

            if (settings != null && settings.ForceMachineOptions)
            {
                ValviVik.ATR.BOL.Properties.Settings.Default.OpenOnAuthentication = true;
                ValviVik.ATR.BOL.Properties.Settings.Default.AllowMultiReturns = true;
                ValviVik.ATR.BOL.Properties.Settings.Default.LogEmployeeEvent = true;
            }

            // Unlike the three options above, these two are set on every login, whatever
            // ForceMachineOptions says.
            ValviVik.ATR.BOL.Properties.Settings.Default.TakeScreenShoppingList = true;
            ValviVik.ATR.BOL.Properties.Settings.Default.ShowNonRFIDItemsOut = true;


            if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
            {
                // Sync is suspended only when an employee is present; with no employee, no screen
                // is switched here.
                ATRLiteManager.Global.SuspendSync = true;
                if (ValviVik.ATR.BOL.Properties.Settings.Default.TransHistoryFirst)
                {
                    MachineManager.OnLogEvent(this, "Login accepted: showing trans *history* based on TransHistoryFirst option");
                    Global.SwitchScreens(typeof(TransactionScreen));
                }
                else if (!ValviVik.ATR.BOL.Properties.Settings.Default.CostCentersFirst &&
                    Global.UserTableValuesOk() && ATRLiteManager.Global.CheckTriggerAccess(true))
                {
                    MachineManager.OnLogEvent(this, "Login accepted: showing current tag transactions");
                    ShowShoppingList();
                }
                else
                {
                    MachineManager.OnLogEvent(this, "Login accepted: showing cost centers");
                    Global.SwitchScreens(typeof(CostCentersGridScreen), true);
                }
            }
        }

        /// <summary>
        /// Falls back to cost centers when table values or trigger access fail. If the red-flag
        /// check passes, it may unlock the drawer and then shows Take; otherwise it requests
        /// LoadBox from the current state.
        /// </summary>
        void ShowShoppingList()
        {
            // This test is here because we should not be showing a shopping list with out
            // databaase file values
            if (!Global.UserTableValuesOk() || !ATRLiteManager.Global.CheckTriggerAccess(false))
            {
                Global.SwitchScreens(typeof(CostCentersGridScreen), true);
                return;
            }
            
            if (Global.CheckRedFlagLimits())
            {
                if (ValviVik.ATR.BOL.Properties.Settings.Default.OpenOnAuthentication)
                {

                    // Unlocks only when door restrictions are off or the crib is accessible. The
                    // door-open test skips Unlock, which would otherwise wait for the door to
                    // close.
                    if (!ValviVik.ATR.BOL.Properties.Settings.Default.EnforceDoorRestrictions || ATRLiteManager.Global.IsCribAccessible())
                    {
                        MachineManager.OnLogEvent(this, "Unlocking automagically!");
                        if (_machineInterface != null && !_machineInterface.IsDoorOpen())
                        {
                            _machineInterface.Unlock();
                        }
                    }
                }

                Global.SwitchScreens(typeof(TakeScreen));
            }
            else 
            {
                Global.TransitionState(Global.CurrentState, Transitions.LoadBox);
            }
        }        

        /// <summary>
        /// Replaced by the HardwareInterface setter; Crib and every door operation go through this
        /// instance.
        /// </summary>
        private ZalroMexInterface _machineInterface;
        public virtual void Initialize()
        {
            // The hardware starts first, reading settings for the current Crib; the shared options
            // below are then switched on at each call.
            _machineInterface.Initialize();
            ValviVik.ATR.BOL.Properties.Settings.Default.AllowOfflineReturn = true;
            ValviVik.ATR.BOL.Properties.Settings.Default.ShowOpenButtonOnReturn = true;
            ValviVik.ATR.BOL.Properties.Settings.Default.AllowReturnToLost = true;
            ValviVik.ATR.BOL.Properties.Settings.Default.ShowNonRFIDItemsOut = true;
            ValviVik.ATR.BOL.Properties.Settings.Default.ShowLostItems = true;
        }

        public IMachineHardwareInterface HardwareInterface
        {
            get
            {
                return _machineInterface;
            }
            set
            {
                // A value that is not a ZalroMexInterface makes this cast throw
                // InvalidCastException.
                _machineInterface = (ZalroMexInterface)value;
            }
        }

        public int Crib
        {
            get { return _machineInterface.Crib; }
            set { _machineInterface.Crib = value; }
        }

        /// <summary>
        /// Box mode, together with UserChoosesIssueQuantity returning false, leaves the quantity to
        /// the user at the open drawer.
        /// </summary>
        public IssueMode MachineIssueMode { get { return IssueMode.Box; } }

        public virtual int CribType
        {
            get { return 23; }
        }

        public void Dispose()
        {
            _machineInterface.Dispose();
        }

        /// <summary>
        /// Accepts every adjustment without touching the hardware.
        /// </summary>
        public bool Adjust(string cribBin, int newQuantity)
        {
            return true;
        }

        /// <summary>
        /// Unlocks only a shut drawer; the result is true either way.
        /// </summary>
        public bool Return(string bin, int returnQuantity)
        {
            if (!_machineInterface.IsDoorOpen())
                _machineInterface.Unlock();

            return true;
        }

        public bool Issue(string cribBin, int quantity, int currentBinQty)
        {
            // Resets TakeAfterIssue on every issue, the same way LorsalixDrawerLoginAccepted does.
            ATRLiteManager.Global.TakeAfterIssue = new Func<IList<STATION>>(delegate { return new List<STATION>(); });
            if (!_machineInterface.IsDoorOpen())
                _machineInterface.Unlock();

            return true;
        }

        public bool UserChoosesIssueQuantity(string cribBin)
        {
            return false;
        }

        public Dictionary<string, int> Stock(Dictionary<string, int> binQuanties)
        {

            if (!_machineInterface.IsDoorOpen())
                _machineInterface.Unlock();

            // After unlocking, counting is handed to the manager's StandardStock for this crib.
            return MachineManager.GlobalManager.StandardStock(binQuanties, Crib);
        }
    }
    
}
