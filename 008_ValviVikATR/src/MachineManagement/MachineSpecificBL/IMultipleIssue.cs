using System.Collections.Generic;

namespace ValviVik.ATR.MachineManagement.MachineSpecificBL
{
    /// <summary>
    /// A machine that issues from several bins in one go, grouped as it opens them.
    /// </summary>
    public interface IMultipleIssue
    {
        /// <summary>
        /// Returns the bins grouped by the opening (e.g. drawer) that serves them, in the order
        /// they are issued.
        /// </summary>
        Dictionary<int, List<string>> IssueMultipleBins(List<string> bins);

        /// <summary>
        /// Whether the machine can take the next multiple issue (e.g. every drawer closed).
        /// </summary>
        bool ReadyForMultipleIssue { get; }

        /// <summary>
        /// The message that asks the operator to make the machine ready.
        /// </summary>
        string PromptToContinue();
    }
}
