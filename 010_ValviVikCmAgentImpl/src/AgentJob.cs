/*
 * Holds one agent job: a processing code, numeric, date and string parameters, optional fax and
 * e-mail overrides, a lazily created persistent job and an executor. LoadTmpStream fills it from a
 * binary stream. It reads a header into ProcessingNeeded when the stream holds at least 96 bytes,
 * then treats any remaining bytes as action data whose shape depends on the job code from that
 * header. AgentItems reads these values, for example StringParam2 for XML reports and NumericParam
 * when retrying Export_To_Host.
 */
using System;
using System.IO;
using System.Text;

using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;

using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CmAgentImpl
{
    [Serializable]
    // for serialization
    public class AgentJob
    {
        /// <summary>
        /// Stays None until set by the constructor, the Job setter or LoadProcessingNeeded.
        /// </summary>
        private ProcessingCodes _job = ProcessingCodes.None;
        private IExecuteInTransaction _process;

        public AgentJob()
        {
        }

        public AgentJob(ProcessingCodes job)
        {
            this.Job = job;
        }

        public ProcessingCodes Job
        {
            get { return _job; }
            set { _job = value; }
        }

        private Nullable<int> _numericParam;
        public Nullable<int> NumericParam
        {
            get { return _numericParam; }
            set { _numericParam = value; }
        }

        private Nullable<int> _numericParam2;
        public Nullable<int> NumericParam2
        {
            get { return _numericParam2; }
            set { _numericParam2 = value; }
        }

        private Nullable<double> _doubleParam;
        public Nullable<double> DoubleParam
        {
            get { return _doubleParam; }
            set { _doubleParam = value; }
        }

        private Nullable<DateTime> _dateParam;
        public Nullable<DateTime> DateParam
        {
            get { return _dateParam; }
            set { _dateParam = value; }
        }

        public string StringParam { get; set; }

        public string StringParam2 { get; set; }

        public string OverrideFaxNumber { get; set; }

        public string OverrideEMailAddress { get; set; }

        /// <summary>
        /// Created on first read, so PersistantJob1 never returns null; assigning null only makes
        /// the next read create a new one.
        /// </summary>
        private PersistantJob _persistantJob1 = null;
        public PersistantJob PersistantJob1
        {
            get
            {
                if (_persistantJob1 == null)
                {
                    _persistantJob1 = PersistantJob.Create();
                }
                return _persistantJob1;
            }
            set
            {
                _persistantJob1 = value;
            }
        }

        /// <summary>
        /// Returns the employee ID of the job's binary image, or an empty string when BiNo is 0 or
        /// no image is found.
        /// </summary>
        internal string GetJobEmployeeID()
        {
            string s = string.Empty;

            if (PersistantJob1.BiNo != 0)
            {
                BinaryImage bi = BinaryImage.Get(PersistantJob1.BiNo);
                if (bi != null)
                {
                    s = bi.EmployeeID;
                }
            }
            return s;
        }

        internal IExecuteInTransaction Processor
        {
            get { return _process; }
            set { _process = value; }
        }

        /// <summary>
        /// Returns SourceBrewing when the header was read, and Error when the stream is shorter
        /// than the 96 bytes required; in that case the job code and parameters keep their current
        /// values.
        /// </summary>
        public ValviVik.CribMaster.BOL.Util.JobDispensation LoadTmpStream(Stream stream)
        {
            ValviVik.CribMaster.BOL.Util.JobDispensation jobDispensation = JobDispensation.SourceBrewing;
            ProcessingNeeded procNeeded = new ProcessingNeeded();
            if (stream.Length >= 96)
            {
                procNeeded.ReadStream(stream);
                LoadProcessingNeeded(procNeeded);
            }
            else
            {
                jobDispensation = JobDispensation.Error;
            }

            // Bytes left after the current position are action data. Print_Invoice and Print_Route
            // read a single ActionItem whose S1 and S2 become the fax and e-mail overrides; other
            // codes read an ActionItems list into the persistent job's ranger object.
            if (stream.Length > stream.Position)
            {
                if (Job == ProcessingCodes.Print_Invoice || Job == ProcessingCodes.Print_Route)
                    {
                    ActionItem ai = new ActionItem();
                    ai.ReadStream(stream);
                    OverrideFaxNumber = ai.S1;
                    OverrideEMailAddress = ai.S2;
                }
                else
                {
                    ActionItems aiactive = new ActionItems();
                    aiactive.ReadStream(stream);
                    PersistantJob1.TheRangerBO.LoadActionItems(aiactive);
                }
            }
            return jobDispensation;
        }
        private void LoadProcessingNeeded(ProcessingNeeded pn)
        {
            // Both string buffers below are decoded as UTF-8.
            Encoding ascii = System.Text.Encoding.UTF8;

            // The raw code is cast straight to ProcessingCodes, so a number with no named member
            // is kept as that number.
            this.Job = (ProcessingCodes)(pn.ProcessNeeded);
            this.NumericParam = pn.SParam;
            this.NumericParam2 = pn.LParam;
            this.DoubleParam = pn.DParam;
            this.DateParam = pn.TParam;
            this.StringParam = ascii.GetString(pn.StrParam);

            // Cuts at the first NUL, so padding after the text is dropped: bytes for A, B, NUL,
            // NUL give AB; without a NUL the whole decoded buffer is kept.
            int nullPtr = this.StringParam.IndexOf("\0");
            if (nullPtr > -1)
            {
                this.StringParam = this.StringParam.Substring(0, nullPtr);
            }

            this.StringParam2 = ascii.GetString(pn.StrBuffer);

            nullPtr = this.StringParam2.IndexOf("\0");
            if (nullPtr > -1)
            {
                this.StringParam2 = this.StringParam2.Substring(0, nullPtr);
            }
        }
    }
}
