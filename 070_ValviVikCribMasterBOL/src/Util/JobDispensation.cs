namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// What becomes of an agent job and its source: done, failed, to be tried again, stopped,
    /// still being prepared, not a job the agent knows, a scheduled run, a saved job stream.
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
        SourceBrewing,
        NotRecognized,
        ScheduledRun,
        CmrpJ01Saved
    }
}
