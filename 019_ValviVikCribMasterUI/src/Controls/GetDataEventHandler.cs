/*
 * Signature for events whose handlers receive a GetDataEventArgs.
 */
namespace ValviVik.CribMaster.UI.Controls
{
    public delegate void GetDataEventHandler(object sender, GetDataEventArgs args);
}
