#region Using Directives
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
#endregion


namespace ValviVik.CPPNativeProxy 
{
	/// <summary>
	/// Interface used to talk to the C-Runtime callback. This callback is used to
	/// transfer data between the our native and managed code.  
	/// </summary>
	public interface ICRXClient
	{
		/// <summary>
		/// nBytes gives how many bytes of pData carry data for this call.
		/// </summary>
		void Write(byte []  pData, int nBytes );
    } //interface ICRXClient


    /// <summary>
    /// Client of the bar code manager.
    /// </summary>
    public interface IBarCodeClient
    {
		/// <summary>
		/// Callback is invoked when your object receives a request for the latest bar code data.
		/// </summary>
		int OnQueryBarCode_EventHandler ( Object sender, BarCodeEventArgs e );


		/// <summary>
		/// This callback is invoked by the bar code manager allowing your application to
		/// preprocess raw bar code data before it is normalized and broken out by the manager.
		/// </summary>
		int OnPreprocessBarCode_EventHandler ( object sender, BarCodeEventArgs e );

        /// <summary>
        /// This callback is invoked by the bar code manager as part of a barcode
        /// notification.  This is called after preprocessing to allow the client
        /// to execute any action based on the barcode value.
        /// </summary>
        /// <param name="sender">The event invoker</param>
        /// <param name="e">BarcodeEventArgs</param>
        /// <returns>1 on success</returns>
		int OnBarCode_EventHandler( Object sender, BarCodeEventArgs e );
     	
    } //interface IBarCodeClient


    /// <summary>
    /// Delegate for use during SafeEventHandler() invocation.
    /// </summary>
    delegate int SafeEventHandler( BarCodeEventHandler evtHandler, BarCodeEventArgs args );

    /// <summary>
    /// Status values returned by bar code preprocessing
    /// </summary>
    [Serializable]
    public enum BarCodePreprocessState 
    {
        /// <summary>
        /// Continue lets normal processing proceed, Translated means the client rewrote the data,
        /// and NotTranslated means it left the data unchanged.
        /// </summary>
        Continue = 0,
        Translated = 1, 
        NotTranslated = 2
    }


    /// <summary>
    /// Delegate for use by the message hook manager.  Allow clients to
    /// install a GetMessage hook used to handle custom scanners.
    /// <param name="code">
    /// A code the hook procedure uses to determine how to process the message. This parameter can be one of the following values: HC_ACTION or HC_NOREMOVE.
    /// If code is less than zero, the hook procedure must pass the message to the CallNextHookEx function 
    /// without further processing and should return the value returned by CallNextHookEx.
    /// </param>
    /// <param name="wParam">
    /// PM_REMOVE = Message was removed from queue.
    /// PM_NOREMOVE = Message was not removed from queue.
    /// </param>
    /// <param name="lParam">Pointer to MSG data.</param>
    /// <returns>A message result whose meaning depends on the hook code.</returns>
    public delegate int GetMessageProc(int code, IntPtr wParam, IntPtr lParam );

}
