/*
 * Specializes AccuDrawerMachine with TaskKitSwitch and TaskKitLock. Closing the door starts the
 * door timer for DoorTime; opening cancels it and, during an issue, marks the door as opened and
 * stops tag harvesting. When the door timer fires, the red light strobes and the door locks before
 * the base handling runs. Unless TaskKitAlternateLogic is set, UnlockForIssue stops the reader
 * check-in timer and unlocks directly.
 */
using System.Threading;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

namespace AccuDrawerCAHardware
{
    [FriendlyName("AccuDrawer Elite")]

    public class TaskKitMachine : AccuDrawerMachine
    {
        public TaskKitMachine()
            : base(new TaskKitSwitch(), new TaskKitLock())
        {
            var settings = Properties.Settings.Default.GetCribSettings(Crib, typeof (TaskKitMachine));
            // TaskKitSwitchLogic is the inverse of the TaskKitAlternateLogic setting.
            _hardwareInterface.TaskKitSwitchLogic = !((Properties.Settings)settings).TaskKitAlternateLogic;
        }

        protected override void _hardwareInterface_DoorSwitch(SwitchState obj)
        {
            MachineManager.OnLogEvent(this, "Door switched on Task Kit Machine");
            if (obj == SwitchState.Closed)
            {
                MachineManager.OnLogEvent(this, "CABINET CLOSED");
                _doorTimeTimer.Change(_settings.DoorTime, Timeout.Infinite);
            }
            else
            {
                MachineManager.OnLogEvent(this, "CABINET OPEN");
                _doorTimeTimer.Change(Timeout.Infinite, Timeout.Infinite);

                if (_issuing)
                {
                    _someoneOpenedDoor = true;
                    TagReader.StopHarvesting();
                }

            }
        }

        protected override void DoorTimerCallBack(object state)
        {
            StartStrobing(LightBar.Lights.Red);
            MachineManager.GlobalManager.LockDoor();
            base.DoorTimerCallBack(state);
        }

        protected override bool UnlockForIssue()
        {
            if (((Properties.Settings) _settings).TaskKitAlternateLogic)
            {
                return base.UnlockForIssue();
            }

            _issuing = true;
            // The check-in timer is stopped before the door unlocks, so check-in reading is paused
            // while the issue runs.
            _readerCheckIn.Change(Timeout.Infinite, Timeout.Infinite);
            MachineManager.GlobalManager.UnlockDoor();
            return true;
        }
    }
}
