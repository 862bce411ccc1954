/*
 * Delegate signature for filter events, passing a sender and FilterEventArgs.
 */
namespace Csla.WORMapper.Util
{
   public delegate void FilterEventHandler(object sender, FilterEventArgs args);
}
