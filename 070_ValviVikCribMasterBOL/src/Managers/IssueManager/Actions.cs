namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// What an issue of a bin does: a plain issue, or a reissue of a checked-out serial ID.
    /// </summary>
    public enum Actions
    {
        None,
        Reissue,
        ReIssue = Reissue
    }
}
