#pragma warning disable 0429, 1522

using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Resources;
using System.Xml.Serialization;
#if !PocketPC
using System.Windows.Forms;
#endif

using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.Mobile
{
    /////////////////////////////////////////////////////////////////////////////////////////////////
    ////////////////////////// MAIN SCRIPT CLASS ////////////////////////////////////////////////////
    /////////////////////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// This class is an extension of the RFMgr and is used to define the actions.
    /// <para />
    /// This specific document contains action scripting for the WO functions.
    /// </summary>
    /// 
    public partial class RFMgr
    {
        /////////////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////  SCRIPT ACTIONS GENERIC  //////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////////////

        #region ACTION DEFINITIONS

        /// <summary>
        /// This action prompts the user for the craft of the current labor record.  If the employee
        /// has a craft selected, we default to that craft value.  We also allow the user to type a value in
        /// when prompted.  The user can also scroll through the available crafts.
        /// </summary>
        /// 
        private static bool WOLaborCraft(RFMgr mgr, bool fOut)
        {

            // this is the output section
            //
            if (fOut)
            {

                // show the employee's selected craft as the default, with its hourly rate when
                // craft dollars are displayed and a rate is set.
                //
                if (!string.IsNullOrEmpty(mgr.Hot.WOEmployeeCraft))
                {
                    string szLine1;

                    if (mgr.fDisplayCraftDollars)
                    {
                        var craft = CraftCode.Get(mgr.Hot.WOEmployeeCraft);

                        if (craft != null)
                        {
                            if (craft.CraftHourlyRate.GetValueOrDefault(0) != 0)
                                szLine1 = string.Format("{0} {1:0.00}", mgr.Hot.WOEmployeeCraft, craft.CraftHourlyRate);
                            else
                                szLine1 = mgr.Hot.WOEmployeeCraft;
                        }
                        else
                            szLine1 = mgr.Hot.WOEmployeeCraft;
                    }
                    else
                        szLine1 = mgr.Hot.WOEmployeeCraft;

                    string szLine3 = string.Format("$14!ENTER CRAFT CODE\r\nENTER={0,-14}\r\nF1=SCROLL F4=CANCEL", mgr.Fit(szLine1, 14));

                    // now draw...
                    //
                    mgr.SetDisplay(szLine3);
                }
                else
                    mgr.SetDisplay();
            }

            // this is the input section
            //
            else
            {
                // handle cancel keypress, take us back to the wo task msg code
                //
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotWO();
                    mgr.SetCurrentAction(RF_WOSTART);
                }

                // handle the scroll key pressed event
                //
                else if (mgr.RX.StartsWith("*1"))
                {
                    mgr.ScrollCraftsInit(mgr.Hot.WOEmployee);
                    mgr.SetCurrentAction(RF_WOSCROLLCRAFTS);
                }

                // handle all other cases
                //
                else
                {
                    if (string.IsNullOrEmpty(mgr.RX) && !string.IsNullOrEmpty(mgr.Hot.WOEmployeeCraft))
                        mgr.RX = mgr.Hot.WOEmployeeCraft;

                    if (string.IsNullOrEmpty(mgr.RX) || mgr.RX.Equals("ASK FOR CRAFT AGAIN", StringComparison.OrdinalIgnoreCase))
                        mgr.SetCurrentAction(RF_WOLABORCRAFT);
                    else if (mgr.WOLaborCraftValid(mgr.RX, mgr.Hot.WOEmployee))     // they've entered in a good one
                    {

                        // log the labor immediately if it's not a time clock started record
                        // 
                        if (mgr.Hot.WOLogLabor == false)
                        {
                            mgr.WOAddLaborRecordWithStartTime();

                            // add the specific labor message if labor timing was logged
                            //
                            string Msg;
                            if (mgr.Hot.WOTaskNo != 0)
                            {
                                Msg = string.Format("LABOR STARTED FOR EMPLOYEE {0} ON WORK ORDER ({1}) {2} FOR TASK {3}", mgr.Hot.WOEmployee, mgr.Hot.WONo, mgr.Hot.WOID, mgr.Hot.WOTaskID);
                                mgr.AddToTheList("WOLABOR", "", "", "", Msg, 1);
                            }
                            else
                            {
                                Msg = string.Format("LABOR STARTED FOR EMPLOYEE {0} ON WORK ORDER ({1}) {2} GENERAL", mgr.Hot.WOEmployee, mgr.Hot.WONo, mgr.Hot.WOID);
                                mgr.AddToTheList("WOLABOR", "", "", "", Msg, 1);
                            }

                            // skip the asking for hours and directly goto the started record		
                            mgr.SetCurrentAction(RF_WOSTARTRECORDED);
                        }

                        // ask for hours since this was a manual log entry
                        else
                            mgr.SetCurrentAction(RF_WOLABORENTERHOURS);
                    }
                    else if (mgr.WOLaborCraftExists(mgr.RX))
                        mgr.SetCurrentAction(RF_WOLABORWRONGCRAFT);
                    else
                        mgr.SetCurrentAction(RF_WOLABORBADCRAFT);
                }
            }

            return true;
        }

        private static bool WOBadEmployee(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else
            {
                mgr.WOLaborNextStep();
            }

            return true;
        }

        private static bool WOLaborPickTask(RFMgr mgr, bool fOut)
        {

            if (fOut)
                mgr.SetDisplay();

            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotWOKeepEmployee();
                mgr.WOLaborNextStep();
            }

            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.Hot.WOLaborGeneral = true;
                mgr.WOLaborNextStep();
            }

            else
                WOLaborStart(mgr, false);

            return true;
        }


        private static bool WOLaborBadData(RFMgr mgr, bool fOut)		// we know something invalid's been scanned
        {

            if (fOut)
                mgr.SetDisplay();
            else
            {
                mgr.WOLaborNextStep();
            }

            return true;
        }

        private static bool WOLaborChangeEmployee(RFMgr mgr, bool fOut)		// change the employee
        {											// handle *employee or *+employee
            if (fOut)
                mgr.SetDisplay();
            else
            {
                if (mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.NotWOKeepEmployee();
                    mgr.WOLaborNextStep();
                }
                else
                {
                    string szEmployee;

                    if (mgr.LikeEmployeeID(mgr.RX))
                        szEmployee = mgr.RX.Substring(2);
                    else
                        szEmployee = mgr.RX;

                    if (mgr.WOEmployeeIsValid(szEmployee))
                    {
                        mgr.WOLaborNextStep();
                    }
                    else
                        mgr.SetCurrentAction(RF_WOBADEMPLOYEE);
                }
            }

            return true;
        }

        private static bool WOStopRecorded(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.WOEmployee, 20));
                mgr.SetDisplay(sz);
            }
            else
            {
                mgr.NotWOKeepEmployee();
                mgr.WOLaborNextStep();
            }

            return true;
        }

        private static bool WOStartRecorded(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.WOEmployee, 20));
                mgr.SetDisplay(sz);
            }
            else
            {
                mgr.NotWOKeepEmployee();
                mgr.WOLaborNextStep();
            }
            return true;
        }

        private static bool WOLaborRecorded(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.WOEmployee, 20));
                mgr.SetDisplay(sz);
            }
            else
            {
                mgr.NotWOKeepEmployee();
                mgr.WOLaborNextStep();
            }

            return true;
        }

        private static bool WOLaborEnterMinutes(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz;
                string szBuf = mgr.Hot.WOTaskDescription;

                if (szBuf.Length > 17)
                {
                    szBuf = szBuf.Substring(0, 17);
                    szBuf += "...";
                }

                if (string.IsNullOrEmpty(szBuf))
                    szBuf = "General Work";

                sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, szBuf);
                mgr.SetDisplay(sz);
            }

            else
            {
                 if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotWOKeepEmployee();
                    mgr.WOLaborNextStep();
                }
                else
                {
                    int nMinutes = mgr.atol(mgr.RX);
                    if (nMinutes >= RF_COUNTQUANTITY)
                    {
                        mgr.SetCurrentAction(RF_WOLABORENTERMINUTES);
                    }
                    else
                    {
                        mgr.Hot.WOLaborMinutes = nMinutes;

                        mgr.WOAddLaborRecordWithDuration();

                        // add the specific message it indicates work labor was logged
                        //
                        string Msg;
                        if (mgr.Hot.WOTaskNo != 0)
                        {
                            Msg = string.Format("LABOR RECORDED FOR EMPLOYEE {0} ON WORK ORDER ({1}) {2} FOR TASK {3}", mgr.Hot.WOEmployee, mgr.Hot.WONo, mgr.Hot.WOID, mgr.Hot.WOTaskID);
                            mgr.AddToTheList("WOLABOR", "", "", "", Msg, 1);
                        }
                        else
                        {
                            Msg = string.Format("LABOR RECORDED FOR EMPLOYEE {0} ON WORK ORDER ({1}) {2} GENERAL", mgr.Hot.WOEmployee, mgr.Hot.WONo, mgr.Hot.WOID);
                            mgr.AddToTheList("WOLABOR", "", "", "", Msg, 1);
                        }

                        mgr.SetCurrentAction(RF_WOLABORRECORDED);
                    }
                }
            }

            return true;
        }

        private static bool WOLaborEnterHours(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz;

                string szBuf = mgr.Hot.WOTaskDescription;
                if (szBuf.Length > 17)
                {
                    szBuf = szBuf.Substring(0, 17);
                    szBuf += "...";
                }
                if (string.IsNullOrEmpty(szBuf))
                    szBuf = "General Work";

                sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, szBuf);
                mgr.SetDisplay(sz);
            }

            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotWOKeepEmployee();
                    mgr.WOLaborNextStep();
                }
                else
                {
                    int nHours = mgr.atol(mgr.RX);
                    mgr.Hot.WOLaborHours = nHours;
                    mgr.SetCurrentAction(RF_WOLABORENTERMINUTES);
                }
            }

            return true;
        }

        private static bool WOStopWork(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz;

                string szBuf = mgr.Hot.WOTaskDescription;
                if (szBuf.Length > 17)
                {
                    szBuf = szBuf.Substring(0, 17);
                    szBuf += "...";
                }
                if (string.IsNullOrEmpty(szBuf))
                    szBuf = "General Work";

                sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, szBuf);
                mgr.SetDisplay(sz);
            }

            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotWOKeepEmployee();
                    mgr.WOLaborNextStep();
                }

                // if they scan the start work barcode while on stop work page, then display an error message
                //
                else if (mgr.RX.StartsWith("/-STARTWORK"))
                {
                    mgr.SetCurrentAction(RF_WOWORKSTARTEDALEADY);
                }

                // else if they've scanned/typed a stop work indicator code (*1)
                // or scanned the barcode to timeclock to stop work, then perform the stop work
                //
                else if (mgr.RX.StartsWith("*1") || mgr.RX.StartsWith("/-STOPWORK"))
                {
                    mgr.WOCloseLaborRecordWithStopTime();

                    string Msg;
                    if (mgr.Hot.WOTaskNo != 0)
                    {
                        Msg = string.Format("LABOR STOPPED FOR EMPLOYEE {0} ON WORK ORDER ({1}) {2} FOR TASK {3}", mgr.Hot.WOEmployee, mgr.Hot.WONo, mgr.Hot.WOID, mgr.Hot.WOTaskID);
                        mgr.AddToTheList("WOLABOR", "", "", "", Msg, 1);
                    }
                    else
                    {
                        Msg = string.Format("LABOR STOPPED FOR EMPLOYEE {0} ON WORK ORDER ({1}) {2} GENERAL", mgr.Hot.WOEmployee, mgr.Hot.WONo, mgr.Hot.WOID);
                        mgr.AddToTheList("WOLABOR", "", "", "", Msg, 1);
                    }

                    // if they scanned the stop work barcode, then immediately log the stop
                    //
                    if (mgr.RX.StartsWith("/-STOPWORK"))
                    {
                        mgr.NotWOKeepEmployee();
                        mgr.WOLaborNextStep();
                    }
                    else
                        mgr.SetCurrentAction(RF_WOSTOPRECORDED);
                }

                // handle changing of employee labor timing for stop
                //
                else if (mgr.RX.StartsWith("*3"))
                {
                    mgr.SetCurrentAction(RF_WOLABOREMPLOYEE);
                }

                // allow an empty RX to cancel it if they scanned the action wat twice
                //
                else if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.NotWOKeepEmployee();
                    mgr.WOLaborNextStep();
                }

                else
                    WOLaborStart(mgr, false);
            }

            return true;
        }
               
        private static bool WOStartWork(RFMgr mgr, bool fOut)			// start work order job labor recording
        {

            if (fOut)
            {
                string sz;

                string szBuf = mgr.Hot.WOTaskDescription;
                if (szBuf.Length > 17)
                {
                    szBuf = szBuf.Substring(0, 17);
                    szBuf += "...";
                }
                if (string.IsNullOrEmpty(szBuf))
                    szBuf = "General Work";

                sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, szBuf);
                mgr.SetDisplay(sz);
            }

            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotWOKeepEmployee();
                    mgr.WOLaborNextStep();
                }

                // if they scan the stop work barcode while on start work page, then display an error message
                //
                else if (mgr.RX.StartsWith("/-STOPWORK"))
                {
                    mgr.SetCurrentAction(RF_WOWORKNOTSTARTEDYET);
                }

                // else if they scanned/typed a start work code (*1, *2)
                // or have scanned the barcode to timeclock to start work, then perform time clock start
                // the *1 prefix skips asking for hours
                // the *2 prefix forces asking for hours
                //
                else if (mgr.RX.StartsWith("*1") || mgr.RX.StartsWith("/-STARTWORK") || mgr.RX.StartsWith("*2"))
                {
                    mgr.Hot.WOLogLabor = false;
                    if (mgr.RX.StartsWith("*2"))
                        mgr.Hot.WOLogLabor = true;

                    // determine whether to ask for craft or whether to pull the craft
                    //
                    int nNumCrafts = mgr.WOEmployeeCheckMultipleCrafts();
                    if (nNumCrafts > 1)
                    {
                        // start off pointing at the preferred craft, else point at the first craft
                        if (!string.IsNullOrEmpty(mgr.Hot.WOPreferredCraft))
                            mgr.WOLaborCraftValid(mgr.Hot.WOPreferredCraft, mgr.Hot.WOEmployee);

                        mgr.SetCurrentAction(RF_WOLABORCRAFT);
                    }
                    else
                    {
                        if (nNumCrafts == 1)
                            mgr.WOLaborPullCraft(mgr.Hot.WOEmployee);

                        // force labor logging to occur if it's not a time clock operation
                        //
                        if (mgr.Hot.WOLogLabor == false)
                        {
                            mgr.WOAddLaborRecordWithStartTime();

                            // add the specific labor message if labor timing was logged
                            //
                            string Msg;
                            if (mgr.Hot.WOTaskNo != 0)
                            {
                                Msg = string.Format("LABOR STARTED FOR EMPLOYEE {0} ON WORK ORDER ({1}) {2} FOR TASK {3}", mgr.Hot.WOEmployee, mgr.Hot.WONo, mgr.Hot.WOID, mgr.Hot.WOTaskID);
                                mgr.AddToTheList("WOLABOR", "", "", "", Msg, 1);
                            }
                            else
                            {
                                Msg = string.Format("LABOR STARTED FOR EMPLOYEE {0} ON WORK ORDER ({1}) {2} GENERAL", mgr.Hot.WOEmployee, mgr.Hot.WONo, mgr.Hot.WOID);
                                mgr.AddToTheList("WOLABOR", "", "", "", Msg, 1);
                            }

                            if (mgr.RX.StartsWith("/-STARTWORK"))
                            {
                                mgr.NotWOKeepEmployee();
                                mgr.WOLaborNextStep();
                            }
                            else
                                mgr.SetCurrentAction(RF_WOSTARTRECORDED);
                        }
                        else
                            mgr.SetCurrentAction(RF_WOLABORENTERHOURS);
                    }
                }

                // handle changing of employee labor timing for start
                //
                else if (mgr.RX.StartsWith("*3"))
                {
                    mgr.SetCurrentAction(RF_WOLABOREMPLOYEE);
                }

                else
                    WOLaborStart(mgr, false);
            }

            return true;
        }

        private static bool WOLaborStart(RFMgr mgr, bool fOut)
        {

            if (fOut)
                mgr.SetDisplay();

            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOSTART);
            }

            // handle error condition where their scanning that employee barcode is interpreted as WOID instead
            //
            else if (mgr.LikeEmployeeID(mgr.RX))
            {
                string szEmployee = mgr.RX.Substring(2);
                if (mgr.WOEmployeeIsValid(szEmployee))
                {
                    mgr.WOLaborNextStep();
                }
                else
                    mgr.SetCurrentAction(RF_WOBADEMPLOYEE);
            }

            // handle their scanning a work order ID sticker instead of employee
            else if (mgr.WOValidID(mgr.RX))
            {
                mgr.NotWOTask();
                mgr.WOLaborNextStep();
            }

            else if (mgr.WOValidTaskForLabor(mgr.RX))
            {
                mgr.WOLaborNextStep();
            }

            else if (mgr.WOEmployeeIsValid(mgr.RX))
            {
                mgr.WOLaborNextStep();
            }

            else	// hard failure here, so display invalid
                mgr.SetCurrentAction(RF_WOLABORBADDATA);

            return true;
        }

        private static bool WOTaskAddedEx(RFMgr mgr, bool fOut)
        {

            if (fOut)
                mgr.SetDisplay();

            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOSTART);
            }

            else if (mgr.WOValidTask(mgr.RX))
            {
                mgr.WOTaskAssociatedWithWO(mgr.Hot.WONo, mgr.Hot.TaskNo);
                mgr.SetCurrentAction(RF_WOTASKACTION);
            }

            else
                mgr.SetCurrentAction(RF_WOBADTASKID);

            return true;
        }

        private static bool WOTaskAdded(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz;

                string szBuf = mgr.Hot.WOTaskDescription;
                if (szBuf.Length > RF_CHECKMENU1)
                {
                    szBuf = szBuf.Substring(0, RF_CHECKMENU1);
                    szBuf += "...";
                }

                sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, szBuf);
                mgr.SetDisplay(sz);
            }

            else
            {
                mgr.NotWOTask();
                mgr.SetCurrentAction(RF_WOTASKS);
            }

            return true;
        }

        private static bool WOTaskRemoved(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz;

                string szBuf = mgr.Hot.WOTaskDescription;
                if (szBuf.Length > RF_CHECKMENU1)
                {
                    szBuf = szBuf.Substring(0, RF_CHECKMENU1);
                    szBuf += "...";
                }

                sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, szBuf);
                mgr.SetDisplay(sz);
            }

            else
            {
                mgr.NotWOTask();
                mgr.SetCurrentAction(RF_WOTASKS);
            }

            return true;
        }

        private static bool WOTaskCompleted(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz;

                string szBuf = mgr.Hot.WOTaskDescription;
                if (szBuf.Length > RF_CHECKMENU1)
                {
                    szBuf = szBuf.Substring(0, RF_CHECKMENU1);
                    szBuf += "...";
                }

                sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, szBuf);
                mgr.SetDisplay(sz);
            }

            else
            {
                mgr.NotWOTask();
                mgr.SetCurrentAction(RF_WOTASKS);
            }

            return true;
        }

        private static bool WOTaskAction(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                bool fAddTask = false;
                string sz;

                if (mgr.Hot.WOTaskNo != 0)
                {
                    if (!mgr.Hot.WOLaborExists && !mgr.Hot.WOTaskComplete)
                        sz = "$E_1234!F1=COMPLETE\r\nF2=REMOVE\r\nF3=ADD\r\nF4=CANCEL";

                    else if (mgr.Hot.WOLaborExists && mgr.Hot.WOTaskComplete)
                        sz = "$E_34!F3=ADD\r\nF4=CANCEL";

                    else if (!mgr.Hot.WOLaborExists)
                        sz = "$E_234!F2=REMOVE\r\nF3=ADD\r\nF4=CANCEL";

                    else
                        sz = "$E_134!F1=COMPLETE\r\nF3=ADD\r\nF4=CANCEL";
                }
                else
                {
                    fAddTask = true;
                    sz = "$E_34!F3=ADD\r\nF4=CANCEL";
                }

                if (fAddTask)
                {
                    mgr.WOAddTask();

                    sz = string.Format("ADD TASK {0} TO WORK ORDER ({1}) {2}", mgr.Hot.WOTaskID, mgr.Hot.WONo, mgr.Hot.WOID);
                    mgr.AddToTheList("WOTASK", "", "", "", sz, 1);

                    mgr.SetCurrentAction(RF_WOTASKADDEDEX);
                }
                else
                {
                    mgr.SetDisplay(sz);
                }
            }

            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOSTART);
            }

            // Complete Task
            //
            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.WOCompleteTask();

                string sz;
                sz = string.Format("COMPLETE TASK {0} ON WORK ORDER ({1}) {2}", mgr.Hot.WOTaskID, mgr.Hot.WONo, mgr.Hot.WOID);
                mgr.AddToTheList("WOTASK", "", "", "", sz, 1);

                mgr.SetCurrentAction(RF_WOTASKCOMPLETED);
            }

            // REMOVE Task
            else if (mgr.RX.StartsWith("*2"))
            {
                mgr.WORemoveTask();

                string sz;
                sz = string.Format("REMOVE TASK {0} FROM WORK ORDER ({1}) {2}", mgr.Hot.WOTaskID, mgr.Hot.WONo, mgr.Hot.WOID);
                mgr.AddToTheList("WOTASK", "", "", "", sz, 1);

                mgr.SetCurrentAction(RF_WOTASKREMOVED);
            }

            // ADD Task
            else if (mgr.RX.StartsWith("*3"))
            {
                mgr.WOAddTask();

                string sz;
                sz = string.Format("ADD TASK {0} TO WORK ORDER ({1}) {2}", mgr.Hot.WOTaskID, mgr.Hot.WONo, mgr.Hot.WOID);
                mgr.AddToTheList("WOTASK", "", "", "", sz, 1);

                mgr.SetCurrentAction(RF_WOTASKADDED);

            }

            else
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOSTART);
            }

            return true;
        }


        private static bool WODenied(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else
            {
                mgr.SetCurrentAction(RF_WOSTART);
            }

            return true;
        }

        private static bool WOBadTaskID(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else
            {
                mgr.NotWOTask();
                mgr.SetCurrentAction(RF_WOTASKS);
            }

            return true;
        }

        private static bool WOBadWOID(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else
            {
                mgr.SetCurrentAction(RF_WOTASKSTART);
            }

            return true;
        }

        private static bool WOTasks(RFMgr mgr, bool fOut)
        {

            if (fOut)
                mgr.SetDisplay();

            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOSTART);
            }

            else if (mgr.WOValidTask(mgr.RX))
            {
                mgr.WOTaskAssociatedWithWO(mgr.Hot.WONo, mgr.Hot.TaskNo);
                mgr.SetCurrentAction(RF_WOTASKACTION);
            }

            else
                mgr.SetCurrentAction(RF_WOBADTASKID);

            return true;
        }


        private static bool WOTaskStart(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOSTART);
            }

            else if (mgr.WOValidID(mgr.RX))
            {
                mgr.NotWOTask();
                mgr.SetCurrentAction(RF_WOTASKS);
            }

            else if (mgr.WOValidTask(mgr.RX))
            {
                if (string.IsNullOrEmpty(mgr.Hot.WONo))
                    mgr.SetCurrentAction(RF_WOWRONGTASKBARCODE);
                else
                    mgr.SetCurrentAction(RF_WOTASKACTION);
            }

            else
            {
                mgr.SetCurrentAction(RF_WOBADWOID);
            }

            return true;
        }

        #endregion // ACTION DEFINITIONS
                        
        static bool WOInvalidAsset(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else
            {
                mgr.SetCurrentAction(RF_WOSERVICESTART);
            }

            return true;
        }

        static bool WOServiceAccepted(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.WOID);
                mgr.SetDisplay(sz);
            }

            else
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOSERVICESTART);
            }

            return true;
        }

        static bool WOServiceFailed(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else
            {
                mgr.SetCurrentAction(RF_WOSERVICESTART);
            }

            return true;
        }

        static bool WOServiceText(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOSERVICESTART);
            }

            // handle user having press ACCEPT key without entering text
            //
            else if (string.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_WOSERVICETEXT);
            }

            // take the entered text and then create a service request
            //
            else
            {
                WO wo;

                wo = WO.CreateNewServiceRequest(true);
                if (wo != null)
                {
                    wo.CreatedByEmployee = mgr.Hot.LoginID;
                    wo.AssetNo = mgr.Hot.WOAssetNo;
                    wo.WOComment = WO.TrimToFitDatabaseField(mgr.RX, "WOComment");
                    wo.WODescription = WO.TrimToFitDatabaseField(mgr.RX, "WODescription");

                    wo = wo.Save();

                    mgr.Hot.WONo = string.Format("{0}", wo.WONo);
                    mgr.Hot.WOID = wo.WOID;

                    mgr.SetCurrentAction(RF_WOSERVICEACCEPTED);
                }
                else
                {
                    mgr.SetCurrentAction(RF_WOSERVICEFAILED);
                }
            }

            return true;
        }


        static bool WOServiceStart(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                mgr.SetDisplay();
            }

            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(6);
            }

            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.SetCurrentAction(RF_WOSERVICETEXT);
            }

            // handle asset barcode
            //
            else if (mgr.LikeAsset(mgr.RX))
            {
                Asset asset;

                asset = Asset.Get(mgr.atol(mgr.RX.Substring(4)));
                if (asset != null)
                {
                    mgr.Hot.WOAssetNo = asset.AssetNo;
                    mgr.Hot.WOAssetID = asset.AssetID;
                    mgr.Hot.WOAssetDescription = asset.AssetDescription;
                    mgr.Hot.WOAssetLocation = asset.AssetLocation;

                    mgr.SetCurrentAction(RF_WOSERVICETEXT);
                }
                else {
                    mgr.SetCurrentAction(RF_WOINVALIDASSET);
                }
            }

            // re-prompt if nothing scanned
            //
            else if (string.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_WOSERVICESTART);
            }

            // handle their scanning/typing the asset ID value directly
            //
            else
            {
                Asset asset;
                string AssetID;

                AssetID = mgr.RX;

                asset = Asset.GetFirst("AssetID={0}", string.Empty, AssetID);
                if (asset != null)
                {
                    mgr.Hot.WOAssetNo = asset.AssetNo;
                    mgr.Hot.WOAssetID = asset.AssetID;
                    mgr.Hot.WOAssetDescription = asset.AssetDescription;
                    mgr.Hot.WOAssetLocation = asset.AssetLocation;

                    mgr.SetCurrentAction(RF_WOSERVICETEXT);
                }
                else {
                    mgr.SetCurrentAction(RF_WOINVALIDASSET);
                }
            }

            return true;
        }

        static bool WOStart(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string szOut;
                string szSelection = "E_";
                string szOptions1 = "!";

                if (mgr.Perm.fWOLocation)
                {
                    szSelection += "1";
                    szOptions1 += "F1=TRACK\r\n";
                }

                else if (mgr.Perm.fWOClose)
                {
                    szSelection += "1";
                    szOptions1 += "F1=CLOSE\r\n";
                }

                if (mgr.Perm.fWOLabor)
                {
                    szSelection += "2";
                    szOptions1 += "F2=LABOR\r\n";
                }

                if (mgr.Perm.fWOEdit)
                {
                    szSelection += "3";
                    szOptions1 += "F3=TASKS\r\n";
                }

                szSelection += "4";
                szOptions1 += "F4=CANCEL";

                szOut = szSelection + szOptions1;
                mgr.SetDisplay(szOut);

            }

            else if (mgr.RX.StartsWith("*1"))
            {
                if (mgr.Perm.fWOLocation)
                {
                    mgr.SetCurrentAction(RF_WOTRACK);
                }

                else
                {
                    mgr.SetCurrentAction(RF_WOTRACKCLOSE);
                }
            }

            else if (mgr.RX.StartsWith("*2"))
            {
                mgr.Hot.WOEmployee = mgr.Hot.LoginID;
                mgr.Hot.WOEmployeeName = mgr.Hot.LoginName;

                mgr.SetCurrentAction(RF_WOLABORSTART);
            }

            else if (mgr.RX.StartsWith("*3"))
            {
                mgr.SetCurrentAction(RF_WOTASKSTART);
            }

            // handle any work order TASK NUMBER that they've scanned		
            else if (mgr.Perm.fWOEdit && mgr.LikeWOTaskNo(mgr.RX))
            {
                if (mgr.WOValidTask(mgr.RX))
                {
                    mgr.WOTaskAssociatedWithWO(mgr.Hot.WONo, mgr.Hot.TaskNo);
                    mgr.SetCurrentAction(RF_WOTASKACTION);
                }
                else
                    mgr.SetCurrentAction(RF_WOBADTASKID);
            }


            // handle task number inputting without permission		
            else if (!mgr.Perm.fWOEdit && mgr.LikeWOTaskNo(mgr.RX))
            {
                mgr.SetCurrentAction(RF_WOTASKDENIED);
            }

            // handle any scanned WORK ORDER ID if they have the WOEDIT permission	
            else if (mgr.Perm.fWOEdit && mgr.WOValidID(mgr.RX))
            {
                mgr.NotWOTask();
                mgr.SetCurrentAction(RF_WOTASKS);
            }

            // handle any scanned WORK ORDER ID if they have the WOCLOSE permission	
            else if (mgr.Perm.fWOClose && mgr.WOValidID(mgr.RX))
            {
                mgr.SetCurrentAction(RF_WOCLOSECONFIRMCLOSE);
            }

            // handle permission denied for viewing/editing a work order		
            else if (mgr.WOValidID(mgr.RX))
            {
                mgr.NotWO();
                mgr.SetCurrentAction(RF_WOTASKDENIED);
            }

            // handle any scanned LOCATION code if they have the WOLOCATION permission
            else if (mgr.Perm.fWOLocation && mgr.WOValidLocation(mgr.RX))
            {
                mgr.NotWOTask();
                mgr.SetCurrentAction(RF_WOTRACKSCANWO);
            }

            // handle any scanned LOCATION code without the WOLOCATION permission
            else if (!mgr.Perm.fWOLocation && mgr.WOValidLocation(mgr.RX))
            {
                mgr.NotWOTask();
                mgr.SetCurrentAction(RF_WOTRACKDENIED);
            }

            else
            {
                mgr.SetCurrentAction(6);
            }

            return true;
        }

        static bool OutsStart(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                int nCount = CHECKOUT.Count("Employee={0}", mgr.Hot.LoginID);
                mgr.GridFilterBuilder.Clear();
                mgr.GridFilterBuilder.AppendFormat("Employee={0}", mgr.Hot.LoginID);
                mgr.GridTableName = "CHECKOUT";
                mgr.GridColumnNames = "DateIssued,CribBin,Quantity,Description1,SerialID,Item";
                mgr.GridWidthInPixels = RF_RFIDFINDBADID;

                string sz = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, nCount);
                mgr.SetDisplay(sz);
            }

            else
            {
                mgr.SetCurrentAction(6);
            }

            return true;
        }
    }
}
#pragma warning restore 0429, 1522
