namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// What becomes of an agent job and its source: done, failed, to be tried again, stopped,
    /// not a job the agent knows, a scheduled run.
    /// </summary>
    public enum JobDispensation
    {
        None,
        Success,
        Successful = Success,
        Error,
        Error_Da_Serial,
        Retry,
        RetryLater,
        Stop,
        // a job whose work is done and whose source (file or BinaryImage row) is to be removed;
        // the agent reads a loaded job stream and a finished job under all three names
        SourceBrewing = Success,
        NotRecognized = 8,
        ScheduledRun = 9,
        CmrpJ01Saved = Success
    }
}
