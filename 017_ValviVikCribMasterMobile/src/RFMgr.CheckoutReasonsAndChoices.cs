/* 
  This file handles Checkout.

  As a program structure framework, the functions in this file correspond
  to screens the user sees on the RF device that are unique to 
  checkout.  In summary:

  Each screen user sees corresponds to a function in the main program
  structure portion of this file.   At the beginning of such a function,
  fOut is TRUE if the program intends to send screen content to the RF device,
  FALSE if we are recording a response from the device.  

  Actions flow from one function to another.  If a function wants to change
  to a screen to be executed next, it calls the SetCurrentAction function, 
  with a parameter of the action number to change to (which corresponds to
  the number of the screen to be displayed, i.e. the same number the old
  frame version of CribMaster used).
*/

namespace ValviVik.CribMaster.Mobile
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Text;
   using Data;
   using Data.Util;

   public partial class RFMgr
   {
      // / <summary>
      // / This function shows the current checklist instruction on the RF device and
      // / handles the user's response: a scan of the checklist id, F1 to confirm,
      // / Enter when no scan is required, or F4 to cancel.
      // / When no checklist items remain pending, the return is posted.
      // / </summary>
      // / <param name="mgr"> The manager object, a reference to the current Device or Checkout Manager.</param>
      // / <param name="fOut">used to signify that data should be sent to the RF.</param>
      // / <returns>Always returns true</returns>
      private static bool CheckoutCheckListStuff(RFMgr mgr, bool fOut)
      {
         // Every screen method runs in two phases: fOut true builds the device text, fOut false
         // reads mgr.RX and picks the next action with SetCurrentAction. The method always returns
         // true, so the outcome is carried by the action it sets, not by the return value.
         if (fOut)
         {
            // error in scanned instruction
            char cFlag = (mgr.Hot.CheckListBadScan ? '*' : '@');
            string sMsg;
            StringBuilder sbMessage = new StringBuilder();
            string sSource, sTemp;
            // The instruction is cut to RF_RECEIVENOTCOMPLETED characters before padding, so the
            // "{0,-80}" pad on the next lines only lengthens it and never leaves it longer than
            // the loop expects.
            if (mgr.Hot.CheckListInstruction.Length > RF_RECEIVENOTCOMPLETED)
            {
               sSource = mgr.Hot.CheckListInstruction.Substring(0, RF_RECEIVENOTCOMPLETED);
            }
            else
            {
               sSource = mgr.Hot.CheckListInstruction;
            }

            // Padding to 80 characters gives the wrap loop a fixed source: the loop reads
            // sTemp[iChar] up to RF_RECEIVENOTREADY, so that constant must stay at or below 80 or
            // the index runs past the end.
            sTemp = string.Format("{0,-80}", sSource);

            int iChar;
            int iCount = 0;
            // This loop drops a space that would land at the start of a 20-character display row,
            // because iCount counts only kept characters. For example, if the text at the 21st
            // kept position is a space, it is skipped and the next non-space opens row two. Spaces
            // inside a row are kept.
            for (iChar = 0; iChar < RF_RECEIVENOTREADY; iChar++)
            {
               if (iCount % 20 != 0 || sTemp[iChar] != ' ')
               {
                  sbMessage.Append(sTemp.Substring(iChar, 1));
                  iCount++;
               }
            }

            string sWrapTest = sbMessage.ToString();
            // Trailing pad spaces are removed here so that the length check below measures real
            // instruction text and does not count the 80-column padding.
            sWrapTest = sWrapTest.TrimEnd(new[] { ' ' });
            string sText1;
            // Text longer than RF_CHECKMENU1 is cut and shown with "..." in a 37-wide field, and
            // shorter text gets a 40-wide field. Both layouts fill the same width, so the lines
            // after it stay in place.
            if (sWrapTest.Length > RF_CHECKMENU1)
            {
               sText1 = sWrapTest.Substring(0, RF_CHECKMENU1);
            }
            else
            {
               sText1 = sWrapTest;
            }

            string sText2;
            // The checklist id is shown in a 15-wide field after "SCAN ", so it is cut to 15
            // characters. The reply phase below still compares the scan against the full
            // CheckListID.
            if (mgr.Hot.CheckListID.Length > 15)
            {
               sText2 = mgr.Hot.CheckListID.Substring(0, 15);
            }
            else
            {
               sText2 = mgr.Hot.CheckListID;
            }

            if (mgr.Hot.CheckListScanRequired)
            {
               if (sWrapTest.Length > RF_CHECKMENU1)
               {
                  sMsg = string.Format("{0}_E4!{1,-37}...\r\nSCAN {2,-15}\r\nF4=CANCEL", cFlag, sText1, sText2);
               }
               else
               {
                  sMsg = string.Format("{0}_E4!{1,-40}\r\nSCAN {2,-15}\r\nF4=CANCEL", cFlag, sText1, sText2);
               }

               mgr.SetDisplay(sMsg);
            }
            else
            {
               if (sWrapTest.Length > RF_CHECKMENU1)
               {
                  sMsg = string.Format("{0}_E14!{1,-37}...\r\nF1=RETURN F4=CANCEL", cFlag, sText1);
               }
               else
               {
                  sMsg = string.Format("{0}_E14!{1,-40}\r\nF1=RETURN F4=CANCEL", cFlag, sText1);
               }

               mgr.SetDisplay(sMsg);
            }

            // The bad-scan flag is cleared once it has been shown, so the '*' marker appears on
            // one redraw only. The next reply decides whether it is set again.
            mgr.Hot.CheckListBadScan = false;
         }
         else
         {
            // scanning the checklist id (or end checkout user input)
            if (string.IsNullOrEmpty(mgr.RX))
            {
               // receive an Enter Key
               {
                  // When an Enter is empty, it only counts as confirming on a step that needs no
                  // scan. On a scan step it redraws the same screen with the error flag set.
                  if (mgr.Hot.CheckListScanRequired)
                  {
                     // Checklist ID is not optional, so the Enter key should be
                     // treated as an error
                     mgr.Hot.CheckListBadScan = true;
                     mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
                  }
                  else
                  {
                     // no scan required; advance the checklist
                     mgr.CheckListAdvanceEx();
                     // The instruction is cleared after advancing, so a stale text is not drawn
                     // again if CheckListPendingEx finds no further step.
                     mgr.Hot.CheckListInstruction = string.Empty;

                     // More pending checklist steps bring this screen back. The return is posted
                     // only after the last step, so none of the steps can be skipped.
                     if (mgr.CheckListPendingEx(mgr.Hot.ItemID, 1))
                     {
                        mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
                     }
                     else
                     {
                        // choose correct action

                        int iReturn;

                        // The order sets the priority: not-usable uses mode 2 first, then
                        // return-to-calibration uses mode 3, and otherwise a plain return uses
                        // mode 0. CheckoutReturn then gives 1 for success, -1 for a database
                        // error, and anything else for failure.
                        if (mgr.Hot.CheckoutReturnNotUsable)
                        {
                           iReturn = mgr.CheckoutReturn(2);
                        }
                        else if (mgr.Hot.CheckoutReturnToCalibration > 0)
                        {
                           iReturn = mgr.CheckoutReturn(3);
                        }
                        else
                        {
                           iReturn = mgr.CheckoutReturn(0);
                        }

                        if (iReturn == 1)
                        {
                           mgr.CheckoutPostProcessing();
                        }
                        else if (iReturn == -1)
                        {
                           mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                        }
                        else
                        {
                           mgr.SetCurrentAction(RF_CHECKFAILED);
                        }
                     }
                  }
               }
            }
            else if (mgr.RX.StartsWith("*4"))
            {
               // receive a cancel key; stop checkout and cancel the transaction
               mgr.NotEmployee();
               // Action 6 is the cancel target used by every screen in this file. On this path the
               // employee is cleared first with NotEmployee.
               mgr.SetCurrentAction(6);
            }
            else if (mgr.RX.StartsWith("*1") || mgr.RX.Equals(mgr.Hot.CheckListID, StringComparison.OrdinalIgnoreCase))
            {
               // receive a confirming key (even when it tied to a checklist id instruction); resume
               // checkout if instruction has been fulfilled
               mgr.CheckListAdvanceEx();
               // This branch is the same as the Enter path above. If one of them changes the
               // checklist advance, the choice of return mode, or the result handling, the other
               // should change the same way.
               mgr.Hot.CheckListInstruction = string.Empty;

               if (mgr.CheckListPendingEx(mgr.Hot.ItemID, 1))
               {
                  mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
               }
               else
               {
                  // choose correct action

                  int iReturn;

                  if (mgr.Hot.CheckoutReturnNotUsable)
                  {
                     iReturn = mgr.CheckoutReturn(2);
                  }
                  else if (mgr.Hot.CheckoutReturnToCalibration > 0)
                  {
                     iReturn = mgr.CheckoutReturn(3);
                  }
                  else
                  {
                     iReturn = mgr.CheckoutReturn(0);
                  }

                  if (iReturn == 1)
                  {
                     mgr.CheckoutPostProcessing();
                  }
                  else if (iReturn == -1)
                  {
                     mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                  }
                  else
                  {
                     mgr.SetCurrentAction(RF_CHECKFAILED);
                  }
               }
            }
            else
            {
               // any other response is treated as a bad scan
               mgr.Hot.CheckListBadScan = true;
               mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
            }
         }

         return true;
      }

      /// <summary>
      /// This function outputs a display and then always goes to the
      /// RF_CHECKMENU3 action.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutFailedCribBinCreation(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            // The parameterless SetDisplay draws this action's default screen. Any reply, whatever
            // it is, leads on to RF_CHECKMENU3.
            mgr.SetDisplay();
         }
         else
         {
            mgr.SetCurrentAction(RF_CHECKMENU3);
         }

         return true;
      }

      /// <summary>
      /// This function is designed to ask the user to enter a serial usage value for checkout.
      /// If the users presses the F4 key, it takes them a to specific action.  If no other key
      /// was entered, it assumes a usage value of 0.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutDurableGetUsage(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            string sMsg = string.Format(
               "@#4!Item Requires Usage\r\nEnter Usage Now\r\nF4=CANCEL");
            mgr.SetDisplay(sMsg);
         }
         else
         {
            // The cancel is checked before the usage is parsed, so "*4" is never read as a number.
            // This cancel, unlike the others, leaves the employee in place.
            if (mgr.RX.StartsWith("*4"))
            {
               // receive a cancel key; cancel the transaction
               mgr.SetCurrentAction(6);
            }
            else
            {
               if (string.IsNullOrEmpty(mgr.RX))
               {
                  mgr.Hot.SerialUsage = 0;
               }
               else
               {
                  // An empty reply counts as a usage of 0, and other text is converted with atol.
                  // The two usage screens are the same except for where they go next: this one
                  // goes to RF_CHECKMENU2.
                  mgr.Hot.SerialUsage = mgr.atol(mgr.RX);
               }

               mgr.SetCurrentAction(RF_CHECKMENU2);
            }
         }

         return true;
      }

      /// <summary>
      /// This function is designed to ask the user to enter a serial usage value for checkout.
      /// If the users presses the F4 key, it takes them a to specific action.  If no other key
      /// was entered, it assumes a usage value of 0.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutGetUsage(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            string sMsg = string.Format(
               "@#4!Item Requires Usage\r\nEnter Usage Now\r\nF4=CANCEL");
            mgr.SetDisplay(sMsg);
         }
         else
         {
            if (mgr.RX.StartsWith("*4"))
            {
               // receive a cancel key; cancel the transaction
               mgr.SetCurrentAction(6);
            }
            else
            {
               if (string.IsNullOrEmpty(mgr.RX))
               {
                  mgr.Hot.SerialUsage = 0;
               }
               else
               {
                  mgr.Hot.SerialUsage = mgr.atol(mgr.RX);
               }

               // This variant goes on to RF_CHECKMENU3, where CheckoutDurableGetUsage goes to
               // RF_CHECKMENU2.
               mgr.SetCurrentAction(RF_CHECKMENU3);
            }
         }

         return true;
      }

      /// <summary>
      /// This function tells the user that the scanned serial id is not checked out,
      /// showing its status, and then clears the item and returns to the checkout menu.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutNotCheckedout(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            string sMsg;
            sMsg = string.Format("*_1234!{0}\r\nNot Checked Out\r\n{1}\r\nPress Enter Key",
               mgr.Hot.SerialId,
               mgr.Hot.SerialStatusText);
            mgr.SetDisplay(sMsg);
         }
         else
         {
            // NotItem clears only the item and keeps the employee, so the operator can scan
            // another item for the same person.
            mgr.NotItem();
            mgr.SetCurrentAction(RF_CHECKMENU1);
         }

         return true;
      }

      /// <summary>
      /// This function is designed to return to the checkout menu after
      /// posting a rework transaction has been completed.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutReworkCompleted(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            string sMsg;
            sMsg = string.Format("^_1234!Rework Recorded\r\nPlace In Pending\r\nRework Location...\r\nAnd Press Enter Key");
            mgr.SetDisplay(sMsg);
         }
         else
         {
            mgr.NotEmployee();
            mgr.SetCurrentAction(RF_CHECKMENU1);
         }

         return true;
      }

      /// <summary>
      /// This function is designed to always return the user to a specific action.  Specifically,
      /// it will clear the status change reason code and then always set
      /// the current action to RF_CHECKSCRAPREASONSTAT.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutScrapBadReasonStat(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            mgr.SetDisplay();
         }
         else
         {
            // The rejected code is cleared before the scrap status reason screen is shown again,
            // so the retry starts with no leftover code.
            mgr.Hot.StatusChangeReasonCode = string.Empty;
            mgr.SetCurrentAction(RF_CHECKSCRAPREASONSTAT);
         }

         return true;
      }

      /// <summary>
      /// This function is designed to obtain a reason code for a the status
      /// change to scrap if the databse demands it.
      /// It first checks for the F4 keypress (to exit), then validates
      /// the status change reason code entered.
      /// If the code is not valid, it returns to this function.
      /// If the code is valid, it performs a check return and sends the code
      /// to the scrap action. 
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutScrapReasonStat(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            mgr.SetDisplay();
         }
         else
         {
            // "*4" is tested first, so a reason code can never begin with "*4" and still be
            // validated.
            if (mgr.RX.StartsWith("*4"))
            {
               // receive a cancel key; cancel the checkout
               mgr.NotEmployee();
               mgr.SetCurrentAction(6);
            }
            else
            {
               string sDescription;
               if (mgr.ValidateStatusChangeReasonCode(mgr.RX, GaugeStatuses.Scrap, out sDescription))
               {
                  // The value stored as StatusChangeReasonCode is the one
                  // ValidateStatusChangeReasonCode returns in sDescription, not the raw text the
                  // operator scanned.
                  mgr.RX = sDescription;
                  mgr.Hot.StatusChangeReasonCode = mgr.RX;

                  int iReturn;
                  // Mode 1 is the scrap return. Only a result of 1 goes on to the scrap screen; a
                  // database error or a failure leaves the scrap unrecorded.
                  iReturn = mgr.CheckoutReturn(1);
                  if (iReturn == 1)
                  {
                     mgr.SetCurrentAction(RF_CHECKSCRAP);
                  }
                  else if (iReturn == -1)
                  {
                     mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                  }
                  else
                  {
                     mgr.SetCurrentAction(RF_CHECKFAILED);
                  }
               }
               else
               {
                  mgr.SetCurrentAction(RF_CHECKSCRAPBADREASONSTAT);
               }
            }
         }

         return true;
      }

      /// <summary>
      /// This function is designed to return back to the previous action (This was Return Reason In Calibration
      /// Status already checked out)..
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutBadStatusChangeReasonInCal(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            mgr.SetDisplay();
         }
         else
         {
            // The code is cleared so the in-calibration reason screen starts empty when it is
            // shown again.
            mgr.Hot.StatusChangeReasonCode = string.Empty;
            mgr.SetCurrentAction(RF_CHECKSTATUSREASONINCAL);
         }

         return true;
      }  // end of CheckoutBadStatusChangeReasonInCal

      /// <summary>
      /// This function is designed to return back to the previous action (This was Status
      /// Change Reason).
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutBadStatusChangeReason(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            mgr.SetDisplay();
         }
         else
         {
            mgr.Hot.StatusChangeReasonCode = string.Empty;
            mgr.SetCurrentAction(RF_CHECKSTATUSREASON);
         }

         return true;
      }  // end of CheckoutBadStatusChangeReason

      /// <summary>
      /// This function is designed to return back to the previous action (This was Return Reason).
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutBadReturnReason(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            mgr.SetDisplay();
         }
         else
         {
            mgr.Hot.TransReasonCode = string.Empty;
            // The default return reason is loaded again from the Options setting
            // ReasonCode_RETN_Def, so the retry screen offers it once more as the Enter choice.
            // The empty assignment above has no lasting effect.
            mgr.Hot.TransReasonCode = GlobalSettingsCache.Get(
               "Options",
               "ReasonCode_RETN_Def",
               "");
            mgr.SetCurrentAction(RF_CHECKRETURNREASON);
         }

         return true;
      }

      /// <summary>
      /// This function is designed to return back to the previous action (This was Scrap Reason).
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutBadScrapReason(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            mgr.SetDisplay();
         }
         else
         {
            // Unlike the return reason, the scrap reason gets no default when it is asked for
            // again.
            mgr.Hot.TransReasonCode = string.Empty;
            mgr.SetCurrentAction(RF_CHECKSCRAPREASON);
         }

         return true;
      }

      /// <summary>
      /// This function is designed to obtain a reason code for a non expired
      /// in calibration status.  It first checks for the F4 keypress (to exit), then validates
      /// the status change reason code entered.  If the code is not valid, it returns to this 
      /// function.
      /// If the code is valid, it continues the return item request.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutStatusReasonInCalibration(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            mgr.SetDisplay(string.Format(
            "@4!ENTER REASON FOR\r\nRETURN TO CAL STATUS\r\nF4=CANCEL"));
         }
         else
         {
            if (mgr.RX.StartsWith("*4"))
            {
               // receive a cancel key; cancel the transaction
               mgr.NotEmployee();
               mgr.SetCurrentAction(6);
            }
            else
            {
               int iReturn;
               string sDescription;
               // The code is checked against the CalNonexpiring status. The validated value is put
               // into RX and stored in StatusChangeReasonCode.
               if (mgr.ValidateStatusChangeReasonCode(mgr.RX, GaugeStatuses.CalNonexpiring, out sDescription))
               {
                  // If the code is valid, it continues the return item request
                  mgr.RX = sDescription;
                  mgr.Hot.StatusChangeReasonCode = mgr.RX;

                  // Pending checklist steps are finished before the return is posted. The
                  // checklist screen then posts the return itself once the last step is confirmed.
                  if (mgr.CheckListPendingEx(mgr.Hot.ItemID, 1))
                  {
                     mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
                  }
                  else
                  {
                     // choose correct action
                     if (mgr.Hot.CheckoutReturnNotUsable)
                     {
                        iReturn = mgr.CheckoutReturn(2);
                     }
                     else if (mgr.Hot.CheckoutReturnToCalibration > 0)
                     {
                        iReturn = mgr.CheckoutReturn(3);
                     }
                     else
                     {
                        iReturn = mgr.CheckoutReturn(0);
                     }

                     if (iReturn == 1)
                     {
                        mgr.CheckoutPostProcessing();
                     }
                     else if (iReturn == -1)
                     {
                        mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                     }
                     else
                     {
                        mgr.SetCurrentAction(RF_CHECKFAILED);
                     }
                  }
               }
               else
               {
                  mgr.SetCurrentAction(RF_CHECKBADSTATUSREASONINCAL);
               }
            }
         }

         return true;
      }  // end of CheckoutStatusReasonInCalibration

      /// <summary>
      /// This function is designed to obtain a reason code for a return and
      /// set the transfer location.  It first checks for the F4 keypress (to exit), then validates
      /// the reason code entered.  If the code is not valid, it returns to this function.
      /// If the code is valid, it continues the return item request.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutReturnReason(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            string sMsg;
            // With no default code, the prompt asks for a scan. With a default, it shows that code
            // as what Enter will accept.
            if (string.IsNullOrEmpty(mgr.Hot.TransReasonCode))
            {
               sMsg = string.Format("@4!ENTER OR SCAN REASON\r\nCODE FOR RETURN\r\nF4=CANCEL");
            }
            else
            {
               sMsg = string.Format("@4!ENTER REASON CODE\r\nENTER = {0}\r\nF4=CANCEL",
                  mgr.Hot.TransReasonCode);
            }

            mgr.SetDisplay(sMsg);
         }
         else
         {
            if (mgr.RX.StartsWith("*4"))
            {
               // receive a cancel key; cancel the transaction
               mgr.NotEmployee();
               mgr.SetCurrentAction(6);
            }
            else
            {
               // An empty reply takes the default TransReasonCode, so pressing Enter accepts the
               // code shown on screen. If there is no default, the empty string still goes through
               // validation.
               if (string.IsNullOrEmpty(mgr.RX))
               {
                  mgr.RX = mgr.Hot.TransReasonCode;
               }

               int iReturn;
               string sDescription;
               if (mgr.ValidateReasonCode(mgr.RX, out sDescription))
               {
                  // If the code is valid, it continues the return item request
                  mgr.RX = sDescription;
                  // The validated result replaces TransReasonCode, so a rejected entry never
                  // overwrites the stored default.
                  mgr.Hot.TransReasonCode = mgr.RX;

                  // Check Checklist first
                  if (mgr.CheckListPendingEx(mgr.Hot.ItemID, 1))
                  {
                     mgr.SetCurrentAction(RF_CHECKOUTCHECKLIST);
                  }
                  else
                  {
                     // choose correct action
                     if (mgr.Hot.CheckoutReturnNotUsable)
                     {
                        iReturn = mgr.CheckoutReturn(2);
                     }
                     else if (mgr.Hot.CheckoutReturnToCalibration > 0)
                     {
                        iReturn = mgr.CheckoutReturn(3);
                     }
                     else
                     {
                        iReturn = mgr.CheckoutReturn(0);
                     }

                     if (iReturn == 1)
                     {
                        mgr.CheckoutPostProcessing();
                     }
                     else if (iReturn == -1)
                     {
                        mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                     }
                     else
                     {
                        mgr.SetCurrentAction(RF_CHECKFAILED);
                     }
                  }
               }
               else
               {
                  mgr.SetCurrentAction(RF_CHECKBADRETURNREASON);
               }
            }
         }

         return true;
      }

      /// <summary>
      /// This function is designed to obtain a reason code for a scrap.  It first checks for
      /// the F4 keypress (to exit), then validates the reason code entered.  If the code is
      /// not valid, it returns to this function.
      /// If the code is valid, it sends the code to the scrap action.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutScrapReason(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            mgr.SetDisplay();
         }
         else
         {
            if (mgr.RX.StartsWith("*4"))
            {
               // receive a cancel key; cancel the transaction
               mgr.NotEmployee();
               mgr.SetCurrentAction(6);
            }
            else
            {
               int iReturn;
               string sDescription;
               if (mgr.ValidateReasonCode(mgr.RX, out sDescription))
               {
                  // If the code is valid, see if the status change reason
                  // is also needed.
                  mgr.RX = sDescription;
                  mgr.Hot.TransReasonCode = mgr.RX;

                  // Check to see if scrap needs a status change reason code
                  string sSetting;
                  bool fPromptForStatusRC = false;
                  // The setting key is "PromptForStatusRC" followed by the numeric value of
                  // GaugeStatuses.Scrap, which gives one setting per status.
                  sSetting = "PromptForStatusRC" + (int)(GaugeStatuses.Scrap);
                  fPromptForStatusRC = GlobalSettingsCache.Get(
                     "Options",
                     sSetting,
                     false);
                  // A status reason is asked for only when all three hold: the manager flag, a
                  // serialized item, and the option. In every other case the scrap return is
                  // posted at once with mode 1.
                  if (mgr.fCheckStatusChangeReason && mgr.Hot.Serialized && fPromptForStatusRC)
                  {
                     mgr.SetCurrentAction(RF_CHECKSCRAPREASONSTAT);
                  }
                  else
                  {
                     iReturn = mgr.CheckoutReturn(1);
                     if (iReturn == 1)
                     {
                        mgr.SetCurrentAction(RF_CHECKSCRAP);
                     }
                     else if (iReturn == -1)
                     {
                        mgr.SetCurrentAction(RF_CHECKDBEXCEPTION);
                     }
                     else
                     {
                        mgr.SetCurrentAction(RF_CHECKFAILED);
                     }
                  }
               }
               else
               {
                  mgr.SetCurrentAction(RF_CHECKBADSCRAPREASON);
               }
            }
         }

         return true;
      }

      /// <summary>
      /// This function is designed to return to the checkout menu after
      /// posting a scrap transaction has been completed.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutScrapCompleted(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            string sMsg;
            sMsg = string.Format("^_1234!Scrap Recorded\r\nThrow It Away...\r\nAnd Press Enter Key");
            mgr.SetDisplay(sMsg);
         }
         else
         {
            mgr.NotEmployee();
            mgr.SetCurrentAction(RF_CHECKMENU1);
         }

         return true;
      }

      /// <summary>
      /// This function is designed to return to the checkout menu after
      /// posting a return transaction has been completed.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutReturnCompleted(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            string sMsg;
            // When the return allows a transfer, the home CribBin is shown. Otherwise the
            // relocation bin comes first when one is set, and the item's CribBin is used when it
            // is not.
            if (mgr.Hot.SerialReturnAndTransferOK)
            {
               sMsg = string.Format("^_1234!Return Recorded\r\nTransfer To CribBin\r\n{0,-20}\r\nPress Enter Key",
                  mgr.Fit(mgr.Hot.CribBin, 20));
            }
            else
            {
               string destBin;
               if (!string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
               {
                  destBin = mgr.Fit(mgr.Hot.RelocateDestinationCribBin, 20);
               }

               else
               {
                  destBin = mgr.Fit(mgr.Hot.CribBin, 20);
               }

               sMsg = string.Format("^_1234!Return Recorded\r\nPlace Item In Bin\r\n{0,-20}\r\nAnd Press Enter Key", destBin);
            }

            mgr.SetDisplay(sMsg);
         }
         else
         {
            // fKeepEmployeeOnReturn keeps the employee so several returns can be made in a row;
            // otherwise the whole session is cleared.
            if (mgr.fKeepEmployeeOnReturn)
            {
               mgr.NotMostButKeepEmployee();
            }
            else
            {
               mgr.NotEmployee();
            }

            mgr.SetCurrentAction(RF_CHECKMENU1);
         }

         return true;
      }

      /// <summary>
      /// This function is designed to go through the employee and user choices of the
      /// current checkout being outputted in fOut, and then option to go to the
      /// next page of checkout choices. If there are no more pages to read, the
      /// current action function becomes RF_CHECKMENU1.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutReviewChoices(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            // requisition for display
            mgr.ReviewIndex = mgr.CheckoutGetNextReview(mgr.ReviewIndex);

            if (mgr.ReviewIndex != 0)
            {
               string sMsg;
               if (mgr.ReviewIndex == mgr.CHECK_REVIEW_EMPLOYEE)
               {
                  sMsg = string.Format("_E1234!EMPLOYEE\r\n{0,-20}\r\nF1=NEXT    F2=CLEAR\r\nF3=CLR ALL F4=CANCEL",
                     mgr.Fit(mgr.Hot.EmployeeName, 20));
                  mgr.SetDisplay(sMsg);
               }
               else if (
                  mgr.ReviewIndex == mgr.CHECK_REVIEW_USER1 ||
                  mgr.ReviewIndex == mgr.CHECK_REVIEW_USER2 ||
                  mgr.ReviewIndex == mgr.CHECK_REVIEW_USER3 ||
                  mgr.ReviewIndex == mgr.CHECK_REVIEW_USER4 ||
                  mgr.ReviewIndex == mgr.CHECK_REVIEW_USER5 ||
                  mgr.ReviewIndex == mgr.CHECK_REVIEW_USER6)
               {
                  UserTableInfoList global = UserTableInfoList.GlobalList;
                  string sTrueTable;
                  string sTrueName;
                  string sLine1;
                  string sLine2;
                  int iUserOffset;
                  // The user review constants must be consecutive from CHECK_REVIEW_USER1, since
                  // the offset indexes both the global user tables and the Hot.UserName and UserID
                  // arrays (0 to 5).
                  iUserOffset = mgr.ReviewIndex - mgr.CHECK_REVIEW_USER1;
                  sTrueTable = global[iUserOffset].Table;
                  sTrueName = mgr.Hot.UserName[iUserOffset];
                  // A user table with no name is shown as "USER TABLE n", where n runs from 1; for
                  // example, offset 2 is shown as "USER TABLE 3". A user with no name falls back
                  // to the user id.
                  if (string.IsNullOrEmpty(sTrueTable))
                  {
                     sTrueTable = string.Format("USER TABLE {0}", iUserOffset + 1);
                  }

                  if (string.IsNullOrEmpty(sTrueName))
                  {
                     sTrueName = mgr.Hot.UserID[iUserOffset];
                  }

                  sLine1 = mgr.Fit(sTrueTable, 20);
                  sLine2 = mgr.Fit(sTrueName, 20);
                  sMsg = string.Format("_E1234!{0,-20}\r\n{1,-20}\r\nF1=NEXT    F2=CLEAR\r\nF3=CLR ALL F4=CANCEL",
                     sLine1, sLine2);
                  mgr.SetDisplay(sMsg);
               }
               else if (mgr.ReviewIndex == mgr.CHECK_REVIEW_CRIBBIN)
               {
                  sMsg = string.Format("_E1234!{0,-40}\r\nF1=NEXT    F2=CLEAR\r\nF3=CLR ALL F4=CANCEL",
                     mgr.Fit(mgr.Hot.ItemName, RF_CHECKBADID));
                  mgr.SetDisplay(sMsg);
               }
               else
               {
                  mgr.SetCurrentAction(RF_CHECKMENU1);
               }
            }
            else
            {
               mgr.SetCurrentAction(RF_CHECKMENU1);
            }
         }
         else
         {
            if (mgr.RX.StartsWith("*1"))
            {
               // F1 moves on through RF_CHECKFILTER, which is expected to come back here to show
               // the next review entry.
               mgr.SetCurrentAction(RF_CHECKFILTER);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
               if (mgr.ReviewIndex == mgr.CHECK_REVIEW_EMPLOYEE)
               {
                  // F2 clears only the entry on screen. For the employee, only EmployeeID is
                  // emptied, while EmployeeName stays in place.
                  mgr.Hot.EmployeeID = string.Empty;
               }
               else if (mgr.ReviewIndex == mgr.CHECK_REVIEW_CRIBBIN)
               {
                  mgr.NotItem();
               }
               else if (mgr.ReviewIndex == mgr.CHECK_REVIEW_USER1)
               {
                  mgr.Hot.UserID[0] = string.Empty;
               }
               else if (mgr.ReviewIndex == mgr.CHECK_REVIEW_USER2)
               {
                  mgr.Hot.UserID[1] = string.Empty;
               }
               else if (mgr.ReviewIndex == mgr.CHECK_REVIEW_USER3)
               {
                  mgr.Hot.UserID[2] = string.Empty;
               }
               else if (mgr.ReviewIndex == mgr.CHECK_REVIEW_USER4)
               {
                  mgr.Hot.UserID[3] = string.Empty;
               }
               else if (mgr.ReviewIndex == mgr.CHECK_REVIEW_USER5)
               {
                  mgr.Hot.UserID[4] = string.Empty;
               }
               else if (mgr.ReviewIndex == mgr.CHECK_REVIEW_USER6)
               {
                  mgr.Hot.UserID[5] = string.Empty;
               }

               mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            else if (mgr.RX.StartsWith("*3"))
            {
               // remove all employee and user choices
               mgr.NotEmployee();
               mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
               // F4 and any unrecognized reply both just return to the menu and change nothing.
               mgr.SetCurrentAction(RF_CHECKMENU1);
            }
            else
            {
               // this was bogus response to this menu
               mgr.SetCurrentAction(RF_CHECKMENU1);
            }
         }

         return true;
      }

      private string EIN(string x)
      {
         // This maps null to an empty string so that Fit and Format never receive null. Any other
         // value is returned unchanged.
         if (x == null)
         {
            x = string.Empty;
         }

         return x;
      }

      /// <summary>
      /// This function is designed to go through the employee and user choices of the
      /// current checkout scanned for ambiguity resolution in fOut.
      /// Specifically, this means showing the next ambiguity choice or setting the next
      /// action to go through all of the choices. If there are no more ambiguities
      /// to resolve, it pulls the choices and sets the current action to
      /// RF_CHECKMENU1.
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutChoose(RFMgr mgr, bool fOut)
      {
         {
            // unless an employee pick or user pick is performed, just go next
            bool bNeedDisplay;

            int iCurrent;

            string sLine1 = string.Empty;

            // iCurrent is the action number that FindAction resolves, and it is compared with
            // RF_CHECKCHOOSENEXT. mgr.CurrentAction itself is compared with RF_CHECKCHOOSE.
            iCurrent = mgr.FindAction(mgr.CurrentAction).Action;
            bNeedDisplay = false;
            if (fOut)
            {
               if (mgr.CurrentAction == RF_CHECKCHOOSE)
               {
                  if (mgr.CheckoutNextAmbiguity())
                  {
                     // Each new ambiguity loads the open checkouts again with the current filter
                     // and sort, and then starts from the first entry. When the list is empty,
                     // nothing is drawn.
                     mgr.pCheck = mgr.GetCheckoutList(mgr.CheckFilter, mgr.CheckSort);

                     if (mgr.pCheck.Count > 0)
                     {
                        mgr.CheckScrollIndex = 0;

                        bNeedDisplay = true;
                     }
                  }
                  else
                  {
                     // Once no ambiguity is left, the values that were chosen are copied in and
                     // control returns to the menu.
                     mgr.CheckoutPullChoices();
                     mgr.SetCurrentAction(RF_CHECKMENU1);
                  }
               }

               if (iCurrent == RF_CHECKCHOOSENEXT)
               {
                  // On the last entry, "next" wraps back to entry 0, so F1 keeps cycling through
                  // the list.
                  if (mgr.CheckScrollIndex + 1 == mgr.pCheck.Count)
                  {
                     mgr.CheckScrollIndex = 0;
                     bNeedDisplay = true;
                  }
                  else
                  {
                     mgr.CheckoutMoveNext();
                     bNeedDisplay = true;
                  }
               }

               if (bNeedDisplay)
               {
                  bNeedDisplay = false;
                  if (mgr.Ambig == mgr.AMBIG_EMPLOYEE)
                  {
                     string Temp = mgr.Fit(
                        mgr.EIN(mgr.FetchEmployeeName(mgr.pCheck[mgr.CheckScrollIndex].Employee)), 20);
                     sLine1 = string.Format("EMPLOYEE\r\n{0,-20}", Temp);
                     bNeedDisplay = true;
                  }
                  else if (mgr.Ambig >= mgr.AMBIG_USER1 && mgr.Ambig < mgr.AMBIG_USER1 + 6)
                  {
                     int iUseOffset = mgr.Ambig - mgr.AMBIG_USER1;
                     string user;
                     switch (iUseOffset)
                     {
                        case 0: user = mgr.pCheck[mgr.CheckScrollIndex].User1; break;
                        case 1: user = mgr.pCheck[mgr.CheckScrollIndex].User2; break;
                        case 2: user = mgr.pCheck[mgr.CheckScrollIndex].User3; break;
                        case 3: user = mgr.pCheck[mgr.CheckScrollIndex].User4; break;
                        case 4: user = mgr.pCheck[mgr.CheckScrollIndex].User5; break;
                        case 5: user = mgr.pCheck[mgr.CheckScrollIndex].User6; break;
                        default: user = string.Empty; break;
                     }

                     string Temp;
                     string Temp1;
                     UserTableInfoList global = UserTableInfoList.GlobalList;
                     Temp = mgr.Fit(mgr.EIN(mgr.FetchUserName(user, iUseOffset)), 20);
                     Temp1 = mgr.Fit(mgr.EIN(global[iUseOffset].Name), 20);
                     sLine1 = string.Format("{0,-20}\r\n{1,-20}", Temp1, Temp);
                     bNeedDisplay = true;
                  }
                  else if (mgr.Ambig == mgr.AMBIG_SERIALID)
                  {
                     string Temp = mgr.Fit(mgr.EIN(mgr.pCheck[mgr.CheckScrollIndex].SerialID), 20);
                     sLine1 = string.Format("Serial ID\r\n{0,-20}", Temp);
                     bNeedDisplay = true;
                  }
                  else if (mgr.Ambig == mgr.AMBIG_CRIBBIN)
                  {
                     string sTemp;
                     string sTempFull;
                     int n;
                     bool fValid;
                     sTemp = mgr.Fit(mgr.FetchItemDescription(mgr.pCheck[mgr.CheckScrollIndex].CribBin, out n, out fValid), RF_CHECKBADID);
                     sTempFull = mgr.Fit(mgr.pCheck[mgr.CheckScrollIndex].CribBin, RF_CHECKBADID);
                     // The item description is shown while no item is set. Once ItemID has a
                     // value, the raw CribBin of the checkout is shown instead.
                     if (string.IsNullOrEmpty(mgr.Hot.ItemID))
                     {
                        sLine1 = string.Format("{0,-40}", sTemp);
                     }
                     else
                     {
                        sLine1 = string.Format("{0,-40}", sTempFull);
                     }

                     bNeedDisplay = true;
                  }
               }

               if (bNeedDisplay)
               {
                  string sMsg = string.Format("_124!" +
                  "{0}\r\n" +
                  "F1=NEXT F2=NEXT CAT\r\nF4=CANCEL",
                  sLine1);

                  mgr.SetDisplay(sMsg);
               }
            }
            else
            {
               // The ambiguity state is cleared before the reply is read. Every reply path then
               // sends the flow back to RF_CHECKCHOOSE (or to the menu), where the next ambiguity
               // is worked out again.
               mgr.ClearCheckoutAmbiguity();
               if (!string.IsNullOrEmpty(mgr.RX))
               {
                  if (mgr.RX.StartsWith("*1"))
                  {
                     mgr.SetCurrentAction(RF_CHECKCHOOSENEXT);
                  }
                  else if (mgr.RX.StartsWith("*4"))
                  {
                     mgr.SetCurrentAction(RF_CHECKMENU1);
                  }
                  else if (mgr.RX.StartsWith("*2"))
                  {
                     // use this one and skip the rest
                     if (mgr.Ambig == mgr.AMBIG_EMPLOYEE)
                     {
                        // F2 takes the current category as settled and skips its remaining
                        // prompts. For a user, that also marks the employee and every earlier user
                        // as settled.
                        mgr.CheckoutNoAmbig.fEmployee = true;
                     }
                     else if (mgr.Ambig >= mgr.AMBIG_USER1 && mgr.Ambig < mgr.AMBIG_USER1 + 6)
                     {
                        mgr.CheckoutNoAmbig.fEmployee = true;
                        int iUseOffset = mgr.Ambig - mgr.AMBIG_USER1;
                        for (int iWho = 0; iWho < 6; iWho++)
                        {
                           if (iWho <= iUseOffset)
                           {
                              mgr.CheckoutNoAmbig.fUser[iWho] = true;
                           }
                        }
                     }
                     else if (mgr.Ambig == mgr.AMBIG_SERIALID)
                     {
                        mgr.CheckoutNoAmbig.fSerialId = true;
                     }
                     else if (mgr.Ambig == mgr.AMBIG_CRIBBIN)
                     {
                        // cribbinid should pull serial id (but not ignore it)
                        mgr.CheckoutNoAmbig.fSerialId = false;
                     }

                     // CribBin is cleared so the next ambiguity pass does not filter by a bin left
                     // over from earlier.
                     if (!string.IsNullOrEmpty(mgr.Hot.CribBin))
                     {
                        mgr.Hot.CribBin = "";
                     }

                     mgr.SetCurrentAction(RF_CHECKCHOOSE);
                  }
                  else
                  {
                     mgr.SetCurrentAction(RF_CHECKCHOOSE);
                  }
               }
               else
               {
                  // Enter key accepts the choice currently displayed
                  if (mgr.Ambig == mgr.AMBIG_EMPLOYEE)
                  {
                     // The employee is reset before the chosen checkout's employee and FOD control
                     // are loaded. A null FOD control becomes the default value of its type.
                     mgr.AlmostNotEmployee();
                     CHECKOUT chosen = mgr.pCheck[mgr.CheckScrollIndex];
                     mgr.ChangeEmployee(chosen.Employee, chosen.CheckoutFODControl.GetValueOrDefault());
                     mgr.Hot.EmployeeName = mgr.FetchEmployeeName(mgr.Hot.EmployeeID);
                  }

                  if (mgr.Ambig >= mgr.AMBIG_USER1 && mgr.Ambig < mgr.AMBIG_USER1 + 6)
                  {
                     int iUseOffset = mgr.Ambig - mgr.AMBIG_USER1;
                     CHECKOUT chosen = mgr.pCheck[mgr.CheckScrollIndex];
                     switch (iUseOffset)
                     {
                        case 0: mgr.Hot.UserID[0] = chosen.User1; break;
                        case 1: mgr.Hot.UserID[1] = chosen.User2; break;
                        case 2: mgr.Hot.UserID[2] = chosen.User3; break;
                        case 3: mgr.Hot.UserID[3] = chosen.User4; break;
                        case 4: mgr.Hot.UserID[4] = chosen.User5; break;
                        case 5: mgr.Hot.UserID[5] = chosen.User6; break;
                     }

                     // An empty user on the chosen checkout is recorded as deliberately empty, so
                     // the next pass does not ask about it again.
                     if (string.IsNullOrEmpty(mgr.Hot.UserID[iUseOffset]))
                     {
                        mgr.Hot.TakeEmptyUserID[iUseOffset] = true;
                     }

                     mgr.GetUserNames();
                  }

                  if (mgr.Ambig == mgr.AMBIG_SERIALID)
                  {
                     mgr.Hot.SerialId = mgr.pCheck[mgr.CheckScrollIndex].SerialID;
                     // An empty serial id is recorded as a deliberate choice. Otherwise the home
                     // crib and the return policy are looked up for the serial that was chosen.
                     if (string.IsNullOrEmpty(mgr.Hot.SerialId))
                     {
                        mgr.Hot.TakeEmptySerialId = true;
                     }
                     else
                     {
                        mgr.Hot.SerialHomeCrib = mgr.GeneralGetSerialHomeCrib(mgr.Hot.SerialId);
                        mgr.Hot.SerialReturnOption = mgr.GeneralDetermineSerializedReturnPolicy(mgr.Hot.SerialId);
                     }
                  }

                  if (mgr.Ambig == mgr.AMBIG_CRIBBIN)
                  {
                     mgr.Hot.CribBin = mgr.pCheck[mgr.CheckScrollIndex].CribBin;
                  }

                  mgr.SetCurrentAction(RF_CHECKCHOOSE);
               }
            }
         }

         return true;
      }

      /// <summary>
      /// This function is designed to output the wrong returnable area that the
      /// the gauge ID was found in for the user to process.  It is currently only 
      /// designed for a gauge checked out.  For input, it clears the employee
      /// and returns to the checkout menu (RF_CHECKMENU1).
      /// </summary>
      /// <param name="mgr">The manager object, a reference to the current Device or Checkout 
      /// Manager.</param>
      /// <param name="fOut">used to signify that data should be sent to the RF.</param>
      /// <returns>Always returns true</returns>
      private static bool CheckoutWrongArea(RFMgr mgr, bool fOut)
      {
         if (fOut)
         {
            string sMsg;
            sMsg = string.Format(
              "*_1234!Must Be Returned\r\nTo Area\r\n{0}\r\nPress Enter Key",
              mgr.Hot.WrongArea);
            mgr.SetDisplay(sMsg);
         }
         else
         {
            // The employee is cleared because the gauge cannot be returned here, and the operator
            // starts over from the checkout menu.
            mgr.NotEmployee();
            mgr.SetCurrentAction(RF_CHECKMENU1);
         }

         return true;
      }
   }
}
