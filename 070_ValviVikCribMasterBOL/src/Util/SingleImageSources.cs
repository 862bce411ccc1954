using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// The BinaryImage rows the agent hands to its print helper (CmAgentPrint): a saved job
    /// (PersistantJob stream) or a job-stream file (.Tmp, ProcessingNeeded).
    /// </summary>
    public enum SingleImageSources
    {
        InsOrderTicketDocX = BinaryImage.ImageSourceTypes.CMServerTmpFile,
        CmrpJ01Assembled = BinaryImage.ImageSourceTypes.PersistantJob,
    }
}
