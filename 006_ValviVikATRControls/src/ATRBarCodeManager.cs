/*
 * Routes scanner input to the kiosk: the native parser first asks whether a scan can be handled
 * (OnQueryBarCode) and then delivers it (OnBarCode). Both split the raw data on '/' and resolve
 * each part into an id and a value. Each part goes to one of four places: a screen that handles
 * composite scans, an open barcode-handling control, a machine that intercepts barcodes, or a
 * top-level dispatcher. The top-level dispatcher covers employee logins, commands, serial returns,
 * user-defined fields and tool tags. Static state set up once in the type initializer maps
 * user-field barcode characters to columns 1 to 6, and that state is shared by the query and
 * handle paths.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Hardware.Hardware;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.ATR.MachineManagement;
using BarCodeMappingList = ValviVik.CribMaster.Data.Util.BarCodeMappingList;


namespace ValviVik.ATR.Controls
{
    public static class ATRBarCodeManager
    {

        #region general

        /// <summary>
        /// Ids the top-level query accepts besides E, S and '-'; it holds the user-field characters
        /// plus any codes added through AddBarCodeString, with no duplicates.
        /// </summary>
        private static List<string> _barCodesIWant = new List<string>();
        private static readonly string BarCodeMappingName = "BARCODEMAPPINGS";
        /// <summary>
        /// Maps an upper-cased barcode character to the user table column (1 to 6) it was
        /// configured for; only the first column that uses a given character is kept.
        /// </summary>
        static Dictionary<string, int> _userBarCodes = new Dictionary<string, int>();

        /// <summary>
        /// Runs once before first use, so user-field characters configured after that point are not
        /// picked up by this mapping.
        /// </summary>
        static ATRBarCodeManager()
        {
	        for(int i = 1; i <= 6; i++)
	        {
		        var ui = ATRLiteManager.Global.GetUserTableInfo(i);
                // Columns that are unused or whose barcode character is whitespace get no barcode
                // id.
                if (ui != null && ui.IsUsed() && !Char.IsWhiteSpace(ui.BarCodeCharacter))
                {
                    string uiChar = ui.BarCodeCharacter.ToString().ToUpper();
                    if (!string.IsNullOrEmpty(uiChar))
                    {
                        // If two columns share a character, the lower column number wins because
                        // the loop runs upward from 1.
                        if (!_userBarCodes.ContainsKey(uiChar))
                        {
                            AddBarCodeString(uiChar);
                            _userBarCodes.Add(uiChar, i);
                        }
                    }
                }
	        }
        }
        public static CPPNativeProxy.BarCodeParsingManager BarCoder { get; set; }

        /// <summary>
        /// Query callback: a scan counts as activity, so the timeout timer is reset before
        /// deciding; returns 1 when some part of the scan can be handled and 0 otherwise.
        /// </summary>
        public static int BarCodeParsingManager_OnQueryBarCode(object sender, CPPNativeProxy.BarCodeEventArgs e)
        {
            UIController.Global.ResetTimeoutTimer(Properties.Settings.Default.CaptureImages, "BARCODESCANNED");
            return OnQueryEx(e);
        }

        private static int OnQueryEx(CPPNativeProxy.BarCodeEventArgs e)
        {
            bool canHandle = false;
            // Empty segments are dropped, so "/E123//-32820" yields two parts, "E123" and
            // "-32820"; each is later re-prefixed with '/' before resolving.
            string[] codes = e.Data.Split(new []{'/'}, StringSplitOptions.RemoveEmptyEntries);
            // Multi-part scans go to a composite-aware screen as one set, keyed by id, so a
            // repeated id keeps only its last value and parts with no value are left out.
            if (codes.Length > 1 && UIController.Global.ActiveScreen is IHandleCompositBarcodes)
            {
                Dictionary<string, string> idsAndCodes = new Dictionary<string, string>();
                string id, barCode;
                foreach (var code in codes)
                {
                    string data = '/' + code;
                    barCode= null;
                    id = BarCodeResolver.GetBarCodeID(data, out barCode);
                    if(!string.IsNullOrEmpty(barCode))
                        idsAndCodes[id] = barCode;
                }
                // The composite screen answers per id; the scan is accepted if any single entry is
                // accepted.
                canHandle = ((IHandleCompositBarcodes)UIController.Global.ActiveScreen).QueryBarcodes(idsAndCodes).Any(pair => pair.Value);
            }
            else
            {
                // For a single-part scan, or when the active screen is not composite-aware, each
                // part is judged separately and the last part processed decides the result.
                foreach (var part in codes)
                {
                    string data = '/' + part;
                    string barCode;

                    string id = BarCodeResolver.GetBarCodeID(data, out barCode);
                    // A part of 24 or more upper-case hex characters counts as a tool tag when
                    // tool scanning is enabled, and is accepted without resolving it.
                    if ((IsHex(part) && IsGoodLength(part)) && Properties.Settings.Default.EnableToolScan)
                    {
                        canHandle = true;
                        continue;
                    }
                    
                    if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(barCode))
                    {
                        canHandle = false;
                        continue;
                    }
                    // Machines are offered the barcode here, during the query; the handle path
                    // does not call them again.
                    if (GiveMachineBarCode(data))
                    {
                        canHandle = canHandle;
                    }
                    else
                    {
                        // Screens are only asked while the main form can take focus; otherwise, or
                        // if no screen accepts, the top-level rules decide.
                        canHandle = (UIController.Global.MainForm.CanFocus && LetScreenHandleBarcodeQuery(id, barCode)) ||
                                        HandleBarCodeFromTopLevelQuery(id, barCode);
                    }
                }
            }
            if (canHandle)
                return 1;
            return 0;
        }

        /// <summary>
        /// Mirrors what HandleBarCodeFromTopLevel can act on, so the query answer matches what
        /// delivery would do.
        /// </summary>
        private static bool HandleBarCodeFromTopLevelQuery(string id, string barcode)
        {
            bool canHandle ;
            StringComparison c = StringComparison.CurrentCultureIgnoreCase;

            // When the main form cannot take focus, only the dialog answer codes are accepted, so
            // a scan can close a dialog but cannot start other actions behind it.
            if(UIController.Global.MainForm.CanFocus)
            {            

                // E and S ids compare case-insensitively, but command values must match exactly
                // except RESET; for example "lowstock" is refused here even though CommandBarCode
                // upper-cases its input.
                canHandle = ( id.Equals("E",c) ||
                              id.Equals("S",c) ||
                              (id.Equals("-") &&
                               (barcode.Equals("32820") || //issue
                                barcode.Equals("32821") || //return
                                barcode.Equals("32811") || //receive
                                barcode.Equals("32832") || //Count 
                                barcode.Equals("32825") || //Find Tool
                                barcode.Equals("NOTES") || //Search Notes
                                barcode.Equals("LOWSTOCK") ||
                                barcode.Equals("RESET",StringComparison.CurrentCultureIgnoreCase) //logout
                                )
                                 ) || _barCodesIWant.Contains(id));
                
            }
            else
            {
                canHandle = (string.Equals(id, "-") && (IsDialogBarCode(barcode)));
            }
            
            return canHandle;
        }

        /// <summary>
        /// Only '0'-'9' and upper-case 'A'-'F' pass, so "00ab..." is not hex here; an empty string
        /// passes because All is true on no elements.
        /// </summary>
        private static bool IsHex(string data)
        {
            return
                data.Select(c => new { c, Val = (byte)c }).
                    Select(a => (a.Val >= '0' && a.Val <= '9') || ((a.Val >= 'A' && a.Val <= 'F'))).All(x => x);
        }
        private static bool IsGoodLength(string data)
        {
            return data.Length >= 24;
        }
        /// <summary>
        /// The values 1, 2, 6 and 7 are the DialogResult numbers for OK, Cancel, Yes and No, which
        /// CommandBarCode applies to open dialogs.
        /// </summary>
        private static bool IsDialogBarCode(string barcode)
        {
            bool b = barcode.Equals("1") || barcode.Equals("2") || barcode.Equals("6")   || barcode.Equals("7");
            return b;
        }

        /// <summary>
        /// Asks each open barcode-handling control in turn and returns true at the first that
        /// accepts.
        /// </summary>
        private static bool LetScreenHandleBarcodeQuery(string id, string barcode)
        {
            IHandleBarcodes ihb = UIController.Global.ActiveScreen as IHandleBarcodes;
            foreach (IHandleBarcodes cihb in UiUtilities.GetAllOpenControlsThatHandleBarcodes())
            {
                // A control equal to the last handler tried is skipped, so the active screen is
                // not asked twice when it is listed first.
                if (ihb == null || cihb != ihb)
                {
                    ihb = cihb;
                    if (ihb.QueryBarcode(id, barcode))
                        return true;
                }
            }
            // Afterwards the last handler tried is asked once more; with no open controls, this
            // falls back to the active screen alone.
            return (ihb != null && ihb.QueryBarcode(id, barcode));
        }
        private static bool GiveMachineBarCode(string data)
        {
            // Any stops at the first machine that accepts, so later machines are not offered a
            // barcode already taken.
            var handled = MachineManager.GlobalManager.Machines
                .Where(o => o is IInterceptBarCodes)
                .Select(o => new { m = o as IInterceptBarCodes })
                .Where(a => a.m != null)
                .Select(a => AcceptBarCode(a.m, data)).Any(b => b);

          

            // The active screen is refreshed only when a machine took the barcode, so it can show
            // the result of the interception.
            if (handled)
            {
                //give the interception a chance
                UIController.Global.ActiveScreen.Refresh();
            }

            return handled;
        }

        /// <summary>
        /// A machine that throws is logged and treated as not accepting, so one failing machine
        /// does not stop the query.
        /// </summary>
        private static bool AcceptBarCode(IInterceptBarCodes target, string data)
        {
            bool handled = false;
            try
            {
                handled = target.AcceptBarCode(data);
            }
            catch (Exception ex)
            {
                ATRLiteManager.Logger.Error(
                    string.Format("Error processing bar code: {0}", data), ex);
            }
            return handled;
        }

        /// <summary>
        /// Delivery callback: the same split and composite test as the query, but the parts are
        /// acted on here instead of being judged.
        /// </summary>
        public static int BarCodeParsingManager_OnBarCode(object sender, CPPNativeProxy.BarCodeEventArgs e)
        {
            bool handled = false;
            string[] codes = e.Data.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (codes.Length > 1 && UIController.Global.ActiveScreen is IHandleCompositBarcodes)
            {
                Dictionary<string, string> idsAndCodes = new Dictionary<string, string>();
                string id, barCode;
                foreach (var code in codes)
                {
                    string data = '/' + code;
                    barCode= null;
                    id = BarCodeResolver.GetBarCodeID(data, out barCode);
                    if(!string.IsNullOrEmpty(barCode))
                        idsAndCodes[id] = barCode;
                }
                ((IHandleCompositBarcodes)UIController.Global.ActiveScreen).HandleBarcodes(idsAndCodes);
                // A composite screen is always counted as having handled the scan, whatever it
                // does with the set.
                handled = true;
            }
            else
            {
                foreach (var part in codes)
                {
			
                    string data = '/' + part;
                    // Tool tags go straight to the tool-home scan and skip id resolution.
                    if ((IsHex(part) && IsGoodLength(part)) && Properties.Settings.Default.EnableToolScan)
                        ToolHomeScan.OnTagFound(null, part);
                    else
                    {
                        string barCode;
                        string id = BarCodeResolver.GetBarCodeID(data, out barCode);
                    
                        // Parts that resolve to no value are ignored and do not change the result.
                        if (string.IsNullOrEmpty(barCode))
                        {
                            handled = handled; //no action
                            continue;
                        }
                        // This callback does not check HandleBarCodeFromTopLevelQuery; any part a
                        // screen does not accept goes to the top-level dispatcher and counts as
                        // handled.
                        if (LetScreenHandleBarcodeQuery(id, barCode))
                        {
                            LetScreenHandleBarcode(id, barCode);
                            handled = true;
                        }
                        else
                        {
                            HandleBarCodeFromTopLevel(id, barCode);
                            handled = true;
                        }
                    }
                }
            }
            if (!handled)
                return 0;
            return 1;
        }


        public static void AddBarCodeStrings(List<string> codes)
        {
            foreach (string code in codes)
            {
                AddBarCodeString(code);
            }
        }
        /// <summary>
        /// Matching is case-sensitive, while the top-level dispatcher looks ids up in upper case.
        /// </summary>
        public static void AddBarCodeString(string code)
        {
            if (!_barCodesIWant.Contains(code))
                _barCodesIWant.Add(code);
        }

        #endregion
        #region Bar Code Mappings

        /// <summary>
        /// Returns the barcode mappings from the server when connected, otherwise from the local
        /// cache; it may return null when neither has them.
        /// </summary>
        public static BarCodeMappingList GetBarCodeMappings()
        {
            BarCodeMappingList l = null;
            
            // A server failure marks the kiosk disconnected and falls through to the cached copy.
            if (ATRLiteManager.Connected) //1.0.75
                try
                {
                    l = BarCodeMappingList.GetList(DataDownloader.GetMySiteId());
                }
                catch(Exception eee)
                {
                    ATRLiteManager.SetDisconnected(eee);
                }
            if(l == null)
                l = BinaryImageDictionary<ValviVik.ATR.Data.BinaryImage, ValviVik.ATR.Data.BinaryImage.StoredDictionary>.Get(ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes.BARCODEMAPPINGS, null, BarCodeMappingName)[BarCodeMappingName] as BarCodeMappingList;
            

            // Whichever source supplied the list, it is written back to the cache so the next
            // offline call sees the latest copy.
            if (l != null)
                new ValviVik.ATR.Data.BinaryImage.StoredDictionary() {{BarCodeMappingName, l}}.Save(
                    ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes.BARCODEMAPPINGS, null, BarCodeMappingName);
            return l;
        }
        #endregion
        #region barcode receivers

        /// <summary>
        /// Logs an employee in from a badge scan; returns 1 on success, and returns 0 after showing
        /// a rejection message.
        /// </summary>
        public static int EmployeeBarCodeScanned(string barcodeValue)
        {
            int result = 0;

            // Any current session is ended first, so a badge scanned mid-session switches users
            // instead of adding to the session.
            if (UIController.Global.CurrentState != UIController.States.PreLogin && UIController.Global.CurrentState != UIController.States.PreAuthenticate)
            {
                UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
            }

            bool handled = false;
            string errMessage = string.Empty;

            // When the StopLoginOnDisconnect setting is on and there is no connection, login is
            // refused before any lookup.
            if (!ATRLiteManager.Connected && Properties.Settings.Default.StopLoginOnDisconnect)
            {
                errMessage = CommonResources.ATRMessage.Unable_to_log_in_while_disconnected_from_network;
            }
            else
            {
                ValviVik.ATR.Data.Employee emp = null;
                try
                {
                    // The scanned value is tried as badge number, then local id, then employee id;
                    // lookup errors are swallowed and count as not found.
                    emp = ValviVik.ATR.Data.Employee.GetFirst("BADGENUMBER = {0}", "", barcodeValue) ??
                          ValviVik.ATR.Data.Employee.GetFirst("EMPLOYEELOCALID = {0}", "", barcodeValue) ??
                          ValviVik.ATR.Data.Employee.GetFirst("ID = {0}", "", barcodeValue);
                }
                catch
                {
                }
                
                // The server is tried only after every local lookup fails.
                if (emp == null && ATRLiteManager.Connected) //try from the server if it's time
                {
                    try
                    {
                        emp = EmployeeCreator.MergeSingleEmployee(barcodeValue);
                    }
                    catch (Exception)
                    {
                    }
                }
                
                // As a last resort a new employee is created from the value, but only when
                // connected and the UnknownBadgeCreatesEmployee setting allows it.
                if (emp == null && ATRLiteManager.Connected && Properties.Settings.Default.UnknownBadgeCreatesEmployee)
                {
                    try
                    {
                        emp = EmployeeCreator.CreateEmployee(barcodeValue);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (emp == null)
                {
                    handled = false;
                    errMessage = string.Format(CommonResources.ATRMessage.Badge_Number_0_Access_Denied_Please_see_administrator, barcodeValue);
                }
                else if (!Properties.Settings.Default.BadgeGoodAsPIN && 
                    Properties.Settings.Default.UsePassword && 
                    !ATRPasswordManager.IsPasswordNull(emp.Id, emp.EmployeePassword))
                {
                    // A password is asked for only when the badge alone is not accepted as a PIN,
                    // passwords are in use and the employee has one; the typed text is read back
                    // from this control.
                    Control ctrl = new Control();
                    TouchKeyboardControl.ShowAsForm(ctrl, CommonResources.Keywords.EnterPassword, true, 0, "");

                    string pwd = ctrl.Text;
                    handled = UserManager.Global.AttemptLogin(emp, pwd, true, out errMessage, true, UIController.Global.CurrentState == UIController.States.PreAuthenticate);
                }
                else
                {
                    // Without a prompt, the stored password is passed on, so the badge scan alone
                    // logs the employee in.
                    handled = UserManager.Global.AttemptLogin(emp, emp.EmployeePassword, true, out errMessage, false, UIController.Global.CurrentState == UIController.States.PreAuthenticate);
                }
            }

            if (!handled)
            {
                UIController.Global.UserInteractionRequest(errMessage, CommonResources.Keywords.LoginRejected, MessageBoxButtons.OK, true);
            }
            else
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Joins id and value into one badge string, so id "X" with value "123" is looked up as
        /// "X123".
        /// </summary>
        public static void UnknownEmployeeBarcode(string id, string barcodeValue)
        {
            EmployeeBarCodeScanned(id + barcodeValue);
        }

        /// <summary>
        /// Runs a '-' command barcode; the value is upper-cased, so command matching is
        /// case-insensitive here.
        /// </summary>
        public static void CommandBarCode(string command)
        {
            string dataUpper = command.ToUpper();

            // A value starting with D is treated as a door or bin issue only while an employee is
            // logged in; otherwise it reaches the switch, where no case matches.
            if (dataUpper.StartsWith("D") && !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
            {
                // The first two characters are dropped, so "DX05" targets "05"; the door check
                // applies only when door restrictions are enforced.
                if (!Properties.Settings.Default.EnforceDoorRestrictions ||
                    ATRLiteManager.Global.IsDoorAccessible(dataUpper.Substring(2)))
                {
                    // The bin "05-00" is stored as the most recent issue bin and then issued with
                    // arguments 1 and 0.
                    ATRLiteManager.Global.MostRecentIssueBin = string.Format("{0}-00", dataUpper.Substring(2));

                    MachineManager.GlobalManager.Issue(string.Format("{0}-00", dataUpper.Substring(2)),1,0);
                }
            }
            else
            {
                switch (dataUpper.ToUpper())
                {
                    case ("32820"): //Issue
                        // Issue and Return need a logged-in employee and a machine able to do that
                        // operation; Receive and Count instead check permissions.
                        if (MachineManager.GlobalManager.HaveIssueableMachine() && !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                            UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.ShowIssue);
                        break;
                    case ("32821"): //Return
                        if (MachineManager.GlobalManager.HaveReturnableMachine() && !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                            UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.ShowReturn);
                        break;
                    case ("32811"): //Receive
                        if (PermissionChecker.CheckPermissions("Purchasing:Receive Inventory"))
                            UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.ShowReceive);
                        break;
                    case ("32832"): //Count
                        if (PermissionChecker.CheckPermissions("Cycle Counting:Schedule Bins,Cycle Counting:Count Bins"))
                            UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.ShowCount);
                        break;
                    case ("32825"): //Find Tool
                        UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.ShowFindItems);
                        break;
                    case ("RESET"):
                        UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.Logout);
                        break;
                    case ("LOWSTOCK"):
                        HandleLowStockBarcode();
                        break;
                    case ("NOTES"):
                        UIController.Global.ShowNotes();
                        break;

                    // These map to the DialogResult values of the same numbers and close every
                    // open dialog with that result.
                    case ("1"):
                        DialogResultBarCode(DialogResult.OK);
                        break;
                    case ("2"):
                        DialogResultBarCode(DialogResult.Cancel);
                        break;
                    case ("6"):
                        DialogResultBarCode(DialogResult.Yes);
                        break;
                    case ("7"):
                        DialogResultBarCode(DialogResult.No);
                        break;

                }
            }
        }

        private static void HandleLowStockBarcode()
        {
            UIController.Global.ShowNotes("Scan Low Stock Bin", "Low Stock Alert -");
        }

        /// <summary>
        /// Sets the result on every open form except the main form and progress forms, then closes
        /// and disposes each one.
        /// </summary>
        private static void DialogResultBarCode(DialogResult result)
        {
            // The forms are copied into a list first, because closing a form removes it from
            // OpenForms while it would still be enumerated.
            List<Form> forms = new List<Form>(Application.OpenForms.Cast<Form>().Where(o => o != UIController.Global.MainForm && !(o is ProgressBarForm)));
            SynchronizationContext sc = UIController.Global.RequestSynchronizationContext();
            foreach (var f in forms)
            {
                // Send runs each close synchronously on the UI context, so all dialogs are gone
                // before this method returns.
                sc.Send(state =>
                {
                    ((Form)state).DialogResult = result;
                    ((Form)state).Close();
                    ((Form)state).Dispose();
                }, f);
            }

        }

        /// <summary>
        /// Acts on a part that no screen accepted, choosing by id: E logs in, '-' runs a command, S
        /// starts a serial return.
        /// </summary>
        private static void HandleBarCodeFromTopLevel(string id, string barcode)
        {
            switch (id.ToUpper())
            {
                case "E":
                    EmployeeBarCodeScanned(barcode);
                    break;
                case "-":
                    CommandBarCode(barcode);
                    break;
                case "S":
                    HandleSerialBarCode(barcode);
                    break;
                // Wanted ids go to the user-field handler, and ids that are wanted but map to no
                // user column do nothing there; any other id is treated as a tool tag if its value
                // looks like one.
                default:
                    if (_barCodesIWant.Contains(id.ToUpper()))
                        HandleUserBarCode(id.ToUpper(), barcode);
                    else
                    {
                        if (IsHex(barcode) && IsGoodLength(barcode)) ToolHomeScan.OnTagFound(null, barcode);
                    }
                    break;
            }
        }

        /// <summary>
        /// A serial scan opens the return screen only when an employee is logged in, returns are
        /// allowed, a returnable machine exists and the kiosk is connected.
        /// </summary>
        private static void HandleSerialBarCode(string barCode)
        {
            if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) && Properties.Settings.Default.AllowReturns &&
                MachineManager.GlobalManager.HaveReturnableMachine() && ATRLiteManager.Connected)
            {
                ItemSerial serial = null;

                try
                {
                    serial = ItemSerial.Get(barCode);
                }
                catch (Exception e)
                {
                    ATRLiteManager.SetDisconnected(e);
                }

                // Only a serial that is currently checked out opens the return screen, prefilled
                // with the scanned value.
                if (serial != null && serial.IsStatus(GaugeStatuses.CHECKEDOUT))
                {
                    UIController.Global.SwitchScreens(typeof (ReturnScreen));
                    ReturnScreen rs = UIController.Global.ActiveScreen as ReturnScreen;
                    if(rs != null)
                        rs.SetSerialId(barCode);                   
                }
            }
        }

        /// <summary>
        /// Returns the user table info for a barcode character, or null when the character is not
        /// mapped.
        /// </summary>
        internal static UserTableInfo GetUserBarCode(string id)
        {
	        if (_userBarCodes.ContainsKey(id)) {
		        var col = _userBarCodes[id];
		        return ATRLiteManager.Global.GetUserTableInfo(col);
            }
	        return null;
        }

        internal static bool IsUserBarCode(string id)
        {
	        return _userBarCodes.ContainsKey(id);
        }

        /// <summary>
        /// Assigns a scanned value to the logged-in employee's user field for the column mapped to
        /// this id.
        /// </summary>
        private static void HandleUserBarCode(string id, string barCode)
        {
            if (_userBarCodes.ContainsKey(id) && !string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
            {
                var col = _userBarCodes[id];
                bool validUser = true;

                var uti = ATRLiteManager.Global.GetUserTableInfo(col);

                // With no table info, the value is accepted as valid.
                if (uti != null)
                {
                    // Check for Valid User if from tables or 'False', if it's a user-defined value then it's always good
                    var utiHelper = new UserTableHelper(uti);

                    // A table-backed field is valid only when a table is named and the scanned
                    // value is found in it.
                    if (uti.IsTableEntry)
                    {
                        validUser = (!string.IsNullOrEmpty(uti.Table) && utiHelper.Get(barCode) != null);
                    }
                    else
                    {
                        var max = utiHelper.GetMaxLength();

                        // A free-text value longer than the field's maximum is truncated on OK, so
                        // a 14-character scan with max 10 keeps its first 10 characters; Cancel
                        // drops the scan.
                        if (barCode.Length > max)
                        {
                            if (ATRLiteManager.Global.OnWarningMessage(
                                string.Format(CommonResources.ATRMessage.User_defined_field_cannot_exceed, uti.Name, max), MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                // truncate it
                                barCode = barCode.Substring(0, max);
                            }
                            else
                            {
                                return;
                            }

                        }

                        validUser = true;
                    }
                }

                // On the cost centers screen the value is assigned even when invalid, and the
                // screen is refreshed to show it.
                var ccScreen = UIController.Global.ActiveScreen is ValviVik.ATR.Controls.Screens.CostCentersGridScreen;
                if (validUser || ccScreen)
                {
                    //Assign the Current User the Barcode Value
                    UserTableHelper.AssignCurrentUser(col, barCode);
                    // The value is written to both the current user and the local copy, in that
                    // order.
                    UserTableHelper.AssignCurrentUserLocal(col, barCode);

                    if (ccScreen)
                    {
                        UIController.Global.ActiveScreen.Refresh();
                    }
                }
                else
                {
                    // For an invalid value outside the cost centers screen, the user can open that
                    // screen to review; otherwise they are told the default value will be used.
                    if (ATRLiteManager.Global.OnWarningMessage(
                        string.Format(CommonResources.ATRMessage.Invalid_0_scanned_Would_you_like_to_review_cost_centers, uti.Name), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.CostCentersGridScreen), false);
                    }
                    else
                    {
                        ATRLiteManager.Global.OnWarningMessage(
                            string.Format(CommonResources.ATRMessage.Default_0_will_be_used, uti.Name), MessageBoxButtons.OK);
                    }
                }
            }
        }


        /// <summary>
        /// Passes the scan to the first open handler, in the same order as the query, that accepts
        /// it, else to the last one tried. If there is none, the active screen handles it.
        /// </summary>
        public static void LetScreenHandleBarcode(string id, string barcode)
        {
            // Starts from the active screen, as LetScreenHandleBarcodeQuery does, so the handler
            // chosen matches the one that answered the query.
            IHandleBarcodes activeHandler = UIController.Global.ActiveScreen as IHandleBarcodes;
            foreach (IHandleBarcodes ihb in UiUtilities.GetAllOpenControlsThatHandleBarcodes())
            {
                if (activeHandler == null || ihb != activeHandler)
                {
                    activeHandler = ihb;
                    if (activeHandler.QueryBarcode(id, barcode))
                        break;
                }
            }
            // When the active screen does not handle barcodes and no control is open, the scan is
            // dropped without any message.
            if (activeHandler != null)
                activeHandler.HandleBarcode(id, barcode);
        }
        #endregion
    }
}
