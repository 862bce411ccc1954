/*
 * Takes each message from the RF and rewrites it into a normal form. It then either handles it as
 * a 'V' control or remote request, replying through RadioGramRaw, or passes it to the handler of
 * the current action. RFIn first cuts and trims the text and applies the option-driven rewrites
 * (keyboard wedge, slash insertion, bar code masks). Next it decides whether an 'S' scan without a
 * slash is acceptable in the current mode, and only then dispatches. The remaining helpers share
 * the Hot state and the option flags: they build crib and area SQL filters, resolve a scanned
 * serial or item to a crib bin, count matching STATION rows, and fill the Scroll list. Many
 * helpers branch the same way on fSearchCribAreaForBins, a nonzero crib limit and Hot.MasterArea,
 * so a count and the fetch that follows it see the same rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Wilson.ORMapper;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using System.IO;
using System.Security.Cryptography;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        // The sequential number is how the RF communicates with the server to ensure
        // that they are in proper sync.  We raise an exception if they are not.
        //#FALSEARG#
        public bool RFIn(String Message)
        {
            // RFIn handles one inbound message per call and returns true on every path; its
            // outcome is carried by changes to Hot, CurrentMode, the current action and any
            // replies sent. k holds the carriage return position, fPreventSlashProcessing skips
            // action dispatch at the end once true, and fError marks a scan that no mode rule
            // accepted.
            int k;
            bool fPreventSlashProcessing = false;
            bool fError = false;

            // Logging happens before any rewrite, so the log keeps the message exactly as
            // received.
            LogInfo(true, Message);

            // Messages carrying FILEAPPEND skip the carriage return cut and the trimming, so
            // appended file data keeps embedded returns and trailing spaces.
            if (Message.IndexOf("FILEAPPEND") == -1)
            {
                // We send a carriage return when we want it to stay
                // if we're not sure about something.  If we are sure we
                // should Trim to shorten up the buffers we keep around.
                k = Message.IndexOf('\r');
                // A return at position 0 empties the message; a later one drops it and everything
                // after it, so "S/1234\rAB" becomes "S/1234". With no return k is -1 and the text
                // is kept whole.
                if (k == 0)
                {
                    Message = string.Empty;
                }
                else if (k != -1)
                {
                    Message = Message.Substring(0, k);
                }

                if (fTrimTrailingSpaces)
                {
                    Message = Message.TrimEnd();
                }
            }

            if (fAllowDataThroughKeyboardWedge)
            {
                // The placeholder S/KEYBOARD is replaced by 'S' plus the last stored wedge text; a
                // stored "/ABC" turns the message into "S/ABC". Nothing changes when no wedge text
                // is stored.
                if (Message.Equals("S/KEYBOARD", StringComparison.OrdinalIgnoreCase)
                    && !string.IsNullOrEmpty(TheLastKeyboardWedge))
                {
                    StringBuilder Conv = new StringBuilder();
                    Conv.Append('S');
                    Conv.Append(TheLastKeyboardWedge);
                    Message = Conv.ToString();
                }
            }

            // Heartbeat is used only during uploading.  Ignore.
            if (Message.Length == 0 || Message[0] == 'T')
            {
                // Messages left empty by the cut and trim above also end here, with no state
                // change.
                return true;
            }

            // Mode 6 applies its own rewrite before the general slash insertion below sees the
            // message.
            if (CurrentMode == 6)
                Message = GetKitForceSlashI(Message);

            // This is a pretty standard CM feature where if you
            // provide the absence of a provocation appropriately (ie '/') after
            // a scan then we assume its an item scan.
            if (fAddForwardSlash)
            {
                // A scan "S12345" becomes "S/12345"; a one-character message, or one already
                // holding a slash at index 1, is left alone.
                if (Message.Length > 1 && Message[0] == 'S' && Message[1] != '/')
                {
                    StringBuilder wedge = new StringBuilder();
                    wedge.Append("S/");
                    wedge.Append(Message.Substring(1));
                    Message = wedge.ToString();
                }
            }

            // Context-sensitive rewriting runs for every message, whether or not check list mode
            // is active.
            Message = ContextSensitiveBarCodeProcessing(Message);

            // Outside check list mode the mask, alternate serial, no-slash serial and raw bar code
            // rewrites run in this fixed order, each gated by its own flag, and each sees the
            // previous one's output.
            if (!CheckListMode())
            {
                //Factored out this feature #FM7
                if (fUseBarCodeMasks)
                {
                    Message = GenericBarCodeMaskChecker(Message);
                }

                if (fAllowAltScanSerial)
                {
                    Message = GenericAltScanSerial(Message);
                }

                if (fAllowNoSlashSerial)
                {
                    Message = NoSlashSerial(Message);
                }

                if (fRawBarCode)
                {
                    //#RFID# check before changing (Semantics for Raw bar code) #u2001
                    if (!OptionContextPrefersSerialID() && IsRawBarCodePermitted(Message))
                    {
                        // The raw bar code rewrite runs only when the option context does not
                        // prefer serial IDs and IsRawBarCodePermitted accepts the message.
                        Message = GenericNoSlashDetective(Message);
                    }
                }
            }

            // fKeyed is reset for each message: a single character or anything starting with 'K'
            // counts as keyed. The else branch can read Message[1] because single-character
            // messages take the first branch.
            fKeyed = false;
            if (Message.Length == 1 || Message[0] == 'K')
            {
                fKeyed = true;
            }
            else if (Message[0] == 'S' && Message[1] != '/')
            {
                // An 'S' scan still lacking a slash is an error unless a fallback below accepts
                // it. Each later fallback runs only while fError is still true, so the first one
                // that succeeds wins.
                fError = true;
                if (CurrentMode == 0
                    || CurrentMode == 1
                    || CurrentMode == 2)
                {
                    // In modes 0 to 2 the employee rule may rewrite the scan; success is judged
                    // only by whether the result now begins with "S/".
                    Message = CustomizedEmployeeNoSlashOK(Message);
                    //#CAPTAIN#
                    if (Message[0] == 'S' && Message[1] == '/')
                    {
                        fError = false;
                    }
                }

                // Modes 1 and 12 also try the user ID rule, but only once Hot holds an employee
                // ID.
                if (fError && (CurrentMode == 1 || CurrentMode == 12))
                {
                    if (!string.IsNullOrEmpty(Hot.EmployeeID))
                    {
                        Message = IssueUserIDNoSlashOK(Message);
                        //#CAPTAIN#
                        if (Message[0] == 'S' && Message[1] == '/')
                        {
                            fError = false;
                        }
                    }
                }

                if (fError)
                {
                    // In mode 3 an accepted receive scan keeps its text and sets
                    // fPreventSlashProcessing. Because the message has no slash at index 1, Slash
                    // never runs to reset that flag, so no action handler is called for it.
                    if (CurrentMode == 3 && ReceiveScanNoSlashOK(Message))
                    {
                        fError = false;
                        fPreventSlashProcessing = true;
                    }
                }

                if (fError)
                {
                    // Modes 8 and 9 accept slashless 'S' scans as they are, with no rewrite.
                    if (CurrentMode == 8)
                    {
                        fError = false;
                    }
                }

                if (fError)
                {
                    if (CurrentMode == 9)
                    {
                        fError = false;
                    }
                }

                if (fError)
                {
                    // Modes 1 and 2 also accept the scan when Hot holds a check list ID.
                    if (CurrentMode == 1 || CurrentMode == 2)
                    {
                        // Transaction prompt
                        if (!string.IsNullOrEmpty(Hot.CheckListID))
                        {
                            fError = false;
                        }
                    }
                }
            }

            if (fError)
            {
                // A rejected scan gets only ReportBadScan; neither the 'V' handling nor the action
                // handler runs for it.
                ReportBadScan();
            }
            else if (Message.Length > 1 && Message[0] == 'V')
            {
                // Care required.
                if (Message[1] == 'V') { MyVersion = atol(Message.Substring(2)); }
                // The second character picks the control field and the text after it is the value;
                // "VL8" hands "8" to atol for MyDisplayLines. Every test compares the same
                // character, so at most one branch runs. With 'E', fHandleWithCare is set and the
                // rest becomes Hot.LoginID before LoginExpress is called with it.
                if (Message[1] == 'E')
                {
                    fHandleWithCare = true;
                    Hot.LoginID = Message.Substring(2);
                    LoginExpress(Hot.LoginID);
                }
                if (Message[1] == 'L') { MyDisplayLines = atol(Message.Substring(2)); }
                if (Message[1] == 'A') { MyLicenseRequired = atol(Message.Substring(2)); }
                if (Message[1] == 'C')
                {
                    // The steps run in this order because CheckoutBuildCribAreaFilter reads the
                    // Hot.MasterCrib and Hot.MasterArea values set just before it.
                    DoSomeReportsOnEmployeeBreak();  // #XPT7# If the employeebreak facility doesn't do the trick. do this?
                    Hot.MasterCrib = atol(Message.Substring(2));
                    Hot.MasterArea = FetchHomeArea(Hot.MasterCrib, true);
                    CheckoutBuildCribAreaFilter();

                    // If the employee has never signed in, don't "change/initialize" his master crib, because
                    // he can't do anything at that point.  Also we want him to go into main menu.
                    if (!string.IsNullOrEmpty(Hot.LoginID))
                    {
                        // ChangeMasterCrib repeats the principal login for Hot.LoginID; afterwards
                        // the mode and action are reset so the next step starts from mode 0 and
                        // action 1.
                        ChangeMasterCrib();
                        CurrentMode = 0;  // #ENDLESS# special case this change
                        SetCurrentAction(1);
                    }
                }
                if (Message[1] == 'T')
                {
                    // The whole message, 'V' and 'T' included, is passed to RFIDAddTags.
                    RFIDAddTags(Message);
                }
                if (Message[1] == 'D')
                {
                    // Device names are compared case-insensitively, and each known name sets its
                    // own flags or sign-off text. An unknown name is only stored in MyDevice.
                    MyDevice = Message.Substring(2);
                    if (MyDevice.Equals("DOLPHIN1", StringComparison.OrdinalIgnoreCase))
                    {
                        ModeText = "ESC=Sign Off";
                    }
                    if (MyDevice.Equals("FINGER1", StringComparison.OrdinalIgnoreCase))
                    {
                        ModeText = "P1=Sign Off";
                    }
                    if (MyDevice.Equals("PALM1", StringComparison.OrdinalIgnoreCase))
                    {
                        fSendExtraInfo = true;
                    }
                    if (MyDevice.Equals("RFID1", StringComparison.OrdinalIgnoreCase))
                    {
                        fSendExtraInfo = true;
                        fRFID = true;
                    }
                    if (MyDevice.Equals("RFID2", StringComparison.OrdinalIgnoreCase))
                    {
                        fRFIDTrigger = true;
                    }
                    if (MyDevice.Equals("NOCRYPT", StringComparison.OrdinalIgnoreCase))
                    {
                        fSpecialDelimeter = true;
                    }
                }
                else if (Message[1] == 'R')
                {
                    // Remote requests are answered with tab-separated text through RadioGramRaw.
                    // Keywords are found with IndexOf, so the first test in this chain that
                    // matches anywhere in the request wins; only RIGHTS_ and GETINT_ must start
                    // the request.
                    string RemoteRequest = Message.Substring(2);
                    if (RemoteRequest.IndexOf("FILEAPPEND") >= 0)
                    {
                        DoTheFileAppend(RemoteRequest);
                    }
                    else if (RemoteRequest.IndexOf("FILECHECKSUM") >= 0)
                    {
                        // The reply is "FILECHECKSUM", a tab, then the number returned by
                        // DoTheFileCheckSum.
                        long response = DoTheFileCheckSum(RemoteRequest);
                        string szResponse = string.Format("FILECHECKSUM\t{0}", response);
                        RadioGramRaw(szResponse);
                    }
                    else if (RemoteRequest.IndexOf("FILEDELETE") >= 0)
                    {
                        string response = DoTheFileDelete(RemoteRequest);
                        string szResponse = string.Format("FILEDELETE\t{0}", response);
                        RadioGramRaw(szResponse);
                        // After the raw reply, the last prompt is sent again through RadioGram
                        // when one is stored; rename below does the same.
                        if (!string.IsNullOrEmpty(LastPrompt))
                        {
                            RadioGram(LastPrompt);
                        }
                    }
                    else if (RemoteRequest.IndexOf("FILERENAME") >= 0)
                    {
                        string response = DoTheFileRename(RemoteRequest);
                        string szResponse = string.Format("FILERENAME\t{0}", response);
                        RadioGramRaw(szResponse);
                        if (!string.IsNullOrEmpty(LastPrompt))
                        {
                            RadioGram(LastPrompt);
                        }
                    }
                    else if (RemoteRequest.IndexOf("UPDATEPATH") >= 0)
                    {
                        string szResponse;
                        // The reply carries the update path read from GlobalSettingsCache.
                        String UpdatePath = GlobalSettingsCache.UpdatePath;
                        szResponse = string.Format("UPDATEPATH\t{0}", UpdatePath);
                        RadioGramRaw(szResponse);
                    }
                    else if (RemoteRequest.IndexOf("DATETIME") >= 0)
                    {
                        // The time comes from DateTimeHelper.Now and is written as zero-padded
                        // month/day/four-digit year followed by 24-hour hours:minutes:seconds.
                        DateTime NowTime = Csla.WORMapper.Util.DateTimeHelper.Now;
                        string szResponse = string.Empty;
                        szResponse = string.Format("DATETIME\t{0:D2}/{1:D2}/{2:D4} {3:D2}:{4:D2}:{5:D2}", NowTime.Month, NowTime.Day, NowTime.Year, NowTime.Hour, NowTime.Minute, NowTime.Second);
                        RadioGramRaw(szResponse);
                    }
                    else if (RemoteRequest.IndexOf("FILESTAT_") >= 0)
                    {
                        // The path is whatever follows the first nine characters, the length of
                        // "FILESTAT_". A request of exactly nine characters sends no reply at all.
                        if (RemoteRequest.Length > 9)
                        {
                            System.IO.FileInfo MyFilesInfo = new System.IO.FileInfo(RemoteRequest.Substring(9));
                            string szResponse = string.Empty;
                            if (MyFilesInfo.Exists)
                            {
                                // The reply echoes the request, then the last write time tagged
                                // with its own "DATETIME", then the size in bytes. A missing file
                                // gets an empty time and size 0.
                                string LastWriteTime = string.Format("DATETIME\t{0:D2}/{1:D2}/{2:D4} {3:D2}:{4:D2}:{5:D2}", MyFilesInfo.LastWriteTime.Month, MyFilesInfo.LastWriteTime.Day, MyFilesInfo.LastWriteTime.Year, MyFilesInfo.LastWriteTime.Hour, MyFilesInfo.LastWriteTime.Minute, MyFilesInfo.LastWriteTime.Second);
                                szResponse = string.Format("{0}\t{1}\t{2}", RemoteRequest, LastWriteTime, MyFilesInfo.Length);
                                RadioGramRaw(szResponse);
                            }
                            else
                            {
                                szResponse = string.Format("{0}\t{1}\t{2}", RemoteRequest, "", 0);
                                RadioGramRaw(szResponse);
                            }
                        }
                    }
                    else if (RemoteRequest.IndexOf("RIGHTS_") == 0)
                    {
                        // "RIGHTS_AAA_BBB" splits into manager "AAA" and attribute "BBB" and is
                        // answered with the full request, a tab and T or F. Only the first
                        // underscore after the prefix splits, so "RIGHTS_AAA_B_C" gives attribute
                        // "B_C". With no underscore both stay empty.
                        string manager = string.Empty;
                        string attribute = string.Empty;
                        int separator;
                        string arg = RemoteRequest;

                        if (arg.Length > 7)
                        {
                            arg = arg.Substring(7);
                        }

                        separator = arg.IndexOf('_');
                        if (separator != -1)
                        {
                            manager = arg.Substring(0, separator);
                            if (separator + 1 < arg.Length)
                            {
                                attribute = arg.Substring(separator + 1);
                            }
                        }

                        bool bResult = SomethingPermitted(manager, attribute);

                        string szResponse = string.Format("{0}\tF", RemoteRequest);
                        if (bResult)
                        {
                            szResponse = string.Format("{0}\tT", RemoteRequest);
                        }
                        RadioGramRaw(szResponse);
                    }
                    else if (RemoteRequest.IndexOf("GETINT_") == 0)
                    {
                        // GETINT_ uses the same split into group and setting. The integer setting,
                        // default 0, is echoed after the request and a tab.
                        int iResult = 0;
                        string group = string.Empty;
                        string setting = string.Empty;
                        int separator;
                        string arg = RemoteRequest;

                        if (arg.Length > 7)
                        {
                            arg = arg.Substring(7);
                        }

                        separator = arg.IndexOf('_');
                        if (separator != -1)
                        {
                            group = arg.Substring(0, separator);
                            if (separator + 1 < arg.Length)
                            {
                                setting = arg.Substring(separator + 1);
                            }
                        }

                        iResult = GlobalSettingsCache.Get(group, setting, 0);

                        string szResponse = string.Format("{0}\t{1}", RemoteRequest, iResult);
                        RadioGramRaw(szResponse);
                    }
                    else
                    {
                        // Any other request is split from its very start, with no prefix dropped;
                        // "ABC_DEF" reads group "ABC", setting "DEF". It is answered with the
                        // string setting, default empty.
                        string szResult = string.Empty;
                        string group = string.Empty;
                        string setting = string.Empty;

                        // Format SETTINGGROUP_SETTINGKEY
                        int separator = RemoteRequest.IndexOf('_');
                        if (separator != -1)
                        {
                            group = RemoteRequest.Substring(0, separator);
                            if (separator + 1 < RemoteRequest.Length)
                            {
                                setting = RemoteRequest.Substring(separator + 1);
                            }
                        }

                        szResult = GlobalSettingsCache.Get(group, setting, "");

                        string szResponse = string.Format("{0}\t{1}", RemoteRequest, szResult);
                        RadioGramRaw(szResponse);
                    }
                }
            }
            else
            {
                // A Slash signifies reducing the String to a known set of other strings
                // that are more easily processed by NRF.  If one of these actions results
                // in a change (such as an ID) then the NRF interaction is preempted.  See
                // if (!fPreventSlashProcessing)...
                if (Message.Length > 1 && Message[1] == '/')
                {
                    // Can be used when they add stupid barcode prefexies to their scans.
                    if (fFullASCII)
                    {
                        // Full ASCII preprocessing happens before Slash sees the message.
                        Message = PreprocessSlashForFullASCII(Message);
                    }

                    // fSlash is true only while Slash runs, is never set for keyed 'K' messages,
                    // and is cleared right after the call.
                    if (Message[0] != 'K')
                    {
                        fSlash = true;
                    }

                    // Slash returns the reduced message and reports through its out parameter
                    // whether action dispatch must be skipped.
                    Message = Slash(Message, out fPreventSlashProcessing);
                    fSlash = false;
                }

                if (!fPreventSlashProcessing)
                {
                    // The handler sees the message without its first character, through RX; a
                    // keyed "K5" leaves "5".
                    RX = Message.Substring(1);
                    RFAction Action = FindAction(CurrentAction);
                    try
                    {
                        // pProc of the action found for CurrentAction is called with this instance
                        // and false.
                        Action.pProc(this, false);
                    }
                    catch (Exception e)
                    {
                        // A handler exception is logged with the action number and becomes
                        // Hot.ErrorMessage plus a switch to an error action, so RFIn still returns
                        // true. The shown text is the innermost exception's message. A
                        // DataPortalException around a PersistenceException gets a retry message
                        // instead.
                        Exception realException = ExceptionHelper.GetInnermostException(e);
                        StaticLogger<Debug>.LogErrorException("Error processing action: #" + CurrentAction.ToString(), e);
                        // Display the real error, otherwise, something unexpectedly encapsulated the exception.
                        // Error exceptions which need to stop execution must be re-thrown.
                        // Otherwise, the database connection will remain in use and can cause a pooling condition.
                        Hot.ErrorMessage = realException.Message;

                        if (e is Csla.DataPortalException && ExceptionHelper.GetInnermostException(e) is Wilson.ORMapper.PersistenceException)
                        {
                            Hot.ErrorMessage = "Another process modified data before you completed the transaction.  Please try the transaction again.";
                        }

                        // This test looks at the outer exception only; a wrapped
                        // ValidationException leads to RF_GRANDEXCEPTION.
                        if (e is Csla.Validation.ValidationException)
                        {
                            SetCurrentAction(RF_VALIDATIONEXCEPTION);
                        }
                        else
                        {
                            SetCurrentAction(RF_GRANDEXCEPTION);
                        }
                    }
                }
            }
            return true;
        }

        private void CheckoutBuildCribAreaFilter()
        {
            // The filter is cleared first, so it stays empty when neither branch builds one: when
            // the area branch finds no cribs, or when there is no area search and the master crib
            // is 0.
            Hot.CheckoutCribArea = string.Empty;
            if (fSearchCribAreaForBins && !string.IsNullOrEmpty(Hot.MasterArea))
            {
                SQLFilterBuilder filter = new SQLFilterBuilder();
                WORMapperReadOnlyListBase<Crib> cribs = WORMapperBusinessBase<Crib>.GetReadOnlyList("CribArea={0}", "Crib",
                    Hot.MasterArea);

                Crib currCrib = null;
                if (cribs.Count > 0)
                {
                    // The filter starts with the serial condition and ORs one bin prefix per crib
                    // in the master area, each padded to two digits. Cribs 3 and 12 give
                    // "Checkout.SerialID is not NULL OR CHECKOUT.CRIBBIN LIKE '03-%' OR
                    // CHECKOUT.CRIBBIN LIKE '12-%' ".
                    filter.Append("Checkout.SerialID is not NULL ");
                    for (int i = cribs.Count, j = 0; j < i; j++)
                    {
                        currCrib = cribs[j];
                        if (currCrib != null)
                        {
                            string cribcriteria = string.Format("OR CHECKOUT.CRIBBIN LIKE '{0}' ", currCrib.CribMember.ToString("00") + "-%");
                            filter.Append(cribcriteria);
                        }
                    }
                    Hot.CheckoutCribArea = filter.ToString();
                }
            }
            else
            {
                if (Hot.MasterCrib != 0)
                {
                    // Master crib 5 gives "(Checkout.CribBin LIKE '05-%' OR Checkout.SerialID is
                    // not NULL)".
                    Hot.CheckoutCribArea = string.Format("(Checkout.CribBin LIKE '{0}-%' OR Checkout.SerialID is not NULL)", Hot.MasterCrib.ToString("00"));
                }
            }
        }

        private Boolean GenericIsValidCrib(int TheCrib)
        {
            // The result is true only when the crib is in the cache and SecurityOK passes for it;
            // SecurityOK is not asked about uncached cribs.
            Boolean r = false;

            if (Crib.GetCachedCrib(TheCrib) != null)
            {
                if (SecurityOK(TheCrib))
                {
                    r = true;
                }
            }

            return r;
        }

        private void ChangeMasterCrib()
        {
            // CancelMasterCrib is cleared on every call. The login runs only when an EMPLOYEE row
            // with ID equal to Hot.LoginID exists; otherwise the current principal is left as it
            // was.
            Hot.CancelMasterCrib = false;

            EMPLOYEE employeeX = WORMapperBusinessBase<EMPLOYEE>.GetFirst("ID={0}", string.Empty, Hot.LoginID);
            if (employeeX != null)
            {
                WxPrincipal.Login(WxIdentity.GetATRIdentity(Hot.LoginID, Hot.LoginName)); //#TA#
            }
        }

        private string PickDescFromInv(INVENTRY pInv)
        {
            string Desc;

            // fUseDescription2 picks the preferred field, and an empty pick falls back to
            // Description1.
            if (fUseDescription2)
            {
                Desc = pInv.Description2;
            }
            else
            {
                Desc = pInv.Description1;
            }

            // Hot.Description2 is overwritten on every call, whichever description is returned.
            Hot.Description2 = (pInv.Description2); // #DNL#

            if (string.IsNullOrEmpty(Desc))
            {
                Desc = pInv.Description1;
            }

            return Desc;
        }

        private string GeneralConvertSerialToBin(string TheSerial)
        {
            // The result is the serial's crib bin, or empty when no ItemSerial matches. Only a
            // match writes the serial fields in Hot.
            string CribBin = string.Empty;
            ItemSerial ODBCSerial = WORMapperBusinessBase<ItemSerial>.GetFirst("SerialID={0}", string.Empty, TheSerial);
            if (ODBCSerial != null)
            {
                Hot.Serialized = true;
                Hot.SerialId = TheSerial;
                Hot.SerialCertDate = GeneralGetCertDate(Hot.SerialId);

                // Both home crib fields are reset to 0 and set only for a nonzero home crib.
                // SerialHomeArea is assigned only in that case, so with no home crib it keeps its
                // earlier value.
                Hot.SerialHomeCrib = 0;
                Hot.SerialHardHomeCrib = 0;
                if (ODBCSerial.HomeCrib.GetValueOrDefault(0) != 0)
                {
                    Hot.SerialHomeCrib = ODBCSerial.HomeCrib.GetValueOrDefault(0);
                    Hot.SerialHardHomeCrib = ODBCSerial.HomeCrib.GetValueOrDefault(0);
                    Hot.SerialHomeArea = FetchHomeArea(Hot.SerialHomeCrib, false);
                }

                Hot.SerialReturnOption = GeneralDetermineSerializedReturnPolicy(Hot.SerialId);
                Hot.AltSerialId = ODBCSerial.AltScanCode;

                Hot.TakeEmptySerialId = false;
                Hot.SerialStatus = ODBCSerial.Status.GetValueOrDefault(0);

                GeneralGetAssemblyStatus(ODBCSerial);

                Hot.SerialStatusText = GetSerialStatusText(ODBCSerial.Status);

                FetchSerialCheckoutEmployee(ODBCSerial);

                CribBin = ODBCSerial.CribBin;

                //#TEK#
                if (fCountSerialDirect)
                {
                    // When fCountSerialDirect is set, the item name comes from the serial's
                    // inventory row through PickDescFromInv, so the description choice applies and
                    // Hot.Description2 is overwritten as well.
                    INVENTRY InvRow = WORMapperBusinessBase<INVENTRY>.GetFirst("ItemNumber={0}", string.Empty, ODBCSerial.ItemNumber);
                    if (InvRow != null)
                    {
                        Hot.ItemName = Trunc(XDesc(PickDescFromInv(InvRow)));
                    }
                }
            }

            return CribBin;
        }

        private int GeneralCountMultipleCribBinsExcludeOneCribBin(string TheItem, string TheCribBin, int LimitToCrib)
        {
            // The count covers STATION rows for the item other than TheCribBin and always leaves
            // out rows whose BinType is 1.
            SQLFilterBuilder filter = new SQLFilterBuilder();


            // Area mode needs area search on, a nonzero crib limit and a known master area. In
            // that mode the crib limit itself is not applied, only whether the station's crib lies
            // in the master area. Otherwise a nonzero limit pins one crib, and zero falls back to
            // the crib access filter.
            if (fSearchCribAreaForBins && LimitToCrib != 0 && !string.IsNullOrEmpty(Hot.MasterArea))
            {
                //#AREALOCATE#
                filter.AppendFormat("Item={0} and CribBin<>{1} and exists (Select * from Crib where Station.Crib=Crib.Crib and Crib.CribArea={2}) and (BinType IS NULL OR BinType <> 1) ", TheItem, TheCribBin, Hot.MasterArea);
            }
            else
            {
                //#AREALOCATE#
                filter.AppendFormat("Item={0} and CribBin<>{1} and (BinType IS NULL OR BinType <> 1) ", TheItem, TheCribBin);

                if (LimitToCrib != 0)
                {
                    //#AREALOCATE#
                    filter.AppendFormat("and Crib={0}", LimitToCrib);
                }
                else
                {
                    SecurityManager.Global.AppendCribAccessFilterEx(filter, "Crib", null);
                }
            }

            return WORMapperBusinessBase<STATION>.Count(filter.GetFilterString(), filter.Parameters);
        }


        private int GeneralCountMultipleCribBinsWithinSpaceExcludeOneCribBin(string TheItem, string CribBinPrefix, string ExcludeCribBin)
        {
            // Bins match by prefix plus a trailing wildcard, so prefix "03-" matches "03-A1"; no
            // crib access filter is applied in these prefix counts.
            return WORMapperBusinessBase<STATION>.Count("Item={0} AND CribBin<>{1} and CribBin Like {2} and (BinType IS NULL OR BinType <> 1) ", TheItem, ExcludeCribBin, CribBinPrefix + "%");
        }

        private int GeneralCountMultipleCribBinsWithinSpace(string TheItem, string CribBinPrefix)
        {
            return WORMapperBusinessBase<STATION>.Count("Item={0} AND CribBin Like {1} AND (BinType IS NULL OR BinType <> 1) ", TheItem, CribBinPrefix + "%");
        }

        private int GeneralCountMultipleCribBins(string TheItem, int LimitToCrib)
        {
            // This is the same three-way choice as the exclude variant, except that area mode
            // appends Crib.GetCurrentAreaFilter to the text instead of testing Hot.MasterArea with
            // EXISTS.
            int Members = 0;

            if (fSearchCribAreaForBins && LimitToCrib != 0 && !string.IsNullOrEmpty(Hot.MasterArea))
            {
                Members = WORMapperBusinessBase<STATION>.Count("Item={0} AND (BinType IS NULL OR BinType <> 1)  AND " + Crib.GetCurrentAreaFilter(), TheItem);
            }
            else
            {
                SQLFilterBuilder filter = new SQLFilterBuilder();
                filter.AppendFormat("Item={0} AND (BinType IS NULL OR BinType <> 1) ", TheItem);

                if (LimitToCrib != 0)
                {
                    // Clear drops the base filter so the crib condition replaces it rather than
                    // being appended to it.
                    filter.Clear();
                    filter.AppendFormat("Item={0} and Crib={1} AND (BinType IS NULL OR BinType <> 1) ", TheItem, LimitToCrib);
                }
                else
                {
                    SecurityManager.Global.AppendCribAccessFilterEx(filter, "Crib", null);
                }

                Members = WORMapperBusinessBase<STATION>.Count(filter.GetFilterString(), filter.Parameters);
            }

            return Members;

        }


        private string AlthoughItemScannedPretendCribBinScanned(string TheItem, out int cItems, int LimitToCrib)
        {
            // When fPullCribBinFromItem is on and exactly one bin holds the item, that bin's
            // CribBin is returned in place of the item. Otherwise the item comes back, and cItems
            // gives the count (0 when the option is off); two bins return the item with cItems 2.
            cItems = 0;
            string r;
            bool fAreaLogic = fSearchCribAreaForBins && LimitToCrib != 0 && !string.IsNullOrEmpty(Hot.MasterArea);
            r = TheItem;

            if (fPullCribBinFromItem)
            {
                cItems = GeneralCountMultipleCribBins(TheItem, LimitToCrib);
                if (cItems == 1)
                {
                    // The fetch repeats the branches of GeneralCountMultipleCribBins, so the row
                    // read is the one that was counted.
                    SQLFilterBuilder filter = new SQLFilterBuilder();

                    filter.AppendFormat("Item={0} AND (BinType IS NULL OR BinType <> 1) ", TheItem);
                    if (fAreaLogic)
                    {
                        filter.Clear();
                        filter.AppendFormat("Item={0} AND (BinType IS NULL OR BinType <> 1)  AND " + Crib.GetCurrentAreaFilter(), TheItem);
                    }
                    else if (LimitToCrib != 0)
                    {
                        filter.Clear();
                        filter.AppendFormat("Item={0} AND Crib={1} AND (BinType IS NULL OR BinType <> 1) ", TheItem, LimitToCrib);
                    }
                    else
                    {
                        SecurityManager.Global.AppendCribAccessFilterEx(filter, "Crib", null);
                    }

                    STATION s = WORMapperBusinessBase<STATION>.GetFirst(filter.ToString());

                    if (s != null)
                    {
                        r = s.CribBin;
                    }
                }
            }

            return r;
        }

        private string AlthoughItemScannedPretendCribBinScannedWithinSpace(string TheItem, out int pcItems, string CribBinPrefix)
        {
            // When exactly one bin under the prefix holds the item, that bin is returned;
            // otherwise the item is returned and pcItems gives the count.
            pcItems = 0;
            string Output = TheItem;

            if (fPullCribBinFromItem)
            {
                int cItems = GeneralCountMultipleCribBinsWithinSpace(TheItem, CribBinPrefix);
                pcItems = cItems;
                if (cItems == 1)
                {
                    STATION s = WORMapperBusinessBase<STATION>.GetFirst("Item={0} and CribBin Like {1} and (BinType IS NULL OR BinType <> 1) ", string.Empty, TheItem, CribBinPrefix + "%");
                    if (s != null)
                    {
                        Output = s.CribBin;
                    }
                }
            }

            return Output;
        }

        private string AlthoughItemScannedPretendCribBinScannedWithinSpaceExcludeOneItem(string TheItem, out int cItems, string CribBinPrefix, string ExcludeCribBin)
        {
            // The same rule applies as in the prefix variant above, but the excluded bin is left
            // out of both the count and the fetch.
            string Output = string.Empty;
            cItems = 0;

            Output = TheItem;
            if (fPullCribBinFromItem)
            {
                cItems = GeneralCountMultipleCribBinsWithinSpaceExcludeOneCribBin(TheItem, CribBinPrefix, ExcludeCribBin);
                if (cItems == 1)
                {
                    STATION s = WORMapperBusinessBase<STATION>.GetFirst("Item={0} and CribBin<>{1} and CribBin Like {2} and (BinType IS NULL OR BinType <> 1) ", string.Empty, TheItem, ExcludeCribBin, CribBinPrefix + "%");
                    if (s != null)
                    {
                        Output = s.CribBin;
                    }
                }
            }

            return Output;
        }

        private void ScrollCribBinsInitExcludeOneCribBinLikePrefix(string ItemID, string ExcludedCribBin, string Prefix)
        {
            try
            {
                // Every scroll setup below stores the STATION list ordered by CribBin, records its
                // count and resets the index to 0, so paging starts at the first bin.
                SQLFilterBuilder filter = new SQLFilterBuilder();

                filter.AppendFormat("Item={0} and CribBin<>{1} and CribBin Like {2} and (BinType IS NULL OR BinType <> 1) ", ItemID, ExcludedCribBin, Prefix + "%");
                Scroll.pSList = WORMapperBusinessBase<STATION>.GetList(filter.GetFilterString(), "CribBin", filter.Parameters);
                Scroll.cTotalItems = Scroll.pSList.Count();
                Scroll.CurrentIndex = 0;
            }
            catch (Exception)
            {
            }
        }

        private void ScrollCribBinsInitExcludeOneCribBin(string ItemID, string ExcludedCribBin, int LimitToCrib)
        {
            // In the crib-limited branch the columns are written with Station qualifiers, and the
            // crib condition replaces the base filter.
            SQLFilterBuilder filter = new SQLFilterBuilder();

            if (fSearchCribAreaForBins && LimitToCrib != 0 && !string.IsNullOrEmpty(Hot.MasterArea))
            {
                filter.AppendFormat("Item={0} and CribBin<>{1} and exists (Select * from Crib where Station.Crib=Crib.Crib and Crib.CribArea={2}) and (BinType IS NULL OR BinType <> 1) ", ItemID, ExcludedCribBin, Hot.MasterArea);
            }
            else
            {
                filter.AppendFormat("Item={0} and CribBin<>{1} and (BinType IS NULL OR BinType <> 1) ", ItemID, ExcludedCribBin);

                if (LimitToCrib != 0)
                {
                    filter.Clear();
                    filter.AppendFormat("Station.Crib={0} and Item={1} and CribBin<>{2} and (BinType IS NULL OR BinType <> 1) ", LimitToCrib, ItemID, ExcludedCribBin);
                }
                else
                {
                    SecurityManager.Global.AppendCribAccessFilterEx(filter, "Crib", null);
                }

            }

            Scroll.pSList = WORMapperBusinessBase<STATION>.GetList(filter.GetFilterString(), "CribBin", filter.Parameters);
            Scroll.cTotalItems = Scroll.pSList.Count();
            Scroll.CurrentIndex = 0;
        }


        /// <summary>
        /// Prepare a scroll object with cribbins for a particular item number, with a 
        /// specific prefix.
        /// </summary>
        /// <param name="ItemID">The scroll's item number</param>
        /// <param name="Prefix">The scroll's prefix. This is an explicit filter</param>
        private void ScrollCribBinsInitLikePrefix(string ItemID, string Prefix)
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();

            filter.AppendFormat("Item={0} AND CribBin Like {1} and (BinType IS NULL OR BinType <> 1) ", ItemID, Prefix + "%");
            Scroll.pSList = WORMapperBusinessBase<STATION>.GetList(filter.GetFilterString(), "CribBin", filter.Parameters);
            Scroll.cTotalItems = Scroll.pSList.Count();
            Scroll.CurrentIndex = 0;
        }


        private void ScrollCribBinsInitSpecificCribArea(string ItemID, string CribArea)
        {
            // A nonzero-length area filters on the CribArea column directly; an empty area falls
            // back to the crib access filter.
            SQLFilterBuilder filter = new SQLFilterBuilder();

            filter.AppendFormat("Item={0} and (BinType IS NULL OR BinType <> 1) ", ItemID);
            if (!string.IsNullOrEmpty(CribArea))
            {
                filter.Clear();
                filter.AppendFormat("Item={0} AND CribArea={1} and (BinType IS NULL OR BinType <> 1) ", ItemID, CribArea);
            }
            else
            {
                SecurityManager.Global.AppendCribAccessFilterEx(filter, "Crib", null);
            }


            Scroll.pSList = WORMapperBusinessBase<STATION>.GetList(filter.GetFilterString(), "CribBin", filter.Parameters);
            Scroll.cTotalItems = Scroll.pSList.Count();
            Scroll.CurrentIndex = 0;
        }


        private void ScrollCribBinsInitSpecificCrib(string ItemID, int LimitToCrib)
        {
            // These branches match GeneralCountMultipleCribBins, so for the same arguments the
            // list holds the rows that method counts.
            bool fAreaLogic = fSearchCribAreaForBins && LimitToCrib != 0 && !string.IsNullOrEmpty(Hot.MasterArea);
            SQLFilterBuilder filter = new SQLFilterBuilder();

            if (fAreaLogic)
            {
                filter.Clear();
                filter.AppendFormat("Item={0} AND (BinType IS NULL OR BinType <> 1)  AND " + Crib.GetCurrentAreaFilter(), ItemID);
            }
            else
            {
                filter.Clear();
                filter.AppendFormat("Item={0} AND (BinType IS NULL OR BinType <> 1) ", ItemID);

                if (LimitToCrib != 0)
                {
                    filter.Clear();
                    filter.AppendFormat("Item={0} AND Crib={1} AND (BinType IS NULL OR BinType <> 1) ", ItemID, LimitToCrib);
                }
                else
                {
                    SecurityManager.Global.AppendCribAccessFilterEx(filter, "Crib", null);
                }
            }

            Scroll.pSList = WORMapperBusinessBase<STATION>.GetList(filter.GetFilterString(), "CribBin", filter.Parameters);
            Scroll.cTotalItems = Scroll.pSList.Count();
            Scroll.CurrentIndex = 0;
        }

        private Boolean AllUserIDOK()
        {
            // The six user ID slots are walked in order. At the first empty slot whose table is
            // required for Hot.UserContext, the action becomes 18 plus the slot index (slot 2
            // gives 20) and true is returned. False means no prompt was set; later missing slots
            // are left for later calls.
            int i;
            Boolean fRejig = false;
            //#DISCSAVED#
            UserTableInfoList UserIDs = UserTableInfoList.GlobalList;

            for (i = 0; i < 6; i++)
            {
                if (string.IsNullOrEmpty(Hot.UserID[i]))
                {
                    if (UserIDs[i].IsRequired(Hot.UserContext))
                    {
                        fRejig = true;
                        SetCurrentAction(18 + i);
                        break;
                    }
                }
            }

            return fRejig;
        }

        private void CheckoutUserID(int TableNumber)
        {
            // RX is checked against the given table. A failure sets RF_CHECKBADID and returns
            // before the menu action could overwrite it.
            if (!ValidateUserID(TableNumber, RX, false))
            {
                SetCurrentAction(RF_CHECKBADID);
                return;
            }

            SetCurrentAction(RF_CHECKMENU1);
        }
    }
}
