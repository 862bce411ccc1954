/*
 * Checks that `AgentSendMailCommand` stores each mail as an XML `BinaryImage` job of type
 * `CMServerDataFile`. It counts such jobs before and after three sends and parses the two new
 * records.
 */
using System.Linq;
using System.Text;
using System.Xml;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class AgentSendMailCommandTests
    {
        /// <summary>
        /// A mail from the kiosk or the agent becomes a "serverrequest/sendemail" job the agent
        /// reads (address, subject, message as written); a crib alert goes to the crib's alert
        /// address, and a crib without one sends nothing.
        /// </summary>
        [Fact]
        public void MailIsQueuedAsAnAgentJob()
        {
            // Crib 81 has an alert address and crib 82 has none.
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name, ATRAlertEmailAddress) VALUES (81, 'Alerts', 'crib81@example.test'), (82, 'Quiet', NULL)");
            const string filter = "ImageSourceType = {0} AND FileExt = 'XML'";
            // Counting first lets the test ignore jobs already left in the shared database.
            int before = WORMapperBusinessBase<BinaryImage>.Count(filter, (int)BinaryImage.ImageSourceTypes.CMServerDataFile);

            AgentSendMailCommand.SendEmailMessage("ops@example.test", "Battery <5%", "Lock A & B");
            // Crib 82's alert address is NULL, so this call adds no job.
            AgentSendMailCommand.SendCribAlertMessage(82, "E1", "ignored", "ignored");
            AgentSendMailCommand.SendCribAlertMessage(81, "E1", "2 transfer(s) failed", "details");

            var jobs = WORMapperBusinessBase<BinaryImage>.GetReadOnlyList(filter, "BinaryImageNo", (int)BinaryImage.ImageSourceTypes.CMServerDataFile).ToList();
            // There were three sends but only two new jobs: the plain mail and crib 81's alert.
            Assert.Equal(before + 2, jobs.Count);

            var mail = new XmlDocument();
            // The list is ordered by `BinaryImageNo`, so the last two records are the ones just
            // queued, in send order.
            mail.LoadXml(Encoding.UTF8.GetString(jobs[jobs.Count - 2].ImageData));
            Assert.Equal("ops@example.test", mail.SelectSingleNode("serverrequest/sendemail/emailaddress").InnerText);
            // "<" and "&" come back unchanged after parsing, so the XML was escaped when written.
            Assert.Equal("Battery <5%", mail.SelectSingleNode("//subject").InnerText);
            Assert.Equal("Lock A & B", mail.SelectSingleNode("//message").InnerText);

            var alert = new XmlDocument();
            alert.LoadXml(Encoding.UTF8.GetString(jobs[jobs.Count - 1].ImageData));
            Assert.Equal("crib81@example.test", alert.SelectSingleNode("//emailaddress").InnerText);
            // The employee passed with the alert is stored on the job record.
            Assert.Equal("E1", jobs[jobs.Count - 1].EmployeeID);
        }
    }
}
