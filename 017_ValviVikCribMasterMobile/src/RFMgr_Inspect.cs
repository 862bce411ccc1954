/*
 * Runs the inspection screens of the RF terminal's state machine, plus helper lookups for work
 * orders, tasks, locations and labor. Each static handler takes (mgr, fOut): when fOut is true it
 * draws its screen through SetDisplay, and otherwise it reads the scanned or typed input in mgr.RX
 * and picks the next screen with SetCurrentAction. State that must survive between screens lives
 * on mgr.Hot. A scan on InspectTransferID loads the item, InspectPassFail branches to pass or
 * fail, and the quantity screens lead either to the serial seed screen or to the fail-reason
 * screen. Both paths end in InspectProcessDetail, which saves the receipt or failure, and a saved
 * failure can go on to a loop over the PO detail's custom fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics;


using Csla;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;



namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {

        /// <summary>
        /// Saves one inspection result for the PO detail chosen on earlier screens and returns true
        /// only when the save succeeded. A missing PO detail returns false without touching Hot or
        /// the received list.
        /// </summary>
        private bool InspectProcessDetail(int Mode)
        {
            bool rVal = false;
            // A transfer's own PO detail ID wins; Hot.PODetailID is only the fallback when the
            // transfer carried none (zero).
            int PODetailToFind = Hot.TransferPODetailID;
            // NOTE: We should ONLY actually use the tranferpodetailid if for some
            // reason we weren't looking at the PO Scroll, since the
            // normal way to get the PODetainID for List-Item; otherwise,
            // should be blank.....
            if (PODetailToFind == 0)
            {
                PODetailToFind = Hot.PODetailID;
            }
            PODETAIL PODetail = PODETAIL.Get(PODetailToFind);
            if (PODetail != null)
            {

                // MODERECV books the item as received. Every other mode value takes the fail
                // branch below.
                if (Mode == (int)RxCMMobile.RCVMODE.MODERECV)
                {
                    // The selector holds exactly one line item, and InspectPass mode marks the
                    // receipt as coming out of inspection.
                    ReceiveSelector rs = ReceiveSelector.Create();
                    rs.ReceiveMode = ReceiveSelector.Mode.InspectPass;
                    ReceiveOneItem PODReceiving
                        = ReceiveOneItem.Create(PODetail);
                    rs.Add(PODReceiving);
                    // Get the transferqty **************************************
                    PODReceiving.RecdQuantity = Hot.TransferQuantity;
                    // **************************************************************
                    // Set LOT if it's set in the HOTUI (could have been auto-assigned.) ******
                    if (Hot.LotNumberAuto != 0)
                    {
                        // Zero means no lot was entered or auto-assigned, so the item's lot is
                        // left as created.
                        PODReceiving.LotNo = Hot.LotNumberAuto;
                    }
                    if (!String.IsNullOrEmpty(Hot.SerialId))
                    {
                        // The serial is only set when InspectSeedSerial (or an earlier step)
                        // stored one in Hot.SerialId.
                        rs.FirstSerialID = Hot.SerialId;
                    }
                    // ********************************************************
                    try
                    {
                        // Save can throw. The exception is logged with its innermost cause, and
                        // the method then reports false so the caller shows the incomplete screen.
                        rs = rs.Save();
                        rVal = true;
                    }
                    catch (Exception ex)
                    {
                        StaticLogger<Debug>.LogErrorException("Error processing action (InspectProcessDetail): #" + CurrentAction.ToString(),
                            ExceptionHelper.GetInnermostException(ex));
                        rVal = false;
                    }
                    if (rVal)
                    {
                        // These run only after a successful save, so the on-screen list and the
                        // cItemsReceived counter never count an item whose save failed.
                        AddToTheList("RECEIVE", "", Hot.TransferItemNumber, "", Hot.TransferItemName, Hot.TransferQuantity);
                        NotPOEx();
                        cItemsReceived++;
                    }
                }
                else
                {
                    // failing:
                    FailOneItem FEXP = FailOneItem.Create(ReceiveOneItem.Create(PODetail), Hot.TransReasonCode);
                    // Both values are cleared before the save, so a failed save cannot leave the
                    // previous item's return PO or custom-field key behind for the custom-field
                    // screens.
                    Hot.InspectReturnPONumber = 0;
                    Hot.InspectPIDForCustomFields = 0;
                    // Allowed fail quantity MIGHT have been edited.....
                    if (Hot.TransferOverrideQuantity)
                    {
                        // The override flag is set by the quantity screens only when the user
                        // typed a quantity different from the default. Example: line quantity 10,
                        // user entered 4, so 4 is failed. Without the override the whole PO line
                        // quantity is failed.
                        FEXP.FailQuantity = Hot.TransferQuantity;
                    }
                    else
                    {
                        FEXP.FailQuantity = PODetail.Quantity.GetValueOrDefault(0);
                    }
                    try
                    {

                        FEXP = FEXP.Save();
                        rVal = true;
                    }
                    catch (Exception ex)
                    {
                        StaticLogger<Debug>.LogErrorException("Error processing action (InspectProcessDetail - 2): #" + CurrentAction.ToString(),
                            ExceptionHelper.GetInnermostException(ex));
                        rVal = false;
                    }
                    if (rVal)
                    {
                        // This receive ID becomes the PODETAIL key that
                        // InspectShouldProcessCustomFields and InspectNextCustomField later load.
                        Hot.InspectPIDForCustomFields = FEXP.ReceiveOneItem.ActualPODReceiveID;
                        Hot.InspectReturnPONumber = FEXP.ReturnPONumber.GetValueOrDefault(0);

                    }
                    if (rVal)
                    {
                        AddToTheList("FAIL", "", Hot.TransferItemNumber, "", Hot.TransferItemName, Hot.TransferQuantity);
                        NotPOEx();
                        cItemsReceived++;
                    }
                }

            }
            // **********************************************************************
            return rVal;
        }

        /// <summary>
        /// Accepts a reason code with or without its 3-character scan prefix. On success it stores
        /// the bare code in Hot.TransReasonCode, which the fail branch of InspectProcessDetail
        /// passes to FailOneItem.Create. An unknown code returns false and leaves Hot unchanged.
        /// </summary>
        private bool InspectValidFailReasonCode(string TheCode)
        {
            string iCode;

            if (LikeReasonCode(TheCode))
            {
                iCode = TheCode.Substring(3);
            }
            else
            {
                iCode = TheCode;
            }
            PODetailReasonCode DRCode = PODetailReasonCode.Get(iCode);
            if (DRCode != null)
            {
                Hot.TransReasonCode = iCode;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides whether the custom-field loop has anything to show. It loads the PODetail
        /// data-dictionary rows into DDScroll and returns true if at least one row is either not
        /// security-enforced or permitted for this user. An empty list, an already-processed flag
        /// or a missing PO detail returns false.
        /// </summary>
        private bool InspectShouldProcessCustomFields()
        {
            int PIDForCustomFields = Hot.InspectPIDForCustomFields;
            bool iDone = false;

            if (!Hot.InspectCustomFieldsAreProcessed)
            {
                if (ValviVik.CribMaster.Data.PODETAIL.Get(PIDForCustomFields) != null)
                {
                    DDScroll.pDDScrollList
                        = DataDictionary.GetList("BaseTable = {0}", string.Empty, "PODetail");
                    // Starting at -1 makes the first InspectNextCustomField increment land on
                    // index 0.
                    DDScroll.CurrentIndex = -1;
                    DDScroll.cTotalItems = DDScroll.pDDScrollList.Count;

                    foreach (DataDictionary DD in DDScroll.pDDScrollList)
                    {
                        if (DD.FieldSecEnforced != true)
                        {
                            iDone = true;
                        }
                        else
                        {
                            string MyString = string.Empty;
                            MyString = DD.GetEditValueSecString();
                            if (SomethingPermittedCustomField(MyString))
                            {
                                iDone = true;
                            }
                        }
                    }


                }
            }
            return iDone;
        }


        /// <summary>
        /// Advances DDScroll to the next visible custom field and copies its metadata and current
        /// value into Hot for the display screens. It then routes to the field screen, or, when
        /// nothing more is found, to the edit-custom prompt. Walking past the last row wraps
        /// CurrentIndex to -1.
        /// </summary>
        private void InspectNextCustomField()
        {

            int PIDForCustomFields = Hot.InspectPIDForCustomFields;
            bool iDone = false;

            if (!Hot.InspectCustomFieldsAreProcessed)
            {
                // The PO detail is loaded once and cached on Hot, so later steps in the same loop
                // reuse it.
                if (Hot.pInspectPODetail == null)
                {
                    Hot.pInspectPODetail = ValviVik.CribMaster.Data.PODETAIL.Get(PIDForCustomFields);
                }
                if (Hot.pInspectPODetail != null)
                {
                    // The index only moves when the PO detail exists. Example: with 3 rows and the
                    // index at 2, the increment gives 3, which is reset to -1 and ends the walk.
                    DDScroll.CurrentIndex++;
                    if (DDScroll.CurrentIndex >= DDScroll.cTotalItems)
                    {
                        DDScroll.CurrentIndex = -1;
                    }
                }
                if (DDScroll.CurrentIndex != -1)
                {
                    // Scans forward from the current index and stops at the first row that is not
                    // security-enforced or that the user is permitted to see.
                    for (int i = DDScroll.CurrentIndex; ((i < DDScroll.cTotalItems) && (!iDone)); i++)
                    {
                        DataDictionary DD = DDScroll.pDDScrollList[i];
                        if (DD.FieldSecEnforced != true)
                        {
                            iDone = true;
                        }
                        else
                        {
                            string MyString = DD.GetEditValueSecString();
                            if (SomethingPermittedCustomField(MyString))
                            {
                                iDone = true;
                            }
                        }
                        if (iDone)
                        {
                            DDScroll.CurrentIndex = i;
                            Hot.InspectColumnName = DD.ColumnName;
                            Hot.InspectJoinedTable = DD.JoinedTable;
                            Hot.InspectColumnLabel = DD.ColumnLabel;
                            Hot.InspectDataSrcTable = DD.DataSrcTable;
                            Hot.InspectDataSrcField = DD.DataSrcField;
                            // The same index i that picks the data-dictionary row also picks the
                            // value from CustomFields, so the two lists are read as parallel.
                            Hot.InspectCustomValue = Hot.pInspectPODetail.CustomFields[i];
                        }
                    }
                }
            }
            // An index of -1 means the walk ran off the end of the list.
            if (DDScroll.CurrentIndex == -1)
            {
                Hot.InspectCustomFieldsAreProcessed = true;
            }
            if (iDone)
            {
                SetCurrentAction(RF_INSPECTCUSTFIELD);
            }
            else
            {
                // When no field was shown, the flag is reset before the edit-custom prompt is
                // displayed.
                Hot.InspectCustomFieldsAreProcessed = false;
                SetCurrentAction(RF_INSPECTFAILEDITCUSTOMX);
            }
        }

        private bool InspectValidCustomValue(string TheValue)
        {
            return false;
        }



        /// <summary>
        /// Shows the rejected value, then the field label, each cut to 17 characters plus "..." so
        /// it fits its 20-wide slot. Any key goes back to the new-value prompt.
        /// </summary>
        private static bool InspectCustNewValBad(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string TheNewLine = mgr.Hot.InspectColumnLabel;
                // Example: a 25-character label becomes 17 characters plus "...", which is exactly
                // 20 and fills the {0,-20} field.
                if (TheNewLine.Length > 17)
                {
                    TheNewLine = TheNewLine.Substring(0, 17);
                    TheNewLine += "...";
                }

                string TheOldLine = mgr.Hot.InspectNewValue;
                if (TheOldLine.Length > 17)
                {
                    TheOldLine = TheOldLine.Substring(0, 17);
                    TheOldLine += "...";
                }

                string show = string.Format("*$_1234!{0,-20}\r\nINVALID VALUE FOR\r\n{1,-20}\r\nPress Any Key",
                                            TheOldLine,
                                            TheNewLine);
                mgr.SetDisplay(show);
            }
            else
            {
                mgr.SetCurrentAction(RF_INSPECTCUSTNEWVAL);
            }
            return true;
        }
        /// <summary>
        /// Prompts for a new value for the current custom field. Either "*4" or an empty entry
        /// skips to the next field without storing anything. Any other entry is kept in
        /// Hot.InspectNewValue and checked, and a rejected value leads to the invalid-value screen.
        /// </summary>
        private static bool InspectCustNewVal(RFMgr mgr, bool fOut)
        {

            if (fOut)
            {
                string TheLine = mgr.Hot.InspectColumnLabel;
                if (TheLine.Length > 17)
                {
                    TheLine = TheLine.Substring(0, 17);
                    TheLine += "...";
                }

                string TheData = mgr.Hot.InspectCustomValue;
                if (TheData.Length > 17)
                {
                    TheData = TheData.Substring(0, 17);
                    TheData += "...";
                }
                string show = string.Format("4!{0,-20}\r\n{1,-20}\r\nENTER NEW VALUE", TheLine, TheData);
                mgr.SetDisplay(show);
            }
            else if ((mgr.RX.StartsWith("*4")) || (String.IsNullOrEmpty(mgr.RX)))
            {
                mgr.InspectNextCustomField();
            }
            else
            {
                mgr.Hot.InspectNewValue = mgr.RX;

                if (mgr.InspectValidCustomValue(mgr.Hot.InspectNewValue))
                {
                    mgr.InspectNextCustomField();
                }
                else
                {
                    mgr.SetCurrentAction(RF_INSPECTCUSTNEWVALBAD);
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the current field label and value. "*4" abandons the remaining fields and returns
        /// to the transfer-ID screen, "*2" (the F2=CONTINUE key on screen) moves to the next field,
        /// and any other input opens the new-value prompt.
        /// </summary>
        private static bool InspectCustField(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string TheLine = mgr.Hot.InspectColumnLabel;
                if (TheLine.Length > 17)
                {
                    TheLine = TheLine.Substring(0, 17);
                    TheLine += "...";
                }
                string TheData = mgr.Hot.InspectCustomValue;
                if (TheData.Length > 17)
                {
                    TheData = TheData.Substring(0, 17);
                    TheData += "...";
                }

                string show = string.Format("$_E124!{0,-20}\r\n{1,-20}\r\nF1=NEW VALUE\r\nF2=CONTINUE", TheLine, TheData);
                mgr.SetDisplay(show);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                mgr.InspectNextCustomField();
            }
            else
            {
                mgr.SetCurrentAction(RF_INSPECTCUSTNEWVAL);
            }
            return true;
        }
        /// <summary>
        /// "*1" starts the walk through the custom fields at the index set by
        /// InspectShouldProcessCustomFields. Any other input skips editing and returns to the
        /// transfer-ID screen.
        /// </summary>
        private static bool InspectFailEditCustomFields(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.InspectNextCustomField();
            }
            else
            {
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            return true;
        }
        /// <summary>
        /// Any key after a serial conflict returns to the serial seed screen so another starting
        /// serial can be entered.
        /// </summary>
        private static bool InspectSerialConflict(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_INSPECTSEEDSERIAL);
            }
            return true;
        }
        /// <summary>
        /// Gets the starting serial for a serialized pass. When the DisableKeyGen_ITEMSERIAL option
        /// is on and fAllowForceSerialSeed is set, the screen demands a typed serial. Otherwise an
        /// empty entry accepts the shown next serial. In either case the serial is checked with
        /// SerialSeedConflicts against the transfer quantity before the receipt is saved.
        /// </summary>
        private static bool InspectSeedSerial(RFMgr mgr, bool fOut)
        {
            string NextSerial;

            if (fOut)
            {
                NextSerial = "Whatever";
                string show = string.Format("@4!NEXT SERIAL ID IS\r\n{0}\r\nSCAN TO CHANGE", NextSerial);
                if ((GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false) == true)
                    && mgr.fAllowForceSerialSeed)
                {
                    // This variant offers no default, because key generation for item serials is
                    // switched off by the global option.
                    show = string.Format("@4!ENTER A STARTING\r\nSERIAL ID\r\nF4=CANCEL");
                }
                mgr.SetDisplay(show);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                // Cancel also clears the PO context with NotPO before returning to the transfer-ID
                // screen.
                mgr.NotPO();
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            else if (String.IsNullOrEmpty(mgr.RX))
            {
                NextSerial = "Whatever";
                if ((GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false) == true)
                    && (mgr.fAllowForceSerialSeed == true))
                {
                    // When a typed serial is required, an empty entry just redraws this screen.
                    mgr.SetCurrentAction(RF_INSPECTSEEDSERIAL);
                }
                else if (mgr.SerialSeedConflicts(NextSerial, mgr.Hot.TransferQuantity))
                {
                    mgr.Hot.SerialId = NextSerial;
                    if (mgr.InspectProcessDetail((int)RxCMMobile.RCVMODE.MODERECV))
                    {
                        mgr.SetCurrentAction(RF_INSPECTPASSCOMPLETE);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_INSPECTPASSINCOMPLETE);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_INSPECTSERIALCONFLICT);
                }
            }
            else
            {
                bool iDone = false;
                // A scan such as "/S1000" loses its "/S" prefix and becomes "1000". Any other
                // entry that starts with '/' and is longer than 2 characters, such as "/X12",
                // redraws the screen. Entries of 2 characters or fewer, including "/S" itself, are
                // used unchanged.
                if (mgr.RX.Length > 2)
                {
                    if (mgr.RX[0] == '/')
                    {
                        if (mgr.RX[1] == 'S')
                        {
                            mgr.RX = mgr.RX.Substring(2);
                        }
                        else
                        {
                            iDone = true;
                            mgr.SetCurrentAction(RF_INSPECTSEEDSERIAL);
                        }
                    }
                }
                if (!iDone)
                {
                    if (mgr.SerialSeedConflicts(mgr.RX, mgr.Hot.TransferQuantity))
                    {
                        mgr.Hot.SerialId = mgr.RX;


                        if (mgr.InspectProcessDetail((int)RxCMMobile.RCVMODE.MODERECV))
                        {
                            mgr.SetCurrentAction(RF_INSPECTPASSCOMPLETE);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_INSPECTPASSINCOMPLETE);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_INSPECTSERIALCONFLICT);
                    }
                }

            }
            return true;
        }
        /// <summary>
        /// "*4" cancels. A valid reason code saves the failure, and the custom-field loop follows
        /// only when fEditCustomFieldsOnInspectFail is set and InspectShouldProcessCustomFields
        /// finds a field to show. An unknown code goes to the bad-reason screen.
        /// </summary>
        private static bool InspectFailReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            else if (mgr.InspectValidFailReasonCode(mgr.RX))
            {
                if (mgr.InspectProcessDetail((int)RxCMMobile.RCVMODE.MODEFAIL))
                {
                    if (mgr.fEditCustomFieldsOnInspectFail)
                    {
                        if (mgr.InspectShouldProcessCustomFields())
                        {
                            mgr.SetCurrentAction(RF_INSPECTFAILEDITCUSTOM);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_INSPECTFAILCOMPLETE);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_INSPECTFAILCOMPLETE);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_INSPECTFAILINCOMPLETE);
                }
            }
            else
            {
                mgr.SetCurrentAction(RF_INSPECTBADREASON);
            }
            return true;
        }

        /// <summary>
        /// Shared dead-end screen: it shows its message, and any key returns to the transfer-ID
        /// screen.
        /// </summary>
        private static bool InspectPunt(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            return true;
        }
        /// <summary>
        /// Asks how many to fail, with the transfer quantity shown as the default. An empty entry
        /// accepts the default and goes to the reason screen.
        /// </summary>
        private static bool InspectFailQty(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string show = String.Format("#4!{0,-40}\r\nEnter Qty ({1})",
                      mgr.Hot.TransferItemName,
                     mgr.Hot.TransferQuantity);
                mgr.SetDisplay(show);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            else if (String.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_INSPECTFAILREASON);
            }
            else
            {

                int Q;
                bool ProperParse = true;
                Q = 0;
                // Entries longer than 8 characters are rejected before parsing. Example:
                // "123456789" has 9 characters and goes straight to the bad-quantity screen.
                if (mgr.RX.Length > 8)
                {
                    ProperParse = false;
                }
                else
                {
                    int t = mgr.atol(mgr.RX);

                    if (t > mgr.ULONG_MAX || t == 0 || t < 0)
                    {
                        ProperParse = false;
                    }
                    else
                    {
                        Q = t;
                    }
                }
                if (ProperParse)
                {
                    // The quantity must be between 1 and the transfer quantity. Example: with a
                    // transfer quantity of 10, "12" is rejected while "4" is accepted.
                    if (Q == 0 || Q < 0 || Q > mgr.Hot.TransferQuantity)
                    {
                        mgr.SetCurrentAction(RF_INSPECTBADQUANTITY);
                    }
                    else
                    {
                        // Only a changed quantity sets the override flag, which
                        // InspectProcessDetail reads to choose the fail quantity. Entering the
                        // default unchanged leaves the flag as it was.
                        if (mgr.Hot.TransferQuantity != Q)
                        {
                            mgr.Hot.TransferOverrideQuantity = true;
                            mgr.Hot.TransferQuantity = Q;
                        }
                        mgr.SetCurrentAction(RF_INSPECTFAILREASON);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_INSPECTBADQUANTITY);
                }
            }
            return true;
        }
        /// <summary>
        /// Same entry and range rules as InspectFailQty. A valid or defaulted quantity then either
        /// asks for a starting serial or saves the receipt at once.
        /// </summary>
        private static bool InspectPassQty(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string show = String.Format("#4!{0,-40}\r\nEnter Qty ({1})",
                      mgr.Hot.TransferItemName,
                     mgr.Hot.TransferQuantity);
                mgr.SetDisplay(show);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            else if (String.IsNullOrEmpty(mgr.RX))
            {
                // A serialized item with no serial yet must pass through InspectSeedSerial first.
                // That screen calls InspectProcessDetail itself once a serial is accepted.
                if (mgr.Hot.Serialized && String.IsNullOrEmpty(mgr.Hot.SerialId))
                {
                    mgr.SetCurrentAction(RF_INSPECTSEEDSERIAL);
                }
                else if (mgr.InspectProcessDetail((int)RxCMMobile.RCVMODE.MODERECV))
                {
                    mgr.SetCurrentAction(RF_INSPECTPASSCOMPLETE);
                }
                else
                {
                    mgr.SetCurrentAction(RF_INSPECTPASSINCOMPLETE);
                }
            }
            else
            {

                int Q;
                bool ProperParse = true;
                Q = 0;
                if (mgr.RX.Length > 8)
                {
                    ProperParse = false;
                }
                else
                {
                    int t = mgr.atol(mgr.RX);

                    if (t > mgr.ULONG_MAX || t == 0 || t < 0)
                    {
                        ProperParse = false;
                    }
                    else
                    {
                        Q = t;
                    }
                }
                if (ProperParse)
                {
                    if (Q == 0 || Q < 0 || Q > mgr.Hot.TransferQuantity)
                    {
                        mgr.SetCurrentAction(RF_INSPECTBADQUANTITY);
                    }
                    else
                    {
                        if (mgr.Hot.TransferQuantity != Q)
                        {
                            mgr.Hot.TransferOverrideQuantity = true;
                            mgr.Hot.TransferQuantity = Q;
                        }

                        if (mgr.Hot.Serialized && String.IsNullOrEmpty(mgr.Hot.SerialId))
                        {
                            mgr.SetCurrentAction(RF_INSPECTSEEDSERIAL);
                        }
                        else if (mgr.InspectProcessDetail((int)RxCMMobile.RCVMODE.MODERECV))
                        {
                            mgr.SetCurrentAction(RF_INSPECTPASSCOMPLETE);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_INSPECTPASSINCOMPLETE);
                        }
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_INSPECTBADQUANTITY);
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the item name fitted to the screen. "*1" (F1=RECEIVE) leads to the pass quantity,
        /// "*2" (F2=FAIL) to the fail quantity, and "*4" or any other input returns to the
        /// transfer-ID screen.
        /// </summary>
        private static bool InspectPassFail(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {

                string show = string.Format("@_E124!{0,-40}\r\nF1=RECEIVE F2=FAIL\r\nF4=CANCEL",
                    mgr.Fit(mgr.Hot.TransferItemName, RF_CHECKBADID));
                mgr.SetDisplay(show);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                // Pass stuff ---
                mgr.SetCurrentAction(RF_INSPECTPASSQTY);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                // Fail Stuff....
                mgr.SetCurrentAction(RF_INSPECTFAILQTY);
            }

            else
            {
                // do nothing...
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            return true;

        }

        /// <summary>
        /// Group transfers cannot be inspected here. Any key clears the item and transfer state and
        /// returns to the transfer-ID prompt.
        /// </summary>
        private static bool InspectNoGroup(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.NotItem();
                mgr.ClearTransfer();
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            return true;
        }

        /// <summary>
        /// Entry screen of inspection. Drawing it clears the previous item and transfer, so each
        /// inspection starts from empty state.
        /// </summary>
        private static bool InspectTransferID(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotItem();
                mgr.ClearTransfer();
                mgr.SetDisplay();
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                // "*4" leaves inspection for action 6 instead of reprompting.
                mgr.SetCurrentAction(6);
            }
            else if (String.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_INSPECTTRANSFERIDEX);
            }
            else if (mgr.LikePOSequence(mgr.RX))
            {
                mgr.Hot.PODetailID = mgr.atol(mgr.RX.Substring(3));
                PODETAIL sid = PODETAIL.Get(mgr.Hot.PODetailID);
                if (sid != null)
                {
                    // Only a line that has been sent to inspection (ToInspectionDate set) and not
                    // yet received can be inspected. Anything else shows the already-received
                    // screen.
                    if ((sid.Received == null)
                        && (sid.ToInspectionDate != null))
                    {
                        mgr.Hot.TransferItemName = sid.ItemDescription;
                        mgr.Hot.TransferQuantity = sid.Quantity.GetValueOrDefault(0);
                        if (sid.InventoryItem != null)
                        {
                            mgr.Hot.TransferItemNumber = sid.InventoryItem.ItemNumber;
                            // The Serialized flag is only ever raised here, and it makes the pass
                            // path ask for a starting serial.
                            if (sid.InventoryItem.IsSerialized)
                            {
                                mgr.Hot.Serialized = true;
                            }
                        }
                        mgr.SetCurrentAction(RF_INSPECTPASSFAIL);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_INSPECTALREADYRECD);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_INSPECTPOIDBAD);
                }
            }
            else
            {
                // Any other input is treated as a transfer ID: it is validated first, then group
                // transfers are refused before the transfer details are pulled into Hot.
                mgr.TransferValidateTransferID(mgr.RX);
                if (mgr.IsGroupTransfer())
                {
                    mgr.SetCurrentAction(RF_INSPECTNOGROUP);
                }
                else if (mgr.TransferPullTransferIDInfo(mgr.RX))
                {
                    // Check if this PO is already complete...
                    if (mgr.Hot.TransferPODetailID != 0)
                    {
                        PODETAIL PODetail = PODETAIL.Get(mgr.Hot.TransferPODetailID);
                        if (PODetail != null)
                        {
                            if (PODetail.Received == null)
                            {
                                mgr.SetCurrentAction(RF_INSPECTPASSFAIL);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_INSPECTALREADYRECD);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_INSPECTNOTPODETAIL);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_INSPECTNOTPODETAIL);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_INSPECTBADID);
                }
            }
            return true;

        }

        /// <summary>
        /// Resolves a scanned work order either by its WOID text or by its numeric key; fWOIDFirst
        /// decides which lookup is tried first, and the other is the fallback. Example: with
        /// fWOIDFirst set, "1234" is looked up as WOID "1234" and then as key 1234. On success it
        /// clears the PO and employee context, switches to work order management and loads the
        /// order into Hot.
        /// </summary>
        private bool WorkOrderValid(string WorkOrder)
        {
            bool rVal = false;
            // USER ORDERING ***********************************
            WO Work = null;
            if (fWOIDFirst)
            {
                Work = WO.GetFirst("WOID={0}", string.Empty, WorkOrder);
                if (Work != null)
                {
                    rVal = true;
                }
                else
                {
                    Work = WO.Get(atol(WorkOrder));
                    if (Work != null)
                    {
                        rVal = true;

                    }
                }
            }
            else
            {
                Work = WO.Get(atol(WorkOrder));
                if (Work != null)
                {
                    rVal = true;
                }
                else
                {
                    Work = WO.GetFirst("WOID={0}", string.Empty, WorkOrder);
                    if (Work != null)
                    {
                        rVal = true;
                    }
                }
            }
            // END Of USER ORDERING **********************************
            if (rVal)
            {
                NotPO();
                NotEmployee();
                IssueBulkMode = false;
                fReserve = false;
                CurrentMode = (int)RxCMMobile.MTRANSMAIN.MWORKORDERMANAGEMENT;
                Hot.WONo = String.Format("{0}", Work.WONo);
                Hot.WOID = Work.WOID;
                Hot.UserContext = UserTableInfo.context.WOINFO;
                Hot.WOEmployee = Work.AssignedToEmployee;
                // Action 8 is entered only after Hot holds the work order fields set just above.
                SetCurrentAction(8);
            }
            return rVal;

        }
        /// <summary>
        /// Accepts either a work-order task number (4-character prefix, numeric WOTask key) or a
        /// task ID. A WOTask match must point at an existing Task and a valid work order number,
        /// and it fills the task, completion and labor fields on Hot. A plain task must be active,
        /// and it fills only the task number, ID and description.
        /// </summary>
        private bool WOValidTask(string SomeID)
        {
            bool rVal = false;
            string SomethingUseful;

            if (LikeWOTaskNo(SomeID))
            {
                WOTask ResultsA = WOTask.Get(atol(SomeID.Substring(4)));
                if (ResultsA != null)
                {
                    Task FindTask = Task.Get(ResultsA.TaskNo);
                    if (FindTask != null)
                    {
                        String WOnumberfortask = String.Format("{0}", ResultsA.WONo);
                        if (WONOIsValid(WOnumberfortask))
                        {
                            //Valid Task - Found from the WOTask List
                            rVal = true;
                            Hot.TaskNo = ResultsA.TaskNo.GetValueOrDefault(0);
                            Hot.WOTaskNo = ResultsA.WOTaskNo;
                            if (ResultsA.WOTaskComplete == false)
                            {
                                Hot.WOTaskComplete = false;
                            }
                            else
                            {
                                Hot.WOTaskComplete = true;
                            }
                            Hot.WOTaskID = FindTask.TaskID;
                            Hot.WOTaskDescription = FindTask.TaskDescription;
                            Hot.WOLaborExists = WOTaskLaborExists(ResultsA.WONo.GetValueOrDefault(0), ResultsA.WOTaskNo);
                        }
                    }
                }
            }
            else
            {

                if (LikeTask(SomeID))
                {
                    SomethingUseful = SomeID.Substring(4);
                }
                else
                {
                    SomethingUseful = SomeID;
                }
                // Inactive tasks are excluded both here and in the fallback below, which retries
                // the value as a numeric task key.
                Task FindTask = Task.GetFirst("TaskID={0} AND (TaskInactive=0 or TaskInactive IS NULL)", string.Empty, SomethingUseful);
                if (FindTask != null)
                {
                    //Found Task downloaded to collector............
                    rVal = true;
                }
                else // Double check on server....
                {
                    FindTask = Task.Get(atol(SomethingUseful));
                    if ((FindTask != null) && !FindTask.TaskInactive)
                    {
                        rVal = true;
                    }
                }
                if (rVal)
                {
                    Hot.TaskNo = FindTask.TaskNo;
                    Hot.WOTaskID = FindTask.TaskID;
                    Hot.WOTaskDescription = FindTask.TaskDescription;
                }

            }
            return rVal;
        }
        /// <summary>
        /// True when at least one labor record exists for this work order and work-order task pair.
        /// </summary>
        private bool WOTaskLaborExists(int WONO, int WOTaskNo)
        {
            bool rVal = false;
            WOLabor Results = WOLabor.GetFirst("WONo={0} and WOTaskNo={1}", string.Empty, WONO, WOTaskNo);
            if (Results != null)
            {
                rVal = true;
            }
            return rVal;
        }

        /// <summary>
        /// Looks for the link between a work order and a task. When it is found, the link's task
        /// number, completion state and labor presence are copied to Hot. When it is not, Hot is
        /// left unchanged.
        /// </summary>
        private bool WOTaskAssociatedWithWO(string WONO, int TaskNo)
        {
            bool rVal = false;
            WOTask Results = WOTask.GetFirst("WONo={0} and TaskNo={1}", string.Empty, WONO, TaskNo);
            if (Results != null)
            {
                rVal = true;
                Hot.WOTaskNo = Results.WOTaskNo;
                if (Results.WOTaskComplete == false)
                {
                    Hot.WOTaskComplete = false;

                }
                else
                {
                    Hot.WOTaskComplete = true;

                }
                Hot.WOLaborExists = WOTaskLaborExists(Results.WONo.GetValueOrDefault(0), Results.WOTaskNo);
            }

            return (rVal);
        }

        /// <summary>
        /// Strips the 4-character location prefix when present. A found location is stored on Hot
        /// as the new location and its description. A missing one returns false and leaves Hot
        /// unchanged.
        /// </summary>
        private bool WOValidLocation(string SomeID) // Returns ==> WOLocationIDNew ********************************
        {
            bool rVal = false;


            string SomethingUseful;
            if (LikeWOLocationID(SomeID))
            {
                SomethingUseful = SomeID.Substring(4);
            }
            else
            {
                SomethingUseful = SomeID;
            }
            WOLocation WOLocation = WOLocation.Get(SomethingUseful);
            if (WOLocation != null)
            {
                rVal = true;
                Hot.WOLocationNew = WOLocation.WOLocationId;
                Hot.WOLocationDescNew = WOLocation.Description;
            }



            return rVal;
        }



        /// <summary>
        /// Loads the current work order, drops the task whose number matches Hot.WOTaskNo, and
        /// saves. The save happens even when no task matched.
        /// </summary>
        private void WORemoveTask()
        {
            WO WO = WO.Get(Hot.WONo);
            WOTask WOTask = null;
            WOTask = WO.WOTaskList.FirstOrDefault(X => X.WOTaskNo == Hot.WOTaskNo);
            if (WOTask != null)
            {
                WO.WOTaskList.Remove(WOTask);
            }
            WO.Save();
        }
        /// <summary>
        /// Appends a new task row for Hot.TaskNo to the current work order and saves the whole
        /// order.
        /// </summary>
        private void WOAddTask()
        {
            WO WO = WO.Get(Hot.WONo);
            WOTask WOTask = WO.WOTaskList.AddNew();
            WOTask.TaskNo = Hot.TaskNo;
            WO.Save();
        }
        /// <summary>
        /// Marks the task complete with the current time as its completion date. Nothing happens if
        /// the task number does not resolve.
        /// </summary>
        private void WOCompleteTask()
        {
            WOTask WOTask = WOTask.Get(Hot.WOTaskNo);
            if (WOTask != null)
            {
                WOTask.WOTaskComplete = true;
                WOTask.DateCompleted = Csla.WORMapper.Util.DateTimeHelper.Now;
                WOTask.Save();
            }
        }
        /// <summary>
        /// Finds the employee's open labor record on a work order, meaning one that has a start
        /// time and no end time. With several open records, the earliest start wins because of the
        /// ascending sort. A WOTaskNo of 0 matches labor on any task of the order.
        /// </summary>
        private bool WOOpenLaborExists(string EmployeeID, int WONo, int WOTaskNo)
        {
            bool rVal = false;
            // With an empty employee ID or a work order number of 0, nothing is looked up and
            // Hot.WOLaborNo is left as it was. The value is only reset to 0 when a lookup runs and
            // finds nothing.
            if ((!string.IsNullOrEmpty(EmployeeID)) && (WONo != 0))
            {
                WOLabor WOLabor = WOLabor.Create();
                if (((WOTaskNo != 0)))
                {
                    WOLabor = WOLabor.GetFirst("WOLaborEmployeeID={0} and WONo={1} and WOTaskNo={2} and WOLaborEndTime is NULL and WOLaborStartTime is NOT NULL", "WOLaborStartTime ASC",
                                                EmployeeID, WONo, WOTaskNo);
                }
                else
                {
                    WOLabor = WOLabor.GetFirst("WOLaborEmployeeID={0} and WONo={1} and WOLaborEndTime is NULL and WOLaborStartTime is NOT NULL", "WOLaborStartTime ASC",
                                                EmployeeID, WONo);
                }
                if (WOLabor != null)
                {
                    rVal = true;
                    Hot.WOLaborNo = WOLabor.WOLaborNo;
                    // The task description on Hot is refreshed only when the labor record leads
                    // through its work-order task to an existing Task.
                    if (WOLabor.WOTaskNo != 0)
                    {
                        WOTask WOTask = WOTask.Get(WOLabor.WOTaskNo);
                        if (WOTask != null)
                        {
                            if (WOTask.TaskNo != 0)
                            {
                                Task Task = Task.Get(WOTask.TaskNo);
                                if (Task != null)
                                {
                                    Hot.WOTaskDescription = Task.TaskDescription;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Hot.WOLaborNo = 0;
                }
            }
            return rVal;
        }

    }
}
