/*
 * Drives item returns at a dispensing station and builds the list of open checkouts that can be
 * returned. ATRReturnManager wraps a server-side return manager, created only when the station is
 * connected. Its nested ATRReturnDisplayObject holds one returnable row, built from a server
 * checkout, a local checkout or a local serial record. DoReturn runs the connected path: it stages
 * the return, gathers reason codes, usage and checklist, validates the return, and drives the
 * machine. It then saves through the wrapped manager and updates the local copies. DoOfflineReturn
 * uses the machine, writes a local transaction and adjusts local records instead.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.WORMapper;

using log4net;

using ValviVik.ATR.Data;
using ValviVik.ATR.Data.Util;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

using CHECKOUT = ValviVik.CribMaster.Data.CHECKOUT;
using STATION = ValviVik.CribMaster.Data.STATION;

namespace ValviVik.ATR.BOL {
    public class ATRReturnManager {
        #region Public variables
        /// <summary>
        /// One returnable checkout row, holding the quantities the user may edit and the context a
        /// return needs. Quantities are kept in units of the station's DefaultQty and multiplied
        /// back when a return is made.
        /// </summary>
        public class ATRReturnDisplayObject {

            /// <summary>
            /// Set only by the server-checkout constructor and null for rows built from local data.
            /// DoReturn dereferences it without a check, so online returns need a row built from a
            /// server checkout.
            /// </summary>
            private CHECKOUT _checkout;
            /// <summary>
            /// Backing cache for SerialStatus. It is preset by the LocalSerial constructor, or
            /// filled lazily on the first read.
            /// </summary>
            private GaugeStatuses? _serialStatus = null;

            /// <summary>
            /// Builds a row from a server checkout, using employee and station lists preloaded by
            /// GetCheckouts so that no per-row query is needed.
            /// </summary>
            public ATRReturnDisplayObject(CHECKOUT c, IEnumerable<EMPLOYEE> emps, IEnumerable<STATION> stations) {
                _checkout = c;
                CheckOutNo = c.Id;
                CribBin = c.CribBin;
                Item = c.Item;
                SerialId = c.SerialID;
                Description1 = c.Description1;
                Description2 = c.Description2;
                // Employee ids are matched ignoring case. When no listed employee matches, or the
                // name is empty, the name stored on the checkout is used instead.
                string emp = emps.Where(e => string.Equals(e.Id, c.Employee, StringComparison.CurrentCultureIgnoreCase)).Select(e => e.Name).FirstOrDefault();
                if(string.IsNullOrEmpty(emp)) {
                    emp = c.EmployeeName;
                }
                Employee = emp;
                IssuedTo = c.Employee;
                ItemType = (ItemTypes)c.ItemType;
                Serialized = (c.Serialized == 1);
                // With no matching station, DefaultQty falls back to 1, so quantities pass through
                // unscaled.
                STATION s = stations.Where(s1 => string.Equals(s1.CribBin, c.CribBin)).FirstOrDefault();
                if(s != null) {
                    DefaultQty = s.EffectiveDefaultQty;
                }
                else {
                    DefaultQty = 1;
                }
                // Converts the checked-out quantity into DefaultQty units with integer division,
                // and a null quantity counts as 1. For example, 12 pieces at DefaultQty 4 gives 3,
                // and DoReturn later sends back 3 × 4 = 12. With 10 pieces the result is 2, so a
                // full return only covers 8. Math.Max stops a zero or negative DefaultQty from
                // dividing by zero.
                int qty = (c.Quantity ?? 1) / Math.Max(this.DefaultQty, 1);
                CheckoutQty = ReturnQty = qty;
                Crib = STATION.CribOf(c.CribBin);
                User1 = _checkout.User1;
                User2 = _checkout.User2;
                User3 = _checkout.User3;
                User4 = _checkout.User4;
                User5 = _checkout.User5;
                User6 = _checkout.User6;
                DateIssued = LocalDateTimeHelper.ConvertToLocalTime(_checkout.DateIssued);
                // The alternate bin description is read from the local station only when the
                // AltBinDesc setting is non-empty and the row has a bin. Otherwise it is the empty
                // string.
                AltBinDescription = (string.IsNullOrEmpty(Properties.Settings.Default.AltBinDesc) || string.IsNullOrEmpty(CribBin)) ? "" : ATR.Data.STATION.GetField<string>("AltBinDescription", CribBin);
            }

            /// <summary>
            /// Builds a row from a local checkout record for offline returns. Descriptions, item
            /// type and the serialized flag come from the linked inventory object, which must be
            /// present.
            /// </summary>
            public ATRReturnDisplayObject(ATR.Data.CHECKOUT c) {
                CheckOutNo = c.CheckOutNo;
                CribBin = c.CribBin;
                Item = c.Item;
                SerialId = c.SerialID;
                Description1 = c.InventryObject.Description1;
                Description2 = c.InventryObject.Description2;
                IssuedTo = c.Employee;
                string emp = string.Empty;
                if(!string.IsNullOrEmpty(c.Employee)) {
                    // Looks the name up in the local employee table. When the lookup returns
                    // nothing, the employee id itself is displayed.
                    emp = global::ValviVik.ATR.Data.Employee.GetField<string>("Name", c.Employee);
                }
                Employee = !string.IsNullOrEmpty(emp) ? emp : c.Employee;
                ItemType = (ItemTypes)c.InventryObject.ItemType.Value;
                Serialized = (c.InventryObject.Serialized == 1);
                // The station is fetched by bin from local data, unlike the server constructor,
                // which searches a preloaded list.
                ATR.Data.STATION s = ValviVik.ATR.Data.STATION.Get(CribBin);
                if(s != null) {
                    DefaultQty = s.EffectiveDefaultQty;
                }
                else {
                    DefaultQty = 1;
                }
                int qty = (c.Quantity ?? 1) / Math.Max(this.DefaultQty, 1);
                CheckoutQty = ReturnQty = qty;
                Crib = STATION.CribOf(c.CribBin);
                User1 = c.User1;
                User2 = c.User2;
                User3 = c.User3;
                User4 = c.User4;
                User5 = c.User5;
                User6 = c.User6;
                DateIssued = LocalDateTimeHelper.ConvertToLocalTime(c.DateIssued);
                AltBinDescription = (string.IsNullOrEmpty(Properties.Settings.Default.AltBinDesc) || string.IsNullOrEmpty(CribBin)) ? "" : ATR.Data.STATION.GetField<string>("AltBinDescription", CribBin);

            }

            /// <summary>
            /// Builds a row from a local serial record with no checkout behind it. CheckOutNo is
            /// -1, which makes ResolveCheckOutRecord fall back to searching by serial id. The row
            /// is always treated as serialized.
            /// </summary>
            public ATRReturnDisplayObject(LocalSerial c) {
                CheckOutNo = -1;
                CribBin = c.CribBin;
                Item = c.ItemNumber;
                SerialId = c.SerialID;
                // Descriptions and item type are filled only when the serial has an inventory
                // object. Otherwise they keep their defaults.
                if(c.InventryObject != null) {
                    Description1 = c.InventryObject.Description1;
                    Description2 = c.InventryObject.Description2;
                    ItemType = (ItemTypes)c.InventryObject.ItemType.Value;
                }
                string emp = string.Empty;
                if(!string.IsNullOrEmpty(c.SerialIDEmployee)) {
                    emp = global::ValviVik.ATR.Data.Employee.GetField<string>("Name", c.SerialIDEmployee);
                }
                IssuedTo = c.SerialIDEmployee;
                Employee = !string.IsNullOrEmpty(emp) ? emp : c.SerialIDEmployee;
                Serialized = true;
                
                ATR.Data.STATION s = ValviVik.ATR.Data.STATION.Get(CribBin);
                if(s != null) {
                    DefaultQty = s.EffectiveDefaultQty;
                }
                else {
                    DefaultQty = 1;
                }
                // A serial counts as one piece, so the result is 1 when DefaultQty is 1 or less
                // and 0 when DefaultQty is 2 or more.
                int qty = 1 / Math.Max(this.DefaultQty, 1);
                CheckoutQty = ReturnQty = qty;
                Crib = STATION.CribOf(c.CribBin);
                DateIssued = LocalDateTimeHelper.ConvertToLocalTime(c.DateLastIssue);
                // Presetting the status here means the SerialStatus getter does not query for it
                // again.
                if(c.Status.HasValue) {
                    SerialStatus = (GaugeStatuses)c.Status.Value;
                }
                AltBinDescription = (string.IsNullOrEmpty(Properties.Settings.Default.AltBinDesc) || string.IsNullOrEmpty(CribBin)) ? "" : ATR.Data.STATION.GetField<string>("AltBinDescription", CribBin);
            }

            #region Properties

            public int CheckOutNo { get; private set; }

            public string CribBin { get; private set; }

            public string Item { get; private set; }

            public int CheckoutQty { get; private set; }

            /// <summary>
            /// The only property with a public setter, so the user can lower the return quantity.
            /// It is measured in DefaultQty units, like CheckoutQty.
            /// </summary>
            public int ReturnQty { get; set; }

            public string SerialId { get; private set; }

            public string Description1 { get; private set; }

            public string Description2 { get; private set; }

            public string Employee { get; private set; }

            /// <summary>
            /// The raw employee id the item was issued to. Employee holds the display name, which
            /// may be the id again when no name was found.
            /// </summary>
            public string IssuedTo { get; private set; }

            public int DefaultQty { get; private set; }

            public ItemTypes ItemType { get; private set; }

            public bool Serialized { get; private set; }

            public int Crib { get; private set; }

            public string User1 { get; private set; }

            public string User2 { get; private set; }

            public string User3 { get; private set; }

            public string User4 { get; private set; }

            public string User5 { get; private set; }

            public string User6 { get; private set; }

            public DateTime? DateIssued { get; private set; }

            public string AltBinDescription { get; private set; }

            /// <summary>
            /// Lazily loads the serial's status on the first read, when nothing was cached and a
            /// serial id exists. It reads the server serial table while connected and the local
            /// serial table otherwise. The value is then cached for the life of the row.
            /// </summary>
            public GaugeStatuses? SerialStatus {
                get {
                    if(!_serialStatus.HasValue && !string.IsNullOrEmpty(SerialId)) {
                        int status = ATRLiteManager.Connected ? ItemSerial.GetField<int>("Status", SerialId) : LocalSerial.GetField<int>("Status", SerialId);
                        _serialStatus = (GaugeStatuses)status;
                    }
                    return _serialStatus;
                }
                private set { _serialStatus = value; }
            }

            #endregion
            #endregion
            #region Public methods
            /// <summary>
            /// Decides whether the machine should be driven for this return. Good, TraceChange and
            /// Unusable always open the bin. Scrap and InRepair open it only when their settings
            /// allow, and every other code does not.
            /// </summary>
            public bool DoReturn(ATRReturnManager manager, ReturnCodes code) {
                return DoReturn(manager, code, code == ReturnCodes.Good ||
                                        code == ReturnCodes.TraceChange ||
                                        code == ReturnCodes.Unusable ||
                                        (code == ReturnCodes.Scrap &&
                                        Properties.Settings.Default.ScrapReturnOpensBin) ||
                                        (code == ReturnCodes.InRepair &&
                                        Properties.Settings.Default.InRepairReturnOpensBin));
            }

            /// <summary>
            /// Connected return of this row. It falls back to the offline path when the license
            /// check fails. While it runs, it sets the application role to ATR and, if nobody is
            /// logged in, the default employee. Every normal exit restores both. The return is
            /// staged on the manager, then passed through kit inspection, reason codes, usage,
            /// checklist and rule checks. Next the machine is driven and the quantity it confirms
            /// decides what is saved. Returns true only when the whole chain succeeds.
            /// </summary>
            public bool DoReturn(ATRReturnManager manager, ReturnCodes code, bool doSomeMachineStuff) {
                var origRole = ContextHelper.ApplicationRole;
                if(!ATR.BOL.LicenseHelper.CheckLicense()) {
                    return DoOfflineReturn(manager, code, doSomeMachineStuff);
                }
                // Remembers whether the current employee was empty, so the default employee set
                // for this call is cleared again on every exit.
                bool removeEmployee = string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee);
                if (removeEmployee) {
                    ATRLiteManager.Global.CurrentEmployee = global::ValviVik.ATR.BOL.Properties.Settings.Default.DefaultEmployee;
                }               
                ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.ATR;
                bool isSuccessful = false;
                // Stages the return in pieces (units × DefaultQty). The steps below work on the
                // first entry of the manager's ReturnList as the staged return.
                manager.AddSingleReturn(_checkout, code, (ReturnQty * this.DefaultQty));
                var returnBin = manager._manager.ReturnList[0];
                returnBin.LotNo = _checkout.LotNo;

                try {
                    // A failed kit inspection still lets the return go ahead, but as Unusable. A
                    // cancelled inspection aborts the return, and state is restored before
                    // returning false.
                    if(!InspectKit(_checkout.Item, _checkout.SerialID)) {
                        returnBin.Action = code = ReturnCodes.Unusable;
                    }
                }
                catch(KitInspection.KitCancelException) {
                    if (removeEmployee) {
                        ATRLiteManager.Global.CurrentEmployee = null;
                    }
                    ContextHelper.ApplicationRole = origRole;
                    return false;
                }

                // A reason is asked for only when none is set yet. Which setting applies depends
                // on the code: Unusable and Scrap have their own settings, and every other code
                // uses the general return setting.
                bool requiresReason = string.IsNullOrEmpty(returnBin.TransReasonCode) &&
                                      (code == ReturnCodes.Unusable ? Properties.Settings.Default.RetUnusableReasonRequired
                                     : code == ReturnCodes.Scrap ? Properties.Settings.Default.RetScrapReasonRequired
                                     : Properties.Settings.Default.ReturnReasonCodeRequired);
                // When the serial-status-on-unusable setting is on, the status change reason is
                // taken from the subscribed handler. If nothing is subscribed, the prompt is
                // skipped.
                if(Properties.Settings.Default.RetSerialStatusUnusableFlag && code == ReturnCodes.Unusable && manager.SerialStatusReasonCodeGetter != null) {
                    manager._manager.ReturnList[0].StatusChangeReasonCode = manager.SerialStatusReasonCodeGetter();
                }
                if(requiresReason && manager.ReasonCodeGetter != null) {
                    manager._manager.ReturnList[0].TransReasonCode = manager.ReasonCodeGetter();
                }
                // Usage is asked for on track-usage or usage-certified items. The prompt returns
                // -1 on cancel, which aborts the return after state is restored.
                if (RequiresUsage()) {
                    var msg = ValviVik.CribMaster.BOL.Properties.Resources.IDS_KEYUSAGE;
                    var qty = ATRLiteManager.Global.AskUserQuantity(msg);
                    if(qty == -1) {
                        if (removeEmployee) {
                            ATRLiteManager.Global.CurrentEmployee = null;
                        }
                        ContextHelper.ApplicationRole = origRole;
                        return false;
                    }
                    manager._manager.ReturnList[0].Usage = qty;

                }
                isSuccessful = true;

                DateTime checklistStart = DateTime.Now;
                // Fails the return when a checklist is required and the checklist dialog does not
                // return exactly true. Otherwise the checklist is marked complete, even when none
                // was required. Its duration is recorded only when the setting is on and a
                // checklist was required.
                if(manager._manager.ReturnList[0].RequiresCheckList &&
                   !(ATRLiteManager.Global.VerifyChecklist(INVENTRY.Get(manager._manager.ReturnList[0].ItemNumber), 1) == true)) {
                    isSuccessful = false;
                }
                else {
                    manager._manager.ReturnList[0].CheckListComplete = true;
                    if(Properties.Settings.Default.RecordChecklistDuration && manager._manager.ReturnList[0].RequiresCheckList) {
                        manager._manager.ReturnList[0].CheckListTimespan = DateTime.Now.Subtract(checklistStart);
                    }
                }
                // Looks for an alarm first among the machines themselves, then among their
                // hardware interfaces. If none is found, rule violations are reported without a
                // pulse.
                IAlarm alarm = 
                    MachineManager.GlobalManager.Machines.FirstOrDefault(m => m is IAlarm)  as IAlarm;
                if(alarm == null) {
                    alarm = MachineManager.GlobalManager.Machines.Select(m => m.HardwareInterface).FirstOrDefault(m => m is IAlarm) as IAlarm;
                }
                // Only the first matching case runs: errors on the staged return, then its
                // warnings, then errors on the manager, then the manager's warnings. Errors always
                // fail the return. A warning fails it only when the user does not confirm.
                if(manager._manager.ReturnList[0].BrokenRulesCollection.ErrorCount > 0) {
                    if(alarm != null)
                        alarm.PulseAlarm(1000);
                    ATRLiteManager.Global.OnErrorMessage(manager._manager.ReturnList[0].BrokenRulesCollection.ToString());
                    isSuccessful = false;
                }
                else if(manager._manager.ReturnList[0].BrokenRulesCollection.WarningCount > 0) {
                    var r = manager._manager.ReturnList[0];
                    BrokenRule rule = r.BrokenRulesCollection.GetFirstMessage("Quantity", RuleSeverity.Warning);
                    string msg = manager._manager.ReturnList[0].BrokenRulesCollection.ToString(RuleSeverity.Warning);
                    if(alarm != null)
                        alarm.PulseAlarm(1000);
                    // The bin quantity warning is rebuilt from its description with the staged
                    // quantity and the current checkout quantity, and it asks Yes/No. Any other
                    // warning shows the combined warning text with OK/Cancel.
                    if(rule != null && rule.RuleName.Equals("rule://BinQuantityCheck/Quantity", StringComparison.CurrentCultureIgnoreCase)) {
                        msg = string.Format(rule.Description, r.Quantity, r.CurrentCheckOut.Quantity, r.Quantity);
                        if(ATRLiteManager.Global.OnWarningMessage(msg, MessageBoxButtons.YesNo) != DialogResult.Yes) {
                            isSuccessful = false;
                        }
                    }
                    else if(ATRLiteManager.Global.OnWarningMessage(msg, MessageBoxButtons.OKCancel) != DialogResult.OK) {
                        isSuccessful = false;
                    }
                }
                else if(manager._manager.BrokenRulesCollection.ErrorCount > 0) {
                    if(alarm != null)
                        alarm.PulseAlarm(1000);
                    ATRLiteManager.Global.OnErrorMessage(manager._manager.BrokenRulesCollection.ToString(RuleSeverity.Error));
                    isSuccessful = false;
                }
                else if(manager._manager.BrokenRulesCollection.WarningCount > 0) {
                    if(alarm != null)
                        alarm.PulseAlarm(1000);
                    if(ATRLiteManager.Global.OnWarningMessage(manager._manager.BrokenRulesCollection.ToString(RuleSeverity.Warning), MessageBoxButtons.OKCancel) != DialogResult.OK) {
                        isSuccessful = false;
                    }
                }
                if(isSuccessful) {
                    int qty = ReturnQty * this.DefaultQty;
                    // The machine is driven only when doSomeMachineStuff is set. Without it,
                    // success carries on straight to the confirmation step.
                    isSuccessful = !doSomeMachineStuff || MachineManager.GlobalManager.Return(_checkout.CribBin, qty);
                    // Return the negative of the quantity.  The machine manager pos_return_confirm returns a positive quantity which is incorrect for
                    //  a return
                    qty = -qty;
                    // After negation, the confirmed quantity tells what happened. 0 means nothing
                    // moved and the return fails. A positive value is recorded as an issue in a
                    // local transaction and the manager is not saved. A negative value is the
                    // returned amount.
                    MachineManager.GlobalManager.ConfirmQuantityIssued(_checkout.CribBin, ref qty);
                    if(qty == 0) isSuccessful = false;
                    if(isSuccessful && (qty > 0)) {
                        code = ReturnCodes.Issue;
                        SaveLocalTrans(qty, code, string.Empty, string.Empty);
                    }
                    else if(qty < 0) {
                        qty = -qty;

                        // If the machine confirms no more than the staged quantity, the staged
                        // quantity is lowered to match. For example, staging 5 with a confirmed 3
                        // saves 3.
                        if((qty - manager._manager.ReturnList[0].Quantity) <= 0)
                            manager._manager.ReturnList[0].Quantity = qty;
                        else if(MachineManager.GlobalManager.CribProvidesIssueQty(_checkout.CribBin)) {
                            var checkouts = GetReturnCheckouts(_checkout.Employee, _checkout.CribBin, qty);
                            if(checkouts.Count > 0) {                                
                                string statusCode = manager._manager.ReturnList[0].StatusChangeReasonCode;
                                string transCode = manager._manager.ReturnList[0].TransReasonCode;
                                int? lotNo = manager._manager.ReturnList[0].LotNo;
                                manager._manager.ReturnList.Clear();
                                foreach(var c in checkouts) {
                                    var retBin = manager._manager.ReturnList.Add(c, code);
                                    retBin.StatusChangeReasonCode = statusCode;
                                    retBin.TransReasonCode = transCode;
                                    retBin.LotNo = lotNo;
                                }
                            }
                        }
                        // Saves only when both the manager and the first return entry are valid.
                        // Persistence and data portal failures are retried up to 3 attempts, and
                        // only the last failure is shown. Any other exception is shown once and
                        // ends the loop without a retry.
                        if(isSuccessful && manager._manager.IsValid && manager._manager.ReturnList[0].IsValid) {
                            int retry = 3;
                            ///NOTE: We are setting isSuccessfull to true because the MachineManager.GlobalManager.ConfirmQuantityIssued(...)
                            ///has already returned from the machine, with a non-zero returnvalue.
                            while(retry > 0) {
                                try {
                                    manager._manager = manager._manager.Save();
                                    isSuccessful = true;
                                }
                                catch(Wilson.ORMapper.PersistenceException ex) {
                                    isSuccessful = false;
                                    retry--;
                                    if(retry <= 0) {
                                        ATRLiteManager.Global.OnErrorMessage(ExceptionHelper.GetInnermostMessage(ex), ex);
                                    }
                                    continue;
                                }
                                catch (Csla.DataPortalException ex) {
                                    isSuccessful = false;
                                    retry--;
                                    if (retry <= 0) {
                                        ATRLiteManager.Global.OnErrorMessage(ExceptionHelper.GetInnermostMessage(ex), ex);
                                    }
                                    continue;
                                }
                                catch (Exception ex) {
                                    ATRLiteManager.Global.OnErrorMessage(ExceptionHelper.GetInnermostMessage(ex), ex);
                                }
                                break;
                            }
                        }
                        else
                            isSuccessful = false;
                    }

                    // After a successful machine-driven return, the local station is refreshed
                    // from the server for cribs that do not report issue quantities. Its receipt
                    // date and bin quantity are set from that refresh. The local checkout and
                    // serial are then adjusted through UpdateOfflineRecord.
                    if(isSuccessful && doSomeMachineStuff) {
                        if(!MachineManager.GlobalManager.CribProvidesIssueQty(_checkout.CribBin)) {
                            var s = _checkout.Station.Refresh();
                            var lstation = ATR.Data.STATION.Get(_checkout.CribBin);
                            if(lstation != null) {
                                lstation.DateLastReceipt = (DateTime?)LocalDateTimeHelper.CurrentTime;
                                lstation.BinQuantity = s.BinQuantity;
                                lstation.Save();
                            }
                        }                        
                        UpdateOfflineRecord(_checkout.Id, _checkout.SerialID, code, qty);
                    }
                }
                if (removeEmployee) {
                    ATRLiteManager.Global.CurrentEmployee = null;
                }
                ContextHelper.ApplicationRole = origRole;
                return isSuccessful;
            }


            /// <summary>
            /// Spreads a quantity over an employee's checkouts in a bin, oldest due date first.
            /// Each checkout is capped at what is still left, and the walk stops once the remainder
            /// reaches 0. For example, 5 over checkouts of 3 and 4 gives 3 and 2. A checkout with a
            /// null quantity makes the remainder null, and after that every later checkout is added
            /// uncapped.
            /// </summary>
            private List<CHECKOUT> GetReturnCheckouts(string employee, string cribbin, int quantity) {
                List<CHECKOUT> checkouts = new List<CHECKOUT>();
                var readonlyCheckouts = WORMapperBusinessBase<CHECKOUT>.GetReadOnlyList("EMPLOYEE={0} AND CRIBBIN={1}", "DATEDUE ASC", employee, cribbin);
                if (readonlyCheckouts.Count > 0 ){
                    short? orig_qty = (short?)quantity;
                    foreach (var item in readonlyCheckouts) {
                        if (item.Quantity > orig_qty && (item.Quantity.HasValue && orig_qty.HasValue))
                            item.Quantity = orig_qty;
                        orig_qty = (short?)(orig_qty - item.Quantity);
                        checkouts.Add(item);
                        if (orig_qty <= 0)
                            break;

                    }                
                }
                return checkouts;
            }

            /// <summary>
            /// Returns true without inspecting when the item needs no return inspection or has no
            /// serial. Otherwise it runs the static KitVerification factory and saves the
            /// inspection, so that delegate must be set first. A cancel exception from the
            /// inspection propagates to the caller.
            /// </summary>
            private bool InspectKit(string itemNumber, string serialId) {
                return !KitInspection.ItemNeedsInspection(itemNumber, KitInspection.InspectionType.Return) ||
                       string.IsNullOrEmpty(serialId) ||
                       ATRReturnManager.KitVerification(itemNumber, serialId, KitInspection.InspectionType.Return).SaveInspection();
            }

            /// <summary>
            /// Same bin-opening rule as the online overload, except that InRepair never opens the
            /// bin here.
            /// </summary>
            public bool DoOfflineReturn(ATRReturnManager manager, ReturnCodes code) {
                return DoOfflineReturn(manager, code, code == ReturnCodes.Good ||
                                                        code == ReturnCodes.TraceChange ||
                                                        code == ReturnCodes.Unusable ||
                                                        (code == ReturnCodes.Scrap &&
                                                        Properties.Settings.Default.ScrapReturnOpensBin));
            }

            /// <summary>
            /// Offline return that needs no server manager. Reason codes are kept in locals, and
            /// because the transaction reason always starts empty, the required-reason settings
            /// apply directly. The machine is driven, the confirmed quantity is read, the result is
            /// written as a local transaction, and the local station, checkout and serial are
            /// updated.
            /// </summary>
            public bool DoOfflineReturn(ATRReturnManager manager, ReturnCodes code, bool doSomeMachineStuff) {
                bool isSuccessful = false;

                try {
                    // Rows built from local data have no server checkout, so kit inspection runs
                    // only for server-checkout rows.
                    if(_checkout != null && !InspectKit(_checkout.Item, _checkout.SerialID)) {
                        code = ReturnCodes.Unusable;
                    }
                }
                catch(KitInspection.KitCancelException) {
                    return false;
                }

                string transReasonCode = string.Empty;
                string statusReasonCode = string.Empty;
                bool requiresReason = string.IsNullOrEmpty(transReasonCode) &&
                                         (code == ReturnCodes.Unusable ? Properties.Settings.Default.RetUnusableReasonRequired
                                        : code == ReturnCodes.Scrap ? Properties.Settings.Default.RetScrapReasonRequired
                                        : Properties.Settings.Default.ReturnReasonCodeRequired);
                if(Properties.Settings.Default.RetSerialStatusUnusableFlag && code == ReturnCodes.Unusable && manager.SerialStatusReasonCodeGetter != null) {

                    statusReasonCode = manager.SerialStatusReasonCodeGetter();
                }
                if(requiresReason && manager.ReasonCodeGetter != null) {
                    transReasonCode = manager.ReasonCodeGetter();
                }
                int qty = ReturnQty * this.DefaultQty;
                isSuccessful = !doSomeMachineStuff || MachineManager.GlobalManager.Return(this.CribBin, qty);

                if(isSuccessful) {
                    // Return the negative of the quantity.  The machine manager pos_return_confirm returns a positive quantity which is incorrect for
                    //  a return
                    qty = -qty;
                    // Uses the same negate-and-confirm convention as the online path. 0 aborts
                    // with false, a positive value turns the record into an issue, and a negative
                    // value is flipped back to the returned amount.
                    MachineManager.GlobalManager.ConfirmQuantityIssued(this.CribBin, ref qty);

                    if(qty == 0) {
                        return false;
                    }
                    if(qty > 0) {
                        code = ReturnCodes.Issue;
                    }
                    else {
                        qty = -qty;
                    }
                    // Local saves are retried up to 3 attempts on persistence errors without
                    // showing a message. Any other exception is shown and ends the loop.
                    int retry = 3;
                    while(retry > 0) {
                        try {
                            SaveLocalTrans(qty, code, transReasonCode, statusReasonCode);
                            isSuccessful = true;
                        }
                        catch(Wilson.ORMapper.PersistenceException) {
                            isSuccessful = false;
                            retry--;
                            continue;
                        }
                        catch(Exception ex) {
                            ATRLiteManager.Global.OnErrorMessage(ExceptionHelper.GetInnermostMessage(ex));
                        }
                        break;
                    }
                }
                else {
                    isSuccessful = false;
                }
                if(isSuccessful) {
                    // For cribs that do not report issue quantities, the confirmed amount is added
                    // to the local bin quantity. For example, a bin at 10 with 3 returned becomes
                    // 13. This needs BinQuantity to have a value.
                    if(doSomeMachineStuff && !ValviVik.ATR.Hardware.MachineManager.GlobalManager.CribProvidesIssueQty(CribBin)) {
                        var s = ATR.Data.STATION.Get(CribBin);
                        if(s != null) {
                            s.BinQuantity = (s.BinQuantity.Value + qty);
                            s.Save();
                        }
                    }
                    UpdateOfflineRecord(CheckOutNo, SerialId, code, qty);
                }

                return isSuccessful;
            }

            /// <summary>
            /// Writes one local transaction marked New, with the current employee, the current user
            /// fields and this row's bin, item, serial and issued-to values.
            /// </summary>
            private void SaveLocalTrans(int quantity, ReturnCodes code, string transReasonCode, string statusReasonCode) {
                var atrTrans = AtrLiteTrans.Create();

                atrTrans.CribBin = this.CribBin;
                atrTrans.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
                atrTrans.IssuedTo = this.IssuedTo;
                atrTrans.Item = this.Item;
                atrTrans.TransTime = LocalDateTimeHelper.CurrentTime;
                atrTrans.TransReasonCode = transReasonCode;
                atrTrans.StatusReasonCode = statusReasonCode;
                ATRTransType type;
                string typeDesc;
                
                // Maps the return code to a transaction mode and type text. Any code not listed
                // explicitly, such as Good, becomes TraceChange when the code is TraceChange or
                // the item is Discrete, and FromCrib otherwise.
                if(code == ReturnCodes.TraceOnly) {
                    typeDesc = "RTOPN";
                    type = ATRTransType.ReturnTraceOnly;
                }
                else if(code == ReturnCodes.Scrap) {
                    typeDesc = "SCRPR";
                    type = ATRTransType.Scrap;
                }
                else if(code == ReturnCodes.InRepair) {
                    typeDesc = "RETN";
                    type = ATRTransType.InRepair;
                }
                else if(code == ReturnCodes.NoSave) {
                    typeDesc = "RETN";
                    type = ATRTransType.NoSave;
                }
                else if(code == ReturnCodes.Unusable) {
                    typeDesc = "RETN";
                    type = ATRTransType.Unusable;
                }
                else if (code == ReturnCodes.Issue) {
                    typeDesc = "ISSUE";
                    type = ATRTransType.Issue;
                }
                else {
                    if(code == ReturnCodes.TraceChange || ItemType == ItemTypes.Discrete) {
                        typeDesc = "RETNW";
                        type = ATRTransType.TraceChange;
                    }
                    else {
                        typeDesc = "RETN";
                        type = ATRTransType.FromCrib;
                    }
                }

                atrTrans.Mode = (byte)type;
                atrTrans.TypeDescription = typeDesc;
                atrTrans.Quantity = quantity;
                atrTrans.UpdateStatus = (byte)StatusCodes.New;
                atrTrans.User1 = ATRLiteManager.Global.CurrentUser1;
                atrTrans.User2 = ATRLiteManager.Global.CurrentUser2;
                atrTrans.User3 = ATRLiteManager.Global.CurrentUser3;
                atrTrans.User4 = ATRLiteManager.Global.CurrentUser4;
                atrTrans.User5 = ATRLiteManager.Global.CurrentUser5;
                atrTrans.User6 = ATRLiteManager.Global.CurrentUser6;
                atrTrans.SerialID = this.SerialId;


                atrTrans.Save();
                

            }
            #region Offline Returns

            /// <summary>
            /// Brings local records in line after a return. Issues are ignored here. A larger
            /// checkout is reduced by the returned quantity and an equal one is deleted. When more
            /// was returned than the record holds, the employee's checkouts in that bin are walked
            /// oldest due first. Records not above the remainder are deleted, a larger one is set
            /// to the remainder, and the walk stops at 0 or below.
            /// </summary>
            private void UpdateOfflineRecord(int checkoutno, string serialid, ReturnCodes code, int quantity) {
                if(code == ReturnCodes.Issue) {
                    // This method is not for issues
                    return;
                }
                ATRLiteManager.Logger.InfoFormat("Adjusting/Removing Local Checkout record for {0}", checkoutno);
                ATR.Data.CHECKOUT co = ResolveCheckOutRecord(checkoutno);
                if(co != null) {
                    if(co.Quantity > quantity) {
                        co.Quantity = (short?)(co.Quantity - quantity);
                        co.Save();
                    }
                    else if(co.Quantity < quantity) {
                        var checkouts = WORMapperBusinessBase<ATR.Data.CHECKOUT>.GetReadOnlyList("EMPLOYEE={0} AND CRIBBIN={1}", "DATEDUE ASC", co.Employee, co.CribBin);
                        if (checkouts.Count > 0) {
                            short? orig_qty = (short?)quantity;
                            
                            foreach (var item in checkouts) {
                                var rod = WORMapperBusinessBase<ATR.Data.CHECKOUT>.Get(item.CheckOutNo);

                                if (rod.Quantity > orig_qty)
                                    rod.Quantity = orig_qty;
                                else
                                    rod.Delete();
                                
                                orig_qty = (short?)(orig_qty - rod.Quantity);
                                rod.Save();
                                if (orig_qty <= 0)
                                    break;
                            }
                        }
                        
                    }
                    else {
                        co.Delete();
                        co.Save();
                    }                   
                }
                // Only runs when a serial id was passed. The local serial, looked up by this row's
                // SerialId, gets a status chosen from the return code, and its employee is
                // cleared.
                if(!string.IsNullOrEmpty(serialid)) {
                    ATRLiteManager.Logger.InfoFormat("Updating Serial Status {0}", serialid);
                    int status = 1; // So it stays in checkedout as default
                    if(code == ReturnCodes.NoSave) {
                        status = (int)GaugeStatuses.TraceMade;
                    }
                    else if(code == ReturnCodes.Unusable) {
                        status = (int)GaugeStatuses.OutForRepair;
                    }
                    else if(code == ReturnCodes.InRepair) {
                        status = (int)GaugeStatuses.InRepair;
                    }
                    else if(code == ReturnCodes.Scrap) {
                        status = (int)GaugeStatuses.Scrap;
                    }
                    else if(code == ReturnCodes.Lost) {
                        status = (int)GaugeStatuses.Lost;
                    }
                    LocalSerial ls = LocalSerial.Get(SerialId);
                    if(ls != null) {
                        ls.Status = status;
                        ls.StatusDate = LocalDateTimeHelper.CurrentTime;
                        ls.SerialIDEmployee = string.Empty;
                        ls.Save();
                    }
                }
            }

            /// <summary>
            /// Finds the local checkout to adjust. It tries the number first, then the serial id
            /// when there is one. For rows without a serial, if any checkout exists for the bin, it
            /// searches bin plus issued-to employee and then item plus employee. If none exists for
            /// the bin, it searches item plus employee, but only when some checkout for the item
            /// exists. Returns null when nothing matches.
            /// </summary>
            public ATR.Data.CHECKOUT ResolveCheckOutRecord(int checkoutNo) {
                ATR.Data.CHECKOUT c = ATR.Data.CHECKOUT.Get(checkoutNo);
                // If not checkoutno or checkoutno is -1, find it by serial id which should be unique
                if(c != null) { return c; }
                if(!string.IsNullOrEmpty(this.SerialId)) {
                    c = ATR.Data.CHECKOUT.GetFirst("SerialID={0}", string.Empty, this.SerialId);
                }
                // next search crbbin and the employee id, should be good if they used REMRET if item is core or kit
                else {
                    if(c == null) {
                        var checkout = ATR.Data.CHECKOUT.GetFirst("CribBin={0}", string.Empty, this.CribBin);
                        if(checkout != null) { // assume item is some kind of tracked not issued item
                            c = ATR.Data.CHECKOUT.GetFirst("CribBin={0} AND Employee={1}", string.Empty, this.CribBin, this.IssuedTo);
                            if(c == null) { // assume core item
                                c = ATR.Data.CHECKOUT.GetFirst("Item={0} AND Employee={1}", string.Empty, this.Item, this.IssuedTo);
                            }

                        }
                        else { // assume kit item
                            checkout = ATR.Data.CHECKOUT.GetFirst("Item={0}", string.Empty, this.Item);
                            if(checkout != null) { // assume kit
                                c = ATR.Data.CHECKOUT.GetFirst("Item={0} AND Employee={1}", string.Empty, this.Item, this.IssuedTo);
                            }
                        }
                    }
                }
                return c;
            }
            #endregion

            /// <summary>
            /// Usage is required only for rows with a server checkout. That holds when the checkout
            /// tracks usage, or when its serial's gauge has a usage-based certification interval
            /// with a positive value.
            /// </summary>
            public bool RequiresUsage() {
                bool requiresUsage = false;
                if(_checkout != null) {
                    if(_checkout.IsTrackUsage) {
                        requiresUsage = true;
                    }
                    else if(!string.IsNullOrEmpty(_checkout.SerialID)) {
                        var gauge = Gauge.Get(_checkout.SerialID);
                        if(gauge != null) {
                            int? value, interval;
                            value = null;
                            interval = null;
                            int? certintervaltype = global::ValviVik.CribMaster.BOL.Managers.SerialItemManager.SerialItemManager.TypedGetCertifyIntervalType(gauge, gauge.InventryGauge, out value, out interval);
                            if(certintervaltype == (int?)CertIntervalTypeOptions.Usage && (value ?? 0) > 0) {
                                requiresUsage = true;
                            }
                        }
                    }
                }
                return requiresUsage;
            }

            /// <summary>
            /// Marks this row's serial as lost on the server through a status setter, asking for a
            /// reason only when the global option is on and a handler is subscribed. Errors fail
            /// the call, and warnings fail it unless the user confirms. After a valid save, the
            /// local checkout for the serial is deleted and the local serial is marked lost with
            /// its employee cleared.
            /// </summary>
            internal bool SetSerialStatusToLOST(ATRReturnManager manager) {
                var isSuccessful = true;
                string reasonCode = string.Empty;
                if(CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "PromptForStatusRC8", false) && manager.LOSTSerialIdReasonCodeGetter != null) {
                    reasonCode = manager.LOSTSerialIdReasonCodeGetter();
                }
                var statusSetter = CribMaster.BOL.Managers.SerialItemManager.StatusSetter.Create(this.SerialId, GaugeStatuses.Lost);
                statusSetter.StatusReasonCode = reasonCode;
                if(statusSetter.BrokenRulesCollection.ErrorCount > 0) {
                    ATRLiteManager.Global.OnErrorMessage(statusSetter.BrokenRulesCollection.ToString());
                    isSuccessful = false;
                }
                else if(statusSetter.BrokenRulesCollection.WarningCount > 0) {
                    if(ATRLiteManager.Global.OnWarningMessage(statusSetter.BrokenRulesCollection.ToString(RuleSeverity.Warning), MessageBoxButtons.OKCancel) != DialogResult.OK) {
                        isSuccessful = false;
                    }
                }
                if(isSuccessful && statusSetter.IsValid) {
                    statusSetter = statusSetter.Save();
                    ATRLiteManager.Logger.InfoFormat("Removing Local Checkout record for {0}", this.CheckOutNo);
                    ATR.Data.CHECKOUT c = ATR.Data.CHECKOUT.GetFirst("SerialId={0}", string.Empty, this.SerialId);
                    if(c != null) {
                        c.Delete();
                        c.Save();
                    }
                    LocalSerial ls = LocalSerial.Get(this.SerialId);
                    if(ls != null) {
                        ls.Status = (int)GaugeStatuses.Lost;
                        ls.StatusDate = LocalDateTimeHelper.CurrentTime;
                        ls.SerialIDEmployee = string.Empty;
                        ls.Save();
                    }
                }
                return isSuccessful;
            }
        }
        #endregion
        #region Private variables
        /// <summary>
        /// Wrapped server-side return manager. It stays null when the station was offline at
        /// construction, so AddSingleReturn, ChangeSingleReturnCode and DoReturn need a connected
        /// instance.
        /// </summary>
        ValviVik.CribMaster.BOL.Managers.IssueManager.ReturnManager _manager;

        #endregion

        #region Public variables
        public ATRReturnManager() {
            if(ATRLiteManager.Connected) {
                _manager = ValviVik.CribMaster.BOL.Managers.IssueManager.ReturnManager.Create();
                // The manager starts with the employee logged in at construction. AddSingleReturn
                // later replaces it for each return.
                _manager.EmployeeID = ATRLiteManager.Global.CurrentEmployee;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Static factory for kit inspections, used by InspectKit whenever a serialized kit item
        /// needs a return inspection.
        /// </summary>
        public static Func<string, string, KitInspection.InspectionType, KitInspection> KitVerification {
            get;
            set;
        }

        public ReturnManager Manager {
            get { return _manager; }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Builds the returnable rows for the machines on this station. The SQL filter limits
        /// checkouts to bins whose crib belongs to a configured machine, and sometimes to the
        /// current employee. Offline, it reads local checkouts and drops Discrete items. Online, it
        /// reads server checkouts and batch-loads their employees and stations once.
        /// </summary>
        public List<ATRReturnDisplayObject> GetCheckouts(bool OfflineReturn) {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            // Connected, the list is limited to the logged-in employee unless login is required
            // for returns and that employee has return-all access. Nobody logged in means no
            // limit.
            bool limitCheckouts = 
                !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) &&
                (!Properties.Settings.Default.RequireLoginForReturn || 
                !PermissionChecker.HasReturnAllAccess());
            if(Properties.Settings.Default.AllowOfflineReturn && !ATRLiteManager.Connected) {
                // Offline with offline returns allowed, the list is limited only when the fetched
                // employee's AllowOptions is 0 or null. If no employee is fetched, the comparison
                // is false and nothing is limited.
                limitCheckouts = ATRLiteManager.Global.FetchCurrentEmployee()?.AllowOptions.GetValueOrDefault() == 0;
            }
            if(limitCheckouts) {
                filter.AppendFormat("CHECKOUT.EMPLOYEE = {0} AND ", ATRLiteManager.Global.CurrentEmployee);
            }
            filter.Append("EXISTS (SELECT * FROM STATION WHERE STATION.CRIBBIN = CHECKOUT.CRIBBIN AND STATION.CRIB IN (");
            MachineManager.GlobalManager.Machines.ForEach(machine => { filter.AppendFormat("{0},", machine.Crib); });
            // Drops the trailing comma left by the crib list; with no machine the list holds NULL
            // so that no crib matches.
            if(filter[filter.Length - 1] == ',') {
                filter.Remove(filter.Length - 1, 1);
            }
            else {
                filter.Append("NULL");
            }
            filter.Append("))");

            if (OfflineReturn) {
                var checkouts = new List<ATRReturnDisplayObject>(
                    Csla.WORMapper.WORMapperBusinessBase<ATR.Data.CHECKOUT>.GetReadOnlyList(filter.GetFilterString(), "DATEDUE", filter.Parameters)
                    .Select(o => new ATRReturnDisplayObject(o)));
                if (checkouts != null) {
                    checkouts = checkouts.Where(q => q.ItemType != ItemTypes.Discrete).ToList<ATRReturnDisplayObject>();
                }

                return checkouts;
            }
            else {
                var checkoutList = Csla.WORMapper.WORMapperBusinessBase<CHECKOUT>.GetReadOnlyList(filter.GetFilterString(), "DATEDUE", filter.Parameters);
                // Employees and stations are loaded once for the distinct ids and bins in the
                // list, and each row constructor searches these lists.
                var emps = Csla.WORMapper.WORMapperBusinessBase<EMPLOYEE>.GetReadOnlyList(checkoutList.Select(c => c.Employee).Distinct(), "ID");
                var stations = Csla.WORMapper.WORMapperBusinessBase<STATION>.GetReadOnlyList(checkoutList.Select(c => c.CribBin).Distinct(), "CRIBBIN");
                return new List<ATRReturnDisplayObject>(
                    checkoutList
                    .Select(o => new ATRReturnDisplayObject(o, emps, stations)));
            }
        }

        /// <summary>
        /// Stages one checkout as the manager's single return with the quantity in pieces. The
        /// current crib is switched to the checkout's crib while the return bin is created, then
        /// set to the client crib, not to its earlier value.
        /// </summary>
        public void AddSingleReturn(CHECKOUT checkout, ReturnCodes code, int returnQty) {
            ContextHelper.CurrentCrib = MachineManagement.Utilities.CribOf(checkout.CribBin);

            _manager.SingleCheckOut = new ReturnBin(checkout, returnQty, code);
            _manager.ItemNumber = checkout.Item;
            // With login required for returns, the logged-in employee is the returner. Otherwise
            // the employee the item was issued to is used.
            _manager.EmployeeID = _manager.ScannedEmployeeID = 
                Properties.Settings.Default.RequireLoginForReturn ? ATRLiteManager.Global.CurrentEmployee : checkout.Employee;
            _manager.SerialID = checkout.SerialID;
            _manager.User1 = checkout.User1;
            _manager.User2 = checkout.User2;
            _manager.User3 = checkout.User3;
            _manager.User4 = checkout.User4;
            _manager.User5 = checkout.User5;
            _manager.User6 = checkout.User6;
            ContextHelper.CurrentCrib = ATRLiteManager.Global.ClientCrib;
        }

        /// <summary>
        /// Changes the action of the staged single return. AddSingleReturn must have run first.
        /// </summary>
        public void ChangeSingleReturnCode(ReturnCodes code) {
            _manager.SingleCheckOut.Action = code;
        }

        #endregion
        #region Public events
        /// <summary>
        /// Prompt hooks that return a reason code. Callers check for null before invoking, so a
        /// missing subscriber skips the prompt. With several subscribers, the value of the last
        /// handler is used.
        /// </summary>
        public event Func<string> ReasonCodeGetter;
        public event Func<string> LOSTSerialIdReasonCodeGetter;
        public event Func<string> SerialStatusReasonCodeGetter;
        #endregion
    }
}
