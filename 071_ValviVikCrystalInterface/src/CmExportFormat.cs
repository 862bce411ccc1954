namespace ValviVik.Crystal.Interface
{
    /// <summary>
    /// File format of a report export. 036 names the formats crEFT...; the report engine (045)
    /// maps its own names for the same values to the engine's export types.
    /// </summary>
    public enum CmExportFormat
    {
        crEFTPDF,
        crEFTRPT,
        crEFTCMReport,
        crEFTExcel50,
        crEFTExcel50Tabular,
        crEFTExcel70,
        crEFTExcel70Tabular,
        crEFTExcel80,
        crEFTExcel80Tabular,
        crEFTRecord,
        crEFTTabSeparatedText,
        crEFTWord,
        crEFTPlainTextLineString,
        crEFTHTML40,
        crEFTHTML32,
        crEFTRTF,
        crEFTCSV,
        crEFTPlainText,
        crEFTXML,

        // The engine's names for the same formats.
        PDF = crEFTRPT,
        Excel = crEFTExcel80,
        ExcelRecord = crEFTExcel70,
        ExcelDataOnly = crEFTExcel50,
        ExcelWorkbook = crEFTExcel50Tabular,
        ExcelNoFormat = crEFTExcel80Tabular,
        ExcelWorkbookNoFormat = crEFTExcel70Tabular,
        Access = crEFTTabSeparatedText,
        AccessNoFormat = crEFTRecord,
        Word = crEFTWord,
        DelimitedText = crEFTPlainTextLineString,
        HTML = crEFTHTML40,
        WebPage = crEFTHTML32,
        RTF = crEFTRTF,
        Text = crEFTCSV,
        RichText = crEFTPDF,
        NoFormatting = crEFTPlainText,
        XML = crEFTXML
    }
}
