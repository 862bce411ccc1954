namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// What a kiosk transaction does, as the kiosk stores it in its Mode byte: issue and return
    /// share their values with RFIDTransType (1, 2), as do the FOD return (5) and the unusable
    /// return (6); 8 (bulk issue) and 9 (FIFO) are the kiosk's own.
    /// </summary>
    public enum ATRTransType : byte
    {
        Issue = 1,
        Return = 2,
        Adjustment = 3,
        DescrIssue = 4,
        ReturnFOD = 5,
        Unusable = 6,
        ReturnPortionFOD = 10,
        Return2ndPageFOD = 11,
        ReturnTraceOnly = 12,
        Scrap = 13,
        InRepair = 14,
        NoSave = 15,
        TraceChange = 16,
        FromCrib = 17
    }
}
