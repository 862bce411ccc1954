// Stand-in for the Crystal Reports engine (not served by any registry): the export options that
// the report wrapper fills in (format, format options, disk destination). The engine's
// ReportDocument.Export reads them.
namespace CrystalDecisions.Shared
{
    /// <summary>
    /// Crystal Reports has further formats, such as editable RTF, that are absent here.
    /// </summary>
    public enum ExportFormatType
    {
        NoFormat,
        CrystalReport,
        RichText,
        WordForWindows,
        Excel,
        PortableDocFormat,
        HTML32,
        HTML40,
        ExcelRecord,
        Text,
        CharacterSeparatedValues,
        TabSeperatedText,
        Xml
    }

    /// <summary>
    /// Crystal Reports also has mail and folder destinations; only a disk file exists here.
    /// </summary>
    public enum ExportDestinationType
    {
        NoDestination,
        DiskFile
    }

    public enum CsvExportMode
    {
        Standard,
        Legacy
    }

    public enum CsvExportSectionsOption
    {
        Export,
        ExportIsolated,
        DoNotExport
    }

    public class ExcelFormatOptions
    {
        public bool ShowGridLines { get; set; }
    }

    public class DataOnlyExcelFormatOptions
    {
    }

    public class CharacterSeparatedValuesFormatOptions
    {
        public string SeparatorText { get; set; } = ",";
        public string Delimiter { get; set; } = "\"";
        public CsvExportMode ExportMode { get; set; }
        public CsvExportSectionsOption ReportSectionsOption { get; set; }
        public CsvExportSectionsOption GroupSectionsOption { get; set; }
    }

    public class HTMLFormatOptions
    {
        public bool HTMLEnableSeparatedPages { get; set; }
        public string HTMLFileName { get; set; }
        public string HTMLBaseFolderName { get; set; }
    }

    /// <summary>
    /// Empty here; in Crystal Reports this type carries a page range.
    /// </summary>
    public class PdfRtfWordFormatOptions
    {
    }

    public class PdfFormatOptions
    {
    }

    public class TextFormatOptions
    {
        public float CharactersPerInch { get; set; }
        public int LinesPerPage { get; set; }
    }

    public class XmlExportFormatOptions
    {
        public int ExportSelection { get; set; }
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }
        public object ExportFormatOptions { get; set; }
        public ExportDestinationType ExportDestinationType { get; set; }
        public object ExportDestinationOptions { get; set; }

        public static ExcelFormatOptions CreateExcelFormatOptions() { return new ExcelFormatOptions(); }
        public static DataOnlyExcelFormatOptions CreateDataOnlyExcelFormatOptions() { return new DataOnlyExcelFormatOptions(); }
        public static CharacterSeparatedValuesFormatOptions CreateCharacterSeparatedValuesFormatOptions() { return new CharacterSeparatedValuesFormatOptions(); }
        public static HTMLFormatOptions CreateHTMLFormatOptions() { return new HTMLFormatOptions(); }
        public static PdfRtfWordFormatOptions CreatePdfRtfWordFormatOptions() { return new PdfRtfWordFormatOptions(); }
        public static PdfFormatOptions CreatePdfFormatOptions() { return new PdfFormatOptions(); }
        public static TextFormatOptions CreateTextFormatOptions() { return new TextFormatOptions(); }
        public static XmlExportFormatOptions CreateXmlExportFormatOptions() { return new XmlExportFormatOptions(); }
        public static DiskFileDestinationOptions CreateDiskFileDestinationOptions() { return new DiskFileDestinationOptions(); }
    }
}
