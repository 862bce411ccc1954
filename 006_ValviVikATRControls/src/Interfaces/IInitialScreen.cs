namespace ValviVik.ATR.Controls.Interfaces
{
    /// <summary>
    /// Marks the log-in screen: the inactivity timeout logs out of any other screen, but not of this one.
    /// </summary>
    public interface IInitialScreen
    {
    }
}
