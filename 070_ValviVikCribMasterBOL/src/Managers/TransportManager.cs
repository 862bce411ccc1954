using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Delivers report outputs. An address is "[Fmt:]destination", where Fmt names the export
    /// format (Pdf, Csv, Xml, Doc, Txt, Rpt, Sti, Xls, Htm, Rtf) and the destination is an e-mail
    /// address (optionally followed by ":subject|file name" or ":file name"), an http/ftp URL or a
    /// file name. E-mail goes out over SMTP to the server set in the global settings
    /// (EMail/SMTPServer, SMTPPort, FromAddress, SMTPUser, SMTPPassword, SMTPSSL).
    /// </summary>
    public class TransportManager
    {
        #region Address parsing
        private class FormatInfo
        {
            public readonly CmExportFormat Format;
            public readonly string Extension;

            public FormatInfo(CmExportFormat format, string extension)
            {
                Format = format;
                Extension = extension;
            }
        }

        private static readonly Dictionary<string, FormatInfo> _formats = new Dictionary<string, FormatInfo>(StringComparer.OrdinalIgnoreCase)
        {
            { "Pdf", new FormatInfo(CmExportFormat.crEFTPDF, ".Pdf") },
            { "Rpt", new FormatInfo(CmExportFormat.crEFTRPT, ".Rpt") },
            { "Xml", new FormatInfo(CmExportFormat.crEFTXML, ".Xml") },
            { "Doc", new FormatInfo(CmExportFormat.crEFTWord, ".Doc") },
            { "Csv", new FormatInfo(CmExportFormat.crEFTCSV, ".Csv") },
            { "Txt", new FormatInfo(CmExportFormat.crEFTPlainText, ".Txt") },
            { "Sti", new FormatInfo(CmExportFormat.crEFTCMReport, ".mrt") },
            { "Mrt", new FormatInfo(CmExportFormat.crEFTCMReport, ".mrt") },
            { "Xls", new FormatInfo(CmExportFormat.crEFTExcel80, ".Xls") },
            { "Htm", new FormatInfo(CmExportFormat.crEFTHTML40, ".Htm") },
            { "Rtf", new FormatInfo(CmExportFormat.crEFTRTF, ".Rtf") }
        };

        /// <summary>The parts of one decorated address.</summary>
        public class ParseEMailAddressArgs
        {
            public ParseEMailAddressArgs(string rawAddress)
            {
                RawAddress = rawAddress ?? string.Empty;
            }

            public string RawAddress { get; private set; }
            public TransportScheme ReportDisposition { get; set; }
            public CmExportFormat cmExportFormat { get; set; }
            public string DesiredExtension { get; set; }
            public string Address { get; set; }
            public string Subject { get; set; }
            public string ExportFileName { get; set; }
        }

        public static void ParseEMailAddress(ParseEMailAddressArgs args)
        {
            string rest = args.RawAddress.Trim();
            FormatInfo format;
            if (rest.IndexOf(':') == 3 && _formats.TryGetValue(rest.Substring(0, 3), out format))
            {
                rest = rest.Substring(4).Trim();
            }
            else if (!_formats.TryGetValue(Path.GetExtension(rest).TrimStart('.'), out format) || rest.IndexOf('@') >= 0)
            {
                format = _formats["Pdf"];
            }
            args.cmExportFormat = format.Format;
            args.DesiredExtension = format.Extension;
            args.Subject = string.Empty;
            args.ExportFileName = string.Empty;
            args.Address = rest;

            if (rest.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || rest.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                args.ReportDisposition = TransportScheme.Http;
            }
            else if (rest.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
            {
                args.ReportDisposition = TransportScheme.Ftp;
            }
            else if (rest.IndexOf('@') >= 0)
            {
                args.ReportDisposition = TransportScheme.Email;
                int colon = rest.IndexOf(':');
                if (colon >= 0)
                {
                    args.Address = rest.Substring(0, colon);
                    string tail = rest.Substring(colon + 1);
                    int bar = tail.IndexOf('|');
                    if (bar >= 0)
                    {
                        args.Subject = tail.Substring(0, bar);
                        tail = tail.Substring(bar + 1);
                    }
                    args.ExportFileName = tail;
                }
            }
            else
            {
                args.ReportDisposition = TransportScheme.File;
                args.ExportFileName = rest;
            }
        }
        #endregion

        #region Temporary export files
        public static string GetTempExportPath(int sensitivity)
        {
            string path = Path.Combine(Path.GetTempPath(), "CribMasterExport");
            if (sensitivity > 0)
            {
                path = Path.Combine(path, "Sensitivity" + sensitivity);
            }
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetTempExportFileName(int sensitivity, TransportScheme scheme)
        {
            return Path.Combine(GetTempExportPath(sensitivity), string.Format("{0}-{1}.tmp", scheme, Guid.NewGuid().ToString("N")));
        }

        public static string GetTempExportFileName(string rptName, TransportScheme scheme)
        {
            return GetTempExportFileName(ValviVik.CribMaster.Data.Reports.GetSensitivity(rptName), scheme);
        }

        public static string GetTempFileNameFromGuid(string extension)
        {
            return Guid.NewGuid().ToString() + extension;
        }
        #endregion

        /// <summary>A file to deliver: where it is and how sensitive its report is.</summary>
        public class AddedFileInfo
        {
            public AddedFileInfo(string fileName, int sensitivity, bool isExport)
            {
                FileName = fileName;
                Sensitivity = sensitivity;
                IsExport = isExport;
            }

            public string FileName { get; private set; }
            public int Sensitivity { get; private set; }
            /// <summary>True for a report exported here, false for a file another writer made.</summary>
            public bool IsExport { get; private set; }
        }

        private readonly List<AddedFileInfo> _files = new List<AddedFileInfo>();

        protected TransportManager(TransportScheme scheme)
        {
            Scheme = scheme;
        }

        public static TransportManager Create(TransportScheme scheme)
        {
            return new TransportManager(scheme);
        }

        public TransportScheme Scheme { get; set; }
        public ParseEMailAddressArgs ParseEMailAddressParts { get; private set; }
        public string DestinationAddress { get; set; }
        public string FileFilename { get; set; }
        public string EMailSubject { get; set; }
        public string EMailMessage { get; set; }

        public void ParseRawAddress(string rawAddress)
        {
            ParseEMailAddressParts = new ParseEMailAddressArgs(rawAddress);
            ParseEMailAddress(ParseEMailAddressParts);
            Scheme = ParseEMailAddressParts.ReportDisposition;
            DestinationAddress = ParseEMailAddressParts.Address;
            FileFilename = ParseEMailAddressParts.ExportFileName;
            if (!string.IsNullOrEmpty(ParseEMailAddressParts.Subject))
            {
                EMailSubject = ParseEMailAddressParts.Subject;
            }
        }

        public void AddFile(AddedFileInfo file)
        {
            _files.Add(file);
        }

        public void Send()
        {
            if (Scheme != TransportScheme.Email)
            {
                throw new NotSupportedException(string.Format("Sending by {0} is not supported", Scheme));
            }
            if (string.IsNullOrEmpty(DestinationAddress))
            {
                throw new InvalidOperationException("No e-mail address to send to");
            }
            string host = GlobalSettingsCache.Get("EMail", "SMTPServer", string.Empty);
            if (string.IsNullOrEmpty(host))
            {
                throw new InvalidOperationException("No SMTP server is set (EMail/SMTPServer)");
            }
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient(host, GlobalSettingsCache.Get("EMail", "SMTPPort", 25)))
            {
                message.From = new MailAddress(GlobalSettingsCache.Get("EMail", "FromAddress", "CribMaster@" + Environment.MachineName));
                foreach (string to in DestinationAddress.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    message.To.Add(to.Trim());
                }
                message.Subject = EMailSubject ?? string.Empty;
                message.Body = EMailMessage ?? string.Empty;
                foreach (AddedFileInfo file in _files)
                {
                    message.Attachments.Add(new Attachment(file.FileName));
                }
                string user = GlobalSettingsCache.Get("EMail", "SMTPUser", string.Empty);
                if (!string.IsNullOrEmpty(user))
                {
                    client.Credentials = new NetworkCredential(user, GlobalSettingsCache.Get("EMail", "SMTPPassword", string.Empty));
                }
                client.EnableSsl = GlobalSettingsCache.Get("EMail", "SMTPSSL", false);
                client.Send(message);
            }
        }
    }
}
