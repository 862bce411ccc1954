using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using Csla.WORMapper.Util;
using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCribMasterCrystal.Tests
{
    /// <summary>
    /// Reports rendered through CmCrystal as the agent and the UI call it: the report engine is 045 on the
    /// report-engine stand-in, loaded by its type name; mail goes to a loopback SMTP server.
    /// </summary>
    public class CmCrystalTests : IDisposable
    {
        private readonly string _dir;
        private readonly SmtpListener _smtp = new SmtpListener();
        private readonly System.Collections.Generic.List<TransportManager.AddedFileInfo> _made = new System.Collections.Generic.List<TransportManager.AddedFileInfo>();

        public CmCrystalTests()
        {
            TestDatabase.EnsureCreated();
            _dir = Path.Combine(Path.GetTempPath(), "cmcrystal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            File.WriteAllBytes(Path.Combine(_dir, "Stock.Rpt"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 1 });
            File.WriteAllBytes(Path.Combine(_dir, "Bins.Rpt"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 2 });
            GlobalSettingsCache.Write("Options", "ReportPath", _dir);
            GlobalSettingsCache.Write("EMail", "SMTPServer", "127.0.0.1");
            GlobalSettingsCache.Write("EMail", "SMTPPort", _smtp.Port);
            GlobalSettingsCache.Write("EMail", "FromAddress", "crib@example.com");
            GlobalSettingsCache.Write("Advanced", "MaxAttachmentSize", 0);
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.RoleNotSet;
        }

        public void Dispose()
        {
            _smtp.Dispose();
            _made.ForEach(f => File.Delete(f.FileName));
            Directory.Delete(_dir, true);
        }

        /// <summary>The decoded attachments of a mail, by file name.</summary>
        private static ILookup<string, string> Attachments(string data)
        {
            var found = new System.Collections.Generic.List<Tuple<string, string>>();
            string[] lines = data.Split(new[] { "\r\n" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                if (!lines[i].StartsWith("Content-Disposition: attachment", StringComparison.OrdinalIgnoreCase))
                    continue;
                string name = null;
                int j = i;
                for (; lines[j].Length > 0; j++)
                {
                    int n = lines[j].IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
                    if (n >= 0) name = lines[j].Substring(n + 9).Trim('"', ';');
                }
                var body = new StringBuilder();
                for (j++; j < lines.Length && lines[j].Length > 0 && !lines[j].StartsWith("--"); j++)
                    body.Append(lines[j]);
                found.Add(Tuple.Create(name, Encoding.UTF8.GetString(Convert.FromBase64String(body.ToString()))));
            }
            return found.ToLookup(t => t.Item1, t => t.Item2);
        }

        [Fact]
        public void RenderEMail_ExportsThroughTheEngineAndMailsTheFile()
        {
            var crr = new CmReportRequest("Stock.Rpt", PrintCode.EMail, "{Stock.Qty} > 0", "Csv:ops@example.com");
            crr.Subject = "Stock list";
            crr.Message = "Stock at close";

            _made.AddRange(CmCrystal.RenderReportRequest(crr));
            var file = Assert.Single(_made);

            Assert.Equal(".Csv", Path.GetExtension(file.FileName));
            var mail = Assert.Single(_smtp.Mails);
            Assert.Equal("crib@example.com", mail.From);
            Assert.Equal(new[] { "ops@example.com" }, mail.To);
            Assert.Contains("Subject: Stock list", mail.Data);
            string csv = Assert.Single(Attachments(mail.Data)[Path.GetFileName(file.FileName)]);
            Assert.Contains("\"Report\",\"" + Path.Combine(_dir, "Stock.Rpt") + "\"", csv);
            Assert.Contains("\"Selection\",\"{Stock.Qty} > 0\"", csv);
        }

        [Fact]
        public void RenderToAFileAddress_ExportsToThatFileWithItsDateAndSendsNoMail()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "out"));
            var crr = new CmReportRequest("Stock.Rpt", PrintCode.EMail, "", "Pdf:" + Path.Combine(_dir, "out", "stock_$D$.pdf"));

            var file = Assert.Single(CmCrystal.RenderReportRequest(crr));

            string expected = Path.Combine(_dir, "out", "stock_" + DateTimeHelper.CurrentDate.ToString("yyyyMMdd") + ".Pdf");
            Assert.Equal(expected, file.FileName);
            Assert.StartsWith("%PDF", File.ReadAllText(expected));
            Assert.Empty(_smtp.Mails);
        }

        [Fact]
        public void ReportDesignerReport_ExportsThroughItsOwnEngine()
        {
            File.WriteAllText(Path.Combine(_dir, "Labels.mrt"), "<StiReport>bin labels</StiReport>");
            var crr = new CmReportRequest("Labels.mrt", PrintCode.EMail, "", "Htm:" + Path.Combine(_dir, "labels.htm"));
            crr.RptFriendlyName = "Bin Labels";

            var file = Assert.Single(CmCrystal.ExportReportRequest(crr));

            Assert.Equal(Path.Combine(_dir, "labels.Htm"), file.FileName);
            string html = File.ReadAllText(file.FileName);
            Assert.Contains("Bin Labels", html);
            Assert.Contains("bin labels", html);
        }

        [Fact]
        public void ChosenReports_EachIsExportedAsItsOwnRequest()
        {
            var crr = new CmReportRequest("Stock.Rpt", PrintCode.EMail, "", "Csv:ops@example.com");
            crr.RangerBO1.ReportsChoosen.Add(ChosenReport.Create("Stock.Rpt", "Stock"));
            crr.RangerBO1.ReportsChoosen.Add(ChosenReport.Create("Bins.Rpt", "Bins"));

            var files = CmCrystal.ExportReportsChosen(crr);
            _made.AddRange(files);

            Assert.Equal(2, files.Count);
            Assert.Contains(Path.Combine(_dir, "Stock.Rpt"), File.ReadAllText(files[0].FileName));
            Assert.Contains(Path.Combine(_dir, "Bins.Rpt"), File.ReadAllText(files[1].FileName));
        }

        [Fact]
        public void OversizedAttachment_IsLeftOut_TheMailStillGoes()
        {
            GlobalSettingsCache.Write("Advanced", "MaxAttachmentSize", 10);
            var crr = new CmReportRequest("Stock.Rpt", PrintCode.EMail, "", "Csv:ops@example.com");

            _made.AddRange(CmCrystal.RenderReportRequest(crr));
            Assert.Single(_made);

            var mail = Assert.Single(_smtp.Mails);
            Assert.Empty(Attachments(mail.Data));
        }

        [Fact]
        public void ServerOnlyCodes_OnAClient_DoNothing_AndNoSmtpServer_Fails()
        {
            Assert.Null(CmCrystal.RenderReportRequest(new CmReportRequest("Stock.Rpt", PrintCode.ServerEMail, "", "Csv:ops@example.com")));
            Assert.Empty(_smtp.Mails);

            GlobalSettingsCache.Write("EMail", "SMTPServer", "");
            var ex = Assert.Throws<InvalidOperationException>(() => CmCrystal.RenderReportRequest(new CmReportRequest("Stock.Rpt", PrintCode.EMail, "", "Csv:ops@example.com")));
            Assert.Contains("SMTPServer", ex.Message);
        }

        /// <summary>
        /// In CmAgentPrint's role a server e-mail job for a PO, queued with no report
        /// name as the desktop's "Server Send PO" queues it, mails the PO report as its attachment.
        /// </summary>
        [Fact]
        public void ServerPOJob_InTheAgentPrintRole_MailsThePOReport()
        {
            File.WriteAllBytes(Path.Combine(_dir, "PO.Rpt"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 3 });
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.SingleThreadedForWeb;
            var crr = new CmReportRequest(7, PrintCode.ServerEMail) { EMailAddress = "Csv:vendor@example.com" };

            _made.AddRange(CmCrystal.RenderReportRequest(crr));

            var mail = Assert.Single(_smtp.Mails);
            Assert.Equal(new[] { "vendor@example.com" }, mail.To);
            string csv = Assert.Single(Attachments(mail.Data)).Single();
            Assert.Contains("\"Selection\",\"{PO.PONumber}=7\"", csv);
        }

        [Fact]
        public void PrintAndView_ErrorPaths()
        {
            // No printer here: the engine's refusal comes back as the print error.
            var ex = Assert.Throws<Exception>(() => CmCrystal.PrintOneRecordReport("Stock.Rpt", "Stock.Code", "A1"));
            Assert.Equal("Trouble printing to printer - check default print", ex.Message);
            Assert.IsType<InvalidPrinterException>(ex.InnerException);

            // A missing report file fails naming the file.
            ex = Assert.Throws<Exception>(() => CmCrystal.PrintOneRecordReport("Nope.Rpt", "{Stock.Code}='A1'"));
            Assert.Equal("Can't Load -> " + Path.Combine(_dir, "Nope.Rpt"), ex.Message);

            // The agent has no screen for the viewer.
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.CmAgent;
            ex = Assert.Throws<Exception>(() => CmCrystal.ViewReportRequest(new CmReportRequest("Stock.Rpt")));
            Assert.Equal("Cannot use report viewer from CmAgent", ex.Message);
        }
    }
}
