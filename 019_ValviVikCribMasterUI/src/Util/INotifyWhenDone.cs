using System;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// A control that tells the window hosting it when the user has finished, so the window closes.
    /// </summary>
    public interface INotifyWhenDone
    {
        event EventHandler Done;
    }
}
