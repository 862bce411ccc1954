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

        public static void PrintTag(List<string> epcs, string item, string description, string printerName,
            RFIDDataType dataType, string reportName, int xOffset, int yOffset)
        {
            throw new InvalidOperationException(string.Format(
                "RFID printer '{0}' was not found; {1} tag(s) for {2} were not printed.",
                printerName, epcs == null ? 0 : epcs.Count, item));
        }
    }
}
