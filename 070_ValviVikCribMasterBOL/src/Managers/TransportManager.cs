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
    /// (EMail/SMTPServer, SMTPPort, FromAddress, SMTPUser, SMTPPassword, SMTPSSL). Files are copied
    /// to a file name or folder, or uploaded into an ftp folder; no fax service is had.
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
            /// <summary>The format prefix as written, with its colon ("Pdf:"), or empty.</summary>
            public string TagThatWasFound { get; set; }
        }

        public static void ParseEMailAddress(ParseEMailAddressArgs args)
        {
            string rest = args.RawAddress.Trim();
            FormatInfo format;
            args.TagThatWasFound = string.Empty;
            if (rest.IndexOf(':') == 3 && _formats.TryGetValue(rest.Substring(0, 3), out format))
            {
                args.TagThatWasFound = rest.Substring(0, 4);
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

        /// <summary>
        /// What GetPOEMailAddress finds for a PO: the address to send it to (as ParseRawAddress
        /// reads it) and the report that makes it (several joined by '+').
        /// </summary>
        public class GetPOEMailAddressArgs
        {
            public GetPOEMailAddressArgs(int poNumber)
            {
                PONumber = poNumber;
            }

            public int PONumber { get; private set; }
            public string RawAddress { get; set; }
            public string theRptName { get; set; }
        }

        /// <summary>
        /// The PO's own e-mail address; when it has none and useVendorAddress, its vendor's. The
        /// report is the PO report.
        /// </summary>
        public static void GetPOEMailAddress(GetPOEMailAddressArgs args, bool useVendorAddress)
        {
            ValviVik.CribMaster.Data.PO po = ValviVik.CribMaster.Data.PO.Get(args.PONumber);
            string address = po == null ? null : po.EMailAddress;
            if (string.IsNullOrEmpty(address) && useVendorAddress && po != null && !string.IsNullOrEmpty(po.Vendor))
            {
                ValviVik.CribMaster.Data.VENDOR vendor = Csla.WORMapper.WORMapperBusinessBase<ValviVik.CribMaster.Data.VENDOR>.Get(po.Vendor);
                if (vendor != null)
                    address = vendor.EMailAddress;
            }
            args.RawAddress = address ?? string.Empty;
            args.theRptName = "PO.Rpt";
        }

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

        /// <summary>A manager whose way is set later (ParseRawAddress, Scheme or UseEMail).</summary>
        public static TransportManager Create()
        {
            return new TransportManager(TransportScheme.Unknown);
        }

        /// <summary>Setting it true sends by e-mail.</summary>
        public bool UseEMail
        {
            get { return Scheme == TransportScheme.Email; }
            set { if (value) Scheme = TransportScheme.Email; }
        }

        /// <summary>The e-mail recipients, ';' or ',' between them (the destination address).</summary>
        public string EMailRecipients
        {
            get { return DestinationAddress; }
            set { DestinationAddress = value; }
        }

        /// <summary>The display name of a single recipient.</summary>
        public string EMailRecipientName { get; set; }
        public string EMailCC { get; set; }
        public string EMailBCC { get; set; }
        public string WebFilename { get; set; }

        /// <summary>The parts of a web (http/ftp) address: the server, the sign-on, the folder.</summary>
        public string WebAddress { get; set; }
        public string WebUsername { get; set; }
        public string WebPassword { get; set; }
        public string WebPath { get; set; }

        /// <summary>The ways of the send dialog the user ticked besides this one (the caller reads them).</summary>
        public bool UsePrint { get; set; }
        public bool UseFax { get; set; }
        public bool UseEDI { get; set; }
        public bool UseServerPrint { get; set; }
        public bool UseServerFax { get; set; }
        public bool UseServerEMail { get; set; }
        public bool UseServerEDI { get; set; }
        public string DestinationFaxNumber { get; set; }

        /// <summary>The mail client the site set (EMail/EMailClient), SMTP when none.</summary>
        public string EMailClient
        {
            get { return GlobalSettingsCache.Get("EMail", "EMailClient", "SMTP"); }
        }

        /// <summary>The address as it was given, with its format prefix and file name; setting it parses it.</summary>
        public string DecoratedFileName
        {
            get { return ParseEMailAddressParts == null ? DestinationAddress : ParseEMailAddressParts.RawAddress; }
            set { ParseRawAddress(value); }
        }

        /// <summary>
        /// The address made again from its parts, as ParseEMailAddress reads it: "[Fmt:]" and the
        /// destination; an e-mail address takes ":subject|file name" when it has either.
        /// </summary>
        public string BuildRawAddress()
        {
            string tag = string.IsNullOrEmpty(FileExportType) ? string.Empty : FileExportType + ":";
            if (Scheme == TransportScheme.File)
                return tag + FileFilename;
            if ((Scheme == TransportScheme.HTTP || Scheme == TransportScheme.Ftp) && !string.IsNullOrEmpty(WebAddress))
            {
                UriBuilder web = new UriBuilder(WebAddress) { UserName = WebUsername ?? string.Empty, Password = WebPassword ?? string.Empty };
                web.Path = (WebPath ?? string.Empty).TrimEnd('/') + "/" + WebFilename;
                return tag + web.Uri.AbsoluteUri;
            }
            string address = DestinationAddress ?? string.Empty;
            if (Scheme == TransportScheme.Email && (!string.IsNullOrEmpty(EMailSubject) || !string.IsNullOrEmpty(FileFilename)))
                address += ":" + EMailSubject + "|" + FileFilename;
            return tag + address;
        }

        private const int PreviousEmailCount = 5;

        /// <summary>The last five e-mail recipients saved here (EMail/PreviousEMail1..5), newest first.</summary>
        public string[] PreviousFiveEmails
        {
            get
            {
                var emails = new List<string>();
                for (int i = 1; i <= PreviousEmailCount; i++)
                {
                    string email = LocalSettingsCache.Get("EMail", "PreviousEMail" + i, string.Empty);
                    if (!string.IsNullOrEmpty(email))
                        emails.Add(email);
                }
                return emails.ToArray();
            }
        }

        /// <summary>Saves an e-mail's recipients at the head of the previous e-mails (each kept once).</summary>
        public void SaveLocalData()
        {
            if (Scheme != TransportScheme.Email || string.IsNullOrEmpty(EMailRecipients))
                return;
            var emails = new List<string> { EMailRecipients };
            foreach (string email in PreviousFiveEmails)
                if (!string.Equals(email, EMailRecipients, StringComparison.OrdinalIgnoreCase))
                    emails.Add(email);
            for (int i = 1; i <= PreviousEmailCount; i++)
                LocalSettingsCache.Write("EMail", "PreviousEMail" + i, i <= emails.Count ? emails[i - 1] : string.Empty);
        }

        public string DesiredExtension
        {
            get { return ParseEMailAddressParts == null ? string.Empty : ParseEMailAddressParts.DesiredExtension; }
        }

        /// <summary>The format named in front of the address ("Pdf"), empty when none was; or the one chosen since.</summary>
        public string FileExportType
        {
            get
            {
                if (_fileExportType != null)
                    return _fileExportType;
                return ParseEMailAddressParts == null || string.IsNullOrEmpty(ParseEMailAddressParts.TagThatWasFound) ? string.Empty : ParseEMailAddressParts.TagThatWasFound.TrimEnd(':');
            }
            set { _fileExportType = value ?? string.Empty; }
        }
        private string _fileExportType;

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
            _fileExportType = null;
            Scheme = ParseEMailAddressParts.ReportDisposition;
            DestinationAddress = ParseEMailAddressParts.Address;
            FileFilename = ParseEMailAddressParts.ExportFileName;
            if (!string.IsNullOrEmpty(ParseEMailAddressParts.Subject))
            {
                EMailSubject = ParseEMailAddressParts.Subject;
            }
            Uri web;
            if ((Scheme == TransportScheme.HTTP || Scheme == TransportScheme.Ftp) && Uri.TryCreate(DestinationAddress, UriKind.Absolute, out web))
            {
                string[] user = web.UserInfo.Split(new[] { ':' }, 2);
                WebAddress = web.GetLeftPart(UriPartial.Scheme) + web.Authority;
                WebUsername = Uri.UnescapeDataString(user[0]);
                WebPassword = user.Length > 1 ? Uri.UnescapeDataString(user[1]) : string.Empty;
                WebPath = Uri.UnescapeDataString(web.AbsolutePath.Substring(0, web.AbsolutePath.LastIndexOf('/') + 1));
                WebFilename = Uri.UnescapeDataString(web.AbsolutePath.Substring(web.AbsolutePath.LastIndexOf('/') + 1));
            }
        }

        public void AddFile(AddedFileInfo file)
        {
            _files.Add(file);
        }

        public void AddFile(string fileName)
        {
            AddFile(fileName, 0, false);
        }

        public void AddFile(string fileName, int sensitivity, bool isExport)
        {
            _files.Add(new AddedFileInfo(fileName, sensitivity, isExport));
        }

        public void AddFiles(IEnumerable<AddedFileInfo> files)
        {
            _files.AddRange(files);
        }

        /// <summary>
        /// Adds files, first dropping those added before when replaceFiles is set (a caller that
        /// sends after each report sends each report's files once).
        /// </summary>
        public void AddFiles(IEnumerable<AddedFileInfo> files, bool replaceFiles)
        {
            if (replaceFiles)
            {
                _files.Clear();
            }
            AddFiles(files);
        }

        /// <summary>Delivers the output (true once sent); TransportClient counts it while it is on its way.</summary>
        public bool Send()
        {
            TransportClient.Begin();
            try
            {
                SendNow();
                return true;
            }
            finally
            {
                TransportClient.End();
            }
        }

        private void SendNow()
        {
            if (Scheme == TransportScheme.File)
            {
                CopyToFile();
                return;
            }
            if (Scheme == TransportScheme.Ftp)
            {
                UploadToFtp();
                return;
            }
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
                string[] recipients = DestinationAddress.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string to in recipients)
                {
                    message.To.Add(recipients.Length == 1 && !string.IsNullOrEmpty(EMailRecipientName) ? new MailAddress(to.Trim(), EMailRecipientName) : new MailAddress(to.Trim()));
                }
                foreach (string cc in (EMailCC ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    message.CC.Add(cc.Trim());
                }
                foreach (string bcc in (EMailBCC ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    message.Bcc.Add(bcc.Trim());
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

        /// <summary>Copies the files to the path the address names, or into it when it is a folder.</summary>
        private void CopyToFile()
        {
            string target = string.IsNullOrEmpty(FileFilename) ? DestinationAddress : FileFilename;
            if (string.IsNullOrEmpty(target))
            {
                throw new InvalidOperationException("No file name to send to");
            }
            foreach (AddedFileInfo file in _files)
            {
                string destination = Directory.Exists(target) ? Path.Combine(target, Path.GetFileName(file.FileName)) : target;
                if (!string.Equals(Path.GetFullPath(destination), Path.GetFullPath(file.FileName), StringComparison.Ordinal))
                {
                    File.Copy(file.FileName, destination, true);
                }
            }
        }

        /// <summary>Uploads the files into the folder of an ftp://[user:password@]host[:port]/folder address.</summary>
        private void UploadToFtp()
        {
            Uri folder = new Uri(DestinationAddress.TrimEnd('/') + "/");
            NetworkCredential credential = null;
            if (!string.IsNullOrEmpty(folder.UserInfo))
            {
                string[] user = folder.UserInfo.Split(new[] { ':' }, 2);
                credential = new NetworkCredential(Uri.UnescapeDataString(user[0]), user.Length > 1 ? Uri.UnescapeDataString(user[1]) : string.Empty);
            }
            foreach (AddedFileInfo file in _files)
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(folder, Uri.EscapeDataString(Path.GetFileName(file.FileName))));
                request.Method = WebRequestMethods.Ftp.UploadFile;
                if (credential != null)
                {
                    request.Credentials = credential;
                }
                using (Stream upload = request.GetRequestStream())
                using (FileStream source = File.OpenRead(file.FileName))
                {
                    source.CopyTo(upload);
                }
                using (request.GetResponse())
                {
                }
            }
        }
    }
}
