using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// A server job saved whole for the agent: the job code, the report request (and the Ranger
    /// selections behind it) and who asked. Save() queues it as a BinaryImage row (file type PJB)
    /// that the agent reads back with LoadPersistantJobStream.
    /// </summary>
    [Serializable]
    public class PersistantJob
    {
        public const string FileExtension = "PJB";

        private RangerBO _theRangerBO;

        protected PersistantJob()
        {
        }

        public static PersistantJob Create()
        {
            return Create(ProcessingCodes.None);
        }

        public static PersistantJob Create(ProcessingCodes job)
        {
            PersistantJob pj = new PersistantJob();
            pj.Job = job;
            return pj;
        }

        public ProcessingCodes Job { get; set; }

        /// <summary>The BinaryImage row the job came from (0 when it came from a file).</summary>
        public int BiNo { get; set; }

        public string RequestingEmployeeName { get; set; }

        public CmReportRequest TheReportRequest { get; set; }

        /// <summary>The Ranger selections of the report request, or of the job itself when it has none.</summary>
        public RangerBO TheRangerBO
        {
            get
            {
                if (TheReportRequest != null && TheReportRequest.RangerBO1 != null)
                    return TheReportRequest.RangerBO1;
                if (_theRangerBO == null)
                    _theRangerBO = RangerBO.Create();
                return _theRangerBO;
            }
        }

        public void WritePersistantJobStream(Stream stream)
        {
            new BinaryFormatter().Serialize(stream, this);
        }

        /// <summary>Reads a job written by WritePersistantJobStream; null when the stream holds none.</summary>
        public static PersistantJob LoadPersistantJobStream(Stream stream)
        {
            try
            {
                return new BinaryFormatter().Deserialize(stream) as PersistantJob;
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                return null;
            }
        }

        /// <summary>Queues the job for the agent as a BinaryImage row.</summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(RequestingEmployeeName))
                RequestingEmployeeName = EMPLOYEE.GetCurrentUserId();
            BinaryImage bi = BinaryImage.Create();
            bi.ImageSourceType = (int)BinaryImage.ImageSourceTypes.PersistantJob;
            bi.FileExt = FileExtension;
            bi.FileName = string.Empty;
            bi.ImageDescription = TheReportRequest != null && !string.IsNullOrEmpty(TheReportRequest.AgentDescription) ? TheReportRequest.AgentDescription : Job.ToString();
            using (MemoryStream ms = new MemoryStream())
            {
                WritePersistantJobStream(ms);
                bi.ImageData = ms.ToArray();
            }
            bi.EmployeeID = RequestingEmployeeName;
            bi.DateCreated = DateTime.Now;
            bi.Save();
        }
    }

    /// <summary>
    /// A processor of server XML requests that the agent itself does not know (appSetting
    /// CustomXMLProcessor names the class).
    /// </summary>
    public interface ICustomXMLProcessor
    {
        JobDispensation ProcessXMLDoc(WxXmlDocument xdoc, string fileName);
    }
}
