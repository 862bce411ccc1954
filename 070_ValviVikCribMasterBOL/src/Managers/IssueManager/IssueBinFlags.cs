using System;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// Marks on a bin of an issue: added by the issue itself, serialized, holding an incomplete
    /// kit, raising a FOD event.
    /// </summary>
    [Flags]
    public enum IssueBinFlags
    {
        None = 0,
        Added = 0x01,
        IsSerialized = 0x02,
        HasIncompleteKit = 0x04,
        FodEvent = 0x08
    }
}
