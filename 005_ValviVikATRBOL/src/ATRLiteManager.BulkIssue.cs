using System;
using CommonResources;
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL.Properties;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using STATION = ValviVik.ATR.Data.STATION;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// This class is used to store/get ATR user info, data used int Local ATR
    /// </summary>
    public partial class ATRLiteManager : IDisposable, System.ComponentModel.IComponent
    {
        public bool BulkIssue(STATION cribBin, Inventry inv)
        {
            // A child bin is re-read first so the quantity and order point checked below reflect
            // the current state rather than a possibly stale copy.
            if (cribBin is IChild && ((IChild)cribBin).IsChild)
            {
                cribBin = cribBin.Refresh();
            }

            // The refresh can yield null, so this check covers both a missing argument and a bin
            // that could not be reloaded.
            if (cribBin == null)
            {
                OnWarningMessage(ATRMessage.Selected_item_unavailable, System.Windows.Forms.MessageBoxButtons.OK);                
                return false;
            }

            // The issue is allowed only when the quantity is at least the order point, so equal
            // values pass. A missing order point counts as 0, and a missing quantity always fails.
            if (cribBin.BinQuantity == null ||
                cribBin.BinQuantity < (cribBin.EffectiveOrderPoint ?? 0))
            {
                OnErrorMessage(ATRMessage.The_selected_bin_does_not_have_enough_quantity_for_issue);
                return false;
            }

            AtrLiteTrans tran = AtrLiteTrans.Create(cribBin.Crib);
            tran.CribBin = cribBin.CribBin;
            tran.EmployeeID = Global.CurrentEmployeeOrDefault;
            tran.Item = cribBin.Item;
            tran.UpdateStatus = 1;
            tran.Mode = 8; // bulk issue //
            tran.Quantity = null;
            tran.TransTime = LocalDateTimeHelper.CurrentTime;
            tran.TypeDescription = "BULK";
            tran.User1 = CurrentUser1;
            tran.User2 = CurrentUser2;
            tran.User3 = CurrentUser3;
            tran.User4 = CurrentUser4;
            tran.User5 = CurrentUser5;
            tran.User6 = CurrentUser6;
            // With no current work order, the transaction carries no work order number.
            tran.WONo = CurrentWO == null ? null : (int?)CurrentWO.WONo;
            tran.LotNo = cribBin.StationLotNo;
            // no balance adjustment //
            int diff = (cribBin.BinQuantity ?? 0) - (cribBin.EffectiveOrderPoint ?? 0);
            // The amount above the order point is passed along; for example, quantity 12 and order
            // point 5 give 7.
            tran = HandleNewTrans(cribBin, diff, tran);

            // The station is saved before the transaction.
            cribBin = SaveStation(cribBin);

            // The transaction is saved here only when no current employee is set.
            if (string.IsNullOrEmpty(CurrentEmployee))
            {
                tran = tran.Save();
            }

            return true;
        }
        
        /// <summary>
        /// Verifies if a serial status is allowed to issue. 
        /// If the AllowIssueInactiveGauge is set, then only status ACTIVE(1) & INVENTORY(3) are allowed to issue
        /// If the setting is not set, then only status ACTIVE(1) are allowed to issue
        /// </summary>
        /// <returns>True if the serial status is allowed to issue. Otherwise, it is not allowed.</returns>
        public bool IsAllowedIssueSerialStatus(LocalSerial serial)
        {
            return (Settings.Default.AllowIssueInactiveGauge ?
                (serial.IsStatus(GaugeStatuses.ACTIVE) || serial.IsStatus(GaugeStatuses.INVENTORY)) :
                serial.IsStatus(GaugeStatuses.ACTIVE));
        }               
    }
}
