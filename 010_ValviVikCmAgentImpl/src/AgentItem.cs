/*
 * Wraps one unit of agent work: a job plus the source it came from, which is a binary image
 * number, a report schedule number or a file name. When no job is given, the constructor builds
 * one from the file extension. It then picks an item type, builds a readable Description and
 * computes the ID key that Equals and GetHashCode rely on. After the work runs, the caller sets
 * Dispensation and calls DispenseWithJobSource, which deletes, reschedules or moves the source
 * through Agent's static helpers. The remaining properties hold runtime state for callers to set
 * and read.
 */
using System;
using System.IO;
using System.Diagnostics;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.Ranger;
using Csla.WORMapper;

[assembly:log4net.Config.XmlConfigurator(Watch=true)]
namespace ValviVik.CmAgentImpl
{
	[Serializable]
	public class AgentItem
	{
        /// <summary>
        /// Read-only. It is assigned only at the end of the constructor, so equality and hashing
        /// stay stable for the item's lifetime.
        /// </summary>
        public string ID
        {
            get
            {
                return this._stringId;
            }
        }

        /// <summary>
        /// ToString returns only this value, and the Log methods print it as a zero-padded prefix.
        /// </summary>
        public int Counter
        {
            get { return this._counter; }
            set { this._counter = value; }
        }
        public IAsyncResult IAsync
        {
            get { return this._iAsync; }
            set { this._iAsync = value; }
        }
        public Process MyProcess
        {
            get { return this._myProcess; }
            set { this._myProcess = value; }
        }
        public AgentItemState ItemState
        {
            get { return this._itemState; }
            set { this._itemState = value; }
        }
        public AgentJob MyJob
        {
            get { return this._myJob; }
            set { this._myJob = value; }
        }
        public AgentItemType MyType
        {
            get { return this._myType; }
            set { this._myType = value; }
        }
        public String Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        public String Note
        {
            get { return this._note; }
            set { this._note = value; }
        }
        public String FileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }
		public int BiNo
		{
			get {return _biNo;}
			set {_biNo = value;}
		}
		public int ReportScheduleNo
		{
			get {return _reportScheduleNo;}
			set {_reportScheduleNo = value;}
		}
		public DateTime? TimeStarted
		{
			get {return _timeStarted;}
			set {_timeStarted = value;}
		}
		public DateTime? TimeFinished
		{
			get {return _timeFinished;}
			set {_timeFinished = value;}
		}
		public ReportSchedule TheReportSchedule
		{
			get {return _theReportSchedule;}
			set {_theReportSchedule = value;}
		}
		/// <summary>
		/// Starts as Success in the constructor and chooses what DispenseWithJobSource does with
		/// the source.
		/// </summary>
		public JobDispensation Dispensation
		{
			get {return _dispensation;}
			set {_dispensation = value;}
		}
        public int RetryCounter
        {
            get { return _retryCounter; }
            set { _retryCounter = value; }
        }

        /// <summary>
        /// These start empty rather than null, so the IsNullOrEmpty tests and the string
        /// concatenation in the constructor work on items that never receive a value.
        /// </summary>
        private String _stringId = string.Empty;
        private String _description = string.Empty;
        private String _note = string.Empty;
        private String _fileName = string.Empty;
        private int _counter;
        private IAsyncResult _iAsync;
        private Process _myProcess;
        private AgentItemState _itemState;
        private AgentJob _myJob;
        private AgentItemType _myType;
		private int _biNo;
		private int _reportScheduleNo;
		private DateTime? _timeStarted;
		private DateTime? _timeFinished;
		private ReportSchedule _theReportSchedule;
		private JobDispensation _dispensation;
        private int _retryCounter ;

		/// <summary>
		/// With a null job this goes through the Info branch: the result is a no-op job whose ID is
		/// taken from its StringParam.
		/// </summary>
		public AgentItem(AgentJob aj)
			: this(aj, string.Empty, 0, 0)
		{
		}

		public AgentItem(AgentJob aj, string filename, int bino)
			: this(aj, filename, bino, 0)
		{
		}

		/// <summary>
		/// Builds the job if needed, then sets the type, Description and ID in that order. Later
		/// steps read values that earlier steps set.
		/// </summary>
		public AgentItem(AgentJob aj, string filename, int bino, int reportscheduleno)
		{
			MyJob = aj;
			if (MyJob == null)
			{
				// A file name only creates a file job when there is no report schedule. A null job
				// with a schedule number falls to the Info branch and is later retyped as
				// ScheduledReport.
				if (!String.IsNullOrEmpty(filename) && reportscheduleno == 0)
				{
                    MyType = AgentItemType.FileJob;
                    // Upper-casing the extension lets "orders.Csv" and "ORDERS.CSV" both match
                    // ".CSV".
                    switch (Path.GetExtension(filename).ToUpperInvariant())
                    {
                        case ".CSV":
                            MyJob = new AgentJob(ProcessingCodes.ImportCsv);
                            MyJob.StringParam = filename;
						break;
                        case ".BCH":
                            MyJob = new AgentJob(ProcessingCodes.ProcessBch);
                            MyJob.StringParam = filename;
						break;
                        case ".SQL":
                            MyJob = new AgentJob(ProcessingCodes.ProcessSql);
                            MyJob.StringParam = filename;
						break;
                        case ".CXML":
                        case ".XML":
                            MyJob = new AgentJob(ProcessingCodes.ProcessCXml);
                            MyJob.StringParam = filename;
						break;
                        case ".REX":
                            MyJob = new AgentJob(ProcessingCodes.ImportRex);
                            MyJob.StringParam = filename;
						break;
                        case ".FCH":
                            MyJob = new AgentJob(ProcessingCodes.ImportFch);
                            MyJob.StringParam = filename;
						break;
                        case ".SEND":
                            MyJob = new AgentJob(ProcessingCodes.SimpleSendFile);
                            MyJob.StringParam = filename;
						break;
						// An unknown extension such as ".txt" gives a no-op job. StringParam is
						// left unset, so the description is only the no-op code's text.
						default:
                            MyJob = new AgentJob(ProcessingCodes.AgentNoOp);
                            MyType = AgentItemType.NoOp;
							break;
					}
				}
				else
				{
                    MyJob = new AgentJob(ProcessingCodes.AgentNoOp);
					MyType = AgentItemType.Info;
				}
			}
			else
			{
				MyType = AgentItemType.TmpJob;
			}
			this.FileName = filename;
            this.BiNo = bino;
            this.ReportScheduleNo = reportscheduleno;

            // Items start out successful, so a source is cleaned up on success unless the caller
            // changes this before dispensing.
            this.Dispensation = JobDispensation.Success;

			// These checks override the type chosen above. For example, a passed-in job with
			// reportscheduleno 5 ends as ScheduledReport, not TmpJob.
			if (MyJob.Job==ProcessingCodes.ImportRanGeneralField)
			{
				MyType = AgentItemType.DailyProcessing;
			}
            else if (reportscheduleno > 0)
			{
				MyType = AgentItemType.ScheduledReport;
			}
            else if (MyJob == null && !String.IsNullOrEmpty(filename))
            {
                MyType = AgentItemType.DataFile;
            }


            // A report request's own agent description takes precedence. Otherwise the text is
            // built from the processing code plus StringParam.
            if (MyJob.PersistantJob1.TheReportRequest != null && !String.IsNullOrEmpty(MyJob.PersistantJob1.TheReportRequest.AgentDescription))
            {
                this.Description = MyJob.PersistantJob1.TheReportRequest.AgentDescription;
            }
            else
            {
                // For a ".csv" file the result is the ImportCsv code's description, a space, then
                // the file name. If the code has no description, only the file name is used.
                this.Description = MarkProcessingNeededFunctions.ProcessingCodeDescription(MyJob.Job);
                if (!string.IsNullOrEmpty(Description) && !String.IsNullOrEmpty(MyJob.StringParam))
                    this.Description = Description + " " + MyJob.StringParam;
                else if (!String.IsNullOrEmpty(MyJob.StringParam))
                    this.Description = MyJob.StringParam;
            }

			// StringParam is overwritten after Description has been built, so the description
			// keeps the earlier parameter. For codes 2 to 4, it also gets " #" and NumericParam2
			// appended.
			if (MyJob.Job == ProcessingCodes.RequestCommunication2 || MyJob.Job == ProcessingCodes.RequestCommunication3 || MyJob.Job == ProcessingCodes.RequestCommunication4 || MyJob.Job == ProcessingCodes.RequestCommunication5)
			{
				MyJob.StringParam = "RequestNotification";
				if (MyJob.Job != ProcessingCodes.RequestCommunication5)
				{
					this.Description += " #" + MyJob.NumericParam2;
				}
			}

            // The first matching source wins. With bino 12 and a file name, the ID is "BiNo=12".
            // With only schedule 7 it is "RSch=7". With only a file, the ID is the file name
            // itself.
            if (BiNo > 0)
                this._stringId = string.Format("BiNo={0}", BiNo);
            else if (ReportScheduleNo > 0)
                this._stringId = string.Format("RSch={0}", ReportScheduleNo);
            else if (!string.IsNullOrEmpty(FileName))
                this._stringId = FileName;
            else if (MyJob.Job == ProcessingCodes.ImportCribEntries)
                this._stringId = string.Format("CBin={0}", MyJob.StringParam);
            else if (MyJob.Job == ProcessingCodes.AgentNoOp)
                this._stringId = MyJob.StringParam;
            else if (MyJob.Job == ProcessingCodes.ProcessCSENewHemzscoorDownload && MyJob.NumericParam!=null && MyJob.NumericParam>0)
                this._stringId = string.Format("AJob={0} Crib {1}", MyJob.Job, MyJob.NumericParam);
            else if (MyJob.Job == ProcessingCodes.ProcessCSENewHemzscoorDownload && !string.IsNullOrEmpty(MyJob.StringParam))
				this._stringId = string.Format("AJob={0} Site {1}", MyJob.Job, MyJob.StringParam);
			else
				this._stringId = string.Format("AJob={0}", MyJob.Job);

			// Appends a crib or site suffix for this download code. The suffix can differ from the
			// ID: with a DateParam, NumericParam 2 and NumericParam2 9, the ID says "Crib 2" while
			// the description says "Crib 9".
			if (MyJob.Job == ProcessingCodes.ProcessCSENewHemzscoorDownload)
			{
				if (MyJob.DateParam.HasValue)
				{
					if (MyJob.NumericParam == 2 && MyJob.NumericParam2 > 0)
					{
						this.Description += string.Format(" - Crib {0}", MyJob.NumericParam2);
					}
					else if (!string.IsNullOrEmpty(MyJob.StringParam))
					{
						this.Description += string.Format(" - Site {0}", MyJob.StringParam);
					}
					else if (MyJob.NumericParam > 0)
					{
						this.Description += string.Format(" - Crib {0}", MyJob.NumericParam);
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(MyJob.StringParam))
					{
						this.Description += string.Format(" - Site {0}", MyJob.StringParam);
					}
					else if (MyJob.NumericParam > 0)
					{
						this.Description += string.Format(" - Crib {0}", MyJob.NumericParam);
					}
				}
			}
		}
		/// <summary>
		/// Acts on the source according to Dispensation. On success, a binary image record is
		/// deleted, a schedule advances to its next date, or a file moves to the success directory,
		/// checked in that order.
		/// </summary>
		public void DispenseWithJobSource()
		{
			switch (Dispensation)
			{
				case JobDispensation.Success:
					if (BiNo > 0)
						Agent.DeleteBinaryImageRecord(BiNo);
					else if (ReportScheduleNo > 0)
						Agent.ReportScheduleToNextDate(ReportScheduleNo);
					else if (!string.IsNullOrEmpty(FileName))
						Agent.MoveToSuccessDir(FileName);
					break;
				// A failed binary image is logged with its details and its ImageSourceType is
				// updated. A failed non-image item is moved to the error directory by file name.
				case JobDispensation.Error:
					if (BiNo > 0)
					{
						BinaryImage bi = BinaryImage.Get(BiNo);
						Agent.LogInfo("CmAgent Job could not be processed - BINo = {0}, {1}, {2}, {3}", bi.BinaryImageNo, bi.EmployeeID, bi.FileExt, bi.DateCreated.ToString());
                        SQLCommandParams.Execute("Update BinaryImage Set ImageSourceType = {0} WHERE BinaryImageNo = {1}", 11, BiNo); 
					}
					else
						Agent.MoveToErrorDir(FileName);
					break;
                // Retry and Stop leave the source in place.
                case JobDispensation.Retry:
                    break;
                case JobDispensation.Stop:
                    break;
            }
        }



		/// <summary>
		/// Closes the wait handle of the stored asynchronous call. Nothing happens when IAsync was
		/// never set.
		/// </summary>
		public void AbortThread()
		{
            if (IAsync != null)
            {
                this.IAsync.AsyncWaitHandle.Close();
            }
		}

		/// <summary>
		/// Two items are equal when their IDs match. For example, two items built for the same file
		/// name compare equal even if their jobs differ.
		/// </summary>
		public override bool Equals(Object obj)
		{
			AgentItem ai = obj as AgentItem;
			return (ai != null && this._stringId == ai._stringId);
		}
		/// <summary>
		/// Kept consistent with Equals by hashing the same ID string.
		/// </summary>
		public override int GetHashCode()
		{
			return this._stringId.GetHashCode();
		}
		public override string ToString()
		{
			return string.Format("{0}", this.Counter);
		}
		public void LogInfo()
		{
			// Counter is padded to six digits, so 42 prints as "000042" before the description.
			Agent.LogInfo("{0:000000} {1}", Counter, Description);
		}
		public void LogDebug()
		{
			Agent.LogDebug("{0:000000} {1}", Counter, Description);
		}
		public void LogError()
		{
			Agent.LogError("{0:000000} {1}", Counter, Description);
		}

        public Boolean AnyRpts()
        {
            RangerBO Crb = null;
            if (TheReportSchedule != null)
            {
                Crb = (RangerBO)TheReportSchedule.RangerBO;
            }
            else if (MyJob.Job == ProcessingCodes.Mp21RangerGeneralField)
            {
                Crb = MyJob.PersistantJob1.TheRangerBO;
            }
            return true;
        }
		
	}
}
