namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// How an issued bin records usage: none, the bin's own (standard), charged to another crib's
    /// bin (the usage crib bin, 2 in the database), or as an issue.
    /// </summary>
    public enum UsageType : byte
    {
        None = 0,
        Disabled = None,
        Standard = 1,
        IssueToUsageCribBin = 2,
        Override = IssueToUsageCribBin,
        OtherCrib = IssueToUsageCribBin,
        Issue = 3
    }
}
