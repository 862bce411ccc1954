/*
 * Drives the login and employee-selection screens of a terminal session and formats every prompt
 * it sends to the device. The static handlers share one signature: with fOut true they render the
 * current action's prompt, and with fOut false they act on the reply held in mgr.RX and choose the
 * next action through SetCurrentAction. After a login succeeds, MaybeMenu checks licensing, the
 * master crib and permissions and picks the first screen. IssueSetHotEmployeeID screens an
 * employee and passes them to IssueAllowEmployee, which copies the employee's details into the Hot
 * session state. Each display goes through SetDisplay, then RadioGram, then SockWrite.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using static ValviVik.CribMaster.BOL.Managers.TransferManager;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using static ValviVik.CribMaster.Mobile.RFMgr;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Accepts the employee held in Hot.TentativeEmployeeID for issuing and fills the session
        /// from their record. When fKeepUserDefinedValues is false, NotUserDefined runs before the
        /// user fields are refilled.
        /// </summary>
        private void IssueAllowEmployee(bool fKeepUserDefinedValues)
        {
            ValviVik.CribMaster.Data.EMPLOYEE employee = null;
            // The employee is looked up again by ID, so a record that has changed since
            // IssueSetHotEmployeeID screened it is judged by its current state.
            ValviVik.CribMaster.Data.EMPLOYEE.ResolveEmployee(out employee, Hot.TentativeEmployeeID);
            if (employee != null)
            {
                byte? employeeInactive = employee.EmployeeInactive;

                // A null EmployeeInactive counts as 0, so an employee with no inactive flag is
                // treated as active.
                if ((employeeInactive.GetValueOrDefault() == 0))
                {
                    int num = 0;
                    employeeInactive = employee.EmployeeFODControl;
                    int? fodControl = employeeInactive.HasValue ? new int?(employeeInactive.GetValueOrDefault()) : null;
                    int? num2 = fodControl;
                    int num3 = 1;
                    // FOD mode is 1 only when EmployeeFODControl is exactly 1. A null value or any
                    // other number gives 0.
                    if (((num2.GetValueOrDefault() == num3) & num2.HasValue))
                    {
                        num = 1;
                    }

                    ChangeEmployee(employee.Id, num);
                    Hot.EmployeeFOD = num;
                    Hot.EmployeeName = employee.Name;
                    // The "WO " prefix marks the displayed name when a work order is active. For
                    // example, "SMITH" becomes "WO SMITH".
                    if (!string.IsNullOrEmpty(Hot.WONo))
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        stringBuilder.Append("WO ");
                        stringBuilder.Append(Hot.EmployeeName);
                        Hot.EmployeeName = stringBuilder.ToString();
                    }

                    // The global setting decides whether the extended or the standard access code
                    // is used for this employee.
                    Hot.EmployeeAccessCode = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.UseExtendedItemAccessCodes ? employee.AccessCodeEx : employee.AccessCode;
                    if (!fKeepUserDefinedValues)
                    {
                        NotUserDefined();
                    }

                    // Values from the work order take priority. They are written first, and the
                    // employee's values below only fill slots that are still empty.
                    if (!string.IsNullOrEmpty(Hot.WONo))
                    {
                        ValviVik.CribMaster.Data.WO w = ValviVik.CribMaster.Data.WO.Get(Hot.WONo);
                        if (w != null)
                        {
                            Hot.UserID[0] = w.WOUser1;
                            Hot.UserID[1] = w.WOUser2;
                            Hot.UserID[2] = w.WOUser3;
                            Hot.UserID[3] = w.WOUser4;
                            Hot.UserID[4] = w.WOUser5;
                            Hot.UserID[5] = w.WOUser6;
                        }
                    }

                    ValviVik.CribMaster.Data.Util.UserTableInfoList globalList = ValviVik.CribMaster.Data.Util.UserTableInfoList.GlobalList;
                    // The six slots follow one rule: fill a slot from the employee only when it is
                    // empty and the global user table marks that column as used in the current
                    // context. Slots filled from the work order above are not copied into
                    // TheGrandIssueManager.
                    if (string.IsNullOrEmpty(Hot.UserID[0]) && globalList[0].IsUsed(Hot.UserContext))
                    {
                        Hot.UserID[0] = employee.User1;
                        TheGrandIssueManager.User1 = employee.User1;
                    }

                    if (string.IsNullOrEmpty(Hot.UserID[1]) && globalList[1].IsUsed(Hot.UserContext))
                    {
                        Hot.UserID[1] = employee.User2;
                        TheGrandIssueManager.User2 = employee.User2;
                    }

                    if (string.IsNullOrEmpty(Hot.UserID[2]) && globalList[2].IsUsed(Hot.UserContext))
                    {
                        Hot.UserID[2] = employee.User3;
                        TheGrandIssueManager.User3 = employee.User3;
                    }

                    if (string.IsNullOrEmpty(Hot.UserID[3]) && globalList[3].IsUsed(Hot.UserContext))
                    {
                        Hot.UserID[3] = employee.User4;
                        TheGrandIssueManager.User4 = employee.User4;
                    }

                    if (string.IsNullOrEmpty(Hot.UserID[4]) && globalList[4].IsUsed(Hot.UserContext))
                    {
                        Hot.UserID[4] = employee.User5;
                        TheGrandIssueManager.User5 = employee.User5;
                    }

                    if (string.IsNullOrEmpty(Hot.UserID[5]) && globalList[5].IsUsed(Hot.UserContext))
                    {
                        Hot.UserID[5] = employee.User6;
                        TheGrandIssueManager.User6 = employee.User6;
                    }

                    // These calls run after all six slots are settled, because they read the final
                    // Hot.UserID values.
                    IssueUserTableDependencies();
                    GetUserNames();
                    SetCurrentAction(30);
                    return;
                }
            }

            // Rejection path: the employee is null, or EmployeeInactive is nonzero. A value of
            // exactly 1 goes to action 724. A null employee, or any other nonzero value such as 2,
            // goes to action 9.
            byte? employeeInactive2 = employee?.EmployeeInactive;

            int? num4 = (!employeeInactive2.HasValue) ? null : new int?(employeeInactive2.GetValueOrDefault());
            int? num5 = num4;
            int num6 = 1;
            if (((num5.GetValueOrDefault() == num6) & num5.HasValue))
            {
                SetCurrentAction(724);
            }
            else
            {
                SetCurrentAction(9);
            }
        }

        /// <summary>
        /// Screens the employee that EmplID resolves to before issuing. The employee must be
        /// active, and inside a work order they must be assigned to it unless
        /// fWOAcceptUnassignedEmployees is set. Those who pass go on to the overdue check.
        /// </summary>
        private void IssueSetHotEmployeeID(string EmplID)
        {
            ValviVik.CribMaster.Data.EMPLOYEE employee;
            ValviVik.CribMaster.Data.EMPLOYEE.ResolveEmployee(out employee, EmplID);
            if (employee != null)
            {
                byte? employeeInactive = employee.EmployeeInactive;

                // flag means the employee is active (a null inactive value counts as 0). flag2
                // means a work order is active in user context 2. flag3 means the employee was
                // found among the work order's assigned employees.
                bool flag = false;
                bool flag2 = false;
                bool flag3 = false;
                if (employeeInactive.GetValueOrDefault() == 0)
                {
                    flag = true;
                }

                if (Hot.UserContext == (ValviVik.CribMaster.Data.Util.UserTableInfo.context)2 && !string.IsNullOrEmpty(Hot.WONo))
                {
                    flag2 = true;
                }

                // The assignment query replaces employee with its result, so employee can become
                // null here. flag3 records whether the query found the row.
                if (flag && flag2 && !fWOAcceptUnassignedEmployees)
                {
                    var filter = ValviVik.CribMaster.Data.WO.GetAssignedEmployeeFilter(Hot.WONo);
                    filter.AppendFormat("AND ID={0}", employee.Id);
                    flag2 = true;
                    employee = ValviVik.CribMaster.Data.EMPLOYEE.GetFirst(filter.GetFilterString(), string.Empty, filter.Parameters);
                    if (employee != null)
                    {
                        flag3 = true;
                    }
                }

                // Acceptance needs one of three cases: no work order and an active employee; a
                // work order and an assigned employee; or a work order with unassigned employees
                // accepted.
                if ((!flag2 && flag) || (flag2 && flag3) || (flag2 && fWOAcceptUnassignedEmployees))
                {
                    Hot.TentativeEmployeeID = employee.Id;
                    // IssueEmployeeOverdue returning 1 or 2 diverts to actions 120 or 121. Any
                    // other result goes straight to IssueAllowEmployee with user-defined values
                    // reset.
                    int num = IssueEmployeeOverdue(employee.Id);
                    if (num == 1)
                    {
                        SetCurrentAction(120);
                    }
                    else if (num == 2)
                    {
                        SetCurrentAction(121);
                    }
                    else
                    {
                        IssueAllowEmployee(fKeepUserDefinedValues: false);
                    }

                    return;
                }

                // Here employee is still the original record, because the re-query only runs when
                // flag is true. It is therefore non-null.
                if (!flag)
                {
                    employeeInactive = employee.EmployeeInactive;

                    int? num2 = (!employeeInactive.HasValue) ? null : new int?(employeeInactive.GetValueOrDefault());
                    int? num3 = num2;
                    int num4 = 1;
                    if (((num3.GetValueOrDefault() == num4) & num3.HasValue))
                    {
                        SetCurrentAction(724);
                    }
                    else
                    {
                        SetCurrentAction(9);
                    }

                    return;
                }

                // The employee is active but not assigned to the work order, so the request is
                // refused with action 141.
                SetCurrentAction(141);
            }
            else
            {
                SetCurrentAction(9);
            }
        }

        /// <summary>
        /// Closes the current mode and picks the first screen after login or after the master crib
        /// is chosen. The checks run in order: licensing, master crib, issue-only shortcut,
        /// receive-only shortcut, then action 6.
        /// </summary>
        private void MaybeMenu()
        {
            // The pending receive report, mode-break reports and employee state are settled first,
            // then permissions are reloaded for the logged-in user.
            PrintReceiveReport();
            DoSomeReportsOnModeBreak();
            NotEmployee();
            SetPermissions();
            // flag starts false and only a true result from CheckLicensing sets it. The steps
            // after the license block run only when that check succeeds.
            bool flag = false;
            if (MyLicenseRequired == 1)
            {
                try
                {
                    flag = TheLicense.CheckLicensing();
                }
                catch (Exception ex)
                {
                    ValviVik.CribMaster.Util.StaticLogger<RFMgr.Debug>.LogErrorException("Error checking licensing:", ex);
                    // After a LicenseException the license object is initialized again, and any
                    // error from that is discarded. flag stays false, so this attempt still goes
                    // to action 166.
                    if (ex is LicenseException)
                    {
                        try
                        {
                            TheLicense.Initialize();
                        }
                        catch
                        {
                        }
                    }
                }
            }

            if (!flag)
            {
                SetCurrentAction(166);
                return;
            }

            // The master crib prompt appears only once per login. When the user cancels it,
            // GetMasterCrib sets CancelMasterCrib so that the next pass through this method skips
            // the prompt.
            if (Hot.MasterCrib == 0 && fGetMasterCrib && !Hot.CancelMasterCrib)
            {
                SetCurrentAction(228);
                return;
            }

            // When fIssueMirror is set and Issue is the only granted permission, the menu is
            // skipped and issuing starts in mode 1 with the logged-in user as the employee. Bulk
            // issue counts as a granted permission only when fBulkOrder is also set.
            if (fIssueMirror && Perm.fIssue && !Perm.fReturn && !Perm.fReceive && !Perm.fCount && !Perm.fAdjust && !Perm.fCalibrate && !Perm.fToCalibrate && !Perm.fToCheckedIn && !Perm.fToCheckedOut && !Perm.fToInactive && !Perm.fScrap && !Perm.fScrapFOD && !Perm.fKits && (!Perm.fBulkIssue || !fBulkOrder) && !Perm.fAssignWO && !Perm.fRelocate && !Perm.fTransfer && !Perm.fWOEdit && !Perm.fWOLabor && !Perm.fWOLocation && !Perm.fWOClose)
            {
                IssueBulkMode = false;
                fReserve = false;
                CurrentMode = 1;
                IssueSetHotEmployeeID(Hot.LoginID);
                return;
            }

            // The receive-only shortcut uses the same test with Receive as the only permission. It
            // resets the received-item count and enters mode 3 at action 64.
            if (fReceiveDirect && !Perm.fIssue && !Perm.fReturn && Perm.fReceive && !Perm.fCount && !Perm.fAdjust && !Perm.fCalibrate && !Perm.fToCalibrate && !Perm.fToCheckedIn && !Perm.fToCheckedOut && !Perm.fToInactive && !Perm.fScrap && !Perm.fScrapFOD && !Perm.fKits && (!Perm.fBulkIssue || !fBulkOrder) && !Perm.fAssignWO && !Perm.fRelocate && !Perm.fTransfer && !Perm.fWOEdit && !Perm.fWOLabor && !Perm.fWOLocation && !Perm.fWOClose)
            {
                PrintReceiveReport();
                NotPO();
                cItemsReceived = 0;
                CurrentMode = 3;
                SetCurrentAction(64);
                return;
            }
            SetCurrentAction(6);
        }

        /// <summary>
        /// Builds Hot.LoginHistory from the last recorded login status for Hot.LoginID. This
        /// happens only when the "ShowLoginStatus" option (default 0) is 1, fReportLoginHistory is
        /// set and a last-attempt time exists.
        /// </summary>
        private void SetLoginHistory()
        {
            LoginType? type;
            DateTime? dateTime;
            new LoginManager().GetLastLoginStatus(Hot.LoginID, out type, out dateTime);
            int showLoginStatus = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "ShowLoginStatus", 0);
            if (showLoginStatus == 1 && fReportLoginHistory && dateTime != null)
            {
                var lastLoginAttempt = dateTime.Value;
                // The time is formatted as MM/DD/YYYY HH:MM:SS with zero padding. For example, 3
                // May 2021 at 9:05:07 becomes "05/03/2021 09:05:07".
                string text = string.Format("DATETIME\t{0:D2}/{1:D2}/{2:D4} {3:D2}:{4:D2}:{5:D2}", lastLoginAttempt.Month, lastLoginAttempt.Day, lastLoginAttempt.Year, lastLoginAttempt.Hour, lastLoginAttempt.Minute, lastLoginAttempt.Second);
                var loginType = type;
                LoginType loginType2 = LoginType.Login;
                if ((loginType.GetValueOrDefault() == loginType2) & loginType.HasValue && showLoginStatus == 2)
                {
                    Hot.LoginHistory = $"Last Login {text}";
                }
                else
                {
                    loginType = type;
                    loginType2 = LoginType.Login;
                    // A null type also differs from Login, so a missing type is reported as a
                    // failed login.
                    if (!(loginType.GetValueOrDefault() == loginType2 & loginType.HasValue))
                    {
                        Hot.LoginHistory = $"Failed Login {text}";
                    }
                }

                // A leading CRLF puts the history on its own line after the prompt it is appended
                // to.
                if (!string.IsNullOrEmpty(Hot.LoginHistory))
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append("\r\n");
                    stringBuilder.Append(Hot.LoginHistory);
                    Hot.LoginHistory = stringBuilder.ToString();
                }
            }
        }

        /// <summary>
        /// Each handler returns true after acting. ToBeDone shows its prompt, and any reply moves
        /// to action 6.
        /// </summary>
        private static bool ToBeDone(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(6);
            }

            return true;
        }

        /// <summary>
        /// Handles the master crib prompt. "*4" declines it, an empty reply asks again with action
        /// 228, a known crib number is accepted, and anything else goes to action 229.
        /// </summary>
        private static bool GetMasterCrib(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else if (mgr.RX.Equals("*4"))
            {
                mgr.ChangeMasterCrib();
                // CancelMasterCrib stops MaybeMenu from returning to action 228, so declining does
                // not loop back to the prompt.
                mgr.Hot.CancelMasterCrib = true;
                mgr.MaybeMenu();
            }
            else if (string.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(228);
            }
            else if (ValviVik.CribMaster.Data.Crib.GetCachedCrib(mgr.atol(mgr.RX)) != null)
            {
                mgr.Hot.MasterCrib = mgr.atol(mgr.RX);
                // The master area and the checkout crib/area filter both depend on MasterCrib, so
                // they are recomputed after it changes and before the menu is chosen.
                mgr.Hot.MasterArea = mgr.FetchHomeArea(mgr.Hot.MasterCrib, fMaster: true);
                mgr.CheckoutBuildCribAreaFilter();
                mgr.ChangeMasterCrib();
                mgr.MaybeMenu();
            }
            else
            {
                mgr.SetCurrentAction(229);
            }

            return true;
        }

        /// <summary>
        /// Shows the master crib number in the action's prompt through its {0} placeholder. Any
        /// reply continues to MaybeMenu.
        /// </summary>
        private static bool ConfirmMasterCrib(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string msg;
                RFAction action = mgr.FindAction(mgr.CurrentAction);
                if (action != null)
                {
                    msg = string.Format(action.pPrompt, mgr.Hot.MasterCrib);
                }
                else
                {
                    // Without a registered action there is no template, so a fixed message is
                    // sent. Its text before '!' is the prefix that RadioGram handles on its own.
                    msg ="$_1234!NOT SUPPORTED";
                }

                mgr.SetDisplay(msg); 
            }
            else
            {
                mgr.MaybeMenu();
            }

            return true;
        }

        /// <summary>
        /// LockedOut and PasswordExpired show their message, and any reply sends the user back to
        /// login.
        /// </summary>
        private static bool LockedOut(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.GoLogin();
            }

            return true;
        }

        private static bool PasswordExpired(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.GoLogin();
            }

            return true;
        }

        /// <summary>
        /// Handles the PIN step. An employee with no stored password is logged in as soon as the
        /// prompt would be shown. Otherwise the reply is checked against the stored password.
        /// </summary>
        private static bool Password(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                if (!string.IsNullOrEmpty(mgr.Hot.LoginPassword))
                {
                    // HidePassword stays set while the PIN prompt is displayed. It is cleared as
                    // soon as a reply arrives, whether or not the PIN is valid.
                    mgr.HidePassword = true;
                    mgr.SetDisplay();
                }
                else
                {
                    if (mgr.fSendExtraInfo)
                    {
                        string text = "EMPLOYEECHANGE\tDEFINITELY";
                        mgr.RadioGramRaw(text);
                    }

                    // SetLoginHistory runs before LogEvent records this login, so the status it
                    // reads is from the earlier attempt. The same order is used in all three login
                    // paths of this file.
                    mgr.SetLoginHistory();
                    WxPrincipal.Login(WxIdentity.GetATRIdentity(mgr.Hot.LoginID, mgr.Hot.LoginName));
                    mgr.MaybeMenu();
                    new LoginManager().LogEvent(LoginType.Login, mgr.Hot.LoginID, Csla.WORMapper.Util.DateTimeHelper.Now, null, null, null, null, null, mgr.Hot.DeviceID);
                }
            }
            else
            {
                mgr.HidePassword = false;
                if (new PasswordManager().ValidatePassword(mgr.Hot.LoginID, mgr.RX, mgr.Hot.LoginPassword))
                {
                    if (mgr.fSendExtraInfo)
                    {
                        string text2 = "EMPLOYEECHANGE\tDEFINITELY";
                        mgr.RadioGramRaw(text2);
                    }

                    mgr.SetLoginHistory();
                    WxPrincipal.Login(WxIdentity.GetATRIdentity(mgr.Hot.LoginID, mgr.Hot.LoginName));
                    mgr.MaybeMenu();
                    new LoginManager().LogEvent(LoginType.Login, mgr.Hot.LoginID, Csla.WORMapper.Util.DateTimeHelper.Now, null, null, null, null, null, mgr.Hot.DeviceID);
                }
                else
                {
                    // A wrong PIN returns to action 5 and is recorded by ProcessFailedLogin.
                    mgr.SetCurrentAction(5);
                    new LoginManager().ProcessFailedLogin(mgr.Hot.LoginID);
                }
            }

            return true;
        }

        /// <summary>
        /// Any reply on the not-licensed screen returns to action 1.
        /// </summary>
        private static bool NotLicensed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(1);
            }

            return true;
        }

        /// <summary>
        /// Shows the login prompt and resolves the scanned or typed reply to an employee. It then
        /// loads the login fields into Hot and routes by lockout, inactive, disabled, fSlash and
        /// password expiry, in that order.
        /// </summary>
        private static bool Login(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotHot();
                string text = mgr.CurrentPrompt;
                // With UPC enabled, a prompt starting "=-" is sent starting "=+" instead. The rest
                // of the prompt is unchanged.
                if (text[0] == '=' && text[1] == '-' && mgr.fEnableUPC)
                {
                    text = "=+" + text.Substring(2);
                }

                mgr.SetDisplay(text);
            }
            else
            {
                ValviVik.CribMaster.Data.EMPLOYEE employee = null;
                string text2 = string.Empty;
                text2 = mgr.RX;
                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.NotHot();
                    mgr.SetCurrentAction(2);
                }
                else
                {
                    ValviVik.CribMaster.Data.EMPLOYEE.ResolveEmployee(out employee, text2);
                    if (employee != null)
                    {
                        LoginManager loginManager;
                        mgr.NotHot();
                        // NotHot above resets the session before these fields are set, so the
                        // session holds no values from the previous user. The CribTracking option
                        // is read again at each login.
                        mgr.Hot.fTracking = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "CribTracking", false);
                        mgr.Hot.LoginID = employee.Id;
                        mgr.Hot.LoginName = employee.Name;
                        mgr.Hot.LoginPassword = employee.EmployeePassword;
                        if (employee.PasswordExpiration.HasValue)
                        {
                            var passwordExpiration = employee.PasswordExpiration;
                            // A password expires when its expiration time is strictly earlier than
                            // now. A null expiration never expires.
                            if (passwordExpiration.HasValue && passwordExpiration.GetValueOrDefault() < Csla.WORMapper.Util.DateTimeHelper.Now)
                            {
                                mgr.Hot.LoginPasswordExpired = true;
                            }
                        }

                        // A null SupplierLogin counts as 0, and any nonzero value marks a supplier
                        // login.
                        mgr.Hot.LoginSupplier = ((employee.SupplierLogin.GetValueOrDefault() != 0));
                        bool flag = false;
                        if (employee.LoginDisabled.HasValue)
                        {
                            flag = employee.LoginDisabled.Value;
                        }

                        loginManager = new LoginManager();
                        // Lockout is tested before inactive and disabled, so a locked-out employee
                        // always sees action 501.
                        if (loginManager.IsUserLockedOut(mgr.Hot.LoginID))
                        {
                            mgr.SetCurrentAction(501);
                        }
                        else
                        {
                            byte? employeeInactive = employee.EmployeeInactive;
                            int? num = ((!employeeInactive.HasValue) ? null : new int?(employeeInactive.GetValueOrDefault()));
                            int? num2 = num;
                            int num3 = 1;
                            if (((num2.GetValueOrDefault() == num3) & num2.HasValue))
                            {
                                mgr.NotHot();
                                mgr.SetCurrentAction(502);
                            }
                            else if (flag)
                            {
                                mgr.NotHot();
                                mgr.SetCurrentAction(503);
                            }
                            else if (mgr.fSlash)
                            {
                                // With fSlash set and fAlwaysGetPIN clear, the user is logged in
                                // at once. That path skips both the PIN prompt and the expiry
                                // check.
                                if (mgr.fAlwaysGetPIN)
                                {
                                    if (mgr.Hot.LoginPasswordExpired)
                                    {
                                        mgr.SetCurrentAction(329);
                                    }
                                    else
                                    {
                                        mgr.SetCurrentAction(4);
                                    }
                                }
                                else
                                {
                                    if (mgr.fSendExtraInfo)
                                    {
                                        string text3 = "EMPLOYEECHANGE\tDEFINITELY";
                                        mgr.RadioGramRaw(text3);
                                    }

                                    mgr.SetLoginHistory();
                                    WxPrincipal.Login(WxIdentity.GetATRIdentity(mgr.Hot.LoginID, mgr.Hot.LoginName));
                                    mgr.MaybeMenu();
                                    loginManager.LogEvent(LoginType.Login, mgr.Hot.LoginID, Csla.WORMapper.Util.DateTimeHelper.Now, null, null, null, null, null, mgr.Hot.DeviceID);
                                }
                            }
                            else if (mgr.Hot.LoginPasswordExpired)
                            {
                                mgr.SetCurrentAction(329);
                            }
                            else
                            {
                                mgr.SetCurrentAction(4);
                            }
                        }
                    }
                    else
                    {
                        mgr.NotHot();
                        mgr.SetCurrentAction(2);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the prompt of the action registered for CurrentAction. Nothing is sent when no
        /// action is registered.
        /// </summary>
        private void SetDisplay()
        {
            RFAction action = FindAction(CurrentAction);
            if (action != null)
            {
                SetDisplay(action.pPrompt);
            }
        }

        /// <summary>
        /// Sends Msg and rebuilds the left-side navigation. The links are added only after login
        /// and outside the listed login, password, lockout and license actions, so those screens
        /// show no navigation.
        /// </summary>
        private void SetDisplay(string Msg)
        {
            RadioGram(Msg);
            MyLeftNav.Clear();
            if (!string.IsNullOrEmpty(Hot.LoginID) && CurrentAction != 1 && CurrentAction != 2 && CurrentAction != 502 && CurrentAction != 503 && CurrentAction != 3 && CurrentAction != 166 && CurrentAction != 4 && CurrentAction != 5 && CurrentAction != 329 && CurrentAction != 501)
            {
                // "Review Checkouts" is always shown. The other links need their permission and,
                // where one is tested, the matching feature flag. The service link depends only on
                // fAllowServiceMode.
                MyLeftNav.Add("Review Checkouts", "/-OUTS");
                if (Perm.fIssue)
                {
                    MyLeftNav.Add("Issue Items", "/-ISSUE");
                }

                if (Perm.fReturn)
                {
                    MyLeftNav.Add("Return Items", "/-RETURN");
                }

                if (Perm.fReturn && fAllowReturnNew)
                {
                    MyLeftNav.Add("Return Expendable", "/-RETNEW");
                }

                if (Perm.fCount)
                {
                    MyLeftNav.Add("Count Inventory", "/-COUNT");
                }

                if (Perm.fAdjust && fAllowAdjust)
                {
                    MyLeftNav.Add("Adjust Inventory", "/-ADJUST");
                }

                if (Perm.fReceive)
                {
                    MyLeftNav.Add("Receive Purchase Orders", "/-RECEIVE");
                }

                if (Perm.fTransfer && fAllowTransfer)
                {
                    MyLeftNav.Add("Complete Transfers", "/-TRANSFER");
                }

                if (Perm.fRelocate && fAllowRelocation)
                {
                    MyLeftNav.Add("One Step Transfer", "/-LOCATE");
                }

                if (Perm.fForceOrder && fAllowForceOrder)
                {
                    MyLeftNav.Add("Order Items", "/-ORDER");
                }

                if (fAllowServiceMode)
                {
                    MyLeftNav.Add("Work Order Service Request", "/-SERVICE");
                }

                if (Perm.fWOLocation && fAllowWOWork)
                {
                    MyLeftNav.Add("Change Work Order Location", "/-WOTRACK");
                }

                if (Perm.fWOClose && fAllowWOWork)
                {
                    MyLeftNav.Add("Close Work Order", "/-WOCLOSE");
                }

                if (Perm.fWOLabor && fAllowWOWork)
                {
                    MyLeftNav.Add("Record Work Order Labor", "/-WOLABOR");
                }

                if (Perm.fWOEdit && fAllowWOWork)
                {
                    MyLeftNav.Add("Work Order Tasks", "/-WOTASKS");
                }
            }
        }

        /// <summary>
        /// Formats a prompt for the device and sends it when a device is attached. It returns the
        /// formatted body without the prefix.
        /// </summary>
        private string RadioGram(string OMsg)
        {
            string text = string.Empty;
            // LastPrompt keeps the message exactly as passed in, before splitting and uppercasing.
            LastPrompt = OMsg;
            // Text up to and including the first '!' is a prefix that passes through unchanged.
            // Only the rest is uppercased and reflowed. If '!' is the last character, the body is
            // empty.
            int num = OMsg.IndexOf('!');
            if (num != -1)
            {
                text = OMsg.Substring(0, num + 1);
                if (num + 1 < OMsg.Length)
                {
                    OMsg = OMsg.Substring(num + 1);
                }
                else
                {
                    OMsg = string.Empty;
                }
            }

            string upper = OMsg.ToUpperInvariant();
            StringBuilder stringBuilder = new StringBuilder();
            int num2 = 0;
            int length = upper.Length;
            for (int i = 0; i < length; i++)
            {
                // A carriage return pads the body with spaces to the next multiple of 20
                // characters, and line feeds are dropped. For example, "AB\r\nC" becomes "AB",
                // then 18 spaces, then "C". A '\r' that falls at a multiple of 20 adds nothing.
                if (upper[i] == '\r')
                {
                    while (num2 % 20 != 0)
                    {
                        stringBuilder.Append(' ');
                        num2++;
                    }

                    continue;
                }

                if (upper[i] == '\n')
                {
                    continue;
                }

                stringBuilder.Append(upper[i]);
                num2++;
            }

            string text3 = stringBuilder.ToString();
            string empty = string.Empty;
            string text5;
            // Version 0 sends "P", the ID, the prefix and the body. Later versions insert the
            // serial, cut or padded to exactly 10 characters, and the sequence as four digits.
            if (MyVersion == 0)
            {
                text5 = $"P{ID}{text}{stringBuilder}\r\n";
            }
            else
            {
                string serial = Serial;
                if (fSendExtraInfo)
                {
                    serial = serial.ToLowerInvariant();
                }

                if (serial.Length > 10)
                {
                    serial = serial.Substring(0, 10);
                }
                else
                {
                    serial = serial.PadRight(10);
                }

                text5 = $"P{ID}{serial}{MySequence:D4}{text}{stringBuilder}\r\n";
                if (fSendExtraInfo)
                {
                    // With fHandleWithCare, the CR and LF inside the extended message are replaced
                    // by \x8D and \x8A so that only the final CRLF ends the line.
                    if (fHandleWithCare)
                    {
                        empty = text5 + "\t" + DisplayHot();
                        empty = empty.Replace('\r', '\x008D');
                        empty = empty.Replace('\n', '\x008A');
                        empty += "\r\n";
                    }
                    else
                    {
                        empty = text5 + "\t" + DisplayHot();
                    }
                }
            }

            // The sequence advances even when no device is attached and wraps from 9999 back to 0,
            // so it always fits the four-digit field.
            MySequence++;
            if (MySequence > 9999)
            {
                MySequence = 0;
            }

            if (_device != null)
            {
                // The extended message, when one was built, is sent instead of the plain one, not
                // in addition to it.
                if (!string.IsNullOrEmpty(empty))
                {
                    LogInfo(true, empty);
                    SockWrite(empty);
                }
                else
                {
                    LogInfo(true, text5);
                    SockWrite(text5);
                }
            }

            return text3;
        }

        private void SockWrite(string xMsg)
        {
            if (fSpecialDelimeter)
            {
                string msg = string.Format("{0}{1}", xMsg, '\u0003');
                _device.SendMessage(msg.Substring(4));
            }
            else
            {
                _device.SendMessage(xMsg.Substring(4));
            }
        }
    }
}
