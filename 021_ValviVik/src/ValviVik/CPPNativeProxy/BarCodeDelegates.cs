using System;

namespace ValviVik.CPPNativeProxy
{
    /// <summary>
    /// The int result is the handler's status code returned to the bar code manager.
    /// </summary>
    public delegate int BarCodeEventHandler( object sender, BarCodeEventArgs e );

    /// <summary>
    /// This parameter layout follows the Win32 timer callback signature.
    /// </summary>
    public delegate void BarCodeTimerProc(IntPtr hWnd, uint nMsg, uint nIDEvent, uint dwTime);
}
