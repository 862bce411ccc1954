namespace ValviVik.CribMaster.UI.Diagnostics
{
    /// <summary>
    /// The client's diagnostic log (the log4net logger named after this class).
    /// </summary>
    public static class Debug
    {
        public static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(Debug));
    }
}
