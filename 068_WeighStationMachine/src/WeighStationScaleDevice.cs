/*
 * Weigh station machine interface that turns per-bin scale readings into weight-change records,
 * using an optional switch and lock around each read. StartMonitoring either replays pending
 * emergency quantity changes from MachineManager once or, on the normal path, unlocks, waits for
 * the switch and reads every scale connection. StopMonitoring logs the collected changes and
 * relocks unless the replay path ran. A shared flag links the two calls, and the scale diagnostics
 * methods pass straight through to Connection.
 */
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.MachineManagement.Hardware.Legacy;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using System.Windows.Forms;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using WeighStationMachine.Properties;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using WeighStationMachine.ScaleDiagnostics;

namespace WeighStationMachine
{
    class WeighStationMachineInterface : CrudMachineHardwareInterface, IAnalyzeScalePerformance
    {
        /// <summary>
        /// Setter only; it forwards the crib number to the connection and keeps no copy.
        /// </summary>
        public override int Crib
        {
            set
            {
                Connection.CribNumber = value;
            }
        }
        public ISwitch Switch { get; set; }
        public ILockMechanism LockMechanism { get; set; }

        public WeighStationMachineInterface()
        {
            WeightChanges = new List<WeightChange>();
        }

        #region IScaleDevice Members

        public override void StartMonitoring()
        {
            // Replay path: each emergency change is added with its weight negated, the source list
            // is nulled so it is not replayed, and the flag sends the next call down the normal
            // path and makes StopMonitoring skip locking.
            if (!WeighStationRestarted && MachineManager.EmergencyQtyChanges != null && MachineManager.EmergencyQtyChanges.Count > 0)
            {
                foreach (EmergencyQtyChange change in MachineManager.EmergencyQtyChanges)
                    WeightChanges.Add(new WeightChange { CribBin = change.CribBin, Weight = -change.Weight });
                
                MachineManager.EmergencyQtyChanges = null;
                WeighStationRestarted = true;
                return;
            }

            WeighStationRestarted = false;
            bool unlock = false;

            // Runs only when a switch exists and is not closed; the lock must then be set as well.
            // The unlock and the two waits block in this order.
            if (Switch != null && !Switch.IsClosed)
            {
                LockMechanism.Unlock();
                LockMechanism.WaitUntilUnlocked();
                Switch.WaitUntilClosed();
                unlock = true;
            }
            foreach (ScaleConnection sc in Connection.ScaleConnections)
            {
                double weightChange = sc.WeightChange;
                // Zero readings are skipped, so bins with no change get no record.
                if (weightChange != 0.0)
                {
                    double positiveWeight = 0.0;
                    double negativeWeight = 0.0;
                    // Splitting into positive and negative parts adds back to the reading: -2.5
                    // gives 0.0 + -2.5, recorded as -2.5.
                    if (weightChange > 0.0)
                        positiveWeight = weightChange;
                    else negativeWeight = weightChange;
                    WeightChanges.Add(new WeightChange { CribBin = sc.CribBin, Weight = positiveWeight + negativeWeight });
                }
            }

            // Only after an unlock, polls every 5 ms until the switch reports open.
            while (unlock && !Switch.IsOpen)
            {
                System.Threading.Thread.Sleep(5);
            }
        }

        public override void StopMonitoring(bool force)
        {

            foreach (WeightChange it in WeightChanges)
            {
                MachineManager.OnLogEvent(this, "Removed {0} from {1}.", it.Weight, it.CribBin);
            }
            // After a replay no unlock happened, so locking is skipped.
            if (LockMechanism != null && !WeighStationRestarted)
            {
                LockMechanism.Lock();
                LockMechanism.WaitUntilLocked();
            }
        }

        #endregion

        #region IMachine Members

        public override void OperatorLogin(int employeeId)
        {
        }

        #endregion

        /// <summary>
        /// Never cleared in this class, so records build up across monitoring cycles.
        /// </summary>
        public List<WeightChange> WeightChanges
        {
            get;
            set;
        }

        #region IAnalyzeScalePerformance Members



        public string ZeroAllScales()
        {
            return Connection.ZeroAllScales();
        }


        public string GetScalePerformance(string cribbin,double UnitWeight)
        {
            return Connection.GetScalePerformance(cribbin,UnitWeight);
        }
        #endregion

        #region IAnalyzeScalePerformance Members


        public int GetMeasuredBinQuantity(string cribBin)
        {
            return Connection.GetMeasuredBinQuantity(cribBin);
        }

        #endregion
    }
}
