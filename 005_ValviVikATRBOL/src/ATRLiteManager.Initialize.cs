using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using STATION = ValviVik.ATR.Data.STATION;
using Inventry = ValviVik.ATR.Data.Inventry;

namespace ValviVik.ATR.BOL
{
    public partial class ATRLiteManager
    {
        /// <summary>
        /// Starts the kiosk once its options and UI context callbacks are wired: builds the machine
        /// of each crib named by the settings (HardwareType per crib), gives the machines their
        /// crib settings, takes their event-log entries, errors and log lines, initializes them and the
        /// RFID harvester, then lets sync run (CurrentlyDownloading holds it off until here), makes
        /// the update checker of ProgramUpdateURL and starts the timed sync.
        /// A machine that fails its own initialization (DoorOpenOnInitException, ...) stops this
        /// with its exception, and the manager stays not Initialized.
        /// </summary>
        public void Initialize()
        {
            var options = GetOptions();
            MachineManager.GlobalManager.EventLog += GlobalManager_EventLog;
            MachineManager.GlobalManager.MachineError += GlobalManager_MachineError;
            MachineManager.LogEvent += (sender, message) => Logger.Info(message);
            foreach (CribMachinePair pair in CribMachinePair.GetListFromSettings())
            {
                IMachine machine = Activator.CreateInstance(pair.MachineType) as IMachine;
                if (machine == null)
                {
                    Logger.ErrorFormat("Crib {0}: hardware type {1} is not a machine", pair.Crib, pair.MachineType);
                    continue;
                }
                if (machine is INeedATRSettings needsSettings)
                {
                    Type machineType = pair.MachineType;
                    needsSettings.GetCribSettings += crib => options.GetCribSettings(crib, machineType);
                }
                MachineManager.GlobalManager.AddMachine(machine, pair.Crib);
                if (pair.Crib == ClientCrib)
                    MachineManager.GlobalManager.ClientMachine = machine;
            }
            // The machines ask for their crib's bins; the kiosk's local STATION table holds them.
            MachineManager.GlobalManager.CribBinProvider = crib => Csla.WORMapper.WORMapperBusinessBase<STATION>.GetList("CRIB = {0}", "", crib).Select(s => s.CribBin).ToList();
            MachineManager.GlobalManager.Initialize();
            ATRLiteRFID.InitializeRFID();
            CurrentlyDownloading = false;
            UpgradeChecker = new VelneTor.ApplicationSync();
            UpgradeChecker.UpdateReady += OnUpgradeReady;
            UpgradeChecker.ErrorMessage += UpgradeChecker_ErrorMessage;
            BeginTimedSync();
            Initialized = true;
        }

        /// <summary>
        /// The local bins of the item, in CRIBBIN order: only those of this kiosk's cribs (MyCribs)
        /// when myCribsOnly, and kit bins only for a kit issue. Quantity and StopIssue are left to
        /// the callers, which filter on them.
        /// </summary>
        private IEnumerable<STATION> GetIssueCribBins(Inventry inv, bool myCribsOnly, bool kitIssue)
        {
            var myCribs = Properties.Settings.Default.MyCribs;
            return STATION.GetReadOnlyList("ITEM = {0}", "CRIBBIN", inv.ItemNumber)
                .Where(s => !myCribsOnly || (myCribs != null && myCribs.Contains(s.Crib.ToString())))
                .Where(s => kitIssue || !s.IsKitBin);
        }
    }
}
