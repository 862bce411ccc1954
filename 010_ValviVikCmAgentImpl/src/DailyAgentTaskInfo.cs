using System;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CmAgentImpl
{
   /// <summary>
   /// DailyAgentTaskInfo is used in the Agent, DailyAgent & HelperIF so
   /// is kept separate to allow modularization.
   /// </summary>
   [Serializable]
   public class DailyAgentTaskInfo
   {
      private int _jobNumber = -1;
      private string _jobDescription = string.Empty;
      /// <summary>
      /// Stored and exposed, but nothing shown reads it.
      /// </summary>
      private bool _logIt = false;  //This doesn't get used - the log becomes unruly with unnecessary information.
      /// <summary>
      /// A distinct number assigned to the Job, when omitted defaults to Auto Numbering.
      /// </summary>
      public int JobNumber
      {
         get { return _jobNumber; }
         set { _jobNumber = value; }
      }
      /// <summary>
      /// The name of the job.
      /// </summary>
      public string JobDescription
      {
         get { return _jobDescription; }
         set { _jobDescription = value; }
      }
      /// <summary>
      /// Whether the task is logged.
      /// </summary>
      public bool LogIt
      {
        get { return _logIt; }
        set { _logIt = value; }
      }
      /// <summary>
      /// How often the task is performed.
      /// </summary>
      private Frequency _frequency;
      public Frequency Frequency
      {
        get { return _frequency; }
        set { _frequency = value; }
      }
      /// <summary>
      /// What type of license is required for the task to be executed.
      /// </summary>
      private License _licenseControllerRequired;
      public License LicenseControllerRequired
      {
        get { return _licenseControllerRequired; }
        set { _licenseControllerRequired = value; }
      }
      /// <summary>
      /// Can be executed even if this job was performed but failed and
      /// thereby terminating the job ahead of the run to completion.
      /// </summary>
      private bool _canSkipOnFail;
      /// <summary>
      /// When true, the task may still run in a run where this job has already failed.
      /// </summary>
      public bool CanSkipOnfail
      {
          get { return _canSkipOnFail; }
          set { _canSkipOnFail = value; }
      }
      /// <summary>
      /// Called prior to running the task, used after license and frequency are successfully checked
      /// returning false will cause the job to be skipped.
      /// </summary>
      public Func<bool> AdditionalOptionCheck { get; internal set; }
      /// <summary>
      /// The delegate to be performed to run the job.
      /// </summary>
      public DailyAgentTask.DailyTaskDelegate TaskDelegate { get; set; }
      /// <summary>
      /// When the number of tasks are large and thereby process time is large
      /// it may be better not to run as a transaction - set AutoBeginTrans to
      /// false if a transaction is to be run - remember to commit within the 
      /// delegate and begin a new one for subsequent tasks.
      /// </summary>
      public bool AutoBeginTrans { get; set; }
      /// <summary>
      /// Ctor for the DailyAgentTaskInfo entity, entity used for daily tasks.
      /// </summary>
      /// <param name="jobNumber">number for the job.</param>
      /// <param name="jobDescription">Job Description.</param>
      /// <param name="logIt">whether or not to log stalled jobs</param>
      /// <param name="jf">The frequency of the job.</param>
      /// <param name="lc">The required licensing for the job.</param>
      /// <param name="canSkipOnFail">Job can be skipped in the event of a failure in this run.</param>
      public DailyAgentTaskInfo(int jobNumber, string jobDescription,
           bool logIt, Frequency jf, License lc, bool canSkipOnFail)
      {
         JobNumber = jobNumber;
         JobDescription = jobDescription;
         LogIt = logIt;
         Frequency = jf;
         LicenseControllerRequired = lc;
         CanSkipOnfail = canSkipOnFail;
         // New tasks run inside an automatic transaction unless this is turned off after
         // construction.
         AutoBeginTrans = true;
      }
      /// <summary>
      /// Ctor for the DailyAgentTaskInfo entity, entity used for daily tasks.
      /// </summary>
      /// <param name="jobNumber">number for the job.</param>
      /// <param name="jobDescription">Job Description.</param>
      /// <param name="logIt">whether or not to log stalled jobs</param>
      /// <param name="jf">The frequency of the job.</param>
      /// <param name="lc">The required licensing for the job.</param>
      public DailyAgentTaskInfo(int jobNumber, string jobDescription,
           bool logIt, Frequency jf, License lc)
         : this(jobNumber, jobDescription, logIt, jf, lc, false)
      {

      }
      /// <summary>
      /// Only the job number is shown when the description is empty or null, for example "Task #3";
      /// otherwise "Task #3 - description".
      /// </summary>
      public override string ToString()
      {
         if (string.IsNullOrEmpty(JobDescription))
         {
            return "Task #" + JobNumber.ToString();
         }
         else
         {
            return string.Format("Task #{0} - {1}", JobNumber, JobDescription);
         }
      }
   }
}
