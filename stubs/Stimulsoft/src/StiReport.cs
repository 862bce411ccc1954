// Stand-in for the Stimulsoft report engine (not served by any registry): a report is the bytes
// of its template (.mrt); rendering makes a document of those bytes, which is saved as it is or
// exported as a plain file of the format asked for, holding the report's name and its template
// text. Nothing is laid out or drawn; printing reaches a printer that is not here and fails,
// unless the printer settings print to a file, which then receives the document.
using System;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using Stimulsoft.Report.Print;

namespace Stimulsoft.Report
{
    public enum StiExportFormat
    {
        Pdf,
        Text,
        Csv,
        Excel,
        Html,
        Rtf,
        Data,
        Word2007,
        Xml
    }

    public class StiReport : IDisposable
    {
        private byte[] _template;
        private byte[] _document;

        public string ReportFile { get; set; } = string.Empty;
        public string ReportAlias { get; set; } = string.Empty;
        public string ConnectionString { get; set; }
        public StiPrinterSettings PrinterSettings { get; set; } = new StiPrinterSettings();

        public void Load(byte[] template)
        {
            _template = template ?? throw new ArgumentNullException(nameof(template));
            _document = null;
        }

        /// <summary>The report template as a designer saves it.</summary>
        public byte[] SavePackedReportToByteArray()
        {
            if (_template == null)
            {
                throw new InvalidOperationException("No report template has been loaded.");
            }
            return _template;
        }

        /// <summary>The designer window is not here: nothing is opened.</summary>
        public void Design()
        {
        }

        public void Render()
        {
            if (_template == null)
            {
                throw new InvalidOperationException("No report template has been loaded.");
            }
            _document = _template;
        }

        public void LoadDocument(byte[] document)
        {
            _document = document ?? throw new ArgumentNullException(nameof(document));
        }

        public byte[] SaveDocumentToByteArray()
        {
            return Document();
        }

        public void SaveDocument(string fileName)
        {
            File.WriteAllBytes(fileName, Document());
        }

        public void ExportDocument(StiExportFormat format, string fileName)
        {
            string name = string.IsNullOrEmpty(ReportAlias) ? ReportFile : ReportAlias;
            string text = Encoding.UTF8.GetString(Document());
            switch (format)
            {
                case StiExportFormat.Csv:
                    File.WriteAllText(fileName, "\"" + name.Replace("\"", "\"\"") + "\",\"" + text.Replace("\"", "\"\"") + "\"\n");
                    break;
                case StiExportFormat.Text:
                case StiExportFormat.Data:
                    File.WriteAllText(fileName, name + "\n" + text + "\n");
                    break;
                case StiExportFormat.Html:
                    File.WriteAllText(fileName, "<html><body><h1>" + WebUtility.HtmlEncode(name) + "</h1><pre>" + WebUtility.HtmlEncode(text) + "</pre></body></html>\n");
                    break;
                case StiExportFormat.Xml:
                case StiExportFormat.Excel:
                    File.WriteAllText(fileName, "<?xml version=\"1.0\"?>\n<Report name=\"" + WebUtility.HtmlEncode(name) + "\">" + WebUtility.HtmlEncode(text) + "</Report>\n");
                    break;
                case StiExportFormat.Rtf:
                case StiExportFormat.Word2007:
                    File.WriteAllText(fileName, @"{\rtf1\ansi " + name + @"\par " + text.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}") + "}\n", Encoding.ASCII);
                    break;
                default:
                    File.WriteAllText(fileName, "%PDF-1.4\n% " + name + "\n" + text + "\n%%EOF\n", Encoding.ASCII);
                    break;
            }
        }

        public void Print(bool showPrintDialog)
        {
            Print(showPrintDialog, new PrinterSettings { PrinterName = PrinterSettings.PrinterName ?? string.Empty });
        }

        public void Print(bool showPrintDialog, PrinterSettings printerSettings)
        {
            if (printerSettings.PrintToFile && !string.IsNullOrEmpty(printerSettings.PrintFileName))
            {
                File.WriteAllBytes(printerSettings.PrintFileName, Document());
                return;
            }
            throw new InvalidPrinterException(printerSettings);
        }

        /// <summary>The preview window is not here: nothing is shown.</summary>
        public void Show()
        {
            Document();
        }

        private byte[] Document()
        {
            if (_document == null)
            {
                throw new InvalidOperationException("The report has not been rendered.");
            }
            return _document;
        }

        public void Dispose()
        {
            _template = null;
            _document = null;
        }
    }
}

namespace Stimulsoft.Report.Print
{
    public class StiPrinterSettings
    {
        public string PrinterName { get; set; }
    }
}
