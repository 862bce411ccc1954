/*
 * Gives the drawer a crib type of 28 instead of 23. Passes false to the base constructor, so the
 * hardware only forwards door-switch events and never locks or unlocks on them by itself. After
 * the base Initialize, it listens to the hardware's door switch so that closing the door while an
 * employee is logged in requests the ShowTake transition in the Take state.
 */
using System;
using ValviVik.ATR.MachineManagement;
using static ValviVik.ATR.Controls.UIController;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.Hardware;
using CommonResources;
using ValviVik.ATR.BOL;
using ValviVik.ATR.MachineManagement.Hardware;

namespace ZalroMex
{
    [FriendlyName("eCab")]
    public class ECab : LorsalixDrawer
    {
        public ECab()
            : base(false)
        {
        }

        public override int CribType
        {
            get
            {
                return 28;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // The as-cast yields null when the interface is not an IDoorSwitch; the handler is
            // then simply not attached.
            IDoorSwitch ds = HardwareInterface as IDoorSwitch;
            if (ds != null)
            {
                ds.DoorSwitch += new Action<ValviVik.ATR.MachineManagement.Hardware.SwitchState>(Hardware_DoorSwitch);
            }
        }

        void Hardware_DoorSwitch(ValviVik.ATR.MachineManagement.Hardware.SwitchState obj)
        {
            if (obj == ValviVik.ATR.MachineManagement.Hardware.SwitchState.Closed && !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
            {
                Global.TransitionState(States.Take, Transitions.ShowTake);
            }
        }

        void Hardware_LockStateChanged(LockState obj)
        {
            if (obj == LockState.Locked)
                Global.TakeScreenIssue();
        }
    }
}
