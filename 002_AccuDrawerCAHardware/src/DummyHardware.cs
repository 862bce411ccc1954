/*
 * No-op implementation of the lock, hardware, checkout and door-switch interfaces. Commands do
 * nothing, the door always reports closed, status is always COMFailure, and none of its events are
 * raised.
 */
using System;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement;

namespace AccuDrawerCAHardware
{
    public class DummyHardware : ILockable, IMachineHardwareInterface, IShowCheckoutItems, IDoorSwitch
    {
        public event Action<LockState> LockStateChanged;
        public void Lock() {}
        public void Unlock() {}
        public event HardwareEventHandler ReportStatus;
        public void Initialize() {}
        public HardwareStatus QueryStatus(string cribBin)
        {
            return HardwareStatus.COMFailure;
        }
        public void Dispose() {}
        public event Action<SwitchState> DoorSwitch;
        public bool IsDoorOpen()
        {
            return false;
        }

        public int UnlockTime { get; set; }
    }
}
