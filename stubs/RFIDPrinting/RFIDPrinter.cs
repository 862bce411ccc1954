// Stand-in for the RFID label printer (the suite's CMRFIDPrinter assembly, missing): a device. It hands out
// new tag codes (EPCs) for the labels to be printed, but no RFID printer is attached here, so PrintTag finds
// none and fails; callers save nothing when printing fails.
using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.RFIDPrinting
{
    public static class RFIDPrinter
    {
        public enum RFIDDataType
        {
            Bin,
            Employee,
            Item,
            Serial,
            InventoryItem,
            Station
        }

        /// <summary>Returns <paramref name="quantity"/> new, distinct 96-bit EPCs as 24 hex digits.</summary>
        public static List<string> GetEPCs(int quantity)
        {
            var epcs = new List<string>(quantity);
            for (int i = 0; i < quantity; i++)
                epcs.Add(Guid.NewGuid().ToString("N").Substring(0, 24).ToUpperInvariant());
            return epcs;
        }

        /// <summary>
        /// Prints the labels of a report run: for each record key, its requested number of tags.
        /// No RFID printer is attached, so every record's labels fail and are listed.
        /// </summary>
        public static RFIDLabelPrintResult PrintRangerBO<TRequest>(object rangerBO, Dictionary<string, TRequest> requests,
            RFIDDataType dataType, string reportName, bool assignTagToItem)
        {
            var result = new RFIDLabelPrintResult();
            foreach (string key in requests.Keys)
                result.FailedAssignments.Add(string.Format("{0} {1}: no RFID printer was found", dataType, key));
            result.Success = result.FailedAssignments.Count == 0;
            return result;
        }

        public static void PrintTag(List<string> epcs, string item, string description, string printerName,
            RFIDDataType dataType, string reportName, int xOffset, int yOffset)
        {
            throw new InvalidOperationException(string.Format(
                "RFID printer '{0}' was not found; {1} tag(s) for {2} were not printed.",
                printerName, epcs == null ? 0 : epcs.Count, item));
        }
    }

    /// <summary>The outcome of printing a run's labels: the records whose tags failed.</summary>
    public class RFIDLabelPrintResult
    {
        public bool Success { get; set; }
        public List<string> FailedAssignments { get; } = new List<string>();
    }
}
