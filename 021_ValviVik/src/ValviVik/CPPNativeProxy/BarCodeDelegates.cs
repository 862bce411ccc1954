using System;

namespace ValviVik.CPPNativeProxy
{
    /// <summary>
    /// The int result is the handler's status code returned to the bar code manager.
    /// </summary>
    public delegate int BarCodeEventHandler( object sender, BarCodeEventArgs e );

    /// <summary>
    /// A query handler's answer: whether it takes the scan. New values.
    /// </summary>
    public enum QueryAcceptResult
    {
        NotAccept = 0,
        Accept = 1,
    }

    /// <summary>
    /// What a bar code handler asks be done with the scan's message. New values.
    /// </summary>
    public enum BarCodeCallbackReturnType
    {
        DestroyMessage = 0,
        DeferMessageLoopUpdate = 1,
    }

    /// <summary>
    /// This parameter layout follows the Win32 timer callback signature.
    /// </summary>
    public delegate void BarCodeTimerProc(IntPtr hWnd, uint nMsg, uint nIDEvent, uint dwTime);
}
