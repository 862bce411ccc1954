using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ValviVik.ATR.BOL.Properties;
using Microsoft.Win32;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.Data.Util;
using ValviVik.CribMaster.Data;
using CribMaster = ValviVik.CribMaster.Data;
using Hardware = ValviVik.ATR.Hardware.Hardware;
using BOLManagers = ValviVik.CribMaster.BOL.Managers;
using ATRBOL = ValviVik.CribMaster.BOL.ATR;
using NetStatX = ValviVik.CribMaster.Data.NetStatX;
using ATRData = ValviVik.ATR.Data;
using System.Configuration;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using CommonResources;
using Environment = System.Environment;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// This class is responsible for helping to synchronize the local database
    /// with the central database.
    /// </summary>
    public static class DataUploader
    {
        public static event Action FreshUpload;
        public static void OnFreshUpload()
        {
            if (FreshUpload != null)
            {
                {
                    // Each subscriber runs through BeginInvoke on a thread-pool thread with an
                    // empty callback, so a slow or throwing handler cannot block or fail the
                    // upload that raised the event. EndInvoke is never called, so exceptions from
                    // handlers are lost.
                    foreach (Delegate d in FreshUpload.GetInvocationList())
                    {
                        (d as Action).BeginInvoke(delegate(IAsyncResult r){}, null);
                    }
                }
            }            
        }

        #region || Upload Pending Transactions ||

        // Used to keep track of whether a thread is still uploading
        private static Int32 _uploading;

        /// <summary>
        /// Posted each time the lightweight, quick upload happens 
        /// Int32 = Returns
        /// Int32 = Transaction batch id
        /// </summary>
        public static event Action<Int32, Int32, bool> UploadPendingTransactionsComplete;

        internal static string GetDeviceId()
        {
            return "ATR" + ATRLiteManager.Global.ClientCrib;
        }

        /// <summary>
        /// Uploads all transactions/option changes/file imports
        /// </summary>
		public static void UploadPendingTransactions( bool doPreUpload, Action customUploader )
        {
            // CompareExchange sets the flag to 1 only when it was 0, so a second caller arriving
            // mid-upload returns at once instead of running a parallel upload. The outer finally
            // resets the flag on every exit path, including the early returns after a failed ping
            // or license check.
            int uploading = Interlocked.CompareExchange(ref _uploading, 1, 0);
            if (uploading == 1) return;

            try
            {
                // When we don't have a port, DELETE the machine-local GUID (since it isn't the PocketPC one any more)
                // (We may have just turned port access off as this method is being called, no GUID to remove)
                if (!MachineManager.GlobalManager.HavePort())
                    ATRLiteManager.Global.SavePendingTranses(String.Empty);

                if (doPreUpload)
                {
                    ATRLiteManager.Global.OnActionMessage(ATRMessage.Attempting_to_connect);
                    // at startup we find out
                    // the pocketpc database will not really know :(
                    if (!ATRLiteManager.Connected || ATRLiteManager.Global.PingWhenConnected)
                    {
                        // A result of -1 means the ping failed. The method then returns before the
                        // license checks and before anything is uploaded.
                        if (ATRLiteManager.Global.PingService(Settings.Default.PingTimeout) == -1)
                        {
                            ATRLiteManager.SetDisconnected(new Exception("Ping timed out"));
                            ATRLiteManager.Global.OnActionMessage(string.Empty);
                            ATRLiteManager.Logger.Warn("UNABLE TO CONNECT TO SERVER");
                            return;
                        }
                    }
                    ATRLiteManager.Global.OnActionMessage(string.Empty);

                    // Check the license for the web service
                    if (!LicenseHelper.CheckLicense())
                        return;

                    // Check the license for the device name
                    if (!LicenseHelper.VerifyCribDeviceComputerName())
                        return;

                    // set this flag after opening QueryLicense page, which sets ATRLiteManager.Connected to false.
                    ATRLiteManager.Connected = true;
                }

                Boolean haveRfid = MachineManager.GlobalManager.HaveRFIDMachine();

                // delete the ones
                // "already saved" (meaning succeeded)
                // PLEASE note this is before we DO a save...otherwise we delete
                // the ones we just put into the local cache from the web server!
                try
                {
                    ATRLiteManager.Logger.Info("Deleting uploaded transactions");
                    // This must run before any step that writes rows back as Uploaded, or rows
                    // marked in this same pass would be deleted before the server has confirmed
                    // them. A failure here is only logged, and the upload continues.
                    DeleteUploadedTransactions();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Error("Unable to delete uploaded transactions: {0}", ex);
                }

                try
                {
                    // its just fine
                    // dont show errors upon failure
                    // here...the errors will appear
                    // when you launch through the ini
                    // off the web page
                    // NOTE:  Employee updates will never exist unless the user opted in to the offline
                    // change, anyway--so this won't affect those who turn AllowOfflineEmployeeLogins
                    // off.
                    if (Settings.Default.AllowOfflineEmployeeUpdate)
                    {
                        ATRLiteManager.Logger.Info("Attempting Employee Update upload");
                        UploadEmployeeUpdates();
                    }

                    if (Settings.Default.PaymentKiosk && RetryBatchTrans != null)
                    {
                        // Card batch rows whose local transaction no longer exists are dropped
                        // first, so the retry below only sees rows that still have a parent
                        // transaction.
                        ATRData.CCBatchTrans.DeleteAllDirect("NOT EXISTS(SELECT * FROM ATRLITETRANS WHERE CCBATCHTRANS.ATRLITETRANSID = ATRLITETRANS.ID)");

                        // Only payments whose parent transaction still has no confirmation number
                        // are passed to RetryBatchTrans.
                        var unlinkedBatchTrans = ATRData.CCBatchTrans.GetList("EXISTS(SELECT * FROM ATRLITETRANS WHERE CCBATCHTRANS.ATRLITETRANSID = ATRLITETRANS.ID AND ATRLITETRANS.CONFIRMATIONNUMBER IS NULL)");
                        RetryBatchTrans(unlinkedBatchTrans);
                    }

                    // Only one of the three uploaders runs in a pass. A custom uploader takes
                    // precedence over the RFID path, so RFID transactions are not uploaded when
                    // one is supplied.
                    if (customUploader != null)
                    {
                        ATRLiteManager.Logger.Info("Attempting custom upload");
                        customUploader();
                    }
                    else if (haveRfid)
                    {
                        ATRLiteManager.Logger.Info("Attempting rfid upload");
                        UploadRfidTransactions(ATRLiteRFID.GlobalManager);
                    }
                    else
                    {
                        ATRLiteManager.Logger.Info("Attempting non-rfid upload");
                        UploadNonRfidPendingTransactions();
                    }

                    // These four steps run after the transaction upload in this fixed order.
                    // UploadOptions and UploadEventLog catch their own save failures, so the
                    // upload time below can be refreshed even when those steps did not finish.
                    UploadOptions();
                    UploadEmployeeLoginHistory();
                    UploadImages();
                    UploadEventLog();

                    // if we haven't died yet, we have successfully 
                    // uploaded...write last upload time
                    ATRLiteManager.Global.RefreshUploadTime();

                    OnFreshUpload();
                    return;
                }
                catch (Exception e)
                {
                    // Any exception thrown by a step above marks the kiosk disconnected and skips
                    // the upload-time refresh and the FreshUpload event.
                    ATRLiteManager.SetDisconnected(e);
                    return;
                }
                finally
                {
                    ATRLiteManager.Global.OnActionMessage(string.Empty);
                }
            }
            finally
            {
                _uploading = 0;
            }
        }

        /// <summary>
        /// Set by the payment kiosk host. When it is null, the card batch retry block in
        /// UploadPendingTransactions is skipped entirely.
        /// </summary>
        public static Action<IEnumerable<CCBatchTrans>> RetryBatchTrans { get; set; }

        private static void UploadEventLog()
        {
            var localEvents = ATRData.EventLog.GetAll();

            ATRLiteManager.Logger.Info(string.Format("Attempting Event Log upload (Count:{0})", localEvents.Count));
            if (localEvents.Count > 0)
            {
                ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_Event_Log);
                foreach (var localEvent in localEvents)
                {
                    Boolean saved = false;
                    try
                    {
                        CribMaster.Data.EventLog centralEvent = CribMaster.Data.EventLog.Create(localEvent.EventLogMessage, (CribMaster.Data.EventLogTypes)localEvent.EventLogType, localEvent.EventLogAction, localEvent.EventLogKey, null); // no object providing change owner, will be able to determine what to show in log after merge
                        // Get List of BrokenRules
                        centralEvent.EventLogDate = localEvent.EventLogDate;
                        centralEvent.EventLogUserID = localEvent.EventLogUserID;

                        var result = centralEvent.BrokenRulesCollection;
                        // Get exact EventLogUserID ForeignKeyExists broken rule and put it into the alert, otherwise the error occurs on the save
                        var FKRule = Csla.WORMapper.Validation.BrokenRulesAnalyzer.FindBrokenRule(result, "ForeignKeyExists", "EventLogUserID");

                        // The reported message text is only taken from FKRule when the collection
                        // holds exactly one broken rule and that rule is the EventLogUserID
                        // foreign key; if it is some other rule, FKRule is null.
                        if (result.Count == 1 && FKRule != null)
                        {
                            centralEvent.EventLogMessage = String.Format("Error: {0}\n{1}", FKRule.Description, centralEvent.EventLogMessage);
                            // Clearing the user lets the event save centrally, with the rule text
                            // prepended to the message, instead of the save failing on the missing
                            // employee.
                            centralEvent.EventLogUserID = "";
                        }

                        centralEvent = centralEvent.Save();
                        saved = true;
                    }
                    catch (Exception saveExc)
                    {
                        Exception innerException = ExceptionHelper.GetInnermostException(saveExc);

                        // A SQL error only skips this event, and the event stays local for the
                        // next pass. Any other failure is treated as a lost connection.
                        if (!(innerException is System.Data.SqlClient.SqlException))
                        {
                            ATRLiteManager.SetDisconnected(saveExc);
                        }
                    }
                    finally
                    {
                        // The local row is deleted only after a successful central save, so an
                        // event that fails to upload is kept and retried on the next pass.
                        if (saved)
                        {
                            ATRData.EventLog localEventLog = ATRData.EventLog.Get(localEvent.EventLogNo);
                            localEventLog.Delete();
                            localEventLog.Save();
                        }
                    }
                }
            }
        }

        private static void UploadEmployeeUpdates()
        {
            ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_Employee_Changes);
            // This selects rows that have a change pending and have not yet been uploaded. Rows
            // whose UpdateStatus is NULL never changed locally and are skipped.
            var changedEmployees = ATRData.Employee.GetList("(UpdateStatus IS NOT NULL AND UpdateStatus<>{0})", string.Empty, (Byte)ATRData.Employee.UpdateStatusValues.Uploaded);

            ATRLiteManager.Logger.Warn("Uploading Employee Changes");

            foreach (ATRData.Employee localEmployee in changedEmployees)
            {
                try
                {
                    EMPLOYEE centralEmployee = CribMaster.Data.EMPLOYEE.Get(localEmployee.Id);

                    // An employee unknown centrally is created with access to every crib in
                    // MyCribs. Each entry must parse as a short, or a FormatException lands in
                    // this employee's catch block.
                    if (centralEmployee == null)
                    {
                        centralEmployee = CribMaster.Data.EMPLOYEE.Create();
                        centralEmployee.Id = localEmployee.Id;
                        foreach (String cribString in Settings.Default.MyCribs)
                        {
                            centralEmployee.AddCrib(short.Parse(cribString));
                        }

                        SiteProfile parentSite = null;
                        String siteId = DataDownloader.GetMySiteId();
                        if (!String.IsNullOrEmpty(siteId))
                        {
                            parentSite = SiteProfile.Get(siteId);
                        }

                        // The Issue Items permission is granted by the site's crib access option
                        // when crib security is off, or by ATRTransSecurity when crib security is
                        // on.
                        if ((!Settings.Default.CribSecurity && parentSite != null && parentSite.SiteCribAccessOption == 1) ||
                            (Settings.Default.CribSecurity && Settings.Default.ATRTransSecurity))
                        {
                            // site-level setting overrides the DWMAIN.INI file
                            FunctionNames atrTransFunction =
                                FunctionNames.GetFirst("FunctionGrpName={0} AND FunctionName={1}", string.Empty, "Transaction", "Issue Items");
                            if (atrTransFunction != null)
                            {
                                centralEmployee.AddExtPermission(atrTransFunction.FunctionId, ExtSecurityType.Full);
                            }                            
                        }
                    }

                    centralEmployee.Name = localEmployee.Name;
                    centralEmployee.BadgeNumber = localEmployee.BadgeNumber;

                    centralEmployee.EmployeeFODControl = localEmployee.EmployeeFODControl;

                    centralEmployee.EmployeePassword = localEmployee.Password;

                    #region || Name handling routines ||
                    centralEmployee.Name = localEmployee.Name;
                    centralEmployee.FirstName = localEmployee.FirstName;
                    centralEmployee.LastName = localEmployee.LastName;

                    centralEmployee.User1 = localEmployee.User1;
                    centralEmployee.User2 = localEmployee.User2;
                    centralEmployee.User3 = localEmployee.User3;
                    centralEmployee.User4 = localEmployee.User4;
                    centralEmployee.User5 = localEmployee.User5;
                    centralEmployee.User6 = localEmployee.User6;
                    centralEmployee.AccessCodeEx = localEmployee.AccessCodeEx;
                    centralEmployee.AccessCode = localEmployee.AccessCode;
                    #endregion

                    centralEmployee.EmployeeLocalID = localEmployee.Id;
                    centralEmployee.EmployeeSiteID = localEmployee.EmployeeSiteID;
                    centralEmployee.DefaultLocale = localEmployee.DefaultLocale;
                    centralEmployee.PasswordExpiration = localEmployee.PasswordExpiration;
                    centralEmployee.Supervisor = localEmployee.Supervisor;
                    centralEmployee.LoginDisabled = localEmployee.LoginDisabled;
                    centralEmployee.EmployeeEMailAddress = localEmployee.EmployeeEMailAddress;
                    centralEmployee.EmployeeInactive = localEmployee.EmployeeInactive;

                    // An invalid record is not saved, so it stays dirty. The check below then
                    // leaves its local status unchanged, and it is retried next time.
                    if (centralEmployee.IsValid)
                    {
                        centralEmployee = centralEmployee.Save();
                    }
                    else
                    {
                        ATRLiteManager.Logger.ErrorFormat("Unable to upload employee {0}\nBrokenRules:{1}", localEmployee.Id, centralEmployee.BrokenRulesCollection);
                    }


                    // After a successful Save the returned object is no longer dirty. That is the
                    // only case in which the local row is marked Uploaded.
                    if (!centralEmployee.IsDirty)
                    {
                        ATRData.Employee updatedEmployee = ATRData.Employee.Get(localEmployee.Id);
                        if (updatedEmployee != null)
                        {
                            updatedEmployee.UpdateStatus = (byte)ATRData.Employee.UpdateStatusValues.Uploaded;
                            updatedEmployee.Save();
                        }
                    }
                }
                catch (Exception e)
                {
                    ATRLiteManager.Logger.Error(string.Format("Unable to upload employee {0}", localEmployee.Id), e);
                }
            }
        }


        public static void UploadEmployeeLoginHistory()
        {
            // When auditing is off, history is discarded rather than kept for later upload.
            if( !BOLManagers.LoginManager.IsLoginAuditingEnabled )
            {
                ATRData.LoginHistory.DeleteAllDirect("EMPLOYEEID IS NOT NULL");
                return;
            }
            
            // Rows with UpdateStatus 2 are purged before the list is fetched and are never
            // uploaded.
            ATRData.LoginHistory.DeleteAllDirect("UpdateStatus = 2");
            ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_Employee_Login_History);
            var localOpenLogins =
                ATRData.LoginHistory.GetList(
                    "UpdateStatus IS NULL OR UpdateStatus<>{0}", "LoginDate",
                    (Byte)ATRData.Employee.UpdateStatusValues.Uploaded);

            foreach (var batch in GetLoginHistoryInBatches(localOpenLogins))
            {
                if (batch.Count() > 0)
                {
                    // Create the manager to log events for us. (This
                    // creates a new manager for each batch; not
                    // exactly efficient, but it gets the job done)
                    BOLManagers.LoginManager lmgr = new BOLManagers.LoginManager();

                    foreach (var localLogin in batch)
                    {
                        try
                        {
                            lmgr.LogEvent(BOLManagers.LoginType.LoggedIn, localLogin.EmployeeID, localLogin.LoginDate);

                            // assuming we didn't explode, put an update into local history
                            localLogin.UpdateStatus = (byte)ATRData.Employee.UpdateStatusValues.Uploaded;
                        }
                        catch (Exception e)
                        {
                            // The first failure marks the kiosk disconnected and ends the current
                            // batch only. Later batches still try, and rows that succeeded are
                            // saved below as Uploaded.
                            ATRLiteManager.SetDisconnected(e);
                            break;
                        }
                    }
                }
            }

            // The whole list is saved once, after all batches, so the per-row Uploaded marks are
            // written together.
            localOpenLogins.Save();
        }

        /// <summary>
        /// Pushes open, non-rfid transactions into ATRTRANSACTION.
        /// </summary>
        public static void UploadNonRfidPendingTransactions()
        {
            ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_Pending_Transactions);
            var openTranses =
                AtrLiteTrans.GetList("(UpdateStatus IS NULL OR UpdateStatus<>{0}) AND RFIDNO IS NULL AND OTHERRFIDNO IS NULL", "TransTime", (Byte)AtrLiteTrans.UpdateStatusValues.Uploaded);
            IQueryable<AtrLiteTrans> dataTanses;

            if (Settings.Default.PaymentKiosk)
            {
                // On a payment kiosk, a transaction is sent only when it has a confirmation number
                // and is approved, or when no card batch row exists for it. Unpaid or declined
                // card transactions wait. This runs a query per transaction.
                dataTanses = 
                    from t in openTranses.AsQueryable()
                    where (!String.IsNullOrEmpty(t.ConfirmationNumber) && t.ApprovalStatus == (Int32)CCBatchTrans.ApprovalStatuses.Approved)
                        || CCBatchTrans.GetFirst("ATRLITETRANSID = {0}", "", t.Id) == null
                    select t;
            }
            else
            {
                dataTanses = openTranses.AsQueryable();
            }

            //	Start from bottom of transaction calling ATRTransactionSet business object
            ATRLiteManager.Logger.Warn("Uploading pending transactions");
            var message = ATRMessage.Preparing_0_pending_transactions_for_upload;
            // transCount is decremented per processed transaction to drive the progress countdown,
            // so it reaches 0 when all batches are done.
            int transCount = dataTanses.Count();
            int stocksUploaded = 0;
            int returnsUploaded = 0;
            int transactionBatchId = 0;
            foreach (var batch in GetTransesInBatches(dataTanses))
            {
                if (batch.Count() > 0)
                {
                    // Each batch becomes its own transaction set and its own save. A failure only
                    // marks that batch bad, and transactionBatchId ends up holding the id from the
                    // last set that saved.
                    ATRBOL.ATRTransactionSet newTransSet = ATRBOL.ATRTransactionSet.Create();
                    newTransSet.DeviceID = GetDeviceId();

                    foreach (var dataTrans in batch)
                    {
                        try
                        {
                            ATRBOL.ATRTransaction newTrans = ATRBOL.ATRTransaction.Create();

                            newTrans.Crib = CribMaster.Data.STATION.CribOf(dataTrans.CribBin);
                            string employee = string.IsNullOrEmpty(dataTrans.EmployeeID) ? ATRLiteManager.DefaultEmployee : dataTrans.EmployeeID;
                            newTrans.EmployeeID = employee;
                            newTrans.IssuedTo = string.IsNullOrEmpty(dataTrans.IssuedTo) ? employee : dataTrans.IssuedTo;
                            newTrans.DeviceSequenceNo = dataTrans.Id;
                            newTrans.SerialID = ResolveSerialId(dataTrans);
                            // When no bin is recorded but a serial is, the bin is looked up from
                            // the serial.
                            if (string.IsNullOrEmpty(dataTrans.CribBin) && !string.IsNullOrEmpty(dataTrans.SerialID))
                                newTrans.CribBin = ItemSerial.GetField<string>("CribBin", dataTrans.SerialID);
                            else
                                newTrans.CribBin = dataTrans.CribBin;
                            newTrans.Quantity = dataTrans.Quantity.GetValueOrDefault();
                            // A null TransTime throws here. The catch below then marks the
                            // transaction bad.
                            newTrans.TransDate = (DateTime)dataTrans.TransTime;
                            newTrans.TransType = (ATRBOL.ATRTransType)dataTrans.Mode;
                            newTrans.User1 = dataTrans.User1;
                            newTrans.User2 = dataTrans.User2;
                            newTrans.User3 = dataTrans.User3;
                            newTrans.User4 = dataTrans.User4;
                            newTrans.User5 = dataTrans.User5;
                            newTrans.User6 = dataTrans.User6;
                            newTrans.LotNo = ResolveLotNo(dataTrans);
                            newTrans.ReservationDetailNo = dataTrans.ReservationDetailNo;
                            newTrans.WoNo = dataTrans.WONo;
                            newTrans.TransReasonCode = dataTrans.TransReasonCode;
                            newTrans.StatusChangeReasonCode = dataTrans.StatusReasonCode;

                            if (newTrans.IsSavable)
                            {
                                newTransSet.TransactionList.Add(newTrans);
                                // Uploaded is provisional. If the set save fails, the catch marks
                                // the whole batch bad, and the finally block re-checks each
                                // transaction against its returned number.
                                dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.Uploaded; // uploaded
                            }
                            else
                            {
                                dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;    // failed uploading
                                dataTrans.SetTrimmedMessage(newTrans.BrokenRulesCollection.ToString());

                                ATRLiteManager.Logger.Error(string.Format("Transaction upload failed: Transaction: {0} : Error: {1}", newTrans, newTrans.BrokenRulesCollection.ToString()));
                            }
                        }
                        catch (System.Exception ex)
                        {
                            ATRLiteManager.Logger.Error("Unable to upload transaction", ex);
                            dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                            dataTrans.SetTrimmedMessage(ex.Message);
                        }

                        ATRLiteManager.Global.OnActionMessage(string.Format(message, transCount--));
                    }

                    try
                    {
                        ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_transaction_set);
                        if (newTransSet.TransactionList != null && newTransSet.TransactionList.Count > 0)
                        {
                            newTransSet = newTransSet.Save();
                            transactionBatchId = newTransSet.TransactionBatchId.HasValue ? newTransSet.TransactionBatchId.Value : 0;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failed set save marks every transaction in the batch bad with the same
                        // error message, including transactions never added to the set.
                        foreach (AtrLiteTrans dataTrans in batch)
                        {
                            dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                            dataTrans.SetTrimmedMessage(ex.Message);
                        }
                        ATRLiteManager.Logger.Error("TRANSACTION UPLOAD FAILED", ex);
                    }
                    finally
                    {
                        ATRLiteManager.Global.OnActionMessage("");
                        // The server's result is matched back to each local row through
                        // DeviceSequenceNo, which holds the local Id.
                        foreach (ATRBOL.ATRTransaction trans in newTransSet.TransactionList)
                        {
                            var dataTrans = (from AtrLiteTrans o in batch
                                             where o.Id == trans.DeviceSequenceNo
                                             select o).SingleOrDefault();

                            if (dataTrans == null)
                                continue;

                            // A server transaction number, or else a batch log number, is what
                            // confirms a successful upload. Rows with neither are marked bad with
                            // their broken rules.
                            if ((trans.TransNumber.HasValue && trans.TransNumber.Value != 0) || 
                                (trans.BatchLogNo.HasValue && trans.BatchLogNo.Value != 0))
                            {
                                dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.Uploaded;

                                if (!String.IsNullOrEmpty(dataTrans.Message) || (Settings.Default.PaymentKiosk && !String.IsNullOrEmpty(dataTrans.ConfirmationNumber)))
                                {
                                    CreateTransDetail(trans.TransNumber.GetValueOrDefault(), dataTrans);
                                }

                                if (Settings.Default.PaymentKiosk && !String.IsNullOrEmpty(dataTrans.ConfirmationNumber))
                                {
                                    var localCCBatchTrans = CCBatchTrans.GetFirst("ATRLiteTransID = {0}", "", dataTrans.Id);
                                    CreateTransReceipt(trans, dataTrans, localCCBatchTrans);
                                }

                                // The counter named returnsUploaded is incremented for
                                // transactions of type Issue, and it is reported as the first
                                // argument of UploadPendingTransactionsComplete.
                                if (dataTrans.TransType == RFIDTransType.Issue)
                                {
                                    returnsUploaded++;
                                }
                                stocksUploaded++;
                            }
                            else
                            {
                                ATRLiteManager.Logger.Error(
                                    string.Format("Transaction upload failed: Trans# {0} : {1}",
                                    trans,
                                    trans.BrokenRulesCollection.ToString()));

                                // Since it's a sloppy assignment, lets at least show which rules exist
                                dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                                dataTrans.SetTrimmedMessage(trans.BrokenRulesCollection.ToString());
                            }
                        }
                    }
                }
            }

            // AtrLiteTrans.GetList doesnt handle deletes by default
            openTranses.Save();

            if (UploadPendingTransactionsComplete != null)
            {
                UploadPendingTransactionsComplete(returnsUploaded, transactionBatchId, true);
            }

            if (stocksUploaded > 0)
            {
                // prompt for checking items out
                if (MachineManager.GlobalManager.HaveRFIDMachine())
                {
                    // The checkout prompt appears only when at least one transaction was confirmed
                    // by the server.
                    ATRLiteRFID.GlobalManager.CheckItemsOut();
                }
                else if (MachineManager.GlobalManager.HaveMachineInterfaceType(typeof(IShowCheckoutItems)))
                {
                    ATRLiteRFID.GlobalManager.CheckItemsOut(ATRLiteManager.Global.CheckItemsOut);
                }
            }
        }

        /// <summary>
        /// Upload captured images
        /// </summary>
        public static void UploadImages()
        {
            if (!Settings.Default.CaptureImages)
            {
                // With capture off, device-taken images are discarded rather than kept for later.
                ATRData.BinaryImage.DeleteAllDirect("IMAGESOURCETYPE = {0}", ATRData.BinaryImage.ImageSourceTypes.TakenOnDevice);
                return;
            }

            ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_images);
            var localImages = ATRData.BinaryImage.GetEditableRootList("IMAGESOURCETYPE = {0}", "", ATRData.BinaryImage.ImageSourceTypes.TakenOnDevice);

            foreach (var localImage in localImages)
            {
                var centralImage = CribMaster.Data.BinaryImage.Create();
                centralImage.DateCreated = localImage.DateCreated;
                centralImage.EmployeeID = localImage.EmployeeID;
                centralImage.FileExt = localImage.FileExt;
                centralImage.FileName = localImage.FileName;
                centralImage.ImageData = localImage.ImageData;
                centralImage.ImageDataCRC = localImage.ImageDateCRC;
                centralImage.ImageDescription = localImage.ImageDescription;
                centralImage.ImageSize = localImage.ImageSize;
                centralImage.ImageSourceType = localImage.ImageSourceType;
                centralImage.RetentionType = localImage.RetentionType;
                // The central binary image is saved first, because its new BinaryImageNo names and
                // orders the IMAGES record. For example, number 57 with file "a.jpg" gives "57
                // a.jpg".
                centralImage = centralImage.Save();

                var images = IMAGES.Create();
                images.CameraID = localImage.ImageDescription;
                images.CaptureDate = localImage.DateCreated;
                images.FileName = string.Format("{0} {1}", centralImage.BinaryImageNo, localImage.FileName);
                images.Sequence = centralImage.BinaryImageNo;

                images.Save();

                // The local image is deleted only after both central saves. A throw leaves the
                // image in place and aborts the whole upload pass.
                localImage.Delete();
                localImage.Save();
            }
        }

        /// <summary>
        /// Upload option changes
        /// </summary>
        public static void UploadOptions()
        {
            var changes = 
                OptionChange.GetReadOnlyList(string.Empty, "CRIB, KEYNAME");

            if (changes.Count > 0)
            {
                ATRLiteManager.Logger.InfoFormat("Uploading {0} option changes:", changes.Count);

                var optionChange = CribMaster.Data.Options.OptionChangeUploader.Create();

                foreach (var change in changes)
                {
                    int? cribType;
                    String keyName = change.KeyName;
                    // A crib of 0 means this kiosk's own crib.
                    int crib = change.Crib != 0 ? change.Crib : ATRLiteManager.Global.ClientCrib;
                    // Key names have the form "Option" or "Option:cribType". For example, "Foo:3"
                    // gives option Foo with crib type 3. A non-numeric suffix throws, and any
                    // other number of parts is treated as having no crib type.
                    string[] b = keyName.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    cribType = default(int?);
                    if (b.Length == 2) cribType = int.Parse(b[1]);
                    string optionName = b[0];
                    object value;
                    if (!cribType.HasValue)
                    {
                        // With no crib type, the value is taken from the first monitored settings
                        // group that has no crib type and defines the option. If no group matches,
                        // a null value is uploaded.
                        value = ATRLiteOptions.Global.GetMonitoredSettings()
                            .Where(s => s is Hardware.ISettingsHelper)
                            .Where(s => !((Hardware.ISettingsHelper)s).GetCribType().HasValue)
                            .Where(s => s.Properties.Cast<SettingsProperty>().Any(sp => string.Equals(sp.Name, optionName)))
                            .Select( s => s[ optionName] ).FirstOrDefault();
                    }
                    else
                    {
                        bool isDef;
                        value = ATRLiteOptions.Global.GetMonitoredSettings()
                            .Where(s => s is Hardware.ISettingsHelper)
                            .Where(s => ((Hardware.ISettingsHelper)s).GetCribType() == (int?)cribType)
                            .Where(s => ATRLiteOptions.GetCrib(s, out isDef) == crib)
                            .Where(s => s.Properties.Cast<SettingsProperty>().Any(sp => string.Equals(sp.Name, optionName)))
                            .Select(s => s[optionName]).FirstOrDefault();
                    }

                    CribMaster.Data.Options.OptionChange upload = new CribMaster.Data.Options.OptionChange();
                    upload.Crib = crib;
                    upload.CribType = (int?)cribType;
                    upload.OptionName = optionName;
                    upload.Value = value; 
                    optionChange.AddOptionChange(upload);

                    ATRLiteManager.Logger.InfoFormat("Option: {0} Crib: {1} Type: {2} Value: {3}", optionName, crib, cribType, value);
                }

                try
                {
                    optionChange.Save();
                    // Every local option change is cleared, but only after the central save
                    // succeeds. On failure they all remain for the next pass.
                    OptionChange.DeleteAllDirect("1=1");
                    ATRLiteManager.Logger.InfoFormat("Upload of {0} changes complete", optionChange.Changes.Count);
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }
            }
        }
        #endregion

        #region || Helpers ||
        private static String ResolveSerialId(AtrLiteTrans trans)
        {
            String serialId = trans.SerialID;
            if (String.IsNullOrEmpty(serialId) && 
                !String.IsNullOrEmpty(trans.CribBin) &&
                trans.ItemObject != null)
            {
                // A serial is filled in automatically only when the item is serialized and its bin
                // holds exactly one serial. The value is also written back to the local
                // transaction.
                if (trans.ItemObject.Serialized == 1)
                {
                    var serials = ItemSerial.GetReadOnlyList("CRIBBIN = {0}", "SERIALID", trans.CribBin);

                    if (serials.Count == 1)
                    {
                        serialId = serials[0].SerialID;
                        trans.SerialID = serialId;
                    }
                }
            }
            return serialId;
        }

        private static int? ResolveLotNo(AtrLiteTrans trans)
        {
            return trans.LotNo;
        }

        // Shows only the last four digits of a card number
        private static String MaskCardNumber(String number)
        {
            // For example, "1234567890" becomes "******7890". Strings of four characters or fewer,
            // and null or empty strings, come back unchanged.
            if (String.IsNullOrEmpty(number) || number.Length <= 4)
                return number;

            return new String('*', number.Length - 4) + number.Substring(number.Length - 4);
        }
        #endregion

        #region || Send a NetStat without minting -- used at shutdown ||
        /// <summary>
        /// Checks in with the central NetStat service -- doesn't return anything; best effort only
        /// </summary>
        public static void CheckInToNetStat()
        {
            CheckInToNetStat(GetNetStatCheckInList());
        }

        internal static void CheckInToNetStat(List<NetStatX.CheckInObject> statuses )
        {
            if (ValviVik.ATR.Hardware.MachineManager.GlobalManager.ClientMachine == null)
            {
                ATRLiteManager.Global.OnErrorMessage(ATRMessage.No_client_machine_configured);
                return;
            }
            
            try
            {
                NetStatX.CheckIn( statuses );
            }
            catch
            {
                // suppress
            }
        }

        internal static List<NetStatX.CheckInObject> GetNetStatCheckInList()
        {
            int nErrors;
            return GetNetStatCheckInList(out nErrors);
        }

        internal static List<NetStatX.CheckInObject> GetNetStatCheckInList(out int nErrorCount)
        {
            nErrorCount = 0;

            // A missing client machine gives a crib of 0 here, and an empty list is returned.
            int deviceCrib = MachineManager.GlobalManager.ClientMachine?.Crib ?? 0;
            List<NetStatX.CheckInObject> col = new List<NetStatX.CheckInObject>();

            // If no machines configured, this will be blank.
            if (MachineManager.GlobalManager.ClientMachine != null)
            {
                String machineData = GetMachineData();

                foreach (IMachine m in MachineManager.GlobalManager.Machines)
                {
                    // GetBatteryLevel repeats the IBatteryMonitor read just below, so the charge
                    // is queried twice for battery machines.
                    int? class5BatteryLevel = GetBatteryLevel(m);

                    if (m is ValviVik.ATR.Hardware.Hardware.IBatteryMonitor)
                    {
                        double charge = ((ValviVik.ATR.Hardware.Hardware.IBatteryMonitor)m).GetCurrentCharge();
                        if (!Double.IsNaN(charge))
                            class5BatteryLevel = Convert.ToInt16(Math.Round(charge));
                    }

                    int machineCrib = m.Crib;

                    HardwareStatus deviceStatus = HardwareStatus.NoConnection;
                    // While an employee is logged in, the hardware is reported as Good without
                    // being queried, presumably to avoid interrupting a session. Without a login,
                    // a failed query stays NoConnection.
                    if (!(string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee)))
                    {
                        deviceStatus = HardwareStatus.Good;
                    }
                    else
                    {
                        try
                        {
                            deviceStatus = m.HardwareInterface.QueryStatus(string.Empty);
                        }
                        catch { }
                    }

                    string deviceStatusString = string.Empty;

                    // NoConnection, Bad and any unlisted status count as errors. Warning and
                    // Marginal are reported as yellow without counting.
                    switch (deviceStatus)
                    {
                        case HardwareStatus.NoConnection:
                            deviceStatusString = ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATRSTATBLACK;
                            nErrorCount++;
                            break;

                        case HardwareStatus.Bad:
                            deviceStatusString = ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATRSTATRED;
                            nErrorCount++;
                            break;

                        case HardwareStatus.Warning:
                        case HardwareStatus.Marginal:
                            deviceStatusString = ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATRSTATYELLOW;
                            break;

                        case HardwareStatus.Good:
                            deviceStatusString = ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATRSTATGREEN;
                            break;

                        default:
                            deviceStatusString = ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATRSTATYELLOW;
                            nErrorCount++;
                            break;
                    }

                    // The colour prefix from resources is followed by the status name. For
                    // example, the green prefix followed by "Good".
                    deviceStatusString += deviceStatus.ToString();

                    col.Add(new NetStatX.CheckInObject(machineCrib, deviceCrib, deviceStatusString)
                            {
                                LastSyncDate = ATRLiteManager.Global.LastUploadTime,
                                MachineData = machineData,
                                DeviceComputerName = Environment.MachineName,
                                BatteryLevel = class5BatteryLevel
                            });
                }
            }
            return col;
        }

        private static int? GetBatteryLevel( IMachine machine )
        {
            int? batteryLevel = null;
            
            if (machine is ValviVik.ATR.Hardware.Hardware.IBatteryMonitor)
            {
                double charge = ((ValviVik.ATR.Hardware.Hardware.IBatteryMonitor)machine).GetCurrentCharge();
                if (!Double.IsNaN(charge))
                    batteryLevel = Convert.ToInt16(Math.Round(charge));
            }

            return batteryLevel;
        }

        private static String GetMachineData()
        {
            // Gets the friendly name of the operating system (ie, Windows Server 2008) and 
            // the .Net Framework Version...
            string machineInfo = GetFriendlyOSName();
            string net = GetNetVersionString();
            
            // combines both (in the form of: .NET v4.6.2 - OS: Microsoft Windows Server 2003),
            // the .NET framework version, then the Operating System name
            return $".NET v{net} - OS: {machineInfo}";
        }

        // Gets the friendly operating system name (e.g. 'Windows XP') through WMI
        private static String GetFriendlyOSName()
        {
            string operatingSystemName = String.Empty;
            try
            {
                var wmiResult = new System.Management.ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem").Get()
                                .Cast<System.Management.ManagementObject>()
                                .Select(x => x.GetPropertyValue("Caption"))
                                .FirstOrDefault();

                // If WMI fails or returns no Caption, the string is left empty, and the
                // Environment version string is used instead.
                operatingSystemName = wmiResult?.ToString() ?? string.Empty;
            }
            catch (Exception)
            {
                // on executing the above, we fail quietly
            }

            // if it never worked, we set it to the version string we're all familiar with
            if (String.IsNullOrEmpty(operatingSystemName))
            {
                operatingSystemName = System.Environment.OSVersion.VersionString;
            }
            return operatingSystemName;
        }

        private static String GetNetVersionString()
        {
            // The 4.5+ release check is tried first. The legacy scan of the NDP keys runs only
            // when no Release value is present.
            String vstring = Get45PlusFromRegistry();

            if( String.IsNullOrEmpty(vstring))
            {
                vstring = GetVersionFromRegistry();
            }

            return vstring;
        }

        private static String GetVersionFromRegistry()
        {
            // Opens the registry key for the .NET Framework entry.
            using (RegistryKey ndpKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "").OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                var installedVersions = new List<String>();

                foreach (String versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (versionKeyName.StartsWith("v"))
                    {
                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        String version = (String)versionKey.GetValue("Version", "");
                        if (version != "")
                        {
                            installedVersions.Add(version);
                        }
                        else
                        {
                            foreach (var subKeyName in versionKey.GetSubKeyNames())
                            {
                                version = (string)versionKey.OpenSubKey(subKeyName).GetValue("Version", "");
                                if (version != "")
                                {
                                    installedVersions.Add(version);
                                }
                            }
                        }
                    }
                }

                // Specifically sorted to Ascending.
                installedVersions.Sort();

                // We typically want the latest we've got here; so return the last one specifically.
                return installedVersions.Last();
            }
        }

        internal static string Get45PlusFromRegistry()
        {
            using (RegistryKey ndpKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                {
                    // The Release value is cast directly to int, so a registry value of another
                    // type throws here.
                    return CheckFor45PlusVersion((int)ndpKey.GetValue("Release"));
                }
                else
                {
                    return String.Empty;
                }
            }
            
        }

        // Checking the version using >= enables forward compatibility.
        private static string CheckFor45PlusVersion(int releaseKey)
        {
            // Thresholds are checked from highest to lowest. For example, release 394802 maps to
            // "4.6.2", and 394801 maps to "4.6.1".
            if (releaseKey >= 460798)
                return "4.7 or later";
            if (releaseKey >= 394802)
                return "4.6.2";
            if (releaseKey >= 394254)
                return "4.6.1";
            if (releaseKey >= 393295)
                return "4.6";
            if (releaseKey >= 379893)
                return "4.5.2";
            if (releaseKey >= 378675)
                return "4.5.1";
            if (releaseKey >= 378389)
                return "4.5";
            // This code should never execute. A non-null release key should mean
            // that 4.5 or later is installed.
            return String.Empty;
        }

        public static void CallHomeShutdown()
        {
            // A crib of 0 means no configured client, so nothing is reported at shutdown.
            if (MachineManager.GlobalManager.ClientMachine == null ||
                MachineManager.GlobalManager.ClientMachine.Crib == 0)
                return;

            int deviceCrib = MachineManager.GlobalManager.ClientMachine.Crib;

            String machineData = GetMachineData();

            List<NetStatX.CheckInObject> col = new List<NetStatX.CheckInObject>();

            foreach (IMachine m in MachineManager.GlobalManager.Machines)
            {
                int machineCrib = m.Crib;
                // Every machine is reported with the black status plus "Shutdown", without
                // querying the hardware.
                string deviceStatusString = ValviVik.CribMaster.BOL.Properties.Resources.IDS_ATRSTATBLACK;
                deviceStatusString += "Shutdown";

                col.Add(new NetStatX.CheckInObject(machineCrib, deviceCrib, deviceStatusString)
                        {
                            LastSyncDate = ATRLiteManager.Global.LastUploadTime,
                            MachineData = machineData,
                            DeviceComputerName = Environment.MachineName,
                            BatteryLevel = GetBatteryLevel(m)
                        });
            }

            try
            {
                NetStatX.CheckIn(col);
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Takes RFID upload
        /// </summary>
        /// <param name="mgr"></param>
        public static void UploadRfidTransactions(ATRLiteRFID mgr)
        {
            #region || PRE-TAG uploading fixups ||
            /******************************** PRE-TAG uploading fixups *************************************************/
            // Check for foreign newTags we previously placeholdered in that have now been issued with an Item crib and move them to the 'trans required' table
            ATRLiteManager.Global.OnActionMessage(ATRMessage.Reconciling_Foreign_Tags_in_Local_RFID_Table);
            // Foreign tags must be reconciled before status upload and transaction upload, so that
            // tags now known centrally carry their RFIDNo and bin.
            ForeignTagReconciliation(mgr);

            // Go through the local LocalRFIDCache and push what we find into the database 
            // We used create a list here; pre-pocketpc remake we used to use a List<LocalRFID> and modify the .AtrLiteValuesJson propery in each LocalRFID as needed.  This process caused the process to crash, likely because CSLA uses reflection to verify the data loaded into memory.
            // The List<String> is an acceptable replacement for what we had, implemented to resolve a crash loop on the handheld device.
            ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_Tag_Status_Changes);
            int changesUploaded = UploadTagStatusValues(mgr);
            #endregion

            // Turn all transactions with RFIDNos into transes and upload them (so long as their rfids are in the db)
            ATRLiteManager.Global.OnActionMessage(ATRMessage.Uploading_Pending_Transactions);
            // The returned total counts both tag status changes and transactions, and either one
            // being non-zero triggers the checkout prompt. Tag statuses are not changed here,
            // because that update is done by the status upload above.
            int transactionsUploaded = changesUploaded + UploadPendingRfidTransactions(false);

            ATRLiteManager.Global.OnActionMessage(string.Empty);
            if (transactionsUploaded > 0)
            {
                // prompt for checking items out
                ATRLiteRFID.GlobalManager.CheckItemsOut();
            }
        }

        private static int UploadTagStatusValues(ATRLiteRFID mgr)
        {
            // Only tag RFID strings are held, oldest status change first. Each object is re-read
            // from the cache before it is modified.
            List<String> tagStatGonnaBeUploaded = new List<String>(
                ((AutoLoadObjectCache<LocalRFID, string>)ATRLiteRFID.GlobalManager.LocalRFIDCache).GetCacheContents(false)
                .Where(r=>r.UpdateStatus != 1)
                .OrderBy( r => r.LastStatusChange )
                .Select( r => r.RFID ) );

            int changesMade = 0;
            // This list is never null, so the check always passes. changesMade counts every
            // pending tag, including tags skipped or deleted below.
            if (tagStatGonnaBeUploaded != null)
            {
                changesMade = tagStatGonnaBeUploaded.Count;
                foreach (var ts in tagStatGonnaBeUploaded)
                {
                    var localRFID = ( (ObjectCacheBase<LocalRFID, string>)ATRLiteRFID.GlobalManager.LocalRFIDCache ).ReadCache( ts );

                    if (localRFID == null)
                        continue;

                    CribMaster.Data.RFID centralRFID;

                    if (localRFID.RFIDNo.HasValue)
                        centralRFID = CribMaster.Data.RFID.Get(localRFID.RFIDNo.Value);
                    else
                        centralRFID = CribMaster.Data.RFID.GetFirst("RFID={0}", "", localRFID.RFID);

                    if (centralRFID != null)
                    {
                        // if the tag was never transacted centrally, or was modified more recently than it was transacted
                        if (!centralRFID.LastTransaction.HasValue ||
                            localRFID.LastTransaction > centralRFID.LastTransaction ||
                            localRFID.LastStatusChange > centralRFID.LastTransaction)
                        {
                            centralRFID.LastTransaction = localRFID.LastTransaction;
                            centralRFID.LastEmployee = localRFID.LastEmployee;
                            centralRFID.LastCrib = localRFID.LastCrib;
                            centralRFID.Status = localRFID.Status;
                        }

                        PatchRFIDRecord(centralRFID, localRFID);
                        DBLocalMerger.MarkTransesStaleForRfid(centralRFID);

                        try
                        {
                            centralRFID = centralRFID.Save();
                            localRFID.UpdateStatus = (byte)LocalRFID.UpdateStatusValues.Uploaded;
                        }
                        catch (Exception e)
                        {
                            // Status 2 keeps the tag pending, because only 1 is excluded from the
                            // next upload.
                            localRFID.UpdateStatus = 2; //not uploaded
                            ATRLiteManager.Logger.Error(string.Format("Error uploading tag status for tag value {0}", localRFID.RFID), e);
                        }
                        localRFID = ( (ObjectCacheBase<LocalRFID, string>)mgr.LocalRFIDCache ).WriteCache( localRFID.RFID, localRFID );
                    }
                    else
                    {
                        // never existed, so we just destroy it
                        ( (ObjectCacheBase<LocalRFID, string>)ATRLiteRFID.GlobalManager.LocalRFIDCache ).RemoveKey( localRFID.RFID );
                        // A tag the server does not know is removed from both the cache and the
                        // local table, so it is not retried.
                        LocalRFID.DeleteAllDirect( "RFID = {0}", ts );
                    }
                }
            }

            return changesMade;
        }

        private static void PatchRFIDRecord(CribMaster.Data.RFID r, LocalRFID local)
        {
            if (r != null && !string.IsNullOrEmpty(r.CribBin))
            {
                ATRData.STATION station = ATRData.STATION.Get(r.CribBin);
                if (station != null)
                {
                    r.ItemNumber = station.Item;
                    local.ItemNumber = station.Item;

                    // A serialized bin with exactly one serial gets that serial. Otherwise the
                    // serial is cleared on both the central and local copies, because it is
                    // ambiguous.
                    if (station.Serialized == 1)
                    {
                        var serials = LocalSerial.GetReadOnlyList("CRIBBIN = {0}", "", station.CribBin);
                        if (serials != null && serials.Count == 1)
                        {
                            r.SerialID = local.SerialID = serials[0].SerialID;
                        }
                        else
                        {
                            r.SerialID = string.Empty;
                            local.SerialID = string.Empty;
                        }
                    }
                }
            }
        }

        private static void ForeignTagReconciliation(ATRLiteRFID mgr)
        {
            // ok well prepare the item, and get rid of it in the local db

            List<String> foreignRFIDs = new List<String>(
                ((AutoLoadObjectCache<LocalRFID, string>)mgr.LocalRFIDCache).GetCacheContents(false)
                .Where(r => r.AssignedCrib != ATRLiteManager.Global.ClientCrib)
                .Select(r => r.RFID));

            IList<CribMaster.Data.RFID> centralFounds = null;
            try
            {
                // Don't look for foreign newTags at any of our cribs
                centralFounds = CribMaster.Data.RFID.GetReadOnlyList(foreignRFIDs, "RFID");
            }
            catch ( Exception ex )
            {
                ATRLiteManager.SetDisconnected(ex);
                return;
            }

            foreach (var tag in foreignRFIDs)
            {
                CribMaster.Data.RFID founds = null;
                // Tags are compared case-insensitively against the central RFID value.
                founds = centralFounds.Where(r => string.Equals(r.RFIDMember, tag, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                LocalRFID local = ((ObjectCacheBase<LocalRFID, string>)mgr.LocalRFIDCache).ReadCache(tag);
                if (local != null)
                {
                    if (founds == null)
                    {
                        // if we don't have it locally, we don't care, and it doesn't go into the locals table

                        // status 1 = issued
                        if (local.Status != 1)
                        {
                            // if it is nonexistent centrally, and it is NOT issued locally, we can get rid of it
                            LocalRFID.DeleteAllDirect("RFID ={0}", local.RFID);
                            ((ObjectCacheBase<LocalRFID, string>)mgr.LocalRFIDCache).RemoveKey( local.RFID );
                        }
                        else
                        {
                            // if it is nonexistent centrally, 
                            // but it is issued locally, we need 
                            // to leave it around until the transaction
                            // works it way through uploading, which
                            // will check the LocalRFID table and see if 
                            // it still doesn't exist centrally...and if it
                            // doesn't, it will unconditionally display an 
                            // error and revert/delete the transaction.

                            // leave the item here to be checked in transaction uploading.
                        }
                    }
                    else
                    {
                        local.RFIDNo = founds.RFIDNo;
                        local.CribBin = founds.CribBin;
                        local.ItemNumber = founds.ItemNumber;
                        local.EmployeeID = founds.EmployeeID;
                        local.LotNo = founds.LotNo;
                        local.SerialID = founds.SerialID;
                        local.LotNo = founds.LotNo;

                        try
                        {
                            ((ObjectCacheBase<LocalRFID, string>)mgr.LocalRFIDCache).WriteCache(local.RFID, local);
                        }
                        catch (Csla.DataPortalException)
                        {
                            
                        }
                    }
                }
            }
        }

        private static WORMapperEditableRootList<AtrLiteTrans> GetOpenRfidTranses()
        {
            return AtrLiteTrans.GetEditableRootList(
                "(UpdateStatus IS NULL OR UpdateStatus<>{0}) AND (RFIDNO IS NOT NULL OR OTHERRFIDNO IS NOT NULL)",
                                    "TransTime", (Byte)AtrLiteTrans.UpdateStatusValues.Uploaded);
        }

        public static int UploadPendingRfidTransactions(bool changeTagStatuses)
        {
            List<string> expendablesUnassigned = null;
            if (Settings.Default.RFIDUnassignExpendableOnISSUE)
                expendablesUnassigned = new List<string>();

            var newTranses = GetOpenRfidTranses();

            int transactionsUploaded = 0;
                    
            if (newTranses.Count == 0)
            {
                return 0;
            }

            int transCount = newTranses.Count;
            String devID = GetDeviceId();
            var isATRATRUML = Settings.Default.RFIDReportMyTagsOnly;
            // Every MyCribs entry must parse as an int, or this throws before any transaction is
            // processed.
            List<int> allowedCribs = new List<int>((from string m in Settings.Default.MyCribs select int.Parse(m)));
            var message = ATRMessage.Preparing_0_pending_transactions_for_upload;

            ATRLiteManager.Logger.Info("Transactions fetched...creating an RFIDTransactionSet");

            var unusableToolMachine = Convert.ToBoolean(LocalSettings.GetSetting("UnusableToolMachine", 0));

            int returnsUploaded = 0;
            Int32 transactionBatchId = 0;
            foreach (var batch in GetTransesInBatches(newTranses))
            {
                // A failure that calls SetDisconnected stops the remaining transactions and
                // batches. The local rows are still saved after the loop ends.
                if (!ATRLiteManager.Connected) // when you catch a DataPortalException, you end up here:
                    break;

                // ok well take each item and move it to the new list of inventorys
                ATRBOL.RFIDTransactionSet newTransSet = ATRBOL.RFIDTransactionSet.Create();
                newTransSet.DeviceID = GetDeviceId();

                foreach (var dataTrans in batch)
                {
                    if (!ATRLiteManager.Connected) // when you catch a DataPortalException, you end up here:
                        break;

					VRFIDSTATUS rfidStat = null;
					
                    try
                    {
                        // They gave us a rfid...we'll take all it's properties and
                        // move it to the transaction set
                        /*******************************/
                        if (!dataTrans.TryToFindRFIDNo())
                        {
							dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                            dataTrans.Delete();
                            continue;
                        }
                        /*******************************/

                        if (isATRATRUML)
                        {
                            // Check tag ownership except for expendable tools that people have 
                            // changed their minds about.  Otherwise, repeated tags of the same expendable would
                            // be ignored at their home database.
                            bool ok = true;
                            CribMaster.Data.RFID.TagTypes tagType = CribMaster.Data.RFID.TagTypes.Misc;

                            try
                            {
                                rfidStat = dataTrans.RfidStatusRecord;

                                if(rfidStat != null)
                                {
                                    if (!string.IsNullOrEmpty(rfidStat.CRIBBIN))
                                        tagType = CribMaster.Data.RFID.TagTypes.BinOnTag;
                                    else if (!string.IsNullOrEmpty(rfidStat.SERIALID))
                                        tagType = CribMaster.Data.RFID.TagTypes.SerialOnTag;
                                    else if (!string.IsNullOrEmpty(rfidStat.ITEMNUMBER))
                                        tagType = CribMaster.Data.RFID.TagTypes.ItemOnTag;
                                    else                                    
                                        tagType = CribMaster.Data.RFID.TagTypes.Misc;
                                }
                            }
                            catch (Exception e)
                            {
                                ATRLiteManager.SetDisconnected(e);
                                throw e;
                            }

                            if (rfidStat == null)
                            {
                                ok = false;
                            }
                            else
                            {
                                // Within one pass, only the first transaction per unassigned
                                // expendable tag is kept, and repeats are dropped. This is
                                // recorded only when unassign-on-issue is enabled.
                                if (expendablesUnassigned != null &&
                                    !expendablesUnassigned.Contains(rfidStat.RFID))
                                {
                                    string effBinOrTagged = string.Empty;

                                    if (tagType == CribMaster.Data.RFID.TagTypes.BinOnTag)
                                    {
                                        ATRData.STATION s = ATRData.STATION.Get(rfidStat.CRIBBIN);

                                        if (s != null)
                                        {
                                            if(s.ItemType == 0)
                                            {
                                                effBinOrTagged = rfidStat.RFID;
                                            }
                                        }
                                        else
                                        {
                                            CribMaster.Data.STATION csbin = CribMaster.Data.STATION.Get(rfidStat.CRIBBIN);
                                            if (csbin != null)
                                            {
                                                if (csbin.ItemType == 0)
                                                {
                                                    effBinOrTagged = rfidStat.RFID;
                                                }
                                            }
                                        }

                                    }
                                    else if (tagType == CribMaster.Data.RFID.TagTypes.ItemOnTag)
                                    {
                                        Inventry i = Inventry.Get(rfidStat.ITEMNUMBER);
                                        if (i != null)
                                        {
                                            if (i.ItemType == 0)
                                            {
                                                effBinOrTagged = rfidStat.RFID;
                                            }
                                        }
                                        else
                                        {
                                            if (CribMaster.Data.INVENTRY.Get(rfidStat.ITEMNUMBER).IsItemType(CribMaster.Data.ItemTypes.CONSUMPTION))
                                            {
                                                effBinOrTagged = rfidStat.RFID;
                                            }
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(effBinOrTagged))
                                    {
                                        if (expendablesUnassigned.Contains(effBinOrTagged))
                                            ok = false;
                                        else
                                            expendablesUnassigned.Add(effBinOrTagged);
                                    }
                                }

                                if (ok)
                                {
                                    if (tagType == CribMaster.Data.RFID.TagTypes.ItemOnTag)
                                    {
                                        ok = true;
                                    }
                                    else if (rfidStat == null)
                                    {
                                        ok = false;
                                    }
                                    else
                                    {
                                        // The tag's current crib is used first, then its home
                                        // crib. A tag is rejected only when neither crib is one of
                                        // ours. An item-on-tag transaction always passes.
                                        int tagCrib = rfidStat.CRIB ?? rfidStat.HOMECRIB ?? 0;

                                        if (tagCrib == 0 || !allowedCribs.Contains(tagCrib))
                                        {
                                            if (!allowedCribs.Contains(rfidStat.HOMECRIB.GetValueOrDefault()))
                                                ok = false;
                                        }
                                    }
                                }
                            }

                            if (!ok)
                            {
                                dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                                dataTrans.Delete();

                                continue;
                            }
                        }
						
						rfidStat = dataTrans.RfidStatusRecord;
						
					    // On a tag from another crib, serial status 6 or 12 marks it unusable. Its
					    // transaction is dropped unless this kiosk is the unusable tool machine.
					    if (rfidStat != null && rfidStat.CRIB != ATRLiteManager.Global.ClientCrib)
						{
						    // suppress the upload of transactions on unusable foreign tags unless this is an unusable tool machine
						    int[] unusableStats = new [] { 6, 12 };
						    if( unusableStats.Contains( rfidStat.SERIALSTATUS ?? -1 ) )
						    {
								if (!unusableToolMachine)
								{
								    // not for these cribs
								    dataTrans.Delete();
									ATRLiteManager.Logger.Info(string.Format("Removed transaction for tag '{0}' (Crib:{1}, Status:{2})", rfidStat.RFID, rfidStat.CRIB, rfidStat.STATUS ?? -1));
									continue;
								}
								else
								{
									ATRLiteManager.Logger.Info(string.Format("UDFUnusableCrib: Foreign tag allowed '{0}' (Crib:{1}, Status:{2})", rfidStat.RFID, rfidStat.CRIB, rfidStat.STATUS ?? -1));
								}
						    }
						}

                        ATRBOL.RFIDTransaction newTrans = ATRBOL.RFIDTransaction.Create();
                        newTrans.Crib = ATRLiteManager.Global.ClientCrib;
                        string employee = string.IsNullOrEmpty(dataTrans.EmployeeID) ? ATRLiteManager.DefaultEmployee : dataTrans.EmployeeID;
                     
                        newTrans.EmployeeID = employee;
                        newTrans.User1 = dataTrans.User1;
                        newTrans.User2 = dataTrans.User2;
                        newTrans.User3 = dataTrans.User3;
                        newTrans.User4 = dataTrans.User4;
                        newTrans.User5 = dataTrans.User5;
                        newTrans.User6 = dataTrans.User6;
                        newTrans.RFIDNo = dataTrans.RFIDNo.Value;
                        // A missing transaction time falls back to the time of upload.
                        newTrans.TransDate = (dataTrans.TransTime == null) ? LocalDateTimeHelper.CurrentTime : (DateTime)dataTrans.TransTime;
                        newTrans.TransType = (RFIDTransType)dataTrans.Mode.Value;
                        newTrans.DeviceID = devID;
                        newTrans.DeviceSequenceNo = dataTrans.Id;
                        newTrans.IsStale = (dataTrans.Stale ?? 0) == 1;
                        newTrans.WoNo = dataTrans.WONo;
                        newTrans.TransReasonCode = dataTrans.TransReasonCode;

                        if (newTrans.IsSavable)
                        {
                            // Upload is an interim status. It is replaced by Uploaded or
                            // BadTransaction after the set save below.
                            dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.Upload; //ready for upload

                            // if the format of the incoming message checks out...
                            // then add it to the transaction set...
                            // note The transaction may not exist on the other end!
                            newTransSet.TransactionList.Add(newTrans);

                            if (changeTagStatuses)
                            {
                                // Nominally this is called at the end of the trans on the pocketpc db finish...
                                // however, we can handle it here since and reduce the db calls by doing each
                                // trans individually
                                CribMaster.Data.RFID rid = CribMaster.Data.RFID.Get(dataTrans.RFIDNo.Value);
                                if (rid != null)
                                {
                                    rid.LastTransaction = dataTrans.TransTime;
                                    // An Issue sets the central status to 2, and any other mode
                                    // sets it to 1.
                                    rid.Status = (short)(dataTrans.Mode == (byte)RFIDTransType.Issue ? 2 : 1);
                                    rid = rid.Save();
                                }
                            }
                        }
                        else
                        {
                            // If the handheld detects a RFIDNO on the tag, and that
                            // tag no longer exists on the server (or the RFIDNO is bunk),
                            // we will never be able to upload that rfid to the server
                            // and it's a waste of space in the db to keep it around!
                            try
                            {
                                // Uploaded is set before the batch log write, so a write that
                                // succeeds leaves the row to be purged next pass. A failure
                                // overwrites it with BadTransaction.
                                dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.Uploaded;

                                newTrans = newTrans.WriteToBatchLog();
                            }
                            catch
                            {
                                var rfidBrokenRules = newTrans.BrokenRulesCollection.Where(o => o.Property.Equals("RFIDNo", StringComparison.CurrentCultureIgnoreCase) || o.Property.StartsWith("RFIDNo", StringComparison.CurrentCultureIgnoreCase));

                                // When the broken rules involve RFIDNo, the tag is missing or
                                // unassigned, so the local transaction is deleted. Other failures
                                // are kept and marked bad.
                                if (rfidBrokenRules != null && rfidBrokenRules.Count() > 0)
                                {
                                    ATRLiteManager.Logger.Warn(
                                        "Deleting a locally stored transaction because the RFID tag associated with the transaction is unassigned or does not exist in the database");
                                    dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                                    dataTrans.Delete();
                                }
                                else
                                {
                                    dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                                    ATRLiteManager.Logger.Error(
                                        string.Format("Transaction upload failed: RFIDNo: {0}, CribBin: {2}, SerialId: {3}, Error: {1}",
                                            newTrans.RFIDNo,
                                            newTrans.BrokenRulesCollection.ToString(),
                                            dataTrans.CribBin,
                                            dataTrans.SerialID));
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ATRLiteManager.Logger.Error("Unable to process transaction", ex);
                    }

                    ATRLiteManager.Global.OnActionMessage(string.Format(message, transCount--));
                }

                bool transactionSetSaved = false;

                if (newTransSet.TransactionList.Count > 0)
                {
                    // must have some transes

                    ATRLiteManager.Logger.Info("Transaction set created, attempting to save");
                    // newTranses.Count minus transCount is the number processed so far across all
                    // batches. For example, 50 total with 20 left gives 30.
                    ATRLiteManager.Global.OnActionMessage(
                        string.Format(
                            ATRMessage.Uploading_transaction_set_0_total_transactions, 
                            newTranses.Count - transCount));

                    // we always want to upload bins if this is a pocketpc
                    if (MachineManager.GlobalManager.HavePort())
                    {
                        // this is a PocketPC...always want to send BinQty (i.e., since we have serials)
                        newTransSet.BinQuantityOption = ATRBOL.BinQuantityOption.Always;
                    }                  

                    try
                    {
                        newTransSet = newTransSet.Save();
                        transactionBatchId = newTransSet.TransactionBatchId ?? 0;
                        transactionsUploaded += newTransSet.TransactionList.Count;

                        transactionSetSaved = true;
                    }
                    catch (System.Exception e)
                    {
                        ATRLiteManager.Logger.Error(string.Format("Unable to save Transaction Set...: {0}\r\n{1}", e.Message, e.StackTrace), e);
                        transactionSetSaved = false;
                    }
                }

                // A batch with nothing to send counts as saved, so its skipped or deleted rows are
                // not forced to BadTransaction.
                transactionSetSaved = transactionSetSaved || newTransSet.TransactionList.Count == 0;

                if (transactionSetSaved)
                {
                    foreach (ATRBOL.RFIDTransaction trans in newTransSet.TransactionList)
                    {
                        var dataTrans = (from AtrLiteTrans o in batch
                                         where o.Id == trans.DeviceSequenceNo
                                         select o).SingleOrDefault();

                        if (dataTrans == null)
                            continue;

                        if ((trans.TransNumber != null && trans.TransNumber != 0) ||
                            (trans.BatchLogNo != null && trans.BatchLogNo != 0))
                        {
                            dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.Uploaded;

                            if (!String.IsNullOrEmpty(dataTrans.Message))
                            {
                                CreateTransDetail( trans.TransNumber.GetValueOrDefault(0), dataTrans );
                            }

                            // unassign item numbered expendables once issued
                            if (dataTrans.RFIDNo.GetValueOrDefault() != 0 && 
                                trans.TransType == RFIDTransType.Issue &&
                                Settings.Default.RFIDUnassignExpendableOnISSUE)
                            {
                                // Find the RFID Tag
                                var rfid = CribMaster.Data.RFID.Get(dataTrans.RFIDNo.Value);
                                
                                // Unassign the item number only if the item type is CONSUMPTION      
                                string itemNumber = dataTrans.Item;
                                // The item number falls back to the tag's effective item. A tag
                                // missing centrally is not unassigned.
                                if (string.IsNullOrEmpty(itemNumber) && rfid != null)
                                    itemNumber = rfid.GetEffectiveItemNumber();

                                if (rfid != null && !String.IsNullOrEmpty(itemNumber))
                                {
                                    var itemType = Inventry.GetField<Byte>("ItemType", itemNumber);
                                    // Item type 0 is the expendable type treated as unassignable
                                    // after issue.
                                    if (itemType == 0)
                                        ATRLiteRFID.GlobalManager.UnassignRfidTag(rfid);
                                }
                            }

                            if (trans.TransType == RFIDTransType.Issue)
                            {
                                ++returnsUploaded;
                            }
                        }
                        else
                        {
                            // if we dont have a batchlog no, then theres been an error
                            // detected, mark as bad
                            ATRLiteManager.Logger.Error(
                                string.Format("Transaction upload failed: Transaction: {0} : Error: {1}", 
                                trans,
                                trans.ErrorMessage));
                            dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                        }
                    }
                }
                else
                {
                    // A failed set save marks every row in the batch bad, including any rows
                    // already deleted earlier.
                    foreach (AtrLiteTrans dataTrans in batch)
                    {
                        // transaction validation failed...so mark 'em as dirty!
                        dataTrans.UpdateStatus = (byte)AtrLiteTrans.UpdateStatusValues.BadTransaction;
                    }
                }
            }

            // Rows are saved one at a time, so one failed row does not block the rest.
            for (int i=0; i < newTranses.Count; ++i)
            {
                try
                {
                    newTranses.SaveItem(i);
                }
                catch (Exception e)
                {
                    ATRLiteManager.Logger.Error("Error saving ATRLITETRANS", e);

                }
            }

            if (UploadPendingTransactionsComplete != null)
            {
                // The third argument is false on PocketPC-port setups and true otherwise.
                UploadPendingTransactionsComplete(returnsUploaded, transactionBatchId, !MachineManager.GlobalManager.HavePort());
            }

            return transactionsUploaded;
        }


        /// <summary>
        /// Creates the payment receipt for an uploaded transaction that was paid
        /// through the payment kiosk.
        /// </summary>
        /// <param name="transaction">The uploaded transaction</param>
        /// <param name="localTrans">The local transaction that was paid</param>
        /// <param name="ccTrans">The card batch record of the payment</param>
        public static void CreateTransReceipt(ATRBOL.ATRTransaction transaction, AtrLiteTrans localTrans, CCBatchTrans ccTrans)
        {
            if (ccTrans == null)
                return;

            // No receipt is sent unless either the cardholder's address or the default address is
            // set. The cardholder's address takes precedence.
            if (String.IsNullOrEmpty(ccTrans.ReceiptEmailAddress) &&
                String.IsNullOrEmpty(Settings.Default.DefaultEmailAddress))
                return;

            var email = String.IsNullOrEmpty(ccTrans.ReceiptEmailAddress) ? Settings.Default.DefaultEmailAddress : ccTrans.ReceiptEmailAddress;
            var ccUser = CCUser.Get(ccTrans.CCUserNo);

            if (ccUser == null)
                return;

            double tax1Rate = 0.00, tax2Rate = 0.00, tax3Rate = 0.00;

            // A tax rate that is missing or does not parse stays at 0.
            if (!String.IsNullOrEmpty(Settings.Default.TaxRate1))
                double.TryParse(Settings.Default.TaxRate1, out tax1Rate);

            if (!String.IsNullOrEmpty(Settings.Default.TaxRate2))
                double.TryParse(Settings.Default.TaxRate2, out tax2Rate);

            if (!String.IsNullOrEmpty(Settings.Default.TaxRate3))
                double.TryParse(Settings.Default.TaxRate3, out tax3Rate);

            var allLastFour = String.Empty;
            var cardType = String.Empty;

            // This assumes a stored card number of at least 4 characters. Anything shorter throws.
            if (!String.IsNullOrEmpty(ccUser.CCNumber))
                allLastFour = ccUser.CCNumber.Substring(ccUser.CCNumber.Length - 4);

            cardType = ccUser.CCCardType;

            transaction.CreateReceipt(
                ccUser.CCName,
                email,
                localTrans.TransTime.GetValueOrDefault(LocalDateTimeHelper.CurrentTime),
                LocalDateTimeHelper.CurrentTime,
                allLastFour,
                cardType,
                Settings.Default.Tax1Type,
                Settings.Default.Tax2Type,
                Settings.Default.Tax3Type,
                (decimal)tax1Rate,
                (decimal)tax2Rate,
                (decimal)tax3Rate,
                ccTrans.TotalPrice,
                localTrans.AuthReferenceCode,
                true);
        }

        /// <summary>
        /// This method will attempt to create the TRANSDETAIL record on the server.
        /// This method will not throw an exception if something goes wrong...this method
        /// will not download or update the TRANSDETAIL data on the local machine.
        /// </summary>
        /// <param name="transNo">The trans number that triggered the need to create a comment</param>
        /// <param name="trans">The transaction that holds the comment</param>
        public static void CreateTransDetail(int transNo, AtrLiteTrans trans)
        {
            // must have some status to report
            if ( transNo == 0)
                return;

            try
            {
                CribMaster.Data.TRANSDETAIL upload = CribMaster.Data.TRANSDETAIL.Create();
                upload.TransNo = transNo;
                upload.TransDetailEmployeeID = trans.EmployeeID;
                upload.TransDetailDate = trans.TransTime;

                StringBuilder sb = new StringBuilder(trans.Message);

                if (trans.CCUserNo.HasValue)
                {
                    var creditCard = CCUser.Get(trans.CCUserNo);
                    if (creditCard != null)
                    {
                        if (sb.Length > 0)
                            sb = sb.Append(" ");

                        // This appends the cardholder name, the masked number and the expiry. For
                        // example, "Exp: 3/2027". A card with no expiry throws, and the catch
                        // below then marks the kiosk disconnected.
                        sb = sb.Append(String.Join(" ", creditCard.CCName, MaskCardNumber(creditCard.CCNumber), String.Format("Exp: {0}/{1}", creditCard.CCExp.Value.Month, creditCard.CCExp.Value.Year)));
                    }
                }

                upload.TransComment = sb.ToString();
                upload.ConfirmationNumber = trans.ConfirmationNumber;

                upload.Save();
            }
            catch (Exception e)
            {
                ATRLiteManager.SetDisconnected(e);
            }
        }

        /// <summary>
        /// This method only deletes uploaded transactions
        /// (in preperation for a transaction gasp!)
        /// </summary>
        public static void DeleteUploadedTransactions()
        {
            // This only ever removes rows the server has confirmed. Rows marked bad or still
            // pending stay local.
            AtrLiteTrans.DeleteAllDirect("UpdateStatus={0}", (byte)AtrLiteTrans.UpdateStatusValues.Uploaded);
        }

        // Splits the transactions into batches of the configured upload size
        private static IEnumerable<IEnumerable<AtrLiteTrans>> GetTransesInBatches(IEnumerable<AtrLiteTrans> transes)
        {
            Int32 pageSize = Settings.Default.BatchUpload;
            // Each page holds at most BatchUpload items. For example, 250 transactions with a size
            // of 100 give pages of 100, 100 and 50.
            return transes.Paged(pageSize);
        }

        private static IEnumerable<IEnumerable<ATRData.LoginHistory>> GetLoginHistoryInBatches(IEnumerable<ATRData.LoginHistory> logins)
        {
            Int32 pageSize = Settings.Default.BatchUpload;
            return logins.Paged(pageSize);
        }
    }
}
