namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// What a return does with the item: back to stock (Good), keeps the trace only, changes the
    /// trace, sets it aside (unusable, in repair, scrap, lost), issues it again or saves nothing;
    /// the Return_* codes are the gauge returns (standard, for calibration, for recalibration).
    /// </summary>
    public enum ReturnCodes
    {
        Good,
        TraceOnly,
        TraceChange,
        Unusable,
        Not_Usable,
        InRepair,
        Scrap,
        Lost,
        Issue,
        NoSave,
        Return_Standard,
        Return_Calibration,
        Return_Recalibrate
    }
}
