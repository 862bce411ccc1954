/*
 * Prints RFID tags for an inventory item or a station. Both overloads request EPC strings for the
 * given quantity, build a label description and pass everything to AssignAndPrintRfids. That
 * method records the EPCs on a transactional tag-capture object and stops on any validation error.
 * It lets the user cancel when there are warnings, then prints with the printer settings and saves
 * the capture object after printing.
 */
using System.Collections.Generic;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.RFIDPrinting;

namespace ValviVik.ATR.BOL
{
    public static class RFIDPrinting
    {
        public static void PrintRfids(INVENTRY item, int quantity)
        {
            List<string> epcs = RFIDPrinter.GetEPCs(quantity);

            var description = item.Description1;
            AssignAndPrintRfids(item, item.ItemNumber, description, epcs, RFIDPrinter.RFIDDataType.InventoryItem);
        }

        public static void PrintRfids(STATION station, int quantity)
        {
            List<string> epcs = RFIDPrinter.GetEPCs(quantity);

            // A station with a linked inventory item is labelled as item plus description (item A1
            // with description Drill gives "A1 - Drill"); otherwise only its crib bin is used.
            var description = station.InventoryItem != null ? $"{station.Item} - {station.InventoryItem.Description1}" : station.CribBin;
            AssignAndPrintRfids(station, station.CribBin, description, epcs, RFIDPrinter.RFIDDataType.Station);
        }
        public static void AssignAndPrintRfids(object captureObject, string item, string description, List<string> epcs, RFIDPrinter.RFIDDataType dataType)
        {
            var rfidCaptureObject = TransactionableObject<ValviVik.CribMaster.BOL.Util.RFIDTagCaptureObject>.Create();
            rfidCaptureObject.SetCaptureType(captureObject);
            foreach (var epc in epcs)
            {
                rfidCaptureObject.AddTag(epc);
            }

            // Errors end the run before anything is printed or saved.
            if (rfidCaptureObject.BrokenRulesCollection.ErrorCount > 0)
            {
                ATRLiteManager.Global.OnErrorMessage(rfidCaptureObject.BrokenRulesCollection.ToString(Csla.Validation.RuleSeverity.Error));
                return;
            }
            if (rfidCaptureObject.BrokenRulesCollection.WarningCount > 0)
            {
                // Warnings stop the run only when the user picks Cancel; OK falls through to
                // printing.
                if (ATRLiteManager.Global.OnWarningMessage(rfidCaptureObject.BrokenRulesCollection.ToString(Csla.Validation.RuleSeverity.Warning),
                    System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
            }

            RFIDPrinter.PrintTag(epcs,
                item,
                description,
                Properties.Settings.Default.RFIDPrinter,
                dataType,
                Properties.Settings.Default.DefaultRfidPrintReport,
                Properties.Settings.Default.PrinterXOffset,
                Properties.Settings.Default.PrinterYOffset);
            // Save comes after PrintTag, so if printing throws, the capture is never saved.
            rfidCaptureObject = rfidCaptureObject.Save();
        }
    }
}
