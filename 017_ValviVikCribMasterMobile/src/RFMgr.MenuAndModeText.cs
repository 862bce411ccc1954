/*
 * Builds the RF terminal's main menu screen and turns a function-key reply into a mode and its
 * first action. It also supplies the current mode caption and the serial, calibration and
 * permission helpers used by the issue and return flows. MenuPrepareText counts the enabled modes,
 * reserves MORE paging slots, lays the labels into MenuChoice four to a page, and sends the page
 * picked by MenuLevel to SetDisplay. MenuSetAction reads RX against that same MenuChoice array and
 * MenuLevel, so it depends on MenuPrepareText having filled them under the same permissions.
 * GetModeText derives its caption from CurrentMode, CurrentAction and Hot, and the serial helpers
 * write what they find into Hot.
 */
using System;
using System.Collections.Generic;
using basRF = ValviVik.CribMaster.Mobile.RFMgr;


namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Builds the caption for the current mode by testing CurrentMode against each known mode
        /// in turn. Modes are distinct values, so at most one block assigns text. A mode with no
        /// block here, such as GETKIT_MODE, ends up as "NO MODE".
        /// </summary>
        private string GetModeText()
        {
            string TheModeText = string.Empty;

            // Within issue mode the checks run in priority order: an open reservation number wins
            // over the reserve flag, which wins over bulk, which wins over a work order number.
            // For example, bulk mode with a work order set still reads "BULK ISSUE MODE".
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.ISSUE_MODE)
            {
                TheModeText = "ISSUE MODE";

                if (Hot.IssueReservationNo > 0)
                {
                    TheModeText = "ISSUE RESERVATION MODE";
                }
                else if (fReserve)
                {
                    TheModeText = "RESERVATION MODE";
                }
                else if (IssueBulkMode)
                {
                    TheModeText = "BULK ISSUE MODE";
                }
                else if (string.IsNullOrEmpty(Hot.WONo) == false)
                {
                    TheModeText = "WORK ORDER ISSUE MODE";
                }
            }

            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.RETURN_EXPRESS_MODE)
            {
                TheModeText = "RETURN EXPRESS MODE";
            }
            // Both return styles share the same second caption line, which is appended after a
            // CRLF so the terminal shows it underneath.
            if (CurrentMode == Modes.RETURN_MODE
                || CurrentMode == Modes.NEWSTYLE_RETURN_MODE)
            {
                if (CurrentMode == Modes.RETURN_MODE)
                {
                    TheModeText = "RETURN MODE";
                }
                else
                {
                    TheModeText = "RETURN NEW MODE";
                }

                // Not-usable is tested first, so a return flagged both not usable and for
                // calibration shows only "RETURNING UNUSABLE".
                if (Hot.CheckoutReturnNotUsable)
                {
                    TheModeText = TheModeText + "\r\nRETURNING UNUSABLE";
                }
                else if (Hot.CheckoutReturnToCalibration > 0)
                {
                    TheModeText = TheModeText + "\r\nRETURNING TO CALIBRATION";
                }
            }
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.COUNT_MODE)
            {
                TheModeText = "COUNT MODE";
            }
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.RECEIVE_MODE)
            {
                TheModeText = "RECEIVE MODE";
            }
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.KIT_MODE)
            {
                if (fRebuild == true)
                {
                    TheModeText = "REBUILDING KIT MODE";
                }
                else
                {
                    TheModeText = "BUILDING KIT MODE";
                }
            }
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.RELOCATE_MODE)
            {
                TheModeText = "RELOCATE MODE";
            }
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.TRANSFER_MODE)
            {
                TheModeText = "TRANSFER MODE";
            }
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.ADJUST_MODE)
            {
                TheModeText = "ADJUST MODE";
            }
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.INSPECT_MODE)
            {
                TheModeText = "INSPECT MODE";
            }
            if (CurrentMode == ValviVik.CribMaster.Mobile.Modes.LINKS_MODE)
            {
                TheModeText = "LINKS MODE";
            }

            // DetermineWOModeText always starts its label with "\r\n" so it can sit under another
            // line; the Substring(2) strips those two characters here, so "\r\nWO MODE - TASKS"
            // becomes "WO MODE - TASKS".
            if (CurrentMode == Modes.WORKORDER_MODE)
            {
                TheModeText = DetermineWOModeText();
                TheModeText = TheModeText.Substring(2);
            }

            if (CurrentMode == Modes.SCRAP_MODE)
            {
                TheModeText = "SCRAP MODE";
            }
            if (CurrentMode == Modes.ASSIGN_MODE)
            {
                TheModeText = "ASSIGN MODE";
            }

            if (CurrentMode == Modes.FORCE_ORDER_MODE)
            {
                TheModeText = "FORCE ORDER MODE";
            }
            if (CurrentMode == Modes.RFID_MODE)
            {
                TheModeText = "RFID MODE";

                // While the current action is one of the five FOD steps, the RFID caption is
                // replaced by the FOD caption. Any other RFID action keeps "RFID MODE".
                if (this.CurrentAction == basRF.RF_RFIDFODSTART ||
                    this.CurrentAction == basRF.RF_RFIDFODSETUP ||
                    this.CurrentAction == basRF.RF_RFIDFODPARTIAL ||
                    this.CurrentAction == basRF.RF_RFIDFODSEARCH ||
                    this.CurrentAction == basRF.RF_RFIDFODBADCRIB)
                {
                    TheModeText = "RFID FOD MODE";
                }
            }
            if (CurrentMode == Modes.REVIEW_CHECKOUTS_MODE)
            {
                TheModeText = "REVIEW CHECKOUTS MODE";
            }
            if (CurrentMode == Modes.SERVICE_ORDER_MODE)
            {
                TheModeText = "SERVICE ORDER MODE";
            }
            if (CurrentMode == Modes.CAL_MODE)
            {
                TheModeText = "CAL MODE";
            }

            // Reached empty only when CurrentMode matched none of the blocks above.
            if (string.IsNullOrEmpty(TheModeText))
            {
                TheModeText = "NO MODE";
            }

            return TheModeText;
        }

        /// <summary>
        /// Maps CurrentAction to the work-order sub-page label. Each label starts with a CRLF so
        /// callers can place it on its own line. Any action not listed falls to the START label, so
        /// a new work-order action must be added to one of these case groups to get a more specific
        /// label.
        /// </summary>
        private string DetermineWOModeText()
        {
            string ModeText = string.Empty;

            switch (CurrentAction)
            {
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 428:
                case 430:
                case 431:

                    ModeText = "\r\nWO MODE - TASKS";
                    break;

                case 376:
                case 377:
                case 383:
                case 384:
                case 385:
                case 386:
                case 432:

                    ModeText = "\r\nWO MODE - TRACK";
                    break;

                case 378:
                case 379:
                case 380:
                case 381:
                case 382:
                case 387:
                case 389:
                case 435:
                case basRF.RF_WOCOMMENTSNOCLOSE:

                    ModeText = "\r\nWO MODE - TRACK - CLOSE";
                    break;

                case 363:
                case 364:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:
                case 372:
                case 373:
                case 374:
                case 375:
                case 441:
                case basRF.RF_WOLABORENTERHOURS:
                case basRF.RF_WOLABORENTERHOURS + 1:
                case basRF.RF_WOLABORENTERHOURS + 2:
                case basRF.RF_WOWORKSTARTEDALEADY:
                case basRF.RF_WOWORKSTARTEDALEADY + 1:

                    ModeText = "\r\nWO MODE - LABOR";
                    break;

                case 429:

                    ModeText = "\r\nWO MODE - STATUS";
                    break;

                default:

                    ModeText = "\r\nWO MODE - START";
                    break;
            }

            return ModeText;
        }

        /// <summary>
        /// True when the user holds at least one of the four work-order permissions; the WO menu
        /// choice also needs fAllowWOWork.
        /// </summary>
        private bool WOCapable()
        {
            if (Perm.fWOEdit == true || Perm.fWOClose == true || Perm.fWOLabor == true || Perm.fWOLocation == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        private bool WOServiceCapable()
        {
            return Perm.fWOService;
        }

        /// <summary>
        /// Always true, so the OUTS menu choice depends only on fAllowOuts.
        /// </summary>
        private bool OutsCapable()
        {
            return true;
        }

        /// <summary>
        /// Fills MenuChoice with one label per enabled mode, leaving a MORE label in the last slot
        /// of each four-slot page, then formats the page at MenuLevel into the two-line
        /// function-key display.
        /// </summary>
        private void MenuPrepareText()
        {
            // where F{#} can be F1, F2, F3, F4 for # to get replaced in

            string fMask;
            // Each of the four entries ends up as the digit of its function key when that slot on
            // the current page has a label, or stays a single space when the slot is empty.
            string[] FuncArray = new string[4];
            int i;
            int j;

            // Clears all 32 slots so that labels and MORE markers from an earlier call, made under
            // other permissions, cannot survive into this menu.
            for (i = 0; i < 32; i++)
            {
                MenuChoice[i] = string.Empty;
            }

            // initialize if some perm in not enabled
            FuncArray[0] = " ";
            FuncArray[1] = " ";
            FuncArray[2] = " ";
            FuncArray[3] = " ";

            // initialize TotalMenuChoices
            PrintReceiveReport();
            // These calls run before the Perm checks below, so the count and the label list both
            // read the permissions as SetPermissions leaves them.
            DoSomeReportsOnModeBreak();
            NotEmployee();
            SetPermissions();
            // Counts the enabled modes. The conditions here must stay in step with the
            // label-filling conditions further down, or the MORE slots will be reserved for the
            // wrong number of labels.
            TotalMenuChoices = 0;
            if (Perm.fIssue == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fIssue == true && fAllowReservations == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fReturn == true && this.fHideReturnMode == false)
            {
                TotalMenuChoices++;
            }
            if (Perm.fReturn == true && this.fAllowReturnNew)
            {
                TotalMenuChoices++;
            }
            if (Perm.fReceive == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fInspect == true && fAllowInspect == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fCount == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fKits == true && fKitBuilder == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fKits == true && fKitBuilder == true && fKitRebuilder == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fKits == true && fGetKit == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fBulkIssue == true && fBulkOrder == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fCalibrate == true && fAllowCalibration == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fRelocate == true && fAllowRelocation == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fTransfer == true && fAllowTransfer == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fAdjust == true && fAllowAdjust == true)
            {
                TotalMenuChoices++;
            }
            if (WOCapable() == true && fAllowWOWork == true)
            {
                TotalMenuChoices++;
            }
            if (WOServiceCapable() == true && fAllowServiceMode == true)
            {
                TotalMenuChoices++;
            }
            if (OutsCapable() == true && this.fAllowOuts == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fScrapMode == true && fAllowScrapMode == true)
            {
                TotalMenuChoices++;
            }
            if (fAllowAssignMode == true)
            {
                TotalMenuChoices++;
            }
            if (fSendExtraInfo == true && fAllowLinks == true)
            {
                TotalMenuChoices++;
            }
            if (fRFID == true && fAllowRFID == true)
            {
                TotalMenuChoices++;
            }
            if (Perm.fForceOrder == true && fAllowForceOrder == true)
            {
                TotalMenuChoices++;
            }

            // end - initialize TotalMenuChoices

            if (TotalMenuChoices > 4)
            {
                // Pads the count for the MORE slots so later thresholds test the true number of
                // used slots. For example, 9 modes become 11 after the first step and 12 after the
                // second, which places MORE1, MORE2 and MORE3 but not MORE4.
                TotalMenuChoices = TotalMenuChoices + 2;
            }
            if (TotalMenuChoices > 8)
            {
                TotalMenuChoices = TotalMenuChoices + 1;
            }
            if (TotalMenuChoices > 12)
            {
                TotalMenuChoices = TotalMenuChoices + 1;
            }
            if (TotalMenuChoices > 16)
            {
                TotalMenuChoices = TotalMenuChoices + 1;
            }
            if (TotalMenuChoices > 20)
            {
                TotalMenuChoices = TotalMenuChoices + 1;
            }
            // Past the literal thresholds 4 to 20, the last padding step and the MORE7 and MORE8
            // slots are placed by basRF constants, so changing those constants moves where these
            // labels land in MenuChoice.
            if (TotalMenuChoices > basRF.RF_USER1BAD)
            {
                TotalMenuChoices = TotalMenuChoices + 1;
            }

            // MORE labels take the last slot of each page (3, 7, 11, ...). The layout they create
            // is traced here: with 5 modes the count becomes 7, so slot 3 holds MORE1, slot 7
            // holds MORE2, and the labels fill slots 0–2 and 4–5.
            if (TotalMenuChoices > 4)
            {
                MenuChoice[3] = @"F{0}=MORE1..";
                MenuChoice[7] = @"F{0}=MORE2..";
            }
            if (TotalMenuChoices > 8)
            {
                MenuChoice[11] = @"F{0}=MORE3..";
            }
            if (TotalMenuChoices > 12)
            {
                MenuChoice[15] = @"F{0}=MORE4..";
            }
            if (TotalMenuChoices > 16)
            {
                MenuChoice[19] = @"F{0}=MORE5..";
            }
            if (TotalMenuChoices > 20)
            {
                MenuChoice[basRF.RF_USER6FIRST] = @"F{0}=MORE6..";
            }
            if (TotalMenuChoices > basRF.RF_USER1BAD)
            {
                MenuChoice[basRF.RF_USER4BAD] = @"F{0}=MORE7..";
            }
            if (TotalMenuChoices > basRF.RF_USER5BAD)
            {
                MenuChoice[basRF.RF_ITEMBAD] = @"F{0}=MORE8..";
            }

            // check menu level and replace tokens

            j = 0;
            // Each block skips one slot when j lands on a MORE marker, then writes its label. A
            // single skip is enough because the MORE markers at 3, 7, 11, 15 and 19 are four slots
            // apart. RFID is placed first here, so it appears as F1 on page 0 when it is enabled.
            if (fRFID == true && fAllowRFID == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=RFID   ";
                j = j + 1;
            }

            if (Perm.fIssue == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=ISSUE  ";
                j = j + 1;
            }
            if (Perm.fIssue == true && fAllowReservations == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=RESRVE ";
                j = j + 1;
            }
            if (Perm.fReturn == true && this.fHideReturnMode == false)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=RETURN ";
                j = j + 1;
            }
            if (Perm.fReturn == true && this.fAllowReturnNew)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=RETNEW ";
                j = j + 1;
            }
            if (Perm.fReceive == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=RECV   ";
                j = j + 1;
            }
            if (Perm.fInspect == true && fAllowInspect == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=INSPCT ";
                j = j + 1;
            }
            if (Perm.fCount == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=COUNT  ";
                j = j + 1;
            }

            if (Perm.fAdjust == true && fAllowAdjust == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=ADJUST ";
                j = j + 1;
            }
            if (Perm.fRelocate == true && fAllowRelocation == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=LOCATE ";
                j = j + 1;
            }
            if (Perm.fTransfer == true && fAllowTransfer == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=TRNSFR ";
                j = j + 1;
            }

            if (WOServiceCapable() == true && fAllowServiceMode == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=SERVCE ";
                j = j + 1;
            }

            if (OutsCapable() == true && this.fAllowOuts == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=OUTS ";
                j = j + 1;
            }

            if (WOCapable() == true && fAllowWOWork == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=WOMODE ";
                j = j + 1;
            }

            if (Perm.fKits == true && fKitBuilder == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=KITS   ";
                j = j + 1;
            }
            if (Perm.fKits == true && fKitBuilder == true && fKitRebuilder == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=REKIT  ";
                j = j + 1;
            }
            if (Perm.fKits == true && fGetKit == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=GETKIT ";
                j = j + 1;
            }
            if (Perm.fBulkIssue == true && fBulkOrder == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=BULK   ";
                j = j + 1;
            }
            if (Perm.fForceOrder == true && fAllowForceOrder == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=ORDER  ";
                j = j + 1;
            }

            if (Perm.fCalibrate == true && fAllowCalibration == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=CALBRT ";
                j = j + 1;
            }

            if (Perm.fScrapMode == true && fAllowScrapMode == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=SCRAP  ";
                j = j + 1;
            }

            if (fAllowAssignMode == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=ASSIGN ";
                j = j + 1;
            }

            if (fSendExtraInfo == true && fAllowLinks == true)
            {
                if (string.IsNullOrEmpty(MenuChoice[j]) == false)
                {
                    j = j + 1;
                }
                MenuChoice[j] = @"F{0}=LINKS  ";
                j = j + 1;
            }

            // NOW ADDING F1, F2... to the mode names
            int Offset = MenuLevel * 4;
            // Only the four slots of the page at MenuLevel get their "{0}" replaced with the key
            // digit 1–4. Labels on other pages keep the raw "F{0}=" text until their page is
            // shown.
            for (int i1 = 0; i1 <= 3; i1++)
            {
                if (string.IsNullOrEmpty(MenuChoice[i1 + Offset]) == false)
                {
                    fMask = Convert.ToString(MenuChoice[i1 + Offset]);
                    if (i1 == 0)
                    {
                        FuncArray[i1] = @"1";
                    }
                    else if (i1 == 1)
                    {
                        FuncArray[i1] = @"2";
                    }
                    else if (i1 == 2)
                    {
                        FuncArray[i1] = @"3";
                    }
                    else if (i1 == 3)
                    {
                        FuncArray[i1] = @"4";
                    }
                    // For example, at MenuLevel 1 slot 4 holding "F{0}=RECV   " becomes "F1=RECV
                    // ", and FuncArray[0] becomes "1".
                    MenuChoice[i1 + Offset] = string.Format(fMask, FuncArray[i1]);
                }
            }


            string[] CompiledTokens = new string[4];


            // Fitted to 20 characters to match the {4,-20} field in the header line below.
            string Who = Fit(EIN(Hot.LoginName), 20);


            for (i = 0; i <= 3; i++)
            {

                // Each label is cut to 10 characters so two fit on a 20-character terminal line;
                // for example "F1=ISSUE  " is exactly 10. Empty slots stay empty and the -10
                // alignment pads them to blanks.
                if (MenuChoice[i + Offset].Length > 10)
                {
                    CompiledTokens[i] = MenuChoice[i + Offset].Substring(0, 10);
                }
                else
                {
                    CompiledTokens[i] = MenuChoice[i + Offset];
                }

            }

            /*
          How RF_MENUDISPLAY appears on the RF Terminal

          01234567890123456789
          F1=ISSUE   F2=RETURN
          F3=MORE1.. F4=RECV
           
          ISSUE MODE
              */

            const string MenuFormatString =
          "_E{0}{1}{2}{3}!{4,-20}\r\n" + /* Functions and who */
          "{5,-10}{6,-10}\r\n" + /* Choices */
          "{7,-10}{8,-10}\r\n" + /* Choices */
          "{9}"; /* current mode text */

            // Slots 0–3 carry the function digits for the header, slot 4 carries the user text,
            // slots 5–8 carry the page's four labels in two rows of two, and slot 9 carries
            // ModeText on the last line.
            string MenuText = string.Format(
              MenuFormatString,
              FuncArray[0], FuncArray[1], FuncArray[2], FuncArray[3],
              Who,
              CompiledTokens[0], CompiledTokens[1],
              CompiledTokens[2], CompiledTokens[3],
              ModeText
            );

            SetDisplay(MenuText);

        }

        /// <summary>
        /// Looks up the "&lt;Serial&gt;_AREA" key in the RF section for this terminal and stores
        /// the result in MyArea, or an empty string when the key is absent. Called by the return
        /// menu choices before they start.
        /// </summary>
        private void SetMyArea()
        {
            // check Serial
            string Section;
            Section = string.Format("{0}_AREA", this.Serial);
            MyArea = GetPrivateProfileString("RF", Section, "");

        }

        /// <summary>
        /// Handles a menu key press. RX must be exactly "*1" to "*4" to select a slot. Any other
        /// input, including an empty or longer reply, just redraws the menu.
        /// </summary>
        private void MenuSetAction()
        {

            int i;

            i = -1;
            if (RX.Length == 2 && RX[0] == '*')
            {
                if (RX[1] == '1') i = 0;
                if (RX[1] == '2') i = 1;
                if (RX[1] == '3') i = 2;
                if (RX[1] == '4') i = 3;
            }

            if (i == -1)
            {
                SetCurrentAction(basRF.RF_MENUDISPLAY);
                return;
            }

            // Converts the key into an index into the whole menu. For example, "*3" at MenuLevel 1
            // gives 2 + 4 = 6.
            i = i + MenuLevel * 4;

            // Choices are matched by substring, so the order of these tests matters, and a new
            // label must not contain the token of an earlier branch. Each mode branch resets
            // MenuLevel to 0 so the next menu opens on the first page.
            if (MenuChoice[i].IndexOf("ISSUE") != -1)
            {
                // The issue, reserve and bulk branches all enter ISSUE_MODE. Only the
                // IssueBulkMode and fReserve flags set here tell them apart later, for example in
                // GetModeText.
                this.m_bIssueInactiveGauge = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "IssueInactiveGauge", false);

                MenuLevel = 0;
                IssueBulkMode = false;
                fReserve = false;
                CurrentMode = Modes.ISSUE_MODE;
                SetCurrentAction(basRF.RF_ISSUEENTERITEM);
            }
            else if (MenuChoice[i].IndexOf("RESRVE") != -1)
            {
                this.m_bIssueInactiveGauge = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "IssueInactiveGauge", false);

                MenuLevel = 0;
                IssueBulkMode = false;
                fReserve = true;
                CurrentMode = Modes.ISSUE_MODE;
                SetCurrentAction(basRF.RF_ISSUEENTERITEM);
            }
            else if (MenuChoice[i].IndexOf("RETURN") != -1)
            {
                // fReturnExpress decides whether the RETURN label starts express return or the
                // standard return menu. Both paths load MyArea first.
                if (fReturnExpress == true)
                {
                    SetMyArea();
                    MenuLevel = 0;
                    CurrentMode = Modes.RETURN_EXPRESS_MODE;
                    SetCurrentAction(basRF.RF_RETURNEXSTART);

                }
                else
                {
                    SetMyArea();
                    MenuLevel = 0;
                    CurrentMode = Modes.RETURN_MODE;
                    SetCurrentAction(basRF.RF_CHECKMENU1);
                }
            }
            else if (MenuChoice[i].IndexOf("RETNEW") != -1)
            {
                SetMyArea();
                MenuLevel = 0;
                CurrentMode = Modes.NEWSTYLE_RETURN_MODE;
                SetCurrentAction(basRF.RF_RETNEWSCANITEM);
            }
            else if (MenuChoice[i].IndexOf("RECV") != -1)
            {
                // Before entering receive mode this clears the PO and crib-bin prefix and resets
                // the received-item count, so counts from an earlier receive session do not carry
                // over.
                PrintReceiveReport();
                MenuLevel = 0;
                NotPO();
                NotCribBinPrefix();
                cItemsReceived = 0;
                CurrentMode = Modes.RECEIVE_MODE;
                SetCurrentAction(basRF.RF_RECEIVEMENU1);
            }
            else if (MenuChoice[i].IndexOf("INSPCT") != -1)
            {
                PrintReceiveReport();
                MenuLevel = 0;
                CurrentMode = Modes.INSPECT_MODE;
                SetCurrentAction(basRF.RF_INSPECTTRANSFERIDEX);
            }
            else if (MenuChoice[i].IndexOf("COUNT") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.COUNT_MODE;
                SetCurrentAction(basRF.RF_COUNTCRIBBIN);
            }

            else if (MenuChoice[i].IndexOf("ADJUST") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.ADJUST_MODE;
                SetCurrentAction(basRF.RF_ADJUSTCRIBBIN);
            }
            else if (MenuChoice[i].IndexOf("LOCATE") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.RELOCATE_MODE;
                NotCribBinPrefix();
                // fQuickLocate skips straight to the destination step instead of asking for the
                // source.
                if (fQuickLocate == true)
                {
                    SetCurrentAction(basRF.RF_LOCATEQUIKDEST);
                }
                else
                {
                    SetCurrentAction(basRF.RF_LOCATESOURCE);
                }
            }

            else if (MenuChoice[i].IndexOf("TRNSFR") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.TRANSFER_MODE;
                NotCribBinPrefix();
                SetCurrentAction(basRF.RF_TRANSFERDESTINATION);
            }

            else if (MenuChoice[i].IndexOf("WOMODE") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.WORKORDER_MODE;
                NotWO();
                SetCurrentAction(basRF.RF_WOSTART);
            }
            else if (MenuChoice[i].IndexOf("SERVCE") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.SERVICE_ORDER_MODE;
                NotWO();
                SetCurrentAction(basRF.RF_WOSERVICESTART);
            }
            else if (MenuChoice[i].IndexOf("OUTS") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.REVIEW_CHECKOUTS_MODE;
                NotWO();
                SetCurrentAction(basRF.RF_OUTSSTART);
            }

            else if (MenuChoice[i].IndexOf("KITS") != -1)
            {
                fRebuild = false;
                MenuLevel = 0;
                CurrentMode = Modes.KIT_MODE;
                SetCurrentAction(basRF.RF_KITSTART);
            }
            else if (MenuChoice[i].IndexOf("REKIT") != -1)
            {
                fRebuild = true;
                MenuLevel = 0;
                CurrentMode = Modes.KIT_MODE;
                SetCurrentAction(basRF.RF_KITSTART);
            }
            else if (MenuChoice[i].IndexOf("GETKIT") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.GETKIT_MODE;
                SetCurrentAction(basRF.RF_GETKITSTART);
            }
            else if (MenuChoice[i].IndexOf("BULK") != -1)
            {
                MenuLevel = 0;
                IssueBulkMode = true;
                fReserve = false;
                CurrentMode = Modes.ISSUE_MODE;
                SetCurrentAction(basRF.RF_ISSUEENTERITEM);
            }
            else if (MenuChoice[i].IndexOf("CALBRT") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.CAL_MODE;
                SetCurrentAction(basRF.RF_CALSTART);
            }
            else if (MenuChoice[i].IndexOf("SCRAP") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.SCRAP_MODE;
                SetCurrentAction(basRF.RF_SCRAPSTART);
            }
            else if (MenuChoice[i].IndexOf("ASSIGN") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.ASSIGN_MODE;
                SetCurrentAction(basRF.RF_ASSIGNSTART);
            }
            else if (MenuChoice[i].IndexOf("ORDER") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.FORCE_ORDER_MODE;
                SetCurrentAction(basRF.RF_FORCEORDERSTART);
            }
            else if (MenuChoice[i].IndexOf("LINKS") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.LINKS_MODE;
                SetCurrentAction(basRF.RF_LINKSTART);
            }
            else if (MenuChoice[i].IndexOf("RFID") != -1)
            {
                MenuLevel = 0;
                CurrentMode = Modes.RFID_MODE;
                SetCurrentAction(basRF.RF_RFIDMENU);
            }
            else if (MenuChoice[i].IndexOf("MORE1") != -1)
            {
                MenuLevel = 1;
                SetCurrentAction(basRF.RF_MENUDISPLAY);
            }
            else if (MenuChoice[i].IndexOf("MORE2") != -1)
            {
                // Each MORE branch checks the first slot of the next page. If that slot is empty
                // the menu wraps to page 0. For example, with 5 modes slot 8 is empty, so MORE2
                // returns to page 0.
                if (string.IsNullOrEmpty(MenuChoice[8]))
                {
                    MenuLevel = 0;
                }
                else
                {
                    MenuLevel = 2;
                }
                SetCurrentAction(basRF.RF_MENUDISPLAY);
            }
            else if (MenuChoice[i].IndexOf("MORE3") != -1)
            {
                if (string.IsNullOrEmpty(MenuChoice[12]))
                {
                    MenuLevel = 0;
                }
                else
                {
                    MenuLevel = 3;
                }
                SetCurrentAction(basRF.RF_MENUDISPLAY);
            }
            else if (MenuChoice[i].IndexOf("MORE4") != -1)
            {
                if (string.IsNullOrEmpty(MenuChoice[16]))
                {
                    MenuLevel = 0;
                }
                else
                {
                    MenuLevel = 4;
                }
                SetCurrentAction(basRF.RF_MENUDISPLAY);
            }
            else if (MenuChoice[i].IndexOf("MORE5") != -1)
            {
                if (string.IsNullOrEmpty(MenuChoice[20]))
                {
                    MenuLevel = 0;
                }
                else
                {
                    MenuLevel = 5;
                }
                SetCurrentAction(basRF.RF_MENUDISPLAY);
            }
            else if (MenuChoice[i].IndexOf("MORE6") != -1)
            {
                if (string.IsNullOrEmpty(MenuChoice[basRF.RF_USER1BAD]))
                {
                    MenuLevel = 0;
                }
                else
                {
                    MenuLevel = 6;
                }
                SetCurrentAction(basRF.RF_MENUDISPLAY);
            }
            else if (MenuChoice[i].IndexOf("MORE7") != -1)
            {
                // MORE7 always wraps to page 0, and a label matched by no branch, such as MORE8,
                // only redraws the current page.
                MenuLevel = 0;
                SetCurrentAction(basRF.RF_MENUDISPLAY);
            }
            else
            {
                SetCurrentAction(basRF.RF_MENUDISPLAY);
            }

        }

        /// <summary>
        /// Decides whether a scanned value is a crib bin or a serial. A value that matches a crib
        /// bin clears the serial state and is returned unchanged. A value that matches a serial
        /// loads that serial's details into Hot and returns the serial's CribBin, so callers
        /// continue with a bin either way. A value that matches neither is returned unchanged, and
        /// Hot is left as it was.
        /// </summary>
        private string IssueSerialDetector(string What)
        {
            string TheSerialBin = What;
            ValviVik.CribMaster.Data.STATION TheCrib;

            TheCrib = ValviVik.CribMaster.Data.STATION.GetFirst("CribBin={0}", "", What);
            if (TheCrib == null)
            {
                bool ItIsASerialCode = false;

                // The SerialID lookup is tried first. The alternate scan code is tried only when
                // that lookup fails and fAllowAltScanSerial is set.
                ValviVik.CribMaster.Data.ItemSerial Serial = ValviVik.CribMaster.Data.ItemSerial.GetFirst("SerialID={0}", "", What);

                // First try to find a normal serial item
                if (Serial != null)
                {
                    ItIsASerialCode = true;
                }
                // If we didn't find it, we should check to see if our system supports the alternate scan codes, and if it does then
                // we should try to find it that way
                else if (fAllowAltScanSerial == true)
                { 
                    Serial = ValviVik.CribMaster.Data.ItemSerial.GetFirst("AltScanCode={0}", "", What);

                    if (Serial != null)
                    {
                        ItIsASerialCode = true;
                    }
                }

                if (ItIsASerialCode == true)
                {
                    Hot.Serialized = true;
                    Hot.SerialId = Serial.SerialID;
                    this.Hot.SerialCertDate = GeneralGetCertDate(Hot.SerialId);
                    // The home crib fields are zeroed first, so a serial without a HomeCrib does
                    // not keep an earlier serial's crib. SerialHomeArea is assigned only when a
                    // HomeCrib exists.
                    Hot.SerialHomeCrib = 0;
                    Hot.SerialHardHomeCrib = 0;
                    if (Serial.HomeCrib.HasValue)
                    {
                        Hot.SerialHomeCrib = Serial.HomeCrib.GetValueOrDefault(0);
                        Hot.SerialHardHomeCrib = Serial.HomeCrib.GetValueOrDefault(0);
                        Hot.SerialHomeArea = FetchHomeArea(Hot.SerialHomeCrib, false);
                    }
                    Hot.SerialReturnOption = GeneralDetermineSerializedReturnPolicy(Hot.SerialId);
                    Hot.AltSerialId = Serial.AltScanCode;
                    Hot.TakeEmptySerialId = false;
                    Hot.SerialStatus = Serial.Status.GetValueOrDefault(0); 
                    Hot.SerialStatusText = this.GetSerialStatusText(Serial.Status);
                    // These two calls receive the loaded record and read its checkout and assembly
                    // details; the status and status text they may rely on are set just above.
                    this.FetchSerialCheckoutEmployee(Serial);
                    GeneralGetAssemblyStatus(Serial);
                    TheSerialBin = Serial.CribBin;
                }
            }
            else
            {
                NotSerial();
            }

            return TheSerialBin;
        }

        /// <summary>
        /// Sets Hot.Serialized, item type and lot tracking for a bin, preferring the crib bin
        /// record and falling back to the item record. Serialized is reset to false first. An empty
        /// bin, or an unknown bin with no item match, leaves it false and leaves ItemType and
        /// ItemTrackLot unchanged.
        /// </summary>
        private void GeneralIsCribBinSerialized(string TheCribBin, string TheItemID)
        {
            Hot.Serialized = false;

            if (string.IsNullOrEmpty(TheCribBin) == false)
            {
                ValviVik.CribMaster.Data.STATION TheCrib = ValviVik.CribMaster.Data.STATION.GetFirst("CribBin={0}", "", TheCribBin);

                // We've definitately got a Cribbin Filled in
                if (TheCrib != null)
                {
                    Hot.ItemType = TheCrib.ItemType.GetValueOrDefault(0);
                    Hot.Serialized = TheCrib.IsSerialized;
                    if (TheCrib.InventoryItem != null)
                    {
                        Hot.ItemTrackLot = TheCrib.InventoryItem.TrackLotNumber;
                    }
                }
                else
                {
                    // OK, this isn't the crib we wanted, but it gives us an ItemId which means we can still use it
                    if (string.IsNullOrEmpty(TheItemID) == false)
                    {
                        ValviVik.CribMaster.Data.INVENTRY TheItem = ValviVik.CribMaster.Data.INVENTRY.GetFirst("ItemNumber={0}", "", TheItemID);

                        if (TheItem != null)
                        {
                            Hot.ItemType = TheItem.ItemType.GetValueOrDefault(0);
                            Hot.ItemTrackLot = TheItem.TrackLotNumber;
                            Hot.Serialized = TheItem.IsSerialized;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the next issue step for a scanned serial. The re-issue path applies only when the
        /// serial is checked out, the user has re-issue permission, and the EnableSerialIDReissue
        /// option is on (default off). In every other case the flow goes to the not-checked-out
        /// step.
        /// </summary>
        private void IssueConsiderReIssue()
        {
            bool CheckedIt = true;

            if (Hot.SerialStatus == (int)ValviVik.CribMaster.Data.GaugeStatuses.CheckedOut
                && Perm.fReIssue == true
                && ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "EnableSerialIDReissue", false))
            {
                CheckedIt = false;
                // The employee match ignores case, so the same ID in different case counts as the
                // current holder and leads to the already-owned step.
                if (Hot.EmployeeID.Equals(Hot.SerialCheckOutEmployee, StringComparison.OrdinalIgnoreCase))
                {
                    SetCurrentAction(basRF.RF_ISSUEALREADYOWNED);
                }
                else
                {
                    SetCurrentAction(basRF.RF_ISSUEMAYBEREISSUED);
                }
            }

            if (CheckedIt == true)
            {
                SetCurrentAction(basRF.RF_ISSUENOTCHECKED);
            }
        }

        /// <summary>
        /// Returns NoReason when no gauge has this SerialID. Otherwise it returns the reason given
        /// by SerialItemManager for the gauge and its inventory gauge.
        /// </summary>
        private ValviVik.CribMaster.Data.Gauge.CalibrationReason MyIsDueForCalibration(string SerialID)
        {
            ValviVik.CribMaster.Data.Gauge.CalibrationReason ThingDue =
                ValviVik.CribMaster.Data.Gauge.CalibrationReason.NoReason;

            ValviVik.CribMaster.Data.Gauge gauge = ValviVik.CribMaster.Data.Gauge.GetFirst("SerialID={0}", "", SerialID);

            if (gauge != null)
            {
                ThingDue = ValviVik.CribMaster.BOL.Managers.SerialItemManager.SerialItemManager.IsDueForCalibration(gauge, gauge.InventryGauge, 0);
            }

            return ThingDue;
        }

        /// <summary>
        /// A serial counts as home when the bin's crib is its home crib, or when its return option
        /// is ReturnToHouse, which accepts any crib. For example, bin crib 5 with home crib 3 is
        /// home only under ReturnToHouse.
        /// </summary>
        private bool GeneralSerialHome(string TheCribBin, int TheHomeCrib, ValviVik.CribMaster.Data.ItemSerial.ReturnOptions SerialReturnOption)
        {
            bool IsHome = false;

            if (ValviVik.CribMaster.Data.STATION.CribOf(TheCribBin) == TheHomeCrib)
            {
                IsHome = true;
            }
            else if (SerialReturnOption == ValviVik.CribMaster.Data.ItemSerial.ReturnOptions.ReturnToHouse)
            {
                IsHome = true;
            }

            return IsHome;
        }

        /// <summary>
        /// Reports whether a gauge should be stopped for calibration at issue. When
        /// IssuePastDueGauge is on, and it defaults to on, past-due gauges may be issued, so this
        /// returns false without looking the gauge up.
        /// </summary>
        private bool GeneralGaugeNeedsCalibration(string SerialId)
        {
            if (ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "IssuePastDueGauge", true))
                return false;

            return MyIsDueForCalibration(SerialId) != ValviVik.CribMaster.Data.Gauge.CalibrationReason.NoReason;
        }

        /// <summary>
        /// Checks the current user against an action name built as "Group:Function". For example,
        /// ("RF","Issue") becomes "RF:Issue".
        /// </summary>
        private bool SomethingPermitted(string pGroup, string pFunction)
        {
            string TheAction = string.Format("{0}:{1}", pGroup, pFunction);

            if (ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(TheAction))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same "Group:Function" action check, but for the given employee's Id rather than the
        /// current user. pE must not be null because its Id is read directly.
        /// </summary>
        private bool SomethingPermittedWithEmployeeRecord(string pGroup, string pFunction, ValviVik.CribMaster.Data.EMPLOYEE pE)
        {
            string TheAction = string.Format("{0}:{1}", pGroup, pFunction);

            return ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr.UserHasPermission(pE.Id, TheAction);
        }

        /// <summary>
        /// Same "Group:Function" check for an employee given by ID string, for callers that do not
        /// hold an EMPLOYEE record.
        /// </summary>
        private bool SomethingPermittedWithEmployeeID(string pGroup, string pFunction, string TheID)
        {
            string TheAction = string.Format("{0}:{1}", pGroup, pFunction);

            if (ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr.UserHasPermission(TheID, TheAction))
            {
                return true;
            }

            return false;
        }
    }
}
