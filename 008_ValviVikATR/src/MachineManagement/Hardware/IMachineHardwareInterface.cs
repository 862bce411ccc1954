/*
 * Defines the contract for hardware-controlling classes: Initialize, a HardwareStatus query per
 * cribBin, and the ReportStatus event, whose handler receives HardwareEventArgs. HardwareStatus
 * gathers vend, door, lock, connection and quality states in one enum.
 */
using System;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    public enum HardwareEventStatus
    {
        Success,
        Failure
    }

    /// <summary>
    /// Signature for ReportStatus handlers, taking the sender and HardwareEventArgs.
    /// </summary>
    public delegate void HardwareEventHandler(object sender, HardwareEventArgs e);

    public enum HardwareStatus
    {
        Disabled,
        VendInProcess,
        PossibleJam,
        ReadyToVend,
        VendComplete,

        Error,
        Timeout,
        COMFailure,
        Open,
        Closed,
        TempAlarm,
        /// <summary>
        /// Ok and OK are separate members with different values, so a check must match the one the
        /// hardware reports.
        /// </summary>
        Ok,
        OK,
        TagReaderNotReady,
        NotAuthenticated,
        Unknown,
        Operational,
        DrawerOpen,
        DoorClosed,
        HardwareFailed,
        HardwareReady,
        Ready,
        CommunicationError,
        Busy,
        NotReady,
        OutOfStock,
        Locked,
        Unlocked,
        Available,
        NotAvailable,
        MustWait,
        Free,
        Manual,
        Success,
        NoConnection,
        Good,
        Marginal,
        Warning,
        Bad
    }
    
    /// <summary>
    /// Interface into hardware dependent classes that controls hardware.
    /// </summary>
    public interface IMachineHardwareInterface : IShowCheckoutItems, IDisposable
    {
        event HardwareEventHandler ReportStatus;
        
        void Initialize();
        
        HardwareStatus QueryStatus(string cribBin);
	}
}
