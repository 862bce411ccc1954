using System;
using System.IO;
using System.Text;
using System.Xml;
using Csla;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Hands an e-mail to the agent: the server stores a "serverrequest/sendemail" job (an XML
    /// file in BinaryImage, type CMServerDataFile) that the agent picks up and sends.
    /// </summary>
    [Serializable]
    public class AgentSendMailCommand : CommandBase
    {
        private readonly string _emailAddress;
        private readonly string _subject;
        private readonly string _message;

        private AgentSendMailCommand(string emailAddress, string subject, string message)
        {
            _emailAddress = emailAddress;
            _subject = subject;
            _message = message;
        }

        /// <summary>
        /// Queues the mail for the agent; no address sends nothing.
        /// </summary>
        public static void SendEmailMessage(string emailAddress, string subject, string message)
        {
            if (string.IsNullOrEmpty(emailAddress))
                return;
            DataPortal.Execute(new AgentSendMailCommand(emailAddress, subject, message));
        }

        /// <summary>
        /// Mails the crib's alert address (ATRAlertEmailAddress); a crib without one sends nothing.
        /// The employee is named in the job's record.
        /// </summary>
        public static void SendCribAlertMessage(int crib, string employeeID, string subject, string message)
        {
            Crib cribRecord = Crib.Get((short)crib);
            if (cribRecord == null || string.IsNullOrEmpty(cribRecord.ATRAlertEmailAddress))
                return;
            DataPortal.Execute(new AgentSendMailCommand(cribRecord.ATRAlertEmailAddress, subject, message) { _employeeID = employeeID });
        }

        private string _employeeID;

        protected override void DataPortal_Execute()
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(new StringWriter(xml), new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("serverrequest");
                writer.WriteStartElement("sendemail");
                writer.WriteElementString("emailaddress", _emailAddress);
                writer.WriteElementString("subject", _subject ?? string.Empty);
                writer.WriteElementString("message", _message ?? string.Empty);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            BinaryImage job = BinaryImage.Create();
            job.ImageSourceType = (int)BinaryImage.ImageSourceTypes.CMServerDataFile;
            job.FileExt = "XML";
            job.FileName = string.Empty;
            job.ImageDescription = _subject;
            job.ImageData = Encoding.UTF8.GetBytes(xml.ToString());
            job.EmployeeID = string.IsNullOrEmpty(_employeeID) ? EMPLOYEE.GetCurrentUserId() : _employeeID;
            job.DateCreated = DateTime.Now;
            job.Save();
        }
    }
}
