/*
 * Runs three handheld RF dialogs as state handlers: browsing the linked files for a scanned ID,
 * setting a crib/bin's force-order quantity, and assigning an item, with its quantity or serial
 * IDs, to an empty crib/bin. Each static handler takes the manager and a flag. When fOut is true
 * it draws the current prompt; otherwise it reads the scanned or keyed text in RX and picks the
 * next step with SetCurrentAction. Steps share state through Hot (the chosen crib/bin, item,
 * quantities and reason code) and, for links, through ScrollLink, which LinkScrollInit loads and
 * LinkScrollPrompt pages through two entries at a time. Instance helpers look up and save STATION,
 * ItemSerial, INVENTRY and PendingOrder records, and they report back as bools or small integer
 * codes that the handlers branch on.
 */
using System;
using System.Data.SqlClient;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;

using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;
namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        #region Constructor

        #endregion

        #region fields

        #endregion
        #region privates



        /// <summary>
        /// Loads every linked-file record whose KeyName matches LinkID and whose TableType matches
        /// LinkType, then resets paging to the first entry. LinkScrollPrompt must run after this to
        /// fill the two display slots.
        /// </summary>
        private void LinkScrollInit(string LinkID, int LinkType)
        {
            ScrollLink.pLinkList = LinkedFiles.GetList("KeyName={0} and TableType={1}", "ID", LinkID, LinkType);
            ScrollLink.cTotalItems = ScrollLink.pLinkList.Count;
            ScrollLink.CurrentIndex = 0;
        }
        /// <summary>
        /// Returns the extension, dot included, taken from the last dot: "plan.v2.pdf" gives
        /// ".pdf". A name with no dot, or whose only dot is its first character (".cfg", index 0),
        /// yields "NA".
        /// </summary>
        private string GetFileExt(string TheFile)
        {
            int i;
            String tmp = "NA";
            i = TheFile.LastIndexOf('.');
            if (i > 0) tmp = TheFile.Substring(i);
            return tmp;            
        }
        /// <summary>
        /// Builds the link menu from the next two entries of the list. CurrentIndex moves past each
        /// entry shown, so every call, for example after F3=MORE, shows the following pair.
        /// </summary>
        private string LinkScrollPrompt()
        {
            int i, cTotal;
            string tmp = string.Empty;

            if (ScrollLink.pLinkList != null && ScrollLink.pLinkList.Count > 0)
            {
                LinkedFiles f;

                cTotal = ScrollLink.pLinkList.Count;
                // The index wraps to 0 before each read. With 5 links and CurrentIndex 4, the
                // slots get link 4 and then link 0, and CurrentIndex ends at 1. With one link both
                // slots receive that same link, which is why the single-item branch below blanks
                // the second full name.
                for (i = 0; i < 2; i++)
                {
                    ScrollLink.TheLink[i] = string.Empty;
                    if (ScrollLink.CurrentIndex >= cTotal)
                        ScrollLink.CurrentIndex = 0;
                    f = ScrollLink.pLinkList[ScrollLink.CurrentIndex];
                    if (f != null)
                    {
                        ScrollLink.TheLinkAutoNo[i] = f.Id;
                        // The menu shows the file's extension. The description goes into
                        // TheFullLinkName and the record id into TheLinkAutoNo, which LinkScroll
                        // uses to fetch the chosen record again.
                        ScrollLink.TheLink[i] = GetFileExt(f.FileName);
                        ScrollLink.TheFullLinkName[i] = String.Format("F{0}={1}", i + 1, f.Description);
                        ScrollLink.CurrentIndex++;
                    }
                }
                // cTotalItems, set by LinkScrollInit, picks the layout: one entry offers only F1,
                // two offer F1 and F2, and more than two add F3 for the next page. F4 cancels in
                // every layout.
                if (0 == ScrollLink.cTotalItems)
                    tmp = "*$_E4!No Available\r\nLinks\r\nF4=Cancel";
                else
                    if (1 == ScrollLink.cTotalItems)
                    {
                        tmp = String.Format("$E_14!F1={0}\r\nF4=Cancel", ScrollLink.TheLink[0]);
                        ScrollLink.TheFullLinkName[1] = string.Empty;
                    }
                    else
                        if (2 == ScrollLink.cTotalItems)
                            tmp = String.Format("$E_124!F1={0,-17}\r\nF2={1,-17}\r\nF4=Cancel", Fit(ScrollLink.TheLink[0], 17), Fit(ScrollLink.TheLink[1], 17));
                        else
                            tmp = String.Format("$E_1234!F1={0,-17}\r\nF2={1,-17}\r\nF3=MORE\r\nF4=Cancel", Fit(ScrollLink.TheLink[0], 17), Fit(ScrollLink.TheLink[1], 17));
            }
            else
                tmp = "*$_E4!No Available\r\nLinks\r\nF4=Cancel";
            return tmp;
        }
        /// <summary>
        /// Sends the link to the terminal only when both fAllowLinks and fSendExtraInfo are set.
        /// The name goes through PrepareLinkName first, and nothing is sent if that yields null or
        /// empty. The raw message is "LINK", a tab, then the prepared name.
        /// </summary>
        private void DisplayLinkedFiles(string FileName)
        {
            if (fAllowLinks && fSendExtraInfo)
            {
                FileName = LinkedFiles.PrepareLinkName(FileName);
                if (!string.IsNullOrEmpty(FileName))
                {
                    string Temp = String.Format("LINK\t{0}", FileName);
                    RadioGramRaw(Temp);
                }
            }
        }
        /// <summary>
        /// Shown when LinkStart did not recognise the scan. Any input clears the link state with
        /// NotLink and returns to RF_LINKSTART.
        /// </summary>
        private static bool LinkUnsupported(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
            {
                mgr.NotLink();
                mgr.SetCurrentAction(RF_LINKSTART);
            }
            return true;
        }
        /// <summary>
        /// Menu step. When fOut is set it renders LinkScrollPrompt, which also advances the page.
        /// *1 and *2 open the record in slot 0 or 1 and return to the start prompt. *3 re-enters
        /// this step, so the next render shows the following pair. *4 and any other input clear the
        /// link state and return to the start.
        /// </summary>
        private static bool LinkScroll(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay(mgr.LinkScrollPrompt());
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    // The record is fetched again by id rather than taken from the list. If the
                    // lookup returns null, nothing opens, but the flow still returns to the start
                    // prompt.
                    LinkedFiles f = LinkedFiles.Get(mgr.ScrollLink.TheLinkAutoNo[0]);
                    if (f != null) mgr.DisplayLinkedFiles(f.FileName);
                    mgr.SetCurrentAction(RF_LINKSTART);
                }
                else
                    if (mgr.RX.StartsWith("*2"))
                    {
                        LinkedFiles f = LinkedFiles.Get(mgr.ScrollLink.TheLinkAutoNo[1]);
                        if (f != null) mgr.DisplayLinkedFiles(f.FileName);
                        mgr.SetCurrentAction(RF_LINKSTART);
                    }
                    else
                        if (mgr.RX.StartsWith("*3"))
                            mgr.SetCurrentAction(RF_LINKSCROLL);
                        else
                            if (mgr.RX.StartsWith("*4"))
                            {
                                mgr.NotLink();
                                mgr.SetCurrentAction(RF_LINKSTART);
                            }
                            else
                            {
                                mgr.NotLink();
                                mgr.SetCurrentAction(RF_LINKSTART);
                            }
            }
            return true;
        }
        /// <summary>
        /// Entry step of the link browser; *4 leaves to action 6. Any other scan is tested against
        /// each ID kind in the order written, and the first match wins. Its prefix is stripped into
        /// Hot.LinkID, the LinkType code for that kind is stored, the list is loaded, and the menu
        /// step follows.
        /// </summary>
        private static bool LinkStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
                mgr.SetDisplay();
            else
                if (mgr.RX.StartsWith("*4"))
                    mgr.SetCurrentAction(6);
                else
                    if (mgr.LikeEmployeeID(mgr.RX))
                    {
                        // Employee scans use LinkType 1, items 0, serials 2, crib/bins 11,
                        // suppliers 12, LikeWONO matches 13 and tasks 15. These are the TableType
                        // values that LinkScrollInit filters on.
                        mgr.Hot.LinkID = mgr.RX.Substring(2);
                        mgr.Hot.LinkType = 1;
                        mgr.LinkScrollInit(mgr.Hot.LinkID, mgr.Hot.LinkType);
                        mgr.SetCurrentAction(RF_LINKSCROLL);
                    }
                    else
                        if (mgr.LikeItemID(mgr.RX))
                        {
                            mgr.Hot.LinkID = mgr.RX.Substring(2);
                            mgr.Hot.LinkType = 0;
                            mgr.LinkScrollInit(mgr.Hot.LinkID, mgr.Hot.LinkType);
                            mgr.SetCurrentAction(RF_LINKSCROLL);
                        }
                        else
                            if (mgr.LikeSerialID(mgr.RX))
                            {
                                mgr.Hot.LinkID = mgr.RX.Substring(2);
                                mgr.Hot.LinkType = 2;
                                mgr.LinkScrollInit(mgr.Hot.LinkID, mgr.Hot.LinkType);
                                mgr.SetCurrentAction(RF_LINKSCROLL);
                            }
                            else
                                if (mgr.LikeCribBinID(mgr.RX))
                                {
                                    mgr.Hot.LinkID = mgr.RX.Substring(2);
                                    mgr.Hot.LinkType = 11;
                                    mgr.LinkScrollInit(mgr.Hot.LinkID, mgr.Hot.LinkType);
                                    mgr.SetCurrentAction(RF_LINKSCROLL);
                                }
                                else
                                    if (mgr.LikeSupplier(mgr.RX))
                                    {
                                        mgr.Hot.LinkID = mgr.RX.Substring(2);
                                        mgr.Hot.LinkType = 12;
                                        mgr.LinkScrollInit(mgr.Hot.LinkID, mgr.Hot.LinkType);
                                        mgr.SetCurrentAction(RF_LINKSCROLL);
                                    }
                                    else
                                        if (mgr.LikeWONO(mgr.RX))
                                        {
                                            mgr.Hot.LinkID = mgr.RX.Substring(2);
                                            mgr.Hot.LinkType = 13;
                                            mgr.LinkScrollInit(mgr.Hot.LinkID, mgr.Hot.LinkType);
                                            mgr.SetCurrentAction(RF_LINKSCROLL);
                                        }
                                        else
                                            if (mgr.LikeTask(mgr.RX))
                                            {
                                                // Task scans lose a four-character prefix, while
                                                // every other kind loses two characters.
                                                mgr.Hot.LinkID = mgr.RX.Substring(4);
                                                mgr.Hot.LinkType = 15;
                                                mgr.LinkScrollInit(mgr.Hot.LinkID, mgr.Hot.LinkType);
                                                mgr.SetCurrentAction(RF_LINKSCROLL);
                                            }
                                            else
                                            {
                                                // A scan that matches none of the tests goes to the
                                                // unsupported-link message.
                                                mgr.SetCurrentAction(RF_LINKUNSUPPORTED);
                                            }
            return true;
        }



        /// <summary>
        /// Resolves the crib/bin for a force-order change and returns a code. It gives -1 when the
        /// bin does not exist, 1 for an alternate bin, and 2 for an extended bin whose primary bin
        /// cannot be found. It gives 0 when Hot now holds the bin and its current force-order
        /// quantity, and only 0 lets ForceOrderStart continue.
        /// </summary>
        private int ForceOrderValidateCribBin(string CribBin)
        {
            int result = -1;

            STATION sb = STATION.Get(CribBin);
            if (sb != null)
            {
                if (sb.BinType == (byte)CribBinTypes.Alternate)
                {
                    result = 1;
                }
                else if (sb.BinType == (byte)CribBinTypes.Extended && !string.IsNullOrEmpty(sb.PrimaryCribBin))
                {
                    STATION sbp = STATION.Get(sb.PrimaryCribBin);
                    if (sbp != null)
                    {
                        result = 0;
                        this.Hot.ForceOrderAltPrimary = true;
                        this.Hot.CribBin = sbp.CribBin;
                        // A null ForceOrder is carried as 0.
                        this.Hot.ForceOrderQuantity = sbp.ForceOrder ?? 0;
                    }
                    else
                        result = 2;
                }
                else
                {
                    result = 0;
                    this.Hot.CribBin = CribBin;
                    this.Hot.ForceOrderQuantity = sb.ForceOrder ?? 0;
                }


            }
            return result;
        }

        /// <summary>
        /// Failure message for force ordering; any input returns to RF_FORCEORDERSTART.
        /// </summary>
        private static bool ForceOrderFailed(RFMgr mgr, bool fOut)
        {
            if (fOut) mgr.SetDisplay(); else mgr.SetCurrentAction(RF_FORCEORDERSTART);
            return true;
        }

        /// <summary>
        /// Quantity step for force ordering. *4 returns to the bin prompt, and empty input
        /// redisplays this prompt. Otherwise the entry must be all digits and at most 8 long, so at
        /// most 99,999,999, which fits in an int. The parsed value must lie between 0 and
        /// ULONG_MAX, and unlike in AssignQuantity, 0 is accepted here.
        /// </summary>
        private static bool ForceOrderQty(RFMgr mgr, bool fOut)
        {
            if (fOut) mgr.SetDisplay();
            else
            {
                if (mgr.RX.StartsWith("*4")) mgr.SetCurrentAction(RF_FORCEORDERSTART);
                else
                {
                    Boolean ok;
                    int nQuant = 0;

                    ok = true;
                    if (!string.IsNullOrEmpty(mgr.RX))
                    {
                        if (mgr.RX.Length > 8 || !mgr.IsAllNumeric(mgr.RX))
                        {
                            ok = false;
                        }
                        else
                        {
                            int t = mgr.atol(mgr.RX);
                            if (t > mgr.ULONG_MAX || t < 0)
                            {
                                ok = false;
                            }
                            else nQuant = t;
                        }

                        if (ok)
                        {
                            // The bin is loaded again by Hot.CribBin, which for an extended bin is
                            // its primary. A bin that is no longer found goes to the failure step.
                            STATION sPhys = STATION.Get(mgr.Hot.CribBin);

                            if (sPhys != null)
                            {
                                try
                                {
                                    sPhys.ForceOrder = nQuant;
                                    // ComputeOrderNeed runs after the new ForceOrder is set and
                                    // before Save, so it works from the new value. Save returns
                                    // the saved object, which replaces the local reference.
                                    sPhys.ComputeOrderNeed();
                                    sPhys = sPhys.Save();

                                    // Only the first pending replenish order for the bin gets the
                                    // new suggested quantity; when there is none, the bin change
                                    // stands alone. An exception from either save is logged and
                                    // leads to RF_FORCEORDERFAIL, and by then the bin save may
                                    // already have been done.
                                    PendingOrder pendingOrder = PendingOrder.GetFirst("CribBin={0} AND Type={1}", string.Empty, mgr.Hot.CribBin, PendingOrderType.Types.Replenish);
                                    if (pendingOrder != null)
                                    {
                                        pendingOrder.SuggestedQuantity = nQuant;
                                        pendingOrder = pendingOrder.Save();
                                    }
                                    mgr.SetCurrentAction(RF_FORCEORDERACCEPTED);

                                }
                                catch (Exception ex)
                                {
                                    StaticLogger<Debug>.LogErrorException("Error processing action (ForceOrderQty): #" + mgr.CurrentAction.ToString(), ex.GetInnermostException());
                                    mgr.SetCurrentAction(RF_FORCEORDERFAIL);
                                }
                            }
                            else
                                mgr.SetCurrentAction(RF_FORCEORDERFAIL);
                        }
                        else
                            mgr.SetCurrentAction(RF_FORCEORDERBADQTY);
                    }
                    else
                        mgr.SetCurrentAction(RF_FORCEORDERQTY);
                }
            }
            return true;
        }

        /// <summary>
        /// Bin prompt for force ordering; when fOut is set it clears the current item before
        /// drawing. Empty input repeats the prompt, and *4 leaves to action 6. Anything else is
        /// taken as a crib/bin: with its prefix stripped when LikeCribBinID matches, or as typed
        /// otherwise. Only a ForceOrderValidateCribBin result of 0 moves on to the quantity step.
        /// </summary>
        private static bool ForceOrderStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotItem();
                mgr.SetDisplay();
            }
            else
            {
                if (string.IsNullOrEmpty(mgr.RX)) mgr.SetCurrentAction(RF_FORCEORDERSTART);
                else
                {
                    if (mgr.RX.StartsWith("*4")) mgr.SetCurrentAction(6);
                    else
                    {
                        string cribBin;

                        //+ is crib/bin
                        if (mgr.LikeCribBinID(mgr.RX))
                        {
                            cribBin = mgr.RX.Substring(2);
                            if (mgr.ForceOrderValidateCribBin(cribBin) == 0) mgr.SetCurrentAction(RF_FORCEORDERQTY); else mgr.SetCurrentAction(RF_FORCEORDERSTART);
                        }
                        else
                        {
                            cribBin = mgr.RX;
                            if (mgr.ForceOrderValidateCribBin(cribBin) == 0) mgr.SetCurrentAction(RF_FORCEORDERQTY); else mgr.SetCurrentAction(RF_FORCEORDERSTART);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts a source bin only when SecurityOK passes and the bin exists with no item
        /// assigned. It then copies the bin's key, count type, space, storage space and quantity
        /// into Hot, reading nulls as 0, and Hot.ItemID receives the bin's empty item value.
        /// Otherwise it returns false and leaves Hot unchanged.
        /// </summary>
        private bool AssignSourceCribBinVerify(string strCribBin)
        {
            bool ok = false;

            if (SecurityOK(strCribBin))
            {
                STATION sPhys = STATION.Get(strCribBin);
                if (sPhys != null && string.IsNullOrEmpty(sPhys.Item))
                {
                    Hot.CribBin = sPhys.CribBin;
                    Hot.CribBinCountType = sPhys.CountType ?? 0;
                    Hot.CribBinSpaceID = sPhys.CribSpaceId ?? 0;
                    Hot.CribBinStorageSpace = sPhys.StorageSpace ?? 0;
                    Hot.ItemID = sPhys.Item;
                    Hot.ItemQuantity = 0;
                    Hot.ItemQuantity = sPhys.BinQuantity ?? 0;
                    ok = true;
                }
            }
            return ok;
        }

        /// <summary>
        /// Looks up a serial and returns a code: 0 when it exists with status 0, 2 when it exists
        /// with any other status, and 1 when it is not found. A found serial overwrites Hot's
        /// serial fields and sets Hot.ItemID to the serial's item number. It also fills the home
        /// crib and area, return policy, status and checkout details.
        /// </summary>
        private int AssignSerialVerify(string SerialId)
        {
            int res = 0;
            ItemSerial sis = ItemSerial.Get(SerialId);
            if (sis != null)
            {
                Hot.Serialized = true;
                Hot.SerialId = sis.SerialID;
                Hot.ItemID = sis.ItemNumber;
                Hot.SerialCertDate = GeneralGetCertDate(Hot.SerialId);
                Hot.SerialHomeCrib = sis.HomeCrib ?? 0;
                // A home crib of 0, which is also what a null becomes, leaves SerialHomeArea unset
                // by this call.
                if (Hot.SerialHomeCrib != 0)
                    Hot.SerialHomeArea = FetchHomeArea(Hot.SerialHomeCrib, false);
                Hot.SerialReturnOption = GeneralDetermineSerializedReturnPolicy(Hot.SerialId);

                Hot.AltSerialId = sis.AltScanCode;
                Hot.TakeEmptySerialId = false;
                Hot.SerialStatus = sis.Status ?? 0;
                GeneralGetAssemblyStatus(sis);
                Hot.SerialStatusText = GetSerialStatusText(sis.Status ?? 0);
                FetchSerialCheckoutEmployee(sis);
                string currentCribBin = sis.CribBin;

                // The item name is loaded only when fCountSerialDirect is set and the item record
                // exists; otherwise Hot.ItemName keeps its earlier value.
                if (fCountSerialDirect)
                {
                    INVENTRY inv;

                    inv = INVENTRY.Get(sis.ItemNumber);
                    if (inv != null)
                    {
                        Hot.ItemName = Trunc(XDesc(PickDescFromInv(inv)));
                    }
                }

                if ((sis.Status ?? 0) == 0)
                {
                    Hot.SerialStatusText = string.Format("Is Unassigned!");
                }
                else
                {
                    Hot.SerialStatusText = GetSerialStatusText(sis.Status ?? 0);
                    res = 2;
                }
            }
            else
            {
                // For an unknown serial, Hot.SerialId takes the whole raw input in RX, not the
                // SerialId argument.
                Hot.SerialId = this.RX;
                res = 1;
            }

            return res;
        }

        /// <summary>
        /// Checks a destination bin and returns a code: 0 when the bin does not exist, 4 when
        /// SecurityOK fails, and 5 when the bin is empty. It returns 1 when it is the same bin as
        /// Hot.CribBin, compared ignoring case, and 2 when it holds an item other than Hot.ItemID,
        /// compared case-sensitively. It returns 3 when it holds the same item. Codes 5 and 3 also
        /// store the bin and its storage space in Hot as the destination.
        /// </summary>
        private int AssignCribBinVerify(string strCribBin)
        {
            int res = 0;

            STATION sPhys = STATION.Get(strCribBin);
            if (sPhys != null)
            {
                if (SecurityOK(strCribBin))
                {
                    if (string.IsNullOrEmpty(sPhys.Item))
                    {
                        Hot.RelocateDestinationCribBin = strCribBin;
                        Hot.CribBinStorageSpaceDestination = sPhys.StorageSpace ?? 0;
                        res = 5;
                    }
                    else
                    {
                        if (Hot.CribBin.Equals(sPhys.CribBin, StringComparison.OrdinalIgnoreCase))
                        {
                            res = 1;
                        }
                        else if (!Hot.ItemID.Equals(sPhys.Item))
                        {
                            res = 2;
                        }
                        else
                        {
                            Hot.RelocateDestinationCribBin = strCribBin;
                            Hot.CribBinStorageSpaceDestination = sPhys.StorageSpace ?? 0;
                            res = 3;
                        }
                    }
                }
                else res = 4;
            }

            return res;

        }

        /// <summary>
        /// Writes strItem into the bin only when the bin exists, has no item yet, and
        /// SomethingPermittedWithCribBin allows "Edit Crib/Bin" on the bin's crib. It returns true
        /// only after a successful save. A missing bin, an occupied bin, a refused permission or a
        /// save exception, which is logged, all give false.
        /// </summary>
        private bool AssignItemToCribBin(string strItem, string strCribBin)
        {
            bool res = false;

            STATION sphys;

            sphys = STATION.Get(strCribBin);
            if (sphys != null)
            {
                if (string.IsNullOrEmpty(sphys.Item) && SomethingPermittedWithCribBin("Crib/Bin", "Edit Crib/Bin", STATION.CribOf(strCribBin)))
                {
                    sphys.Item = strItem;
                    try
                    {
                        sphys = sphys.Save();
                        res = true;
                    }
                    catch (Exception ex)
                    {
                        StaticLogger<Debug>.LogErrorException("Error processing action (AssignItemToCribBin): #" + this.CurrentAction.ToString(), ex.GetInnermostException());
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Failure message for assigning an item; any input returns to RF_ASSIGNSTART.
        /// </summary>
        private static bool AssignCribBinItemFailed(RFMgr mgr, bool fOut)
        {
            if (fOut) mgr.SetDisplay(); else mgr.SetCurrentAction(RF_ASSIGNSTART);
            return true;
        }

        /// <summary>
        /// Confirmation step for placing Hot.ItemID in the chosen destination bin. Enter, seen as
        /// empty input, assigns the item; on success it stores "/B" plus the bin in RX and calls
        /// AssignDestBin directly, so processing continues as if that bin had been scanned. Any
        /// other input returns to the assign start. The method returns true when rendering and
        /// after Enter, and false otherwise.
        /// </summary>
        private static bool AssignCribBinItemFirst(RFMgr mgr, bool fOut)
        {
            bool fReVerify = false;

            if (fOut)
            {
                mgr.SetDisplay();
                fReVerify = true;
            }
            else if (string.IsNullOrEmpty(mgr.RX))
            {
                fReVerify = true;
                if (mgr.AssignItemToCribBin(mgr.Hot.ItemID, mgr.Hot.RelocateDestinationCribBin))
                {
                    mgr.RX = "/B" + mgr.Hot.RelocateDestinationCribBin;
                    AssignDestBin(mgr, false);
                }
                else
                    mgr.SetCurrentAction(RF_ASSIGNCRIBBINITEMFAILED);
            }
            else
                mgr.SetCurrentAction(RF_ASSIGNSTART);

            return fReVerify;
        }

        /// <summary>
        /// Confirmation step for assigning Hot.ItemID to Hot.CribBin; the item ID fills the {0} in
        /// the action's prompt, and Enter assigns the item. With fAllowAssignQty set, a serialized
        /// item then collects serial IDs, and any other item, including one whose record is not
        /// found, asks for a quantity. Without fAllowAssignQty, a CMAX COUNT telegram with quantity
        /// "0" is sent when fAssignItemTriggersCMAX is set, and the flow moves to RF_ASSIGNNEXT.
        /// </summary>
        private static bool AssignCribBinItemConfirm(RFMgr mgr, bool fOut)
        {
            bool fReVerify = false;

            if (fOut)
            {
                string tmp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.ItemID);
                mgr.SetDisplay(tmp);
                fReVerify = true;
            }
            else if (string.IsNullOrEmpty(mgr.RX))
            {
                fReVerify = true;
                if (mgr.AssignItemToCribBin(mgr.Hot.ItemID, mgr.Hot.CribBin))
                {
                    if (mgr.fAllowAssignQty)
                    {
                        INVENTRY inv = INVENTRY.Get(mgr.Hot.ItemID);
                        if (inv != null)
                        {
                            if ((inv.Serialized ?? 0) != 0)
                            {
                                mgr.SetCurrentAction(RF_ASSIGNSERIALIDS);
                                // Returns early so the quantity step set below does not replace
                                // the serial-ID step.
                                return fReVerify;
                            }
                        }
                        mgr.SetCurrentAction(RF_ASSIGNCRIBBINQTY);
                    }
                    else
                    {
                        if (mgr.fAssignItemTriggersCMAX)
                        {
                            CMAXTelegram tg = CMAXTelegram.Create();

                            tg.CribBin = mgr.Hot.CribBin;
                            tg.Action = "COUNT";
                            tg.Person = mgr.Hot.LoginID;
                            tg.Quantity = "0";
                            tg.Instructions = string.Format("Assign {0}", mgr.Hot.ItemID);

                            CMaxManager.Global.DoCMAX(tg);
                        }

                        mgr.SetCurrentAction(RF_ASSIGNNEXT);
                    }
                }
                else
                    mgr.SetCurrentAction(RF_ASSIGNCRIBBINITEMFAILED);
            }
            else
                mgr.SetCurrentAction(RF_ASSIGNSTART);

            return fReVerify;

        }

        /// <summary>
        /// Records Hot.ItemQuantity as the bin's counted quantity through BinQuantityChanger,
        /// stamped with the login, the current time, the reason code and description, and the lot
        /// number. The Purchasing/AdjustUsage setting, false by default, picks Adjust or NoAdjust.
        /// Success adds an "ADJUST" line to the list and goes to RF_ASSIGNCRIBBINOK. A missing bin
        /// or an exception, which is logged, goes to RF_ASSIGNPROBLEM.
        /// </summary>
        private void AssignRecordBinCount()
        {
            STATION sPhys = STATION.Get(this.Hot.CribBin);
            if (sPhys != null)
            {
                bool ok;

                ok = false;
                try
                {
                    BinQuantityChanger bqSetter = BinQuantityChanger.Create(sPhys, this.Hot.ItemQuantity);
                    bqSetter.EmployeeId = this.Hot.LoginID;
                    bqSetter.CountDateTime = Csla.WORMapper.Util.DateTimeHelper.Now;
                    if (GlobalSettingsCache.Get("Purchasing", "AdjustUsage", false))
                        bqSetter.CountOptions = InventoryManager.CountFlags.Adjust;
                    else
                        bqSetter.CountOptions = InventoryManager.CountFlags.NoAdjust;

                    bqSetter.ReasonCode = this.Hot.TransReasonCode;
                    bqSetter.Comment = this.Hot.TransReasonCodeDesc;

                    bqSetter.LotNumber = this.Hot.LotNumber;

                    bqSetter = bqSetter.Save();

                    ok = true;
                }
                catch (Exception ex)
                {
                    StaticLogger<Debug>.LogErrorException("Error processing action (AssignRecordBinCount): #" + this.CurrentAction.ToString(), ex.GetInnermostException());
                }

                if (!ok)
                    this.SetCurrentAction(RF_ASSIGNPROBLEM);
                else
                {
                    AddToTheList("ADJUST", this.Hot.CribBin, this.Hot.ItemID, this.Hot.SerialId, this.Hot.ItemName, this.Hot.ItemQuantity);
                    this.SetCurrentAction(RF_ASSIGNCRIBBINOK);
                }
            }
            else
                this.SetCurrentAction(RF_ASSIGNPROBLEM);
        }

        /// <summary>
        /// Loop that assigns serials to Hot.CribBin one at a time. Empty input, *1 or *4 ends it,
        /// clearing the item and the crib/bin prefix and returning to the start. Input that does
        /// not start with '/' goes through GenericItemIDDetective first, and the result must then
        /// pass LikeSerialID or the bad-source step follows.
        /// </summary>
        private static bool AssignSerialIDs(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (string.IsNullOrEmpty(mgr.RX) || mgr.RX.StartsWith("*1") || mgr.RX.StartsWith("*4"))
                {
                    mgr.NotItem();
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_ASSIGNSTART);
                }
                else
                {
                    if (!string.IsNullOrEmpty(mgr.RX))
                    {
                        if (mgr.RX[0] != '/')
                            mgr.RX = mgr.GenericItemIDDetective(mgr.RX);
                    }
                    if (mgr.LikeSerialID(mgr.RX))
                    {
                        mgr.NotSerial();
                        string SerialId = mgr.RX.Substring(2);
                        // When the serial exists, AssignSerialVerify replaces Hot.ItemID with the
                        // serial's item, so the check below compares the serial's item with the
                        // bin's item. For an unknown serial Hot.ItemID is unchanged, so the check
                        // passes and result 1 leads to the invalid-serial step.
                        int iResult = mgr.AssignSerialVerify(SerialId);
                        STATION cribbin = STATION.Get(mgr.Hot.CribBin);

                        if (cribbin == null)
                        {
                            mgr.SetCurrentAction(RF_ASSIGNSERIALIDSINVALIDSERIAL);
                        }
                        else if (!cribbin.Item.Equals(mgr.Hot.ItemID, StringComparison.OrdinalIgnoreCase))
                        {
                            mgr.SetCurrentAction(RF_ASSIGNSERIALIDSINVALIDSERIAL);
                        }
                        else
                        {
                            if (iResult == 0)
                            {
                                // Requires the fToCheckedIn permission. The serial is set to
                                // available in this bin; if the save succeeds, an "ASSIGNED" line
                                // with quantity 1 is added and the step repeats for the next
                                // serial.
                                if (mgr.Perm.fToCheckedIn)
                                {
                                    SerialItemManager.StatusSetter statusSetter = SerialItemManager.StatusSetter.Create(mgr.Hot.SerialId, GaugeStatuses.cmGAUGE_AVAILABLE);
                                    statusSetter.CribBin = mgr.Hot.CribBin;
                                    if (statusSetter.Save().IsSaved())
                                    {
                                        mgr.AddToTheList("ASSIGNED", mgr.Hot.CribBin, mgr.Hot.ItemID, mgr.Hot.SerialId, mgr.Hot.ItemName, 1);
                                        mgr.SetCurrentAction(RF_ASSIGNSERIALIDS);
                                    }
                                    else
                                    {
                                        mgr.SetCurrentAction(RF_ASSIGNSERIALIDSFAILED);
                                    }
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_ASSIGNSERIALIDSDESTDENIED);
                                }
                            }
                            else if (iResult == 1)
                            {
                                mgr.SetCurrentAction(RF_ASSIGNSERIALIDSINVALIDSERIAL);
                            }
                            else if (iResult == 2)
                            {
                                mgr.SetCurrentAction(RF_ASSIGNSERIALIDSALREADYASSIGNED);
                            }
                            else
                                mgr.SetCurrentAction(RF_ASSIGNSERIALIDS);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_ASSIGNSERIALIDSBADSOURCE);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Problem message; any input clears the item and the crib/bin prefix and returns to
        /// RF_ASSIGNSTART.
        /// </summary>
        private static bool AssignProblem(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.NotItem();
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_ASSIGNSTART);
            }

            return true;
        }

        /// <summary>
        /// Rejected reason code: clears it so the reason prompt shows no default, then asks again.
        /// </summary>
        private static bool AssignBadReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.Hot.TransReasonCode = string.Empty;
                mgr.SetCurrentAction(RF_ASSIGNREASON);
            }
            return true;
        }

        /// <summary>
        /// Reason-code step. When Hot.TransReasonCode holds a default, "ENTER=" plus that code
        /// fills the prompt's {0}; otherwise {0} becomes empty. *4 abandons the assignment.
        /// </summary>
        private static bool AssignReason(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string tmpPrompt = mgr.FindAction(mgr.CurrentAction).pPrompt;

                string temp;
                string temp2;

                if (!string.IsNullOrEmpty(mgr.Hot.TransReasonCode))
                {
                    temp2 = string.Format("ENTER={0}\r\n", mgr.Hot.TransReasonCode);
                }
                else
                    temp2 = string.Empty;

                temp = string.Format(tmpPrompt, temp2);
                mgr.SetDisplay(temp);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotItem();
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_ASSIGNSTART);

                }
                else
                {
                    // Empty input takes the default, and if there is none the prompt repeats.
                    // ValidateReasonCode writes its output value back into RX, and that value is
                    // what gets stored before the count is recorded.
                    if (string.IsNullOrEmpty(mgr.RX))
                        mgr.RX = mgr.Hot.TransReasonCode;
                    if (string.IsNullOrEmpty(mgr.RX))
                        mgr.SetCurrentAction(RF_ASSIGNREASON);
                    else
                        if (mgr.ValidateReasonCode(mgr.RX, out mgr.RX))
                        {
                            mgr.Hot.TransReasonCode = mgr.RX;

                            mgr.AssignRecordBinCount();
                        }
                        else
                            mgr.SetCurrentAction(RF_ASSIGNBADREASON);
                }
            }
            return true;
        }

        /// <summary>
        /// Quantity step. Each render sends a CMAX COUNT telegram for Hot.CribBin with the current
        /// Hot.ItemQuantity when a bin is set, and *4 abandons. Otherwise a number is accepted
        /// either plain or after a "/Q" prefix. It must be all digits, at most 8 of them, and
        /// between 1 and ULONG_MAX.
        /// </summary>
        private static bool AssignQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                if (!string.IsNullOrEmpty(mgr.Hot.CribBin))
                {
                    CMAXTelegram tg = CMAXTelegram.Create();
                    tg.CribBin = mgr.Hot.CribBin;
                    tg.Action = "COUNT";
                    tg.Person = mgr.Hot.LoginID;
                    tg.Quantity = string.Format("{0}", mgr.Hot.ItemQuantity);
                    tg.Instructions = "CribMaster Radio";
                    CMaxManager.Global.DoCMAX(tg);
                } //Hot.CribBin active, send CMAX telegrams
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotItem();
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_ASSIGNSTART);
                }
                else
                {
                    bool ok = true;
                    int nQuant = 0;

                    if (string.IsNullOrEmpty(mgr.RX))
                    {
                        ok = false;
                        // ok is false here, so the check below replaces this action with
                        // RF_ASSIGNBADQTY.
                        mgr.SetCurrentAction(RF_ASSIGNCRIBBINQTY);
                    }
                    else if (mgr.RX.Length >= 3 && mgr.RX[0] == '/' && mgr.RX[1] == 'Q')
                    {
                        if (!mgr.IsAllNumeric(mgr.RX.Substring(2)))
                        {
                            ok = false;
                        }
                        else if (mgr.RX.Substring(2).Length > 8)
                        {
                            ok = false;
                        }
                        else
                        {
                            int t = mgr.atol(mgr.RX.Substring(2));
                            if (t > mgr.ULONG_MAX || t == 0 || t < 0)
                            {
                                ok = false;
                            }
                            else nQuant = t;
                        }
                    }
                    else if (mgr.IsAllNumeric(mgr.RX))
                    {
                        if (mgr.RX.Length > 8)
                        {
                            ok = false;
                        }
                        else
                        {
                            int t = mgr.atol(mgr.RX);
                            if (t > mgr.ULONG_MAX || t == 0 || t < 0)
                            {
                                ok = false;
                            }
                            else nQuant = t;
                        }
                    }
                    else
                        ok = false;
                    if (ok)
                    {
                        int iCurrentQuantity;

                        // The entry is added to the bin's current quantity, and the total is what
                        // gets recorded: a bin holding 5 with 3 entered is recorded as 8.
                        iCurrentQuantity = mgr.GetCurrentQuantity(mgr.Hot.CribBin);

                        nQuant = nQuant + iCurrentQuantity;
                        mgr.Hot.ItemQuantity = nQuant;
                        // A reason code is asked for only when fCountGetReasonCode is set and
                        // Options/ReasonCode_ADJUST is on, with Options/ReasonCode_ADJUST_Def
                        // supplying the default shown as ENTER=. Otherwise the count is recorded
                        // at once.
                        if (mgr.fCountGetReasonCode && GlobalSettingsCache.Get("Options", "ReasonCode_ADJUST", false))
                        {
                            mgr.Hot.TransReasonCode = string.Empty;
                            mgr.Hot.TransReasonCode = GlobalSettingsCache.Get("Options", "ReasonCode_ADJUST_Def", "");
                            mgr.SetCurrentAction(RF_ASSIGNREASON);
                        }
                        else
                        {
                            mgr.AssignRecordBinCount();

                        }
                    }
                    else
                        mgr.SetCurrentAction(RF_ASSIGNBADQTY);


                }
            }
            return true;
        }

        #endregion
    }
}
