namespace ValviVik.ATR
{
    /// <summary>
    /// Values of the UpdateStatus byte of the kiosk's local rows (transactions, logins). The numbers
    /// are those of AtrLiteTrans.TransUpdateStatus; Waiting marks take-for-pick rows held back until
    /// the user applies changes, so the uploader (which takes Pending rows) leaves them alone.
    /// </summary>
    public enum StatusCodes : byte
    {
        Unknown = 0,
        Pending = 1,
        New = Pending,
        Inserted = Pending,
        Uploaded = 2,
        Committed = Uploaded,
        Failed = 3,
        Waiting = 4,
    }
}
