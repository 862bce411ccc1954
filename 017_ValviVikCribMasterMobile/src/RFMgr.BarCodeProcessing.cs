/*
 * Turns raw RF scans that carry a leading 'S' or 'K' prefix character into the slashed
 * "<prefix>/<type><value>" form, and also holds the receiving report, permission loading, issue
 * checks and per-employee user-table bookkeeping of the mobile RF manager. The barcode helpers
 * read the shared CurrentAction and CurrentMode plus many f-prefixed option flags, and look up
 * inventory, serial, employee, bin and user-table records to decide which type character fits an
 * unslashed scan. Several of them also write into the shared Hot state, such as Hot.AltSerialId,
 * Hot.EmployeeID and the six Hot.UserID/UserName slots, so later steps see those values. The six
 * user-table slots are indexed 0 to 5 throughout, matching UserTableInfoList.GlobalList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.Crystal.Interface;
using ValviVik.CPPNativeProxy;

using ValviVik.CribMaster.BOL.Managers.IssueManager;

using Csla.WORMapper;
using Csla.WORMapper.Util;

using ValviVik.CribMaster.Crystal;
namespace ValviVik.CribMaster.Mobile {

    public partial class RFMgr {

        /// <summary>
        /// Looks up the first INVENTRY row whose UPCCode equals ID and returns its ItemNumber
        /// through pItem. On a miss, pItem is String.Empty and the result is false, so callers can
        /// rely on pItem always being set.
        /// </summary>
        bool GenericNoSlashUPC(string ID, out string pItem) {
            bool Found = false;
            pItem = String.Empty;
            INVENTRY iNVENTRY = INVENTRY.GetFirst("UPCCode={0}", String.Empty, ID);
            if (iNVENTRY != null) {
                pItem = iNVENTRY.ItemNumber;
                Found = true;
            }
            return Found;
        }
        /// <summary>
        /// Guesses the type of an unslashed scan by trying lookups in a fixed order and inserting
        /// the matching type character after the prefix. The order is employee, crib bin, serial,
        /// inventory, the six user tables, then UPC, then the current action's own user table. If
        /// every test fails, the message comes back unchanged. For example, "KEMP1" with EMP1 found
        /// as an employee becomes "K/EEMP1".
        /// </summary>
        string GenericNoSlashDetective(string Message) {
            string Result = Message;
            string RealMessage;
            bool Found = false;

            // Only messages of at least two characters whose prefix is 'K' or 'S' and whose second
            // character is neither '*' nor '/' are examined. Anything already slashed or starred
            // passes through untouched.
            if (Message.Length > 1) {
                if (Message[0] == 'K' || Message[0] == 'S') {
                    if (Message[1] != '*') {
                        if (Message[1] != '/') {
                            RealMessage = Message.Substring(1);

                            {
                                string SerialBarcodedEmployeeID;

                                UserTableInfoList iUserTables = UserTableInfoList.GlobalList;
                                int i;
                                string NewItem;

                                // The first lookup that succeeds wins, so a value that is both an
                                // employee ID and a bin is always typed as an employee. Reordering
                                // these branches changes how ambiguous scans are classified.
                                if (GenericNoSlashEmployee(RealMessage)) {
                                    Result = String.Format("{0}/E{1}", Message[0], RealMessage);
                                    Found = true;
                                } else if (GenericNoSlashCribBin(RealMessage)) {
                                    Result = String.Format("{0}/B{1}", Message[0], RealMessage);
                                    Found = true;
                                } else if (GenericNoSlashSerial(RealMessage, out SerialBarcodedEmployeeID)) {
                                    Result = String.Format("S/S{0}", SerialBarcodedEmployeeID);
                                    Found = true;
                                }
                                else if (GenericNoSlashInventry(RealMessage)) {
                                    Result = String.Format("{0}/I{1}", Message[0], RealMessage);
                                    Found = true;
                                } else {
                                    // Tries user-table slots 0 to 5 in order and stops at the
                                    // first slot whose lookup accepts the value. That slot's
                                    // BarCodeCharacter becomes the type character.
                                    for (i = 0; i < 6; ++i) {
                                        if (GenericNoSlashUserID(RealMessage, i)) {
                                            Result = String.Format("{0}/{1}{2}", Message[0], iUserTables[i].BarCodeCharacter, RealMessage);
                                            Found = true;
                                            break;
                                        }
                                    }
                                }
                                // for both xactions and serialids
                                // for some customers, rf operator punches I, or user+""
                                // then textually concatenates away the slash,
                                // hoping the reverse file will parse KIQuickItem...and KSOver2
                                // hoping the reverse file will parse KSEmp123...and KSSer1AJH5
                                if (Found == false && fCheckUPCCode && GenericNoSlashUPC(RealMessage, out NewItem)) {
                                    Result = String.Format("{0}/I{1}", Message[0], NewItem);
                                    Found = true;
                                }
                                if (Found == false) {
                                    // Last resort: if the current action is handled by
                                    // IssueUserID, its Param is used as the user-table slot index.
                                    // The scan is then tagged with that slot's barcode character,
                                    // unless that character is a space.
                                    var A = FindAction(CurrentAction);
                                    if (A.pProc == IssueUserID) {
                                        int Rid = (int)A.Param;
                                        UserTableInfoList iUserList = UserTableInfoList.GlobalList;
                                        if (iUserList[Rid].BarCodeCharacter != ' ') {
                                            Result = String.Format("{0}/{1}{2}", Message[0], iUserList[Rid].BarCodeCharacter, RealMessage);
                                            Found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Reads Message[0] before any length check, so callers pass at least one character. Any
        /// prefix other than 'K' returns true. For 'K' scans it returns false for a bare "K", for
        /// "K*..." and for the fixed action list. It also returns false for a context-sensitive
        /// user field, and for an all-digit payload in the numeric-entry actions. Every other 'K'
        /// scan returns true.
        /// </summary>
        bool IsRawBarCodePermitted(string Message) {
            bool Result = true;

                if (Message[0] == 'K') {
                    if (Message.Length == 1) {
                        Result = false;
                    } else if (Message[1] == '*') {
                        Result = false;
                    } else {
                        int i;
                        int n = Message.Length;

                        // Result is reset to false here, so a 'K' scan only becomes true again
                        // through the digit scan or the all-numeric branch below.
                        Result = false;
                        switch (CurrentAction) {
                            case 200:
                            case 220:
                            case 336:
                            case 338:
                            case 346:
                            case 374:
                                return false;
                        }
                        //Some physical tags consist of all digits...by sending the user tag there
                        //must not be A Slash added.
                        //if current action is the same as the UserField's current modes then VERBOTEN
                        switch (CurrentAction) {
                            case 12:
                            case 18:
                            case 24:
                                if (fUser1ContextSensitive) return false;
                                break;
                            case 13:
                            case 19:
                            case 25:
                                if (fUser2ContextSensitive) return false;
                                break;
                            case 14:
                            case 20:
                            case 26:
                                if (fUser3ContextSensitive) return false;
                                break;
                            case 15:
                            case 21:
                            case 27:
                                if (fUser4ContextSensitive) return false;
                                break;
                            case 16:
                            case 22:
                            case 28:
                                if (fUser5ContextSensitive) return false;
                                break;
                            case 17:
                            case RF_USER6FIRST:
                            case 29:
                                if (fUser6ContextSensitive) return false;
                                break;
                        }

                        if (Result == false) {
                            // Scans from index 1 onward, skipping the prefix. Any non-digit makes
                            // the scan permitted, so "KAB12" returns true here regardless of the
                            // action list below.
                            for (i = 1; i < n; ++i) {
                                if (Message[i] < '0' || Message[i] > '9') {
                                    Result = true;
                                    break;
                                }
                            }
                        }


                        // Reached only for all-digit payloads such as "K42". These are permitted
                        // unless the current action appears in the list below; for example, action
                        // 4 returns false and action 5 returns true.
                        if (Result == false) {
                            Result = true;
                            switch (CurrentAction) {
                                case 4:
                                case 35:
                                case 36:
                                case 52:
                                case 60:
                                case RF_RECEIVEMENU2:
                                case 78:
                                case 90:
                                case 93:
                                case 111:
                                case 112:
                                case 113:
                                case 131:
                                case 132:
                                case 145:
                                case 153:
                                case 154:
                                case 158:
                                case RF_ISSUELOTNUMBER:
                                case 161:
                                case 175:
                                case 182:
                                case 183:
                                case 184:
                                case 201:
                                case 204:
                                case 205:
                                case 209:
                                case 225:
                                case 228:
                                case 229:
                                case 230:
                                case 237:
                                case 243:
                                case 259:
                                case 260:
                                case 314:
                                case 395:
                                case 400:
                                case 405:
                                case 416:
                                case 417:
                                case 452:
                                case 464:
                                case 498:
                                case 499: //GA2.
                                case 563:
                                case 564:
                                case 602:
                                case 609: //CA3.
                                case 720: //WO5.
                                case 755: // RF_PART_UNIT
                                case 788:
                                case 789:
                                case 790:
                                case 797:
                                    return false;
                            }
                        }
                    }
                }
            
            return Result;
        }

        /// <summary>
        /// Returns true only when fOptionContextPrefersSerialID is set and the current action is
        /// one of the listed ones. It reads no message.
        /// </summary>
        bool OptionContextPrefersSerialID() {
            bool Result = false;

            if (fOptionContextPrefersSerialID) {
                switch (CurrentAction) {
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 37:
                    case 87:
                    case 88:
                    case 89:
                    case 94:
                    case 125:
                    case 126:
                    case 352:
                        Result = true;
                        break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Converts an unslashed 'S' scan that names a known serial, directly or by alternate scan
        /// code, into "S/S&lt;serialID&gt;". A 'K' scan always comes back unchanged, because the
        /// inner test requires 'S'. Reads Message[0] before the length check, so Message must not
        /// be empty.
        /// </summary>
        string NoSlashSerial(string Message) {
            if (Message[0] == 'K' || Message[0] == 'S') {
                if (Message.Length > 1) {
                    if (!Message.StartsWith("K*")) {
                        if (Message[0] == 'S' && Message[1] != '/') {
                            string SerialBarcodedEmployeeID=String.Empty;
                            if (GenericNoSlashSerial(Message.Substring(1), out SerialBarcodedEmployeeID)) {
                              return String.Format("{0}/S{1}", Message[0], SerialBarcodedEmployeeID);
                            }
                        }

                    }
                }
            }
            return Message;
        }

        /// <summary>
        /// Matches on SerialID first. Only if that misses and fAllowAltScanSerial is on does it try
        /// AltScanCode. Result keeps the scanned text on a direct hit. On an alternate hit, Result
        /// becomes the real SerialID and Hot.AltSerialId records the code that was scanned. A miss
        /// leaves Result equal to Message.
        /// </summary>
        bool GenericNoSlashSerial(string Message, out string Result) {
            Result = Message;
            bool Found = false;

            ItemSerial iItemSerial = ItemSerial.GetFirst("SerialID={0}", "", Message);
            if (iItemSerial != null) {
                Found = true;
            } else if (fAllowAltScanSerial) {
                iItemSerial = ItemSerial.GetFirst("AltScanCode={0}", "", Message); 
                if (iItemSerial != null) {
                    Hot.AltSerialId = iItemSerial.AltScanCode;
                    Result = iItemSerial.SerialID;
                    Found = true;
                }
            }
            return Found;
        }
        /// <summary>
        /// Handles the explicit "S/$S" alternate-serial form by stripping the four prefix
        /// characters. On a hit it returns "S/S&lt;serialID&gt;" and sets Hot.AltSerialId. On a
        /// miss it still rewrites to "S/S&lt;scanned code&gt;", so "S/$SX9" with no match becomes
        /// "S/SX9".
        /// </summary>
        string GenericAltScanSerial(string Message) {
            string Result = Message;

            if (Message.StartsWith("S/$S")) {
                string AltScanCode = Message.Substring(4);
                ItemSerial iItemSerial = ItemSerial.GetFirst("AltScanCode={0}", "", AltScanCode);
                if (iItemSerial != null) {
                    Hot.AltSerialId = AltScanCode;
                    Result = String.Format("S/S{0}", iItemSerial.SerialID);
                }
                else {
                    Result = String.Format("S/S{0}", AltScanCode);
                }
            }
            return Result;
        }
        /// <summary>
        /// Only 'S' scans are offered to MyBarcodeMapper, and only in the form '/' plus everything
        /// after the prefix. "SABC" is passed as "/ABC" and "S/ABC" as "//ABC".
        /// </summary>
        string GenericBarCodeMaskChecker(string Message) {
            string Result = Message;
            if (Message[0] == 'S') {
                string Temp2;
                string Temp;
                StringBuilder fb = new StringBuilder();
                fb.Append('/');
                fb.Append(Message.Substring(1));
                Temp2 = fb.ToString();
                // With fAddForwardSlash set, a doubled leading slash is collapsed. Replace acts on
                // every "//" in the string, not just the first, so "//A//B" becomes "/A/B".
                if (fAddForwardSlash && Temp2.StartsWith("//")) {
                    Temp2 = Temp2.Replace("//", "/");
                }
                Temp = MyBarcodeMapper.MapBarCode(Temp2);
                // The mapped value is used only if it differs from the input other than by letter
                // case. The prefix 'S' is then put back in front, and an unchanged mapping leaves
                // the original message as it was.
                if (!Temp.Equals(Temp2, StringComparison.OrdinalIgnoreCase)) {
                    fb.Length = 0;
                    fb.Append(Message[0]);
                    fb.Append(Temp);
                    Result = fb.ToString();
                }
            }
            return Result;
        }

        /// <summary>
        /// Rewrites an unslashed 'S' scan to a 'K' scan with the same payload, but only in specific
        /// mode/action contexts; elsewhere the message is returned unchanged. Wherever Message[0]
        /// is 'S', Message[1] is also read, so such messages need at least two characters. The
        /// blocks run in sequence and each may overwrite Result.
        /// </summary>
        string ContextSensitiveBarCodeProcessing(string Message) {
            string Result = Message;

            // In either checklist action, "SABC" becomes "KABC". Only Result changes here, and
            // Message keeps its 'S'.
            if (CheckListMode()) {
                if (Message[0] == 'S' && Message[1] != '/') {
                    StringBuilder fb = new StringBuilder();
                    fb.Append('K');
                    fb.Append(Message.Substring(1));
                    Result = fb.ToString();
                }
            }

            if (CurrentMode == 1) {

                // Here Message itself is reassigned and then copied into Result, so this replaces
                // any checklist rewrite above. Later blocks also see the 'K' form, so they do not
                // convert it again.
                if (CurrentAction == RF_ISSUELOTNUMBER) {
                    // With the trigger option, "S/L123" and "S/$L123" both become "K123", and a
                    // plain "S123" also becomes "K123". Without it, only the plain form is
                    // converted. The length guards keep "S/L" and a two-character "S1" unchanged.
                    if (fISSUELotNumberExpectTriggerL) {
                        if (Message.Length > 3 && Message.StartsWith("S/L")) {
                            string S1 = Message.Substring(3);
                            Message = String.Format("K{0}", S1);
                        } else if (Message.Length > 4 && Message.StartsWith("S/$L")) {
                            string S1 = Message.Substring(4);
                            Message = String.Format("K{0}", S1);
                        } else if (Message.Length > 2 && Message[0] == 'S' && Message[1] != '/') {
                            string S1 = Message.Substring(1);
                            Message = String.Format("K{0}", S1);
                        }
                    } else {
                        if (Message.Length > 2 && Message[0] == 'S' && Message[1] != '/') {
                            string S1 = Message.Substring(1);
                            Message = String.Format("K{0}", S1);
                        }
                    }
                    Result = Message;
                }


                //Some physical tags consist of all digits...by sending the user tag there
                //must not be A Slash added.
                //If current action is the same as the UserField's current modes, then NOT slashed
                bool ContextSpecificAdjustments = false;
                switch (CurrentAction) {
                    case 12:
                    case 18:
                    case 24:
                        if (fUser1ContextSensitive) ContextSpecificAdjustments = true;
                        break;
                    case 13:
                    case 19:
                    case 25:
                        if (fUser2ContextSensitive) ContextSpecificAdjustments = true;
                        break;
                    case 14:
                    case 20:
                    case 26:
                        if (fUser3ContextSensitive) ContextSpecificAdjustments = true;
                        break;
                    case 15:
                    case 21:
                    case 27:
                        if (fUser4ContextSensitive) ContextSpecificAdjustments = true;
                        break;
                    case 16:
                    case 22:
                    case 28:
                        if (fUser5ContextSensitive) ContextSpecificAdjustments = true;
                        break;
                    case 17:
                    case RF_USER6FIRST:
                    case 29:
                        if (fUser6ContextSensitive) ContextSpecificAdjustments = true;
                        break;
                }

                // Uses the same action-to-user-field grouping as IsRawBarCodePermitted. When the
                // matching user field is context sensitive, a plain 'S' scan is treated as keyed
                // text.
                if (ContextSpecificAdjustments && Message[0] == 'S' && Message[1] != '/') {
                    StringBuilder fb = new StringBuilder();
                    fb.Append('K');
                    fb.Append(Message.Substring(1));
                    Result = fb.ToString();
                }
            }

            if (CurrentMode == 2) {
                if (CurrentAction == RF_CHECKSCRAPREASON || CurrentAction == RF_CHECKRETURNREASON) {

                    if (Message[0] == 'S' && Message[1] != '/') {
                        StringBuilder fb = new StringBuilder();
                        fb.Append('K');
                        fb.Append(Message.Substring(1));
                        Result = fb.ToString();
                    }
                }
            }

            if (CurrentMode == 3 && CurrentAction == RF_RECEIVESCRAPREASON) {
                if (Message[0] == 'S' && Message[1] != '/') {
                    StringBuilder fb = new StringBuilder();
                    fb.Append('K');
                    fb.Append(Message.Substring(1));
                    Result = fb.ToString();
                }
            }

            // In the receiving menu with fReceiveAllowPlainQuantityBarcode, an unslashed all-digit
            // scan becomes keyed: "S25" becomes "K25", while "S25A" is left alone.
            if (CurrentMode == 3) {
                if (fReceiveAllowPlainQuantityBarcode) {
                    if (CurrentAction == RF_RECEIVEMENU2) {
                        if (Message[0] == 'S' && Message[1] != '/') {
                            string S1 = Message.Substring(1);
                            if (IsAllNumeric(S1)) {
                                StringBuilder fb = new StringBuilder();
                                fb.Append('K');
                                fb.Append(Message.Substring(1));
                                Result = fb.ToString();
                            }
                        }
                    }
                }
            }

            if (CurrentMode == 5 && CurrentAction == RF_KITSCRAPREASON) {
                if (Message[0] == 'S' && Message[1] != '/') {
                    StringBuilder fb = new StringBuilder();
                    fb.Append('K');
                    fb.Append(Message.Substring(1));
                    Result = fb.ToString();
                }
            }
            if (CurrentMode == 11) {
                if (CurrentAction == RF_INSPECTFAILREASON) {
                    if (Message[0] == 'S' && Message[1] != '/') {
                        StringBuilder fb = new StringBuilder();
                        fb.Append('K');
                        fb.Append(Message.Substring(1)); //trim off the S
                        Result = fb.ToString();
                    }
                } else if (CurrentAction == RF_INSPECTCUSTNEWVAL) {
                    StringBuilder fb = new StringBuilder();
                    fb.Append('K');
                    fb.Append(Message.Substring(1)); //trim off the S
                    Result = fb.ToString();
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns true only when every character is a decimal digit. An empty string has no
        /// characters to fail, so it returns true. Here i holds the length and n is the index.
        /// </summary>
        bool IsAllNumeric(string X) {
            for (int i = X.Length, n = 0; n < i; ++n) {
                if (X[n] < '0' || X[n] > '9') return false;
            }
            return true;
        }

        bool CheckListMode() {
            if (CurrentAction == RF_ISSUECHECKLIST) return true;
            if (CurrentAction == RF_CHECKOUTCHECKLIST) return true;
            return false;
        }

        /// <summary>
        /// Forces the type character to 'I'. In slashed form the third character is replaced, not
        /// inserted, so "K/E12" becomes "K/I12". An unslashed scan gets "/I" inserted after the
        /// prefix, so "K12" becomes "K/I12". A "K*" scan is returned unchanged.
        /// </summary>
        string GetKitForceSlashI(string Message) {
            string Result = Message;

            if (Message[1] == '/') {
                if (Message[2] != 'I') {
                    StringBuilder fb = new StringBuilder();
                    fb.Append(Message.Substring(0, 2));
                    fb.Append('I');
                    fb.Append(Message.Substring(3));
                    Result = fb.ToString();
                }
            } else if (Message[1] != '*') {
                StringBuilder fb = new StringBuilder();
                fb.Append(Message[0]);
                fb.Append("/I");
                fb.Append(Message.Substring(1));
                Result = fb.ToString();
            }
            return Result;
        }

        /// <summary>
        /// Created on first access, so callers never see null.
        /// </summary>
        public List<int> ReceivePODetailList {
            get {
                if (_receivePODetailList == null) _receivePODetailList = new List<int>();
                return _receivePODetailList;
            }
        }

        /// <summary>
        /// Builds a Crystal selection formula from the collected PO detail IDs. IDs 7 and 9 give
        /// "7,9," and, once the trailing comma is removed, "{PODETAIL.ID} IN [7,9]". It previews
        /// when fLocalPrintReceiving is set and prints otherwise. Nothing is printed when the list
        /// is empty or the AutoReceiveReport option, which defaults to true, is off.
        /// </summary>
        void PrintReceiveReport(){
            if (GlobalSettingsCache.Get("Options", "AutoReceiveReport", true)) {
                StringBuilder fb = new StringBuilder();
                int n = 0;
                foreach (int x in ReceivePODetailList) {
                    ++n;
                    fb.Append(x);
                    fb.Append(',');
                }
                if (n > 0) {
                    fb.Remove(fb.Length - 1, 1);
                    fb.Insert(0, "{PODETAIL.ID} IN [");
                    fb.Append(']');
                    if (fLocalPrintReceiving) {
                        CmCrystal.PrintAReport("Received.Rpt", PrintCode.Preview, fb.ToString());
                    } else {
                        CmCrystal.PrintAReport("Received.Rpt", PrintCode.Print, fb.ToString());
                    }
                }
            }
            // The counter and ID list are reset even when no report was produced, so each call
            // starts a new receiving batch.
            cItemsReceived = 0;
            ReceivePODetailList.Clear();
        }

        /// <summary>
        /// Fills the Perm flags from security rights. Some flags accept an alternative right:
        /// fScrapMode takes scrap items or change-to-scrapped, fReturn takes return, rework or
        /// scrap, and fAdjust takes adjust bins or stock adjustments. fWOClose instead requires
        /// both the status and close rights.
        /// </summary>
        void SetPermissions() {
            Perm.fIssue = SomethingPermitted("Transaction", "Issue Items");
            Perm.fReIssue = SomethingPermitted("Transaction", "Reissue Items");
            Perm.fScrapMode = SomethingPermitted("Transaction", "Scrap Items");
            if (Perm.fScrapMode == false) {
                Perm.fScrapMode = SomethingPermitted("Serial ID Status", "Change to Scrapped");
            }
            // Unlike fScrapMode, fScrap has no serial-status fallback, so the two can differ for
            // the same user.
            Perm.fScrap = SomethingPermitted("Transaction", "Scrap Items");
            Perm.fScrapFOD = SomethingPermitted("Transaction", "Scrap FOD Items");
            Perm.fReturn = SomethingPermitted("Transaction", "Return Items");
            if (Perm.fReturn == false) {
                Perm.fReturn = SomethingPermitted("Transaction", "Rework Items");
            }
            if (Perm.fReturn == false) {
                Perm.fReturn = SomethingPermitted("Transaction", "Scrap Items");
            }
            Perm.fReceive = SomethingPermitted("Purchasing", "Receive Inventory");
            Perm.fInspect = SomethingPermitted("Purchasing", "Inspect Purchased Items");
            Perm.fCount = SomethingPermitted("Cycle Counting", "Count Bins");
            Perm.fAdjust = SomethingPermitted("Cycle Counting", "Adjust Bins");
            if (Perm.fAdjust == false) {
                Perm.fAdjust = SomethingPermitted("Transaction", "Stock Adjustments");
            }
            Perm.fCalibrate = SomethingPermitted("Transaction", "Certify Gauges");
            Perm.fKits = SomethingPermitted("Kit", "Assemble Kit");
            Perm.fOrder = SomethingPermitted("Purchasing", "Create Purchase Orders");
            Perm.fForceOrder = SomethingPermitted("Crib/Bin", "Edit Crib/Bin");
            Perm.fAssignWO = SomethingPermitted("Work Order", "Assign");
            // fRelocate and fTransfer come from the same right, and fWOLocation below mirrors
            // fWOEdit.
            Perm.fRelocate = SomethingPermitted("Transfers", "Complete Transfers");
            Perm.fTransfer = SomethingPermitted("Transfers", "Complete Transfers");
            Perm.fToCheckedIn = SomethingPermitted("Serial ID Status", "Change to Checked In");
            Perm.fToCheckedOut = SomethingPermitted("Serial ID Status", "Change to Checked Out");
            Perm.fToCalibrate = SomethingPermitted("Serial ID Status", "Change to In Calibration");
            Perm.fToInactive = SomethingPermitted("Serial ID Status", "Change to Inactive");
            Perm.fWOService = SomethingPermitted("Work Order", "Add");
            Perm.fWOEdit = SomethingPermitted("Work Order", "Edit");
            Perm.fWOClose = SomethingPermitted("Work Order", "Status");
            if (Perm.fWOClose) {
                Perm.fWOClose = SomethingPermitted("Work Order", "Close");
            }
            Perm.fWOLabor = SomethingPermitted("Work Order", "Labor");
            Perm.fWOLocation = SomethingPermitted("Work Order", "Edit");
            Perm.fBulkIssue = SomethingPermitted("Transaction", "Bulk Issue");
        }

        /// <summary>
        /// With no current item, it returns true when any item class uses restriction option 1.
        /// With an item, it returns true only when the item's class is found and its option is
        /// exactly 1. An item with an empty class, or a class that is not found, gives false.
        /// </summary>
        bool IssueGreenLight() {
            bool Result = false;

            if (String.IsNullOrEmpty(Hot.ItemID)) {
                if (ITEMCLASS.Count("ITEMRESTRICTIONOPTION=1") > 0) {
                    Result = true;
                } else {
                    Result = false;
                }
            } else if (!String.IsNullOrEmpty(Hot.ItemClass)) {
                ITEMCLASS iITEMCLASS = ITEMCLASS.GetFirst("ItemClass={0}", "", Hot.ItemClass);
                if (iITEMCLASS != null) {
                    if (iITEMCLASS.ItemRestrictionOption != 1) {
                        Result = false;
                    } else {
                        Result = true;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns 0 for no overdue checkouts, 1 for overdue, or 2 for overdue when the
        /// overdue-items option is 2. Checkouts whose serial is on loan are skipped, and the first
        /// remaining overdue one decides the result. When IssueGreenLight is true a result of 2 is
        /// suppressed to 0: with option 2, one overdue checkout and green light, the result is 0
        /// rather than 2.
        /// </summary>
        int IssueEmployeeOverdue(string EmplID) {
            int A;

            A = 0;
            if (nGlobalSettingsOptionsOverdueItems != 0) {

                DateTime d = DateTimeHelper.Now;
                SQLFilterBuilder filter = new SQLFilterBuilder();
                filter.AppendFormat("EMPLOYEE = {0} ", EmplID);
                // DATEDUE is compared against the current time, so a checkout due earlier today
                // already counts as overdue.
                filter.AppendFormat("AND DATEDUE < {0}", d);
                var v = CHECKOUT.GetList(filter.GetFilterString(), "", filter.Parameters);
                foreach (CHECKOUT X in v) {
                    if (X.ItemSerialObject != null) {
                        if (X.ItemSerialObject.IsStatus(GaugeStatuses.Onloan)) {
                            continue;
                        }
                    }
                    A = 1;
                    if (nGlobalSettingsOptionsOverdueItems != 2) {
                        break;
                    }
                    A = 2;
                    break;
                }
            }
            if (IssueGreenLight()) {
                if (A == 2) {
                    //I dont think the operator needed to know
                    return 0;
                }
            }
            return A;
        }
        /// <summary>
        /// The break reports run only when the employee actually changes, and are called while
        /// Hot.LastEmployeeID still holds the previous employee. In issue mode a fresh IssueManager
        /// is created on every call, even for the same employee. Hot.EmployeeID is set every time.
        /// </summary>
        void ChangeEmployee(string NewEmployee, int fFOD) {
            if (String.Equals(Hot.LastEmployeeID, NewEmployee) == false) {
                DoSomeReportsOnEmployeeBreak();
                Hot.LastEmployeeID = NewEmployee;
                Hot.LastEmployeeFOD = fFOD;
            }
            if (CurrentMode == 1) {
                TheGrandIssueManager = IssueManager.Create();
                TheGrandIssueManager.EmployeeID = NewEmployee;
            }
            Hot.EmployeeID = NewEmployee;
        }

        /// <summary>
        /// "Employee" maps to the current employee. Any other name is matched case-insensitively
        /// against the six user-table names, and the first matching slot's ID is returned. An
        /// unknown name gives String.Empty.
        /// </summary>
        string IssueGetOtherID(string Partner) {
            string Result = String.Empty;
            UserTableInfoList GlobalUsers = UserTableInfoList.GlobalList;

            if (Partner.Equals("Employee", StringComparison.OrdinalIgnoreCase)) {
                Result = Hot.EmployeeID;
            } else {
                for (int i = 0; i < 6; ++i) {
                    string GenusClass = GlobalUsers[i].Table;
                    if (!String.IsNullOrEmpty(GenusClass)) {
                        if (GenusClass.Equals(Partner, StringComparison.OrdinalIgnoreCase)) {
                            Result = Hot.UserID[i];
                            break;
                        }
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Clears any dependent user-table slot whose ID no longer passes an active-row count on
        /// its own table. When the partner table has a current ID, the count is also constrained by
        /// UserTableInfo's dependency filter. Slots run from 0 to 5, so a slot that depends on a
        /// lower slot cleared earlier in this loop sees an empty partner ID and gets only the
        /// existence check.
        /// </summary>
        void IssueUserTableDependencies() {
            int i;
            UserTableInfoList GlobalUsers = UserTableInfoList.GlobalList;
            for (i = 0; i < 6; ++i) {
                if (!String.IsNullOrEmpty(Hot.UserID[i])) {
                    int A = 0;
                    int B = 0;
                    if (GlobalUsers[i].IsDependentItem) {
                        string WC;
                        string WID;
                        bool fDependTrue;
                        fDependTrue = false;
                        WC = GlobalUsers[i].GetOtherTable;
                        WID = IssueGetOtherID(WC);
                        A = GlobalUsers[i].GetFromIDType;
                        B = GlobalUsers[i].GetToIDType;
                        SQLFilterBuilder Filter = new SQLFilterBuilder(String.Format("SELECT COUNT(*) FROM {0} WHERE ", GlobalUsers[i].Table));
                        Filter.AppendFormat("ID={0} AND (USERINACTIVE IS NULL OR USERINACTIVE=0)", Hot.UserID[i]);
                        if (!String.IsNullOrEmpty(WID)) {
                            UserTableInfo.AppendUserDependencyFilter(Filter, WID, A, B);
                        }

                        if (SQLCommandScalarParamsEx<int>.ExecuteScalar(Filter.GetFilterString(), Filter.Parameters) > 0) {
                            fDependTrue = true;
                        }
                        if (fDependTrue == false) {
                            Hot.UserID[i] = String.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the display name of each of the six slots. An unused slot ends with an empty
        /// name and its ID untouched. An employee-backed or table-backed slot takes the name of its
        /// active row, or clears its ID and TakeEmptyUserID when no active row exists. A slot with
        /// no table uses the typed ID itself as its name.
        /// </summary>
        void GetUserNames() {
            UserTableInfoList GlobalUsers = UserTableInfoList.GlobalList;
                
        
            for (int i = 0; i < 6; ++i) {
                Hot.UserName[i] = String.Empty;
                if ( (GlobalUsers[i].IsUsed(Hot.UserContext)) ) {
                    if ( (!String.IsNullOrEmpty(GlobalUsers[i].Table)) && (!String.IsNullOrEmpty(Hot.UserID[i]))) {
                        if (GlobalUsers[i].Table.Equals("Employee", StringComparison.OrdinalIgnoreCase)) {
                            EMPLOYEE xEMPLOYEE = EMPLOYEE.GetFirst("ID={0} AND (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE=0)", "", Hot.UserID[i]);
                            if (xEMPLOYEE != null) {
                                Hot.UserName[i] = xEMPLOYEE.Name;
                                Hot.UserExcludeUnrestricted[i] = false;
                            } else {
                                Hot.UserID[i] = String.Empty;
                                Hot.TakeEmptyUserID[i] = false;
                            }
                        } else {
                            IUserTableData xcrib = UserTableInfoList.GlobalList[i].GetFirst("ID={0} AND (USERINACTIVE IS NULL OR USERINACTIVE=0)", "", Hot.UserID[i])
                                as IUserTableData;
                            if (xcrib != null) {
                                Hot.UserName[i] = xcrib.Name;
                                // ExcludeUnrestricted is nullable, and only a present non-zero
                                // value sets the flag. Employee-backed slots always clear it.
                                Hot.UserExcludeUnrestricted[i] = xcrib.ExcludeUnrestricted.GetValueOrDefault() != 0;
                            } else {
                                Hot.UserID[i] = String.Empty;
                                Hot.TakeEmptyUserID[i] = false;
                            }
                        }
                    } else if ( (GlobalUsers[i].IsUsed(Hot.UserContext)) && String.IsNullOrEmpty(GlobalUsers[i].Table) && (!String.IsNullOrEmpty(Hot.UserID[i])) ) {
                        Hot.UserName[i] = Hot.UserID[i];
                    }
                }
            }
        }
    }
}
