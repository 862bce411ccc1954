using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public interface IActiveTagReader : IRFIDTagReader
    {
        /// <summary>
        /// Returns true if successful.
        /// </summary>        
        bool StoreTag( string tagId, string itemId, string description1 );

        /// <summary>
        /// Returns true if successful.
        /// </summary>
        bool UnstoreTag( string tagId );
        
        /// <summary>
        /// Fires when an active tag has crossed the reader within range.
        /// </summary>
        event EventHandler<ActiveReaderAlarmEventArgs> Alarm;
        
        /// <summary>
        /// Raised when a tag's status changes, separate from the in-range Alarm event.
        /// </summary>
        event EventHandler<ActiveTagStatusChangeEventArgs> TagStatusChange;
    }

    /// <summary>
    /// Used by port admin visitors for the inside and outside switches.
    /// </summary>
    public enum SwitchState
    {
        Open,
        Closed,
        OPEN,
        CLOSED,
        DoorOpen,
        DoorClosed,
        Shut
    }
}
