/*
 * Handles the text messages a handheld terminal sends. It turns commands of the form two
 * characters, a dash and a word into mode changes. It also maps function-key codes, builds an
 * uploaded batch file in memory from hex text, and turns batches of RFID tags into screen updates.
 * Each mode change first prints any pending reports and resets parts of the session, then sets
 * CurrentMode and the next action through SetCurrentAction. The file helpers share MemFile and
 * MemFileName: appends fill the stream, the checksum and rename read it from the start, and rename
 * saves it and then deletes it. Most other helpers read or write the shared Hot session record and
 * reply through RadioGramRaw.
 */
namespace ValviVik.CribMaster.Mobile {
    using Csla;
    using Csla.Data;
    using Csla.Validation;
    using Csla.WORMapper;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using ValviVik.CribMaster.BOL;
    using ValviVik.CribMaster.BOL.Managers.IssueManager;
    using ValviVik.CribMaster.Data;
    using ValviVik.CribMaster.Data.Util;
    using ValviVik.CribMaster.Util;
    using ValviVik.CribMaster.Crystal;
    
    
    public partial class RFMgr {
        
        /// <summary>
        /// Returns true when the message is a jump command it has handled, and false so the caller
        /// can treat the message some other way. The keyword checks run top to bottom and the first
        /// match returns, so their order decides which branch wins when several could apply.
        /// </summary>
        private bool HyperJump(string Message) {
            // No jump is honoured until someone is logged in.
            if (string.IsNullOrEmpty(this.Hot.LoginID)) {
                return false;
            }
            // A command needs a dash at index 2 and at least one character after it. For example,
            // "AB-COUNT" gives pStr "COUNT".
            if (((Message.Length > 3) 
                        && (Message[2] == '-'))) {
                int lNumber = 0;
                string pStr = Message.Substring(3);
                // atol returns 0 for text that is not a number, so keyword messages never match
                // the numeric codes tested below. "AB-32811" gives 32811 and triggers RECEIVE just
                // as "AB-RECEIVE" does.
                lNumber = atol(Message.Substring(3));
                if ((this.Perm.fIssue 
                            && pStr.Equals("ISSUE", StringComparison.OrdinalIgnoreCase))) {
                    // With the issue/return toggle on, an employee already chosen in mode 2 or 12
                    // carries straight into issue.
                    if (fToggleIssueReturn) {
                        if (((this.CurrentMode == 2) 
                                    || (this.CurrentMode == 12))) {
                            if (!string.IsNullOrEmpty(this.Hot.EmployeeID)) {
                                this.PrintReceiveReport();
                                DoSomeReportsOnModeBreak();
                                this.NotPO();
                                // Hot.EmployeeID is copied into RX before NotEmployee is called,
                                // so IssueEmployeeID still has the scanned employee and can
                                // reenter issue mode without another employee scan.
                                this.RX = this.Hot.EmployeeID;
                                this.NotEmployee();
                                this.NotCheckList();
                                this.IssueBulkMode = false;
                                this.fReserve = false;
                                this.CurrentMode = 1;
                                IssueEmployeeID(this, false);
                                return true;
                            }
                        }
                    }
                    // Plain ISSUE: issue mode 1 with the bulk and reservation flags cleared,
                    // starting at action 8.
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.NotCheckList();
                    this.IssueBulkMode = false;
                    this.fReserve = false;
                    this.CurrentMode = 1;
                    this.SetCurrentAction(8);
                    return true;
                }
                // Numeric alias for ISSUE with the same reset and target as the keyword path
                // above.
                if ((this.Perm.fIssue 
                            && (lNumber == 32820))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.NotCheckList();
                    this.IssueBulkMode = false;
                    this.fReserve = false;
                    this.CurrentMode = 1;
                    this.SetCurrentAction(8);
                    return true;
                }
                // MENU needs only a login. It prints nothing, keeps the current mode and only
                // changes the action.
                if (pStr.Equals("MENU", StringComparison.OrdinalIgnoreCase)) {
                    this.SetCurrentAction(6);
                    return true;
                }
                if ((this.Perm.fIssue 
                            && fAllowReservations)) {
                    // A reservation is issue mode 1 with fReserve set. "RESRVE" is accepted as a
                    // second spelling. Unlike ISSUE, the checklist is not reset here.
                    if (((pStr.Equals("RESERVE", StringComparison.OrdinalIgnoreCase) 
                                || pStr.Equals("RESRVE", StringComparison.OrdinalIgnoreCase)) 
                                && fAllowReservations)) {
                        this.PrintReceiveReport();
                        DoSomeReportsOnModeBreak();
                        this.NotPO();
                        this.NotEmployee();
                        this.IssueBulkMode = false;
                        this.fReserve = true;
                        this.CurrentMode = 1;
                        this.SetCurrentAction(8);
                        return true;
                    }
                }
                // Needs the bulk-issue permission and the bulk-order option. It enters issue mode
                // 1 with IssueBulkMode set.
                if (((this.Perm.fBulkIssue 
                            && fBulkOrder) 
                            && pStr.Equals("BULK", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.IssueBulkMode = true;
                    this.fReserve = false;
                    this.CurrentMode = 1;
                    this.SetCurrentAction(8);
                    return true;
                }
                // When express return is enabled it claims both the RETURN keyword and code 32821
                // before the ordinary return branches below, sending them to mode 19.
                if ((this.Perm.fReturn 
                            && fReturnExpress)) {
                    if (((lNumber == 32821) 
                                || pStr.Equals("RETURN", StringComparison.OrdinalIgnoreCase))) {
                        this.PrintReceiveReport();
                        DoSomeReportsOnModeBreak();
                        this.NotPO();
                        this.NotEmployee();
                        this.NotCheckList();
                        this.CurrentMode = 19;
                        this.SetCurrentAction(RF_RETURNEXSTART);
                        return true;
                    }
                }
                if ((this.Perm.fReturn 
                            && pStr.Equals("RETURN", StringComparison.OrdinalIgnoreCase))) {
                    // Mirror of the ISSUE toggle: an employee already chosen in issue mode is
                    // copied to RX and taken straight into return mode 2 through
                    // CheckoutEmployeeID.
                    if (fToggleIssueReturn) {
                        if (((this.CurrentMode == 1) 
                                    && !string.IsNullOrEmpty(this.Hot.EmployeeID))) {
                            this.PrintReceiveReport();
                            DoSomeReportsOnModeBreak();
                            this.NotPO();
                            this.RX = this.Hot.EmployeeID;
                            this.NotEmployee();
                            this.NotCheckList();
                            this.CurrentMode = 2;
                            this.CheckoutEmployeeID();
                            return true;
                        }
                    }
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.NotCheckList();
                    this.CurrentMode = 2;
                    this.SetCurrentAction(RF_CHECKMENU1);
                    return true;
                }
                // By this point a user with return permission who typed RETURN has already been
                // handled by the branch above. In practice this block only catches code 32821 when
                // express return is off.
                if (this.Perm.fReturn) {
                    if (((lNumber == 32821) 
                                || pStr.Equals("RETURN", StringComparison.OrdinalIgnoreCase))) {
                        this.PrintReceiveReport();
                        DoSomeReportsOnModeBreak();
                        this.NotPO();
                        this.NotEmployee();
                        this.NotCheckList();
                        this.CurrentMode = 2;
                        this.SetCurrentAction(RF_CHECKMENU1);
                        return true;
                    }
                }
                if (this.Perm.fReceive) {
                    if (((lNumber == 32811) 
                                || pStr.Equals("RECEIVE", StringComparison.OrdinalIgnoreCase))) {
                        this.PrintReceiveReport();
                        DoSomeReportsOnModeBreak();
                        this.NotPO();
                        this.NotEmployee();
                        // The received-item counter starts from zero for each new receive session.
                        this.cItemsReceived = 0;
                        this.CurrentMode = 3;
                        this.SetCurrentAction(RF_RECEIVEMENU1);
                        return true;
                    }
                }
                if (this.Perm.fCount) {
                    if (((lNumber == 32832) 
                                || pStr.Equals("COUNT", StringComparison.OrdinalIgnoreCase))) {
                        this.PrintReceiveReport();
                        DoSomeReportsOnModeBreak();
                        this.NotPO();
                        this.NotEmployee();
                        this.CurrentMode = 4;
                        this.SetCurrentAction(RF_COUNTCRIBBIN);
                        return true;
                    }
                }
                // REKIT needs the kit permission plus both kit options. It enters kit mode 5 with
                // fRebuild set.
                if ((((this.Perm.fKits 
                            && fKitBuilder) 
                            && fKitRebuilder) 
                            && pStr.Equals("REKIT", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.fRebuild = true;
                    this.CurrentMode = 5;
                    this.SetCurrentAction(RF_KITSTART);
                    return true;
                }
                // The remaining keyword branches each need a permission flag and/or an option
                // flag. Each picks a mode number and a starting action; several modes share a
                // number and differ only in the action.
                if (((this.Perm.fInspect 
                            && fAllowInspect) 
                            && pStr.Equals("INSPECT", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 11;
                    this.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
                    return true;
                }
                if (((this.Perm.fTransfer 
                            && fAllowTransfer) 
                            && pStr.Equals("TRANSFER", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 9;
                    this.SetCurrentAction(RF_TRANSFERDESTINATION);
                    return true;
                }
                if (((this.Perm.fRelocate 
                            && fAllowRelocation) 
                            && pStr.Equals("LOCATE", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 8;
                    this.SetCurrentAction(RF_LOCATESOURCE);
                    return true;
                }
                if (((this.Perm.fAdjust 
                            && fAllowAdjust) 
                            && pStr.Equals("ADJUST", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 10;
                    this.SetCurrentAction(RF_ADJUSTCRIBBIN);
                    return true;
                }
                if (((this.Perm.fReturn 
                            && fAllowReturnNew) 
                            && pStr.Equals("RETNEW", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 12;
                    this.SetCurrentAction(RF_RETNEWSCANITEM);
                    return true;
                }
                // The four WO commands all use mode 13 and differ only in the starting action.
                // WOMODE tests WOCapable() instead of a permission flag.
                if (((this.WOCapable() 
                            && fAllowWOWork) 
                            && pStr.Equals("WOMODE", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 13;
                    this.SetCurrentAction(RF_WOSTART);
                    return true;
                }
                if (((this.Perm.fWOLocation 
                            && fAllowWOWork) 
                            && pStr.Equals("WOTRACK", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 13;
                    this.SetCurrentAction(RF_WOTRACK);
                    return true;
                }
                if (((this.Perm.fWOClose 
                            && fAllowWOWork) 
                            && pStr.Equals("WOCLOSE", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 13;
                    this.SetCurrentAction(RF_WOTRACKCLOSE);
                    return true;
                }
                if (((this.Perm.fWOLabor 
                            && fAllowWOWork) 
                            && pStr.Equals("WOLABOR", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 13;
                    // Labour entry starts with the logged-in user already set as the work-order
                    // employee.
                    this.Hot.WOEmployee = this.Hot.LoginID;
                    this.Hot.WOEmployeeName = this.Hot.LoginName;
                    this.SetCurrentAction(RF_WOLABORSTART);
                    return true;
                }
                if (((this.Perm.fWOEdit 
                            && fAllowWOWork) 
                            && pStr.Equals("WOTASKS", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 13;
                    this.SetCurrentAction(RF_WOTASKSTART);
                    return true;
                }
                // LINKS depends only on two options, not on any user permission.
                if (((fSendExtraInfo 
                            && fAllowLinks) 
                            && pStr.Equals("LINKS", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 14;
                    this.SetCurrentAction(RF_LINKSTART);
                    return true;
                }
                if (((this.Perm.fScrapMode 
                            && fAllowScrapMode) 
                            && pStr.Equals("SCRAP", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 15;
                    this.SetCurrentAction(RF_SCRAPSTART);
                    return true;
                }
                if ((fAllowAssignMode 
                            && pStr.Equals("ASSIGN", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 16;
                    this.SetCurrentAction(RF_ASSIGNSTART);
                    return true;
                }
                if (((this.Perm.fForceOrder 
                            && fAllowForceOrder) 
                            && pStr.Equals("ORDER", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 17;
                    this.SetCurrentAction(RF_FORCEORDERSTART);
                    return true;
                }
                if ((fAllowRFID 
                            && pStr.Equals("RFID", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 18;
                    this.SetCurrentAction(RF_RFIDMENU);
                    return true;
                }
                // The RFIDCOUNT start depends on options: serial counting wins over one-bin
                // counting. One-bin counting clears fRFIDOneBinCounted before it starts.
                if ((fAllowRFID 
                            && pStr.Equals("RFIDCOUNT", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.CurrentMode = 18;
                    if (fRFIDCountSerial) {
                        this.SetCurrentAction(RF_RFIDCOUNTREADING);
                    }
                    else {
                        if (fRFIDCountOneBin) {
                            this.fRFIDOneBinCounted = false;
                            this.SetCurrentAction(RF_RFIDCOUNTONEBIN);
                        }
                        else {
                            this.SetCurrentAction(RF_RFIDCOUNTSTART);
                        }
                    }
                    return true;
                }
                if ((this.fAllowServiceMode 
                            && pStr.Equals("SERVICE", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    // SERVICE and OUTS also call NotWO, which the other mode switches do not.
                    this.NotWO();
                    this.CurrentMode = 20;
                    this.SetCurrentAction(RF_WOSERVICESTART);
                    return true;
                }
                if ((fAllowOuts 
                            && pStr.Equals("OUTS", StringComparison.OrdinalIgnoreCase))) {
                    this.PrintReceiveReport();
                    DoSomeReportsOnModeBreak();
                    this.NotPO();
                    this.NotEmployee();
                    this.NotWO();
                    this.CurrentMode = 21;
                    this.SetCurrentAction(RF_OUTSSTART);
                    return true;
                }
            }
            // Reached for a message without the dash prefix, an unknown keyword, or a keyword
            // whose permission or option is off.
            return false;
        }
        
        //  Check if this is a function with a hyperattached *
        private string HyperFunction(string Message, out bool fHyper) {
            // fHyper stays false, and the message comes back unchanged, unless a key code is
            // produced.
            fHyper = false;

            // Returning early avoids reading index 2 of a string that is too short to have one.
            if (Message.Length <= 2) return Message;
            if (Message[2] == '-') {
                // A numeric suffix of 2 maps to "K*4". For example, "AB-2" and "AB-02" both return
                // "K*4".
                if (this.atol(Message.Substring(3)) == 2) {
                    StringBuilder outStr = new StringBuilder();
                    outStr.Append('K');
                    outStr.Append('*');
                    outStr.Append('4');
                    fHyper = true;
                    return outStr.ToString();
                }
                else if (Message.Length == 5 && Message[3] == 'F') {
                    if (Message[4] >= '1' && Message[4] <= '4') {
                        StringBuilder outStr = new StringBuilder();
                        outStr.Append('K');
                        outStr.Append('*');
                        outStr.Append(Message[4]);
                        fHyper = true;
                        return outStr.ToString();
                    }
                }
            }
            return Message;
        }
        
        //  Check if this is an O character following an S character and strip it out if so
        private string PreprocessSlashForFullASCII(string Message) {
            // The message must be at least three characters long. An 'O' at index 2 is removed and
            // the rest is joined back together, so "S/OABC" becomes "S/ABC".
            if (Message[2] == 'O') {
                StringBuilder outStr = new StringBuilder();
                outStr.Append(Message.Substring(0, 2));
                outStr.Append(Message.Substring(3));
                return outStr.ToString();
            }
            return Message;
        }
        
        /// <summary>
        /// Saves the buffered upload as a BinaryImage record with extension BCH and then discards
        /// the buffer. It returns "FAIL" when nothing is buffered or the buffer is too large, and
        /// "OK" after the save.
        /// </summary>
        private string DoTheFileRename(string TheRequest) {
            string answer = "FAIL";
            if ((this.MemFile != null) 
                        && (this.MemFile.Length < 2147483647)) {
                BinaryImage theEntry = WORMapperBusinessBase<BinaryImage>.Create();
                theEntry.ImageData = new byte[((int)(this.MemFile.Length))];
                // Appends leave the stream position at the end, so it must be rewound before
                // reading.
                this.MemFile.Seek(0, SeekOrigin.Begin);
                this.MemFile.Read(theEntry.ImageData, 0, ((int)(this.MemFile.Length)));
                theEntry.FileName = this.MemFileName;
                theEntry.FileExt = "BCH";
                theEntry.ImageDescription = ".BCH Batch File";
                theEntry.ImageSize = ((int)(this.MemFile.Length));
                theEntry.ImageSourceType = 2;
                theEntry.RetentionType = 0;
                // If Save throws, the exception leaves this method before DoTheFileDelete runs, so
                // the buffer is kept for another attempt.
                theEntry = theEntry.Save();
                answer = "OK";
                // Clearing the buffer makes the next append start a new file instead of extending
                // the saved one.
                DoTheFileDelete("No Name Required");
            }
            return answer;
        }
        
        private string DoTheFileDelete(string TheRequest) {
            // Always answers "OK", even when there is no buffer to discard.
            string answer = "OK";
            if (this.MemFile != null) {
                this.MemFile.Dispose();
                // Setting MemFile to null makes the next DoTheFileAppend create a fresh stream.
                this.MemFile = null;
                this.MemFileName = string.Empty;
            }
            return answer;
        }
        
        /// <summary>
        /// Folds the buffered bytes into a running CRC from KeyStoneHelper.GetCRC, reading
        /// 1000-byte chunks from the start of the stream. ThisBytes tells GetCRC how many bytes of
        /// each chunk are valid. A 2500-byte file is read as 1000, 1000 and 500 bytes. With no
        /// buffer the result is 0.
        /// </summary>
        private long DoTheFileCheckSum(string TheRequest) {
            int Sync = 0;
            byte[] OneBuffer = new byte[1000];
            if (this.MemFile != null) {
                long TotalData = this.MemFile.Length;
                this.MemFile.Seek(0, SeekOrigin.Begin);
                while (TotalData > 0) {
                    int ThisBytes = this.MemFile.Read(OneBuffer, 0, 1000);
                    Sync = KeyStoneHelper.GetCRC(new ASCIIEncoding().GetString(OneBuffer), ThisBytes, Sync);
                    TotalData -= ThisBytes;
                }
            }
            return Sync;
        }
        
        /// <summary>
        /// Adds one tab-separated chunk to the upload: a leading field that is skipped, the file
        /// path, a declared character count, and hex-pair content. For example,
        /// "X\tC:\\in\\A.BCH\t6\t0A1B2C" sets MemFileName to "A.BCH" and writes three bytes.
        /// Answers "OK" even when no bytes are written.
        /// </summary>
        private string DoTheFileAppend(string TheRequest) {
            string FileName = string.Empty;
            string FileLength = string.Empty;
            string FileContent = string.Empty;
            if (this.MemFile == null) {
                // The stream is created on the first append and kept between calls, so successive
                // chunks build up one file until a rename or delete.
                this.MemFile = new MemoryStream(32768);
            }
            int Offset;
            string answer = "OK";
            Offset = TheRequest.IndexOf('\t');
            // Offset must be positive, so a field is only consumed when it has at least one
            // character. If there is a leading tab the text is left as it is and the later fields
            // shift.
            if ((Offset != -1) 
                        && (Offset > 0)) {
                TheRequest = TheRequest.Substring((Offset + 1));
            }
            Offset = TheRequest.IndexOf('\t');
            if ((Offset != -1) 
                        && (Offset > 0)) {
                FileName = TheRequest.Substring(0, Offset);
                // Only the part after the last backslash is kept, so a client path such as
                // "C:\\in\\A.BCH" becomes "A.BCH".
                int last = FileName.LastIndexOf('\\');
                if (last != -1) {
                    FileName = FileName.Substring(last + 1);
                }
                this.MemFileName = FileName;
                TheRequest = TheRequest.Substring((Offset + 1));
            }
            Offset = TheRequest.IndexOf('\t');
            if ((Offset != -1) 
                        && (Offset > 0)) {
                FileLength = TheRequest.Substring(0, Offset);
                FileContent = TheRequest.Substring((Offset + 1));
            }
            // A missing or non-numeric length gives 0, and then no bytes are written.
            int declaredLength = this.atol(FileLength);
            // Two characters make one byte. The loop stops at the declared character count or when
            // fewer than two content characters remain, so an odd trailing character is ignored.
            for (int walk = 0; (walk < declaredLength) 
                        && ((walk + 1) < FileContent.Length); walk += 2) {
                byte major = ((byte)(FileContent[walk]));
                byte minor = ((byte)(FileContent[(walk + 1)]));
                // Characters from '0' (48) up to RF_CHECKREWORK take their value minus 48. Any
                // other character is rebased using RF_RECEIVEBADPO plus 10.
                if ((major >= 48) 
                            && (major <= RF_CHECKREWORK)) {
                    major = ((byte)((major - 48)));
                }
                else {
                    major = ((byte)(((major - RF_RECEIVEBADPO) 
                                    + 10)));
                }
                if ((minor >= 48) 
                            && (minor <= RF_CHECKREWORK)) {
                    minor = ((byte)((minor - 48)));
                }
                else {
                    minor = ((byte)(((minor - RF_RECEIVEBADPO) 
                                    + 10)));
                }
                // The first character gives the high four bits and the second the low four. The
                // sum is cast down to a single byte.
                byte nowByte = ((byte)(((major * 16) + minor)));
                this.MemFile.WriteByte(nowByte);
            }

            return answer;
        }
        
        /// <summary>
        /// Takes the text after a "TAGS|" marker as pipe-terminated tags, adds each through
        /// RFIDAddOneTag, and updates the screen for the current action only if TagMapPerm grew.
        /// Text after the last pipe is ignored: "..TAGS|A1|B2|C3" adds only A1 and B2.
        /// </summary>
        private void RFIDAddTags(string SomeTags) {
            int Initial;
            string Line03 = string.Empty;
            int Initial_OnTargetPrior = 0;
            int Initial_OnTargetNow = 0;

            string ConditionalNotUpdated = string.Empty;
            SomeTags.ToUpperInvariant();
            string TagText = "TAGS|";
            int Offset = SomeTags.IndexOf(TagText);
            // The marker must be found at a positive index, so a message with the marker at its
            // very start is ignored as well as one without it.
            if (Offset <= 0) {
                return;
            }

            // The count before the batch is kept so that a batch which adds nothing to TagMapPerm
            // causes no screen update.
            Initial = TagMapPerm.Count;
            if (CurrentAction == RF_RFIDCOUNTREADING && fRFIDCountOneBin) {
                // The on-target count before the batch is the baseline for deciding whether this
                // batch added on-target tags.
                Initial_OnTargetPrior = RFIDCountOnTarget();
            }


            bool Working = true;
            int Walk = (Offset + TagText.Length);
            while (Working) { 
                int End = SomeTags.IndexOf('|', Walk);
                if (End > 0) {
                    string OneTag = SomeTags.Substring(Walk, (End - Walk));
                    

                    // The flag is reset before each tag, so when it is tested below it can reflect
                    // only the last tag of the batch.
                    fRFIDUpdatedSerialLastCount = false;

                    RFIDAddOneTag(OneTag);
                    Walk = (End + 1);

                }
                else {
                    Working = false;
                }
            }
            int TagCount = TagMapPerm.Count;
            if (TagCount - Initial != 0) {
                if (CurrentAction == RF_RFIDCOUNTREADING && fRFIDCountSerial) {
                    if (fRFIDUpdatedSerialLastCount) {
                        Line03 = "@_14!Tags Read" + "\r\n" + "F1=DONE F4=CANCEL";
                    }
                    else {
                        Line03 = "_14!Tags Read" + "\r\n" + "F1=DONE F4=CANCEL";
                    }
                }
                else if (CurrentAction == RF_RFIDCOUNTREADING && fRFIDCountOneBin) {
                    ConditionalNotUpdated = string.Empty;
                    Initial_OnTargetNow = RFIDCountOnTarget();
                    // The "@" marker is added only when this batch raised the on-target count. The
                    // quantity shown is on-target tags times the item's default quantity, so 3
                    // tags with a default of 5 show "Quantity 15".
                    if (Initial_OnTargetNow > Initial_OnTargetPrior) {
                        ConditionalNotUpdated = "@";
                    }

                    Line03 = string.Format("{0}_14!{1} Tags Read" + "\r\n" + "Quantity {2}" + "\r\n" + "F1=DONE F4=CANCEL", ConditionalNotUpdated, Initial_OnTargetNow, (Initial_OnTargetNow * Hot.ItemDefaultQuantity));                            
                }
                else if (CurrentAction == 579 
                            || CurrentAction == 582 
                            || CurrentAction == 619 
                            || CurrentAction == 741 
                            || CurrentAction == RF_RFIDASSIGNREADITEM 
                            || CurrentAction == RF_RFIDCOUNTREADING) {
                    string Unupdated = "@";
                    // For a single tag, the first non-empty m_Tag is stored in
                    // Hot.RFIDDisplayTagValue and shown. If every entry is empty, the previously
                    // stored value is shown instead.
                    if (TagCount == 1) {
                        string Last = string.Empty;
                        foreach (COpenTag Walker in TagMapPerm.Values){
                            Last = Walker.m_Tag;
                            if (!string.IsNullOrEmpty(Last))
                            {
                                Hot.RFIDDisplayTagValue = Last;
                                break;
                            }
                        }
                        Line03 = string.Format("{0}_14!{1} Tag Read" + "\r\n" + "{2}" + "\r\n" + "F1=DONE F4=CANCEL", Unupdated, TagCount, Hot.RFIDDisplayTagValue);                            
                    }
                    else {
                        Line03 = string.Format("{0}_14!{1} Tags Read" + "\r\n" + "F1=DONE F4=CANCEL", Unupdated, TagCount);                            
                    }
                }
                else if (CurrentAction == RF_RFIDFINDREADSERIAL) {
                    if (TagCount != 0) {

                        string temp;
                        bool fFound = false;
                        foreach (COpenTag Walker in TagMapPerm.Values) {
                            temp = Walker.m_Tag;
                            if (!string.IsNullOrEmpty(temp) && temp.Equals(Hot.RFIDTag, StringComparison.OrdinalIgnoreCase)) {
                                fFound = true;
                                break;
                            }
                        }
                        if (fFound) {
                            Line03 = string.Format("@_4!Tag Found {0}" + "\r\n" + "{1}" + "\r\n" + "F4=DONE", ++Hot.RFIDTagCount, Hot.RFIDTag);
                        }
                        else {
                            Line03 = string.Format("_4!Not Found Yet" + "\r\n" + "{0}" + "\r\n" + "F4=DONE", Hot.RFIDTag);
                        }
                        // The map is emptied after each find batch, so the next batch's starting
                        // count is zero and any tag read counts as growth.
                        TagMapPerm.Clear();
                    }
                    else {
                        Line03 = string.Format("_4!Not Found Yet" + "\r\n" + "{0}" + "\r\n" + "F4=DONE", Hot.RFIDTag);
                    }
                }
                // Sent whenever the map grew, even when the current action matched no branch and
                // Line03 is still empty.
                SetDisplay(Line03);
            }
        }
        
        /// <summary>
        /// Parses an int and returns 0 on failure, so "0" and junk text give the same result. A
        /// leading sign and surrounding whitespace are accepted, and values outside the int range
        /// also give 0.
        /// </summary>
        private int atol(string p) {
            int l;
            if ((int.TryParse(p, out l) == false)) {
                l = 0;
            }
            return l;
        }
        
        /// <summary>
        /// Returns the cached crib's area, or an empty string when the crib is not found. Only when
        /// fMaster is set does a missing crib also send a "BEBATCH\tINVALID HOME CRIB n" message to
        /// the terminal.
        /// </summary>
        private string FetchHomeArea(int TheCrib, bool fMaster) {
            string Area = string.Empty;
            Crib TheEntry = Crib.GetCachedCrib(TheCrib);
            if (TheEntry is Crib) {
                Area = TheEntry.CribArea;
            }
            else {
                if (fMaster) {
                    string BadBatch = string.Format("BEBATCH\tINVALID HOME CRIB {0}", TheCrib);
                    this.RadioGramRaw(BadBatch);
                }
            }
            return Area;
        }
        
        private void RadioGramRaw(string Answer) {
            // The outgoing text is logged before it is sent, marked with the " <- " arrow because
            // bIn is false.
            this.LogInfo(false, Answer, new object[0]);
            string RFregNbr = "[~]";
            // Frames the answer for the socket: "BEBATCH\tX" is sent as "I[~]RBEBATCH\tX\r\n".
            string radioGram = string.Format("I{0}R{1}\r\n", RFregNbr, Answer);
            this.SockWrite(radioGram);
        }
        
        private void LogInfo(bool bIn, string Answer, params object[] parameters) {
            // Each log line starts with the device's ClientID, then the direction arrow, then the
            // message text.
            StaticLogger<Debug>.LogInfo((this._device.ClientID + ((bIn ? " -> " : " <- ") + Answer)));
        }
        
        private void DoSomeReportsOnModeBreak() {
            // A mode change prints only the return report. The issue reports and labels wait until
            // the employee changes or LastGasp runs.
            this.ReturnReport();
        }
        
        // PRINTS ISSUE REPORTS WHICH MIGHT BE NEEDED SEVERAL TIMES, RESETS BATCH ON EMPLOYEE BREAK
        private void DoSomeReportsOnEmployeeBreak() {
            // ANYTHING FIRED HERE SHOULD ALSO FIRE ON LAST GASP BELOW
            this.ReturnReport();
            // IssueReport must run before the batch ID is zeroed below, because it prints by
            // Hot.IssueBatchID.
            this.IssueReport();
            // Labels are printed only when label printing is configured, no reservation is in
            // progress, a batch exists and bins were collected. Clearing MyIssueBins afterwards
            // stops the same bins from being labelled again.
            if (((this.nIssueEmLabels > 0) 
                        && ((this.fReserve == false) 
                        && ((this.Hot.IssueBatchID > 0) && (this.MyIssueBins.Count > 0))))) {
                IssueManager.PrintIssueLabels(this.MyIssueBins, this.Hot.IssueBatchID, delegate(string filter, int crib){
                    // Each filter produces one label job on the label printer configured for the
                    // session's master crib.
                    CmCrystal.PrintOneRecordReport("TransLab.Rpt", filter, ValviVik.Crystal.Interface.PrintCode.PreviewPrint, Crib.GetCachedCrib(this.Hot.MasterCrib).LabelPrinterName);
                }
                );
                this.MyIssueBins.Clear();
            }
            // Both IDs are reset whether or not anything printed, so the next employee starts a
            // new issue batch and reservation.
            this.Hot.IssueBatchID = 0;
            this.Hot.ReservationNo = 0;
        }

        /// <summary>
        /// To be called from timerouts/vms restarts/server sleep/cablepulls etc.
        /// These probably ought to happen even if printing is disabled so they remain in
        /// their own separate routine.
        /// ONLY call this from lastgasp because of ReturnReport.
        /// </summary>
        public void LastGasp() {
            this.DoSomeReportsOnEmployeeBreak();
        }
        
        private void IssueReport() {
            // Nothing prints while reserving. Otherwise two settings work independently: AutoPrint
            // prints the pick reports and CheckOutReportIssue prints the checkout report. Both
            // require fIssueReport and a non-zero batch.
            if ((this.fReserve == false)) {
                if (((this.fIssueReport && (this.Hot.IssueBatchID != 0)) 
                            && ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Options", "AutoPrint", false))) {
                    CmCrystal.PrintOneRecordReport("TranPick.rpt", "Trans.BatchID", this.Hot.IssueBatchID, ValviVik.Crystal.Interface.PrintCode.PreviewPrint);
                    // The second pick report is printed only if it exists, filtered by the formula
                    // "{Trans.BatchId} = n". Batch 42 gives "{Trans.BatchId} = 42".
                    CmCrystal.PrintAReportIfExists("TranPic2.Rpt", ValviVik.Crystal.Interface.PrintCode.PreviewPrint, string.Format("{0} = {1}", "{Trans.BatchId}", this.Hot.IssueBatchID));
                }
                if (((this.fIssueReport && (this.Hot.IssueBatchID != 0)) 
                            && ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Options", "CheckOutReportIssue", false))) {
                    // With the FOD-only setting on, the checkout report prints only when the last
                    // employee's FOD value is non-zero.
                    if (((ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Options", "CORptIssueFODOnly", false) == false) 
                                || (this.Hot.LastEmployeeFOD != 0))) {
                        CmCrystal.PrintOneRecordReport("EmployeeCheckout.Rpt", "Employee.ID", this.Hot.LastEmployeeID, ValviVik.Crystal.Interface.PrintCode.PreviewPrint);
                    }
                }
            }
        }
        
        private void ReturnReport() {
            bool fReturnRecepit = ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Options", "ReturnReceipt", false);
            // Receipts need report printing enabled, a return batch and the ReturnReceipt setting.
            if ((this.fReturnReport && (this.Hot.ReturnBatchID != 0)) && fReturnRecepit) {
                CmCrystal.PrintOneRecordReport("TranRect.rpt", "Trans.BatchID", this.Hot.ReturnBatchID, ValviVik.Crystal.Interface.PrintCode.PreviewPrint);
                CmCrystal.PrintAReportIfExists("TranRec2.Rpt", ValviVik.Crystal.Interface.PrintCode.PreviewPrint, string.Format("{0} = {1}", "{Trans.BatchId}", this.Hot.ReturnBatchID));
            }
            if (((this.fReturnReport && (this.Hot.ReturnBatchID != 0)) 
                        && ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Options", "CheckOutReportReturn", false))) {
                if (((ValviVik.CribMaster.Data.Util.LocalSettingsCache.Get("Options", "CORptReturnFODOnly", false) == false) 
                            || (this.Hot.LastEmployeeFOD != 0))) {
                    CmCrystal.PrintOneRecordReport("EmployeeCheckout.Rpt", "Employee.ID", this.Hot.LastEmployeeID, ValviVik.Crystal.Interface.PrintCode.PreviewPrint);
                }
            }
            // Cleared on every call, so a second call without a new return batch prints nothing.
            this.Hot.ReturnBatchID = 0;
        }
        
        private void LoginExpress(string p) {
            EMPLOYEE TheOne = null;
            // Looks up the employee from Hot.TentativeEmployeeID, not from the argument. An
            // unknown or inactive employee leaves the session unchanged and sends no reply.
            EMPLOYEE.ResolveEmployee(out TheOne, this.Hot.TentativeEmployeeID);
            if (TheOne is EMPLOYEE) {
                // A null inactive flag counts as active, the same as 0.
                if (((TheOne.EmployeeInactive == 0) 
                            || (TheOne.EmployeeInactive == null))) {
                    // NotHot runs before any login field is written, so nothing it does to Hot can
                    // undo the values set below.
                    this.NotHot();
                    this.Hot.fTracking = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "CribTracking", false);
                    this.Hot.LoginID = TheOne.Id;
                    this.Hot.LoginName = TheOne.Name;
                    this.Hot.LoginPassword = TheOne.EmployeePassword;
                    if (TheOne.PasswordExpiration != null) {
                        // The expired flag is only ever set to true here. A missing expiration
                        // date or one in the future leaves it as it was after NotHot.
                        if ((TheOne.PasswordExpiration < Csla.WORMapper.Util.DateTimeHelper.Now)) {
                            this.Hot.LoginPasswordExpired = true;
                        }
                    }
                    this.Hot.LoginSupplier = false;
                    // A null SupplierLogin counts as 0, so only a non-zero value marks a supplier
                    // login.
                    this.Hot.LoginSupplier = (TheOne.SupplierLogin.GetValueOrDefault() != 0);
                    if (fSendExtraInfo) {
                        string Answer20 = "EMPLOYEECHANGE\tDEFINITELY";
                        this.RadioGramRaw(Answer20);
                    }
                    this.MaybeMenu();
                }
            }
        }
        
        /// <summary>
        /// Keeps the header of LastPrompt up to the '!' and adds a '*' if the header lacks one,
        /// then shows the rescan text. "_3!Enter Item" becomes "_3*!Bad Scan\r\nPlease Rescan". A
        /// prompt with no '!' gets the header "_*".
        /// </summary>
        private void ReportBadScan() {
            string lpar;
            StringBuilder OneLine = new StringBuilder();
            int AsteriskPos = LastPrompt.IndexOf('!');
            if (AsteriskPos != -1) {
                OneLine.Append(LastPrompt.Substring(0, AsteriskPos));
                lpar = OneLine.ToString();
                if ((lpar.IndexOf('*') == -1)) {
                    OneLine.Append("*");
                }
                OneLine.Append("!Bad Scan" + "\r\n" + "Please Rescan");
            }
            else {
                OneLine.Append(("_*!Bad Scan" + "\r\n" + "Please Rescan"));
            }
            
            lpar = OneLine.ToString();
            this.SetDisplay(lpar);
        }
        
        private bool ReceiveScanNoSlashOK(string Message) {
            bool Answer = false;
            // The first character of the scan is dropped. The rest is tried first as a PO line UPC
            // code and then as a confirmation number.
            string UPC_ORDER = Message.Substring(1);
            this.pPO = WORMapperBusinessBase<PODETAIL>.GetList("UPCCode={0}", string.Empty, UPC_ORDER);
            if (this.pPO.Count > 0) {
                // NotItem runs before the UPC is stored and NotPO before the confirmation number
                // is stored, so each reset happens before the new value is written.
                this.NotItem();
                this.Hot.UPC = UPC_ORDER;
                Answer = true;
            }
            else {
                this.pPO = WORMapperBusinessBase<PODETAIL>.GetList("ConfirmNumber={0}", string.Empty, UPC_ORDER);
                if (this.pPO.Count > 0) {
                    this.NotPO();
                    this.Hot.ConfirmNumber = UPC_ORDER;
                    Answer = true;
                }
            }
            if (Answer) {
                // Any match moves the terminal to the receive menu, and pPO keeps the matched
                // lines.
                this.SetCurrentAction(RF_RECEIVEMENU1);
            }

            return false;
        }
        
        private string IssueUserIDNoSlashOK(string Message) {
            string answer = Message;
            string UserUPC;
            int Index;
            bool fDone = false;
            // The first character is dropped and the rest is tried as a user ID.
            UserUPC = Message.Substring(1);
            UserUPC.ToUpperInvariant();
            UserTableInfoList UTIL = UserTableInfoList.GlobalList;

            // Only the first six user tables are tried, in index order, and only those used in the
            // session's UserContext. The first table that validates the ID wins and stops the
            // loop.
            for (Index = 0; ((Index < 6) 
                        && !fDone); Index++) {
                if (UTIL[Index].IsUsed(this.Hot.UserContext)) {
                    if (this.ValidateUserID(Index, UserUPC, false)) {
                        // Rewrites the scan in slash form using that table's bar-code character.
                        // If the character were 'U', "XABC" would become "S/UABC". When no table
                        // matches, the message is returned unchanged.
                        answer = string.Format("{0}{1}{2}", "S/", UTIL[Index].BarCodeCharacter, UserUPC);
                        fDone = true;
                    }
                }
            }
            return answer;
        }
        
        private string CustomizedEmployeeNoSlashOK(string Message) {
            string answer = Message;
            // A prefix of "*****" makes every scan an employee: the first character is dropped,
            // the rest is cut to CustomEmployeeLength when that is positive, and "S/E" is put in
            // front.
            if (this.CustomEmployeePrefix.Equals("*****", StringComparison.Ordinal)) {
                string UserUPC = Message.Substring(1);
                if (this.CustomEmployeeLength > 0) {
                    // The scan must have at least CustomEmployeeLength characters after the first,
                    // otherwise Substring throws ArgumentOutOfRangeException.
                    UserUPC = UserUPC.Substring(0, this.CustomEmployeeLength);
                }
                answer = string.Format("{0}{1}", "S/E", UserUPC);
            }
            else {
                if (!string.IsNullOrEmpty(this.CustomEmployeePrefix)) {
                    string PotentialUserUPC = Message.Substring(1);
                    PotentialUserUPC.ToUpperInvariant();
                    if (PotentialUserUPC.StartsWith(this.CustomEmployeePrefix)) {
                        // Prefix "EMP", offset 3 and length 4 turn "XEMP123456" into "123456",
                        // then "1234", and finally "S/E1234".
                        string UserUPC = Message.Substring((1 + this.CustomEmployeeOffset));
                        if (this.CustomEmployeeLength > 0) {
                            UserUPC = UserUPC.Substring(0, this.CustomEmployeeLength);
                        }
                        answer = string.Format("{0}{1}", "S/E", UserUPC);
                    }
                }
            }
            return answer;
        }
        /// <summary>
        /// Returns true only when the numbered table is named, is not the Employee table, and holds
        /// an active row with that ID. A lookup in the Employee table always answers false.
        /// </summary>
        private bool GenericNoSlashUserID(string ID, int TableNumber) {
            bool Answer = false;
            UserTableInfoList UTIL = UserTableInfoList.GlobalList;
            if (((string.IsNullOrEmpty(UTIL[TableNumber].Table) == false) 
                        && (UTIL[TableNumber].Table.Equals("Employee", StringComparison.OrdinalIgnoreCase) == false))) {
                IUserTableData USER = UserTableInfoList.GlobalList[TableNumber].GetFirst("ID={0} AND (USERINACTIVE IS NULL OR USERINACTIVE=0)", string.Empty, ID) as IUserTableData;
                if (USER is IUserTableData) {
                    Answer = true;
                }
            }
            return Answer;
        }
    }
}
