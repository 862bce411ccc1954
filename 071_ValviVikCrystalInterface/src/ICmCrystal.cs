using System;

namespace ValviVik.Crystal.Interface
{
    /// <summary>
    /// One report of the report engine, as the suite drives it: 036 (CmCrystal) opens, filters,
    /// exports and prints it; the business layer logs it on and sets it up (formulas, sorts,
    /// groups). Implemented by 045's CmCrystalReport and created through ICmCrystalFactory.
    /// </summary>
    public interface ICmCrystal : IDisposable
    {
        bool RFIDReport { get; set; }

        string GetRptName();
        void SetRptName(string pRptName);
        void SetRptFriendlyName(string n);
        void Open();
        int GetNParams();

        object SetLogOnInfo(string serverName, string databaseName, string userID, string password, string provider);
        void SetTableLocation(string table, string newTable);

        string GetFormula(string FormulaName);
        void SetFormula(string FormulaName, string NewValue);
        void SetStringFormula(string FormulaName, string NewValue);
        string GetSelectionFormula();
        void SetSelectionFormula(string NewFormula);

        void SetNthSortField(int sortIndex, string dataName, RSort dir, string label);
        void ClearGroups(string[] sequences);

        void SetPrinter(string theDriver, string thePrinter, string thePort);
        string GetZPLCommand();
        void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN);
        void Export(CmExportFormat rEF, string outputFileName);
    }
}
