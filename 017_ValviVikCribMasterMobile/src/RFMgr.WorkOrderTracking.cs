/*
 * Work-order labor, location tracking and closing for the RF manager. Instance helpers query
 * tasks, crafts and labor rows through the data layer and copy what they find into Hot. The static
 * handlers all take (mgr, fOut): with fOut true they only draw a screen, and with fOut false they
 * act on RX and pick the next screen through SetCurrentAction. Labor runs from WOLaborNextStep
 * into start or stop work, which create, reuse or close WOLabor rows. Craft scrolling keeps a
 * cursor in ScrollEmployeeCraft, so ScrollCraftsInit must run before ScrollCraftsPrompt.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.ComponentModel;
using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.Mobile {
   public partial class RFMgr {

      /// <summary>
      /// WOLaborNextStep treats a count of zero as a work order with no tasks, so no task choice is
      /// needed.
      /// </summary>
      private int WOCheckMultipleTasks ()
      {
         return WOTask.Count("WONo={0}", Hot.WONo);
      }
      /// <summary>
      /// With no WO number the user goes back to the labor start prompt. With no open labor for
      /// this employee, WO and task, work starts at once for general labor, when a task is already
      /// chosen, or when the WO has no tasks; otherwise the user must pick a task. Open labor leads
      /// to stop work. Example: WOTaskNo 0, not general, 3 tasks gives RF_WOLABORPICKTASK.
      /// </summary>
      private void WOLaborNextStep ()
      {
         if (String.IsNullOrEmpty(Hot.WONo)) {
            SetCurrentAction(RF_WOLABORSTART);
         }
         else if (!WOOpenLaborExists(Hot.WOEmployee, atol(Hot.WONo), Hot.WOTaskNo)) {
            if (Hot.WOLaborGeneral || Hot.WOTaskNo != 0 || //general task or
                  WOCheckMultipleTasks() == 0) {
               SetCurrentAction(RF_WOSTARTWORK);
            } else {
               SetCurrentAction(RF_WOLABORPICKTASK);
            }
         }
         else {
            SetCurrentAction(RF_WOSTOPWORK);
         }
      }
      /// <summary>
      /// Accepts two kinds of ID. A WO task barcode is keyed by its number after the first four
      /// characters; its Task must exist and its WO number must pass WONOIsValid. Any other text is
      /// matched to a Task, which must then belong to the current Hot.WONo. Hot task fields are
      /// written only on success.
      /// </summary>
      private bool WOValidTaskForLabor(string SomeID)
      {
         bool ret;
         string wsId;

         wsId = String.Empty;
         ret = false;
         if (LikeWOTaskNo(SomeID)) {
            WOTask swotsk;

            swotsk = null;
            swotsk = WOTask.Get(atol(SomeID.Substring(4)));
            if (swotsk != null) {
               Data.Task swask;

               swask = Data.Task.Get(swotsk.TaskNo);
               if (swask != null) {
                  String wsKey;

                  // WONOIsValid takes a string, so the nullable WO number is formatted first.
                  wsKey = String.Format("{0}", swotsk.WONo);
                  if (WONOIsValid(wsKey)) {
                     //found the task
                     ret = true;
                     // A WOTask with no TaskNo is stored as task 0.
                     Hot.TaskNo = swotsk.TaskNo ?? 0;
                     Hot.WOTaskNo = swotsk.WOTaskNo;
                     Hot.WOTaskComplete = swotsk.WOTaskComplete;
                     Hot.WOTaskID = swask.TaskID;
                     Hot.WOTaskDescription = swask.TaskDescription;
                     // A null WO number is passed as 0 to the labor check.
                     Hot.WOLaborExists = WOTaskLaborExists(swotsk.WONo ?? 0, swotsk.WOTaskNo);
                  }
               }
            }
         }
         else {
            Data.Task swask;

            if (LikeTask(SomeID)) {
               // Text that LikeTask accepts loses its first four characters; other text is used
               // whole.
               wsId = SomeID.Substring(4);
            }
            else {
               wsId = SomeID;
            }
            //check the records
            swask = Data.Task.GetFirst("TaskID={0}", String.Empty, wsId);
            if (swask != null) {
               ret = true;
            }
            else {
               swask = Data.Task.Get(atol(wsId));
               if (swask != null) {
                  ret = true;
               }
            }
            // ret is reset because finding a Task is not enough: a matching WOTask row on the
            // current work order is required. With no WO number set the result stays false.
            if (ret){
               ret = false;
               if (!String.IsNullOrEmpty(Hot.WONo)) {
                  WOTask swotsk;

                  swotsk = WOTask.GetFirst("WONo={0} and TaskNo={1}", String.Empty, Hot.WONo, swask.TaskNo);
                  if (swotsk != null) {
                     //found the task
                     ret = true;
                     Hot.TaskNo = swask.TaskNo;
                     Hot.WOTaskID = swask.TaskID;
                     Hot.WOTaskDescription = swask.TaskDescription;
                     Hot.WOTaskNo = swotsk.WOTaskNo;
                  }
               }
            }
         }
         return ret;
      }
      /// <summary>
      /// Counts crafts assigned to the current Hot.WOEmployee.
      /// </summary>
      private int WOEmployeeCheckMultipleCrafts()
      {
         int ret = 0;

         ret = EmployeeCraft.Count("EmployeeID={0}", Hot.WOEmployee);
         return ret;
      }
      /// <summary>
      /// On a match the craft code is stored in Hot.WOEmployeeCraft. With fDisplayCraftDollars on,
      /// a label can end in a rate, as ScrollCraftsPrompt builds it. Each miss drops the last
      /// space-separated word and retries until a match or no space is left. Example: "WELD 45.00"
      /// misses, then "WELD" is tried. With the flag off only one lookup runs.
      /// </summary>
      private bool WOLaborCraftValid(string TheCraft, string TheEmployee) 
      {
         bool fRepeat, fFound;
         WORMapperBusinessListBase<EmployeeCraft> swecist;

         fFound = false;
         fRepeat = false;
         while (!fRepeat) {
            swecist = EmployeeCraft.GetList("EmployeeID={0} and CraftCode={1}", String.Empty, TheEmployee, TheCraft);
            if (swecist.Count > 0) {
               fFound = true;
               Hot.WOEmployeeCraft = swecist[0].CraftCode;
            }
            if (!fFound) {
               if (fDisplayCraftDollars) {
                  int len;

                  len = TheCraft.LastIndexOf(' ');
                  if (len >= 0)
                     TheCraft = TheCraft.Substring(0, len);
                  else
                     fRepeat = true;
               }
               else
                  fRepeat = true;
            }
            else
               fRepeat = true;
         }
         return fFound;
      }
      /// <summary>
      /// Stores the employee's first craft row in Hot. No sort order is given, and the result is
      /// false when the employee has no crafts.
      /// </summary>
      private bool WOLaborPullCraft(string TheEmployee) 
      {
         bool ret = false;
         EmployeeCraft swec;

         swec = EmployeeCraft.GetFirst("EmployeeID={0}", String.Empty, TheEmployee);
         if (swec != null) {
            ret = true;
            Hot.WOEmployeeCraft = swec.CraftCode;
         }
         return ret;
      }
      /// <summary>
      /// Starts timed labor. With no craft chosen, the first craft by CraftCode is used. The hourly
      /// rate falls back to 0 when the craft or its rate is missing.
      /// </summary>
      private void WOAddLaborRecordWithStartTime()
      {
         double wdRate;
         WOLabor s;

         if (String.IsNullOrEmpty(Hot.WOEmployeeCraft)) {
            EmployeeCraft swec;

            swec = EmployeeCraft.GetFirst("EmployeeID={0}", "CraftCode", Hot.WOEmployee);
            if (swec != null)
               Hot.WOEmployeeCraft = swec.CraftCode;
         }
         wdRate = 0;
         if (!String.IsNullOrEmpty(Hot.WOEmployeeCraft)) {
            CraftCode swcc;

            swcc = CraftCode.Get(Hot.WOEmployeeCraft);
            if (swcc != null)
               wdRate = (double)(swcc.CraftHourlyRate ?? 0);
         }
         s = null;
         // A nonzero task number must match exactly. Task 0 means labor on the whole work order
         // and matches rows whose WOTaskNo is null or 0.
         if (Hot.WOTaskNo != 0) {
            s = WOLabor.GetFirst("WOLaborEmployeeID={0} and WONo={1} and WOTaskNo={2} and WOLaborStartTime is NULL and WOLaborEndTime is NULL and WOLaborDuration is NULL", "WOLaborStartTime ASC", Hot.WOEmployee, atol(Hot.WONo), Hot.WOTaskNo);
         }
         else {
            s = WOLabor.GetFirst("WOLaborEmployeeID={0} and WONo={1} and (WOTaskNo is NULL or WOTaskNo=0) and WOLaborStartTime is NULL and WOLaborEndTime is NULL and WOLaborDuration is NULL", "WOLaborStartTime ASC", Hot.WOEmployee, atol(Hot.WONo));
         }
         // A row with no start, end or duration is a placeholder. It is reused with a start time
         // rather than adding a duplicate row.
         if (s != null) {
            s.WOLaborStartTime = Csla.WORMapper.Util.DateTimeHelper.Now;
            s.Save();
         }
         else {
            s = WOLabor.Create();
            s.WONo = atol(Hot.WONo);
            s.WOLaborEmployeeID = Hot.WOEmployee;
            if (Hot.WOTaskNo != 0)
               s.WOTaskNo = Hot.WOTaskNo;
            s.WOLaborDate = Csla.WORMapper.Util.DateTimeHelper.Now;
            // Date and start time share one timestamp.
            s.WOLaborStartTime = s.WOLaborDate;
            s.WOLaborCraftCode = Hot.WOEmployeeCraft;
            // A zero rate is left unset rather than stored as 0.
            if (wdRate != 0) 
               s.WOLaborRate = (decimal)wdRate;
            s.Save();
         }
      }
      /// <summary>
      /// Closes the labor row named by Hot.WOLaborNo. A row without a start time gets an end time
      /// but no duration. Example: 45 elapsed minutes stores 45 / RF_COUNTQUANTITY.
      /// </summary>
      private void WOCloseLaborRecordWithStopTime()
      {
         WOLabor s;

         s = WOLabor.Get(Hot.WOLaborNo);
         if (s != null) {
            s.WOLaborEndTime = Csla.WORMapper.Util.DateTimeHelper.Now;
            if (s.WOLaborStartTime != null) {
               TimeSpan nts;

               nts = (DateTime)s.WOLaborEndTime - (DateTime)s.WOLaborStartTime;
               s.WOLaborDuration = (decimal)nts.TotalMinutes / RF_COUNTQUANTITY;
            }
            s.Save();
         }
      }
      /// <summary>
      /// Records labor typed in as hours and minutes rather than timed. Craft and rate are resolved
      /// as in WOAddLaborRecordWithStartTime, but no start or end time is set.
      /// </summary>
      private void WOAddLaborRecordWithDuration()
      {
         double wdRate;
         WOLabor s;

         if (String.IsNullOrEmpty(Hot.WOEmployeeCraft)) {
            EmployeeCraft swec;

            swec = EmployeeCraft.GetFirst("EmployeeID={0}", "CraftCode", Hot.WOEmployee);
            if (swec != null)
               Hot.WOEmployeeCraft = swec.CraftCode;
         }
         wdRate = 0;
         if (!String.IsNullOrEmpty(Hot.WOEmployeeCraft)) {
            CraftCode swcc;

            swcc = CraftCode.Get(Hot.WOEmployeeCraft);
            if (swcc != null)
               wdRate = (double)(swcc.CraftHourlyRate ?? 0);
         }
         s = WOLabor.Create();
         if (s != null) {
            s.WONo = atol(Hot.WONo);
            s.WOLaborEmployeeID = Hot.WOEmployee;
            if (Hot.WOTaskNo != 0)
               s.WOTaskNo = Hot.WOTaskNo;
            s.WOLaborDate = Csla.WORMapper.Util.DateTimeHelper.Now;
            s.WOLaborCraftCode = Hot.WOEmployeeCraft;
            if (wdRate != 0) 
               s.WOLaborRate = (decimal)wdRate;

            TimeSpan nts;

            // Example: 1 hour 30 minutes is a 90-minute TimeSpan, so 90 / RF_COUNTQUANTITY is
            // stored.
            nts = new TimeSpan(Hot.WOLaborHours, Hot.WOLaborMinutes, 0);
            s.WOLaborDuration = (decimal)nts.TotalMinutes / RF_COUNTQUANTITY;

            s.Save();
         }
      }
      /// <summary>
      /// Uses the same word-trimming retry as WOLaborCraftValid, but checks whether any employee
      /// holds the craft and stores nothing.
      /// </summary>
      private bool WOLaborCraftExists(string TheCraft) 
      {
         bool fRepeat, fFound;

         fFound = false;
         fRepeat = false;
         while (!fRepeat) {
            if (EmployeeCraft.GetList("CraftCode={0}", String.Empty, TheCraft).Count > 0) {
               fFound = true;
            }
            if (!fFound) {
               if (fDisplayCraftDollars) {
                  int len;

                  len = TheCraft.LastIndexOf(' ');
                  if (len >= 0)
                     TheCraft = TheCraft.Substring(0, len);
                  else
                     fRepeat = true;
               }
               else
                  fRepeat = true;
            }
            else
               fRepeat = true;
         }
         return fFound;
      }
      /// <summary>
      /// Loads the employee's crafts, ordered by code, into the shared scroll state and resets the
      /// cursor to the first entry.
      /// </summary>
      private void ScrollCraftsInit(string EmployeeID) 
      {
         ScrollEmployeeCraft.pECist = EmployeeCraft.GetList("EmployeeID={0}", "CraftCode", EmployeeID);
         ScrollEmployeeCraft.cTotalItems = ScrollEmployeeCraft.pECist.Count;
         ScrollEmployeeCraft.CurrentIndex = 0;
      }
      /// <summary>
      /// Timed labor still running has a start time but no end time or duration. The close handlers
      /// refuse to close while any such row exists.
      /// </summary>
      private bool WOIsLaborOpen(int WONO)
      {
         bool fOpen = false;

         if (WOLabor.Count("WONO={0} AND WOLABORSTARTTIME IS NOT NULL AND WOLABORENDTIME IS NULL AND WOLABORDURATION IS NULL", WONO) > 0)
            fOpen = true;
         return fOpen;
      }
      /// <summary>
      /// Fills two display slots starting at the cursor and moves the cursor once per slot, so the
      /// next call shows the next pair. When the cursor runs off the end it wraps to 0. Example: 3
      /// crafts and cursor 0 shows crafts 0 and 1 and leaves the cursor at 2; the next call shows
      /// craft 2, then wraps to craft 0.
      /// </summary>
      private string ScrollCraftsPrompt()
      {
         int nCI, nTotal;
         string wsPrompt;

         nTotal = ScrollEmployeeCraft.cTotalItems;
         for (nCI = 0; nCI < 2; nCI++) {
            EmployeeCraft swec;

            // Each slot is cleared first, so with no crafts both slots stay empty.
            ScrollEmployeeCraft.Craft[nCI] = String.Empty;

            //check the count
            if (ScrollEmployeeCraft.CurrentIndex >= nTotal)
               ScrollEmployeeCraft.CurrentIndex = 0;
            //have the list
            swec = nTotal > 0 ? ScrollEmployeeCraft.pECist[ScrollEmployeeCraft.CurrentIndex] : null;
            if (swec != null) {
               if (fDisplayCraftDollars) {
                  double wd = 0;

                  CraftCode swcc;

                  swcc = CraftCode.Get(swec.CraftCode);
                  if (swcc != null) {
                     wd = (double)(swcc.CraftHourlyRate ?? 0);
                     if (wd != 0) {
                        // A nonzero rate is added with two decimals. This is the suffix the craft
                        // validators trim off again.
                        ScrollEmployeeCraft.Craft[nCI] = String.Format("{0} {1:0.00}", swec.CraftCode, wd);
                     }
                     else {
                        ScrollEmployeeCraft.Craft[nCI] = swec.CraftCode;
                     }
                  }
                  else {
                     ScrollEmployeeCraft.Craft[nCI] = swec.CraftCode;
                  }
               }
               else
                  ScrollEmployeeCraft.Craft[nCI] = swec.CraftCode;
            }
            ScrollEmployeeCraft.CurrentIndex++;
         }
         // The prompt text depends on the total count, not on how many slots were filled. F3=MORE
         // appears only with three or more crafts.
         if (ScrollEmployeeCraft.cTotalItems == 0) {
            wsPrompt = "*$_E4!No Available\r\nCrafts\r\nF4=Cancel";
         }
         else if (ScrollEmployeeCraft.cTotalItems == 1) {
            wsPrompt = String.Format("$E_14!F1={0}\r\nF4=Cancel", ScrollEmployeeCraft.Craft[0]);
         }
         else if (ScrollEmployeeCraft.cTotalItems == 2) {
            // Labels are passed through Fit with 17, then left-aligned in 17 columns by the
            // format.
            wsPrompt = String.Format("$E_124!F1={0,-17}\r\nF2={1,-17}\r\nF4=Cancel", Fit(ScrollEmployeeCraft.Craft[0], 17), Fit(ScrollEmployeeCraft.Craft[1], 17));
         }
         else {
            wsPrompt = String.Format("$E_1234!F1={0,-17}\r\nF2={1,-17}\r\nF3=MORE\r\nF4=Cancel", Fit(ScrollEmployeeCraft.Craft[0], 17), Fit(ScrollEmployeeCraft.Craft[1], 17));
         }
         return wsPrompt;
      }
      /// <summary>
      /// Sends the user to the stop-work screen once the message is acknowledged. Like every
      /// handler here, it returns true.
      /// </summary>
      private static bool WOWorkStartedAlready(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            mgr.SetCurrentAction(RF_WOSTOPWORK);
         }
         return true;
      }
      /// <summary>
      /// Sends the user to the start-work screen once the message is acknowledged.
      /// </summary>
      private static bool WOWorkNotStartedYet(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            mgr.SetCurrentAction(RF_WOSTARTWORK);
         }
         return true;
      }
      /// <summary>
      /// Shows the already-closed message, then clears the WO and returns to WO scanning for
      /// tracking.
      /// </summary>
      private static bool WOTrackAlreadyClosed(RFMgr mgr, bool fOut) 
      {
         String wsPrompt;
         if (fOut) {
            // The action's prompt is a format string whose {0} is filled with the WO ID fitted to
            // 20 characters.
            wsPrompt = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.WOID, 20));
            mgr.SetDisplay(wsPrompt);
         }
         else  {
            mgr.NotWO();
            mgr.SetCurrentAction(RF_WOTRACKSCANWO);
         }
         return true;
      }
      /// <summary>
      /// *1 and *2 pick a displayed slot and pass its label on as RX to WOLaborCraft. *3 reopens
      /// this screen to show the next pair, because the cursor has already moved. *4 or any other
      /// input sets RX to a fixed text before WOLaborCraft is called.
      /// </summary>
      private static bool ScrollCrafts(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay(mgr.ScrollCraftsPrompt());
         }
         else {
            if (mgr.RX.StartsWith("*1")) {
               mgr.RX = mgr.ScrollEmployeeCraft.Craft[0];
               RFMgr.WOLaborCraft(mgr, false);
            }
            else if (mgr.RX.StartsWith("*2")) {
               mgr.RX = mgr.ScrollEmployeeCraft.Craft[1];
               RFMgr.WOLaborCraft(mgr, false);
            }
            else if (mgr.RX.StartsWith("*3")) {
               //cycle through crafts
               mgr.SetCurrentAction(RF_WOSCROLLCRAFTS);
            }
            else if (mgr.RX.StartsWith("*4")) {
               mgr.RX = "ASK FOR CRAFT AGAIN";
               RFMgr.WOLaborCraft(mgr, false);
            }
            else {
               //did not understand
               mgr.RX = "ASK FOR CRAFT AGAIN";
               RFMgr.WOLaborCraft(mgr, false);
            }
         }
         return true;
      }
      /// <summary>
      /// The scanned task is not on this work order, so the WO is cleared and the user goes back to
      /// task start.
      /// </summary>
      private static bool WOWrongTaskBarcode(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            //not the work order so
            mgr.NotWO();
            mgr.SetCurrentAction(RF_WOTASKSTART);
         }
         return true;
      }
      /// <summary>
      /// Clears the WO and returns to the tracking location prompt.
      /// </summary>
      private static bool WOTrackBadWO(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            mgr.NotWO();
            mgr.SetCurrentAction(RF_WOTRACK);
         }
         return true;
      }
      /// <summary>
      /// Returns to the location prompt without clearing the WO.
      /// </summary>
      private static bool WOTrackBadLocation(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            mgr.SetCurrentAction(RF_WOTRACK);
         }
         return true;
      }
      /// <summary>
      /// Handles scans once a location is set. *4 or empty input cancels. Scanning another location
      /// switches the destination and stays here. A valid WO that is not closed gets its location
      /// set to Hot.WOLocationNew and is logged.
      /// </summary>
      private static bool WOTrackScanWO(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            String wsPrompt;
            if (mgr.RX.StartsWith("*4") || String.IsNullOrEmpty(mgr.RX)) {
               mgr.NotWO();
               mgr.SetCurrentAction(RF_WOTRACK);
            }
            else if (mgr.LikeWOLocationID(mgr.RX)) {
               WOLocation s;

               // The location ID is the barcode with its first four characters removed.
               s = WOLocation.Get(mgr.RX.Substring(4));
               if (s != null) {
                  mgr.Hot.WOLocationNew = s.WOLocationId;
                  mgr.Hot.WOLocationDescNew = s.Description;
                  mgr.SetCurrentAction(RF_WOTRACKSCANWO);
               }
               else
                  mgr.SetCurrentAction(RF_WOTRACKBADLOCATION);
            }
            else if (mgr.WOValidID(mgr.RX)) {
               //we have a good wo
               if (mgr.Hot.WOStatus.Equals("Closed", StringComparison.OrdinalIgnoreCase)) {
                  //already closed
                  mgr.SetCurrentAction(RF_WOTRACKALREADYCLOSED);
               }
               else {
                  wsPrompt = String.Format("TRACK WORK ORDER ({0}) {1} to {2}", mgr.Hot.WONo, mgr.Hot.WOID, mgr.Hot.WOLocationNew);
                  // The entry is logged before the WO is loaded, so it is added even if WO.Get
                  // finds nothing.
                  mgr.AddToTheList("WOTRACK", "", "", "", wsPrompt, 1);
                  WO s;
                  s = WO.Get(mgr.Hot.WONo);
                  if (s != null) {
                     s.WOLocationID = mgr.Hot.WOLocationNew;
                     // Save returns the saved object, which replaces s.
                     s = s.Save();
                  }
                  mgr.SetCurrentAction(RF_WOTRACKSCANWONEXT);
               }
            }
            else {
               //we have a bad wo
               mgr.SetCurrentAction(RF_WOTRACKBADWO);
            }
         }
         return true;
      }
      /// <summary>
      /// Clears the WO and returns to the close scan.
      /// </summary>
      private static bool WOCloseBadWO(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            mgr.NotWO();
            mgr.SetCurrentAction(RF_WOTRACKCLOSE);
         }
         return true;
      }
      private static bool WOCloseAlreadyClosed(RFMgr mgr, bool fOut) 
      {
         String wsPrompt;
         if (fOut) {
            wsPrompt = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.WOID, 20));
            mgr.SetDisplay(wsPrompt);
         }
         else  {
            mgr.NotWO();
            mgr.SetCurrentAction(RF_WOTRACKCLOSE);
         }
         return true;
      }
      /// <summary>
      /// Shown when a close comment is required and missing, then returns to the close scan.
      /// </summary>
      private static bool WOCommentsCloseDenied(RFMgr mgr, bool fOut)
      {
         String wsPrompt;
         if (fOut) {
            wsPrompt = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.WOID, 20));
            mgr.SetDisplay(wsPrompt);
         }
         else {
            mgr.NotWO();
            mgr.SetCurrentAction(RF_WOTRACKCLOSE);
         }
         return true;
      }
      private static bool WOCloseDenied(RFMgr mgr, bool fOut) 
      {
         String wsPrompt;
         if (fOut) {
            wsPrompt = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.WOID, 20));
            mgr.SetDisplay(wsPrompt);
         }
         else {
            mgr.NotWO();
            mgr.SetCurrentAction(RF_WOTRACKCLOSE);
         }
         return true;
      }
      /// <summary>
      /// *1 runs the same open-labor, comment and save checks as WOTrackClose. Any other key
      /// cancels, going to the close scan with fWOLocation permission and to WO start without it.
      /// </summary>
      private static bool WOCloseConfirmClose(RFMgr mgr, bool fOut)
      {
         String wsPrompt;
         if (fOut) {
            wsPrompt = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.WOID, 20));
            mgr.SetDisplay(wsPrompt);
         }
         else {
            if (mgr.RX.StartsWith("*1")) {
               //yes they want to close it
               bool fRequireComment;
               // The setting defaults to false when absent. A WO that already has a close comment
               // meets the requirement.
               fRequireComment = Data.Util.GlobalSettingsCache.Get<Boolean>("Options", "WORequireCloseComment", false);
               if (fRequireComment) {
                  WO thisWO;
                  thisWO = WO.Get(mgr.Hot.WONo);
                  if (thisWO != null) {
                     if (!string.IsNullOrEmpty(thisWO.WOCloseComment)) {
                        fRequireComment = false;
                     }
                  }
               }
               // Open labor is checked before the comment rule, so that message wins when both
               // apply.
               if (mgr.WOIsLaborOpen(mgr.atol(mgr.Hot.WONo))) {
                  mgr.SetCurrentAction(RF_WOLABORNOCLOSE);
               }
               else if (fRequireComment) {
                  mgr.SetCurrentAction(RF_WOCOMMENTSNOCLOSE);
               }
               else {
                  WO swo;
                  swo = WO.Get(mgr.Hot.WONo);
                  if (swo != null) {
                     // The status is set to 5 and saved, then read back from the returned object.
                     // Only if it is still 5 is the close logged and treated as success.
                     swo.WOStatusNo = 5;
                     swo = swo.Save();
                     if (swo.WOStatusNo == 5) {
                        wsPrompt = String.Format("CLOSE WORK ORDER ({0}) {1}", mgr.Hot.WONo, mgr.Hot.WOID);
                        mgr.AddToTheList("WOCLOSE", "", "", "", wsPrompt, 1);
                        mgr.SetCurrentAction(RF_WOTRACKCLOSENEXT);
                     }
                     else {
                        mgr.SetCurrentAction(RF_WOTRACKCLOSEFAIL);
                     }
                  }
                  else {
                     //cannot find the wo
                     mgr.SetCurrentAction(RF_WOTRACKCLOSEFAIL);
                  }
               }
            }
            else {
               mgr.NotWO();
               if (mgr.Perm.fWOLocation)
                  mgr.SetCurrentAction(RF_WOTRACKCLOSE);
               else
                  mgr.SetCurrentAction(RF_WOSTART);
            }
         }

         return true;
      }
      /// <summary>
      /// Returns to tracking when the user has fWOLocation permission, otherwise to WO start.
      /// </summary>
      private static bool WOTrackCloseFail(RFMgr mgr, bool fOut) 
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            if (mgr.Perm.fWOLocation) 
               mgr.SetCurrentAction(RF_WOTRACK);
            else 
               mgr.SetCurrentAction(RF_WOSTART);
         }
         return  true;
      }
      /// <summary>
      /// Closes a scanned WO directly, using the same checks and save as WOCloseConfirmClose.
      /// Cancel sends the user to tracking or WO start by fWOLocation permission. A closed WO and
      /// an invalid ID each get their own screen.
      /// </summary>
      private static bool WOTrackClose(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            if (mgr.RX.StartsWith("*4") || String.IsNullOrEmpty(mgr.RX)) {
               mgr.NotWO();
               if (mgr.Perm.fWOLocation) {
                  mgr.SetCurrentAction(RF_WOTRACK);
               }
               else {
                  mgr.SetCurrentAction(RF_WOSTART);
               }
            }
            else if (mgr.WOValidID(mgr.RX)) {
               //we have a good wo
               if (mgr.Hot.WOStatus.Equals("Closed", StringComparison.OrdinalIgnoreCase)) {
                  //already closed
                  mgr.SetCurrentAction(RF_WOCLOSEALREADYCLOSED);
               }
               else {
                  //confirm this is the one they want to close
                  bool fRequireComment;
                  fRequireComment = Data.Util.GlobalSettingsCache.Get<Boolean>("Options", "WORequireCloseComment", false);
                  if (fRequireComment) {
                     WO thisWO;
                     thisWO = WO.Get(mgr.Hot.WONo);
                     if (thisWO != null) {
                        if (!string.IsNullOrEmpty(thisWO.WOCloseComment)) {
                           fRequireComment = false;
                        }
                     }
                  }
                  if (mgr.WOIsLaborOpen(mgr.atol(mgr.Hot.WONo))) {
                     mgr.SetCurrentAction(RF_WOLABORNOCLOSE);
                  }
                  else if (fRequireComment) {
                     mgr.SetCurrentAction(RF_WOCOMMENTSNOCLOSE);
                  }
                  else {
                     WO swo;
                     swo = WO.Get(mgr.Hot.WONo);
                     if (swo != null) {
                        swo.WOStatusNo = 5;
                        swo = swo.Save();
                        if (swo.WOStatusNo == 5) {
                           String wsPrompt;
                           wsPrompt = String.Format("CLOSE WORK ORDER ({0}) {1}", mgr.Hot.WONo, mgr.Hot.WOID);
                           mgr.AddToTheList("WOCLOSE", "", "", "", wsPrompt, 1);
                           mgr.SetCurrentAction(RF_WOTRACKCLOSENEXT);
                        }
                        else {
                           mgr.SetCurrentAction(RF_WOTRACKCLOSEFAIL);
                        }
                     }
                     else {
                        //cannot find the wo
                        mgr.SetCurrentAction(RF_WOTRACKCLOSEFAIL);
                     }
                  }
               }
            }
            else {
               //we have a bad wo
               mgr.SetCurrentAction(RF_WOCLOSEBADWO);
            }
         }
         return true;
      }
      /// <summary>
      /// Entry to tracking. Drawing the screen clears the current WO location, and F1=CLOSE is
      /// offered only with fWOClose permission. On input, *4 or empty goes to WO start, *1 goes to
      /// the close scan, a valid location goes on to WO scanning, and anything else goes to the
      /// bad-location screen.
      /// </summary>
      private static bool WOTrack(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.NotWOLocation();
            String wsPrompt;
            if (mgr.Perm.fWOClose) {
               wsPrompt = "14!SCAN WO LOCATION\r\nF1=CLOSE\r\nF4=CANCEL";
            }
            else {
               wsPrompt = "4!SCAN WO LOCATION\r\nF4=CANCEL";
            }
            mgr.SetDisplay(wsPrompt);
         }
         else {
            if (mgr.RX.StartsWith("*4") || String.IsNullOrEmpty(mgr.RX)) {
               mgr.NotWO();
               mgr.SetCurrentAction(RF_WOSTART);
            }
            else if (mgr.RX.StartsWith("*1")) {
               mgr.SetCurrentAction(RF_WOTRACKCLOSE);
            }
            else if (mgr.WOValidLocation(mgr.RX)) {
               mgr.SetCurrentAction(RF_WOTRACKSCANWO);
            }
            else {
               mgr.SetCurrentAction(RF_WOTRACKBADLOCATION);
            }
         }
         return true;
      }
      /// <summary>
      /// Returns to the craft prompt so another craft can be entered.
      /// </summary>
      private static bool WOLaborBadCraft(RFMgr mgr, bool fOut)
      {
         if (fOut) {
            mgr.SetDisplay();
         }
         else {
            //go back and ask for another craft
            mgr.SetCurrentAction(RF_WOLABORCRAFT);
         }
         return true;
      }

   }
}
