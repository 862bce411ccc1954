/*
 * Runs the handheld RF screens for RFID tag assignment, a tag read test, crib searches for tags
 * that are out, the RFID menus and the scrapping of serial items. Every handler is called with the
 * manager and a flag. When fOut is true it builds the display for the current action. Otherwise it
 * reads the received text in mgr.RX and picks the next action with SetCurrentAction. Screens pass
 * their state through mgr.Hot (item, serial, lot, crib, bin flag, reason codes) and through
 * mgr.TagMapPerm, which holds the tags read. Assignment runs from RFIDAssignStart, through lot
 * entry when needed, to RFIDAssignRead. Scrapping runs from ScrapStart through the reason code
 * screens to ScrapConfirm, which saves the status change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Mobile {
	/// <summary>
	/// contains the parts of the state machine for FOD and Scrap RF actions
	/// </summary>
	public partial class RFMgr {

        /// <summary>
        /// Error screen for a lot that GenericIsLotInactive rejected. Any response, F4 included,
        /// clears the entered lot and goes back to lot entry, so the user must key in a different
        /// lot before tags can be read.
        /// </summary>
        static private bool RFIDAssignLotInactive(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The lot is fitted to 20 characters and left-aligned in a 20-wide field, so lot
                // "A12" is shown followed by 17 spaces on its own display line.
                string sDisp = string.Format("*_E4!{0,-20}" + crlf + "LOT INACTIVE" + crlf + crlf + "F4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(sDisp);
            }
            else
            {
                // The lot is cleared before leaving, so the lot entry screen starts blank and the
                // rejected value is not used again.
                mgr.Hot.LotNumber = string.Empty;
                mgr.SetCurrentAction(RF_RFIDASSIGNGETLOTNUMBER);
            }
            return true;
        }

        /// <summary>
        /// Error screen for a lot that GenericIsLotExpired rejected. It works like the inactive lot
        /// screen: any response clears Hot.LotNumber and returns to lot entry.
        /// </summary>
        static private bool RFIDAssignLotExpired(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sDisp = string.Format("*_E4!{0,-20}" + crlf + "LOT EXPIRED" + crlf + crlf + "F4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(sDisp);
            }
            else
            {
                mgr.Hot.LotNumber = string.Empty;
                mgr.SetCurrentAction(RF_RFIDASSIGNGETLOTNUMBER);
            }
            return true;
        }

        /// <summary>
        /// Shown when no active lot record matches the entered lot for the current item. F1 creates
        /// that lot and goes on to tag reading. Any other input clears the lot and returns to lot
        /// entry.
        /// </summary>
        static private bool RFIDAssignBadLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sDisp = string.Format("<*_E14!{0,-20}" + crlf + "UNKNOWN LOT NUMBER" + crlf + "F1=CREATE" + crlf + "F4=CANCEL", mgr.Fit(mgr.Hot.LotNumber, 20));
                mgr.SetDisplay(sDisp);
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F1))
                {
                    // The new lot record is tied to Hot.ItemID and carries the text the user
                    // typed, so a later lookup by lot text and item will find it.
                    ValviVik.CribMaster.Data.LotNumber lotNumber = WORMapperBusinessBase<ValviVik.CribMaster.Data.LotNumber>.Create();
                    lotNumber.LotItemNumber = mgr.Hot.ItemID;
                    lotNumber.LotNumberMember = mgr.Hot.LotNumber;

                    // Save returns the persisted object, which is assigned back so that LotNo
                    // below is read from the stored record and not from the unsaved one.
                    lotNumber = lotNumber.Save();

                    // LotNumberAuto holds the record key (LotNo), while LotNumber keeps the text
                    // the user entered. Both are left in Hot for the assignment step.
                    mgr.Hot.LotNumberAuto = lotNumber.LotNo;
                    mgr.SetCurrentAction(RF_RFIDASSIGNREADITEM);
                }
                else
                {
                    mgr.Hot.LotNumber = string.Empty;
                    mgr.SetCurrentAction(RF_RFIDASSIGNGETLOTNUMBER);
                }
            }
            return true;
        }

        /// <summary>
        /// Lot entry for lot-tracked items. The scan is normalised, then checked in order for
        /// expired, inactive and unknown, and only an existing active lot for the current item
        /// leads on to tag reading.
        /// </summary>
        static private bool RFIDAssignSpecifyLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU);
                }
                else
                {
                    // A scan recognised by LikeLotNo drops its first two characters, one
                    // recognised by LikeAltLotNo drops three, and anything else is taken as the
                    // lot text unchanged.
                    if (mgr.LikeLotNo(mgr.RX))
                    {
                        mgr.Hot.LotNumber = mgr.RX.Substring(2);
                    }
                    else if (mgr.LikeAltLotNo(mgr.RX))
                    {
                        mgr.Hot.LotNumber = mgr.RX.Substring(3);
                    }
                    else
                    {
                        mgr.Hot.LotNumber = mgr.RX;
                    }

                    // The expiry test runs before the inactive test, so a lot that is both expired
                    // and inactive shows the expired screen.
                    if (mgr.GenericIsLotExpired(mgr.Hot.ItemID, mgr.Hot.LotNumber))
                    {
                        mgr.SetCurrentAction(RF_RFIDASSIGNLOTEXPIRED);
                    }
                    else if (mgr.GenericIsLotInactive(mgr.Hot.ItemID, mgr.Hot.LotNumber))
                    {
                        mgr.SetCurrentAction(RF_RFIDASSIGNLOTINACTIVE);
                    }
                    else
                    {
                        // The lookup repeats the inactive condition in its filter (LOTINACTIVE
                        // null or 0), so only active lots belonging to this item number can match.
                        ValviVik.CribMaster.Data.LotNumber lotnum = WORMapperBusinessBase<ValviVik.CribMaster.Data.LotNumber>.GetFirst(
                            "LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", string.Empty, mgr.Hot.LotNumber, mgr.Hot.ItemID);
                        // With no matching row the flow goes to the unknown lot screen, where F1
                        // can create the lot.
                        if (lotnum != null)
                        {
                            mgr.Hot.LotNumberAuto = lotnum.LotNo;
                            mgr.SetCurrentAction(RF_RFIDASSIGNREADITEM);
                        }
                        else // lot not found
                        {
                            mgr.SetCurrentAction(RF_RFIDASSIGNBADLOTNUMBER);
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Shared handler for the four tag read actions (crib bins, crib bin, serial, item). On
        /// output the current action chooses the prompt wording. On input F1 checks the tags
        /// collected in TagMapPerm and either performs the assignment or routes to an error or
        /// confirmation screen.
        /// </summary>
        static private bool RFIDAssignRead(RFMgr mgr, bool fOut)
        {
            // The action is captured once because both the prompt wording and the multi-bin test
            // on F1 depend on which read action is active.
            int act = mgr.CurrentAction;

            if (fOut)
            {
                // The custom prompt is used only when the reader needs a trigger press. Otherwise
                // the action's default display is shown.
                if (mgr.fRFIDTrigger)
                {
                    string sDisp;
                    bool multipleTags = false;


                    // Reading crib bins or an item accepts several tags, while reading one crib
                    // bin or a serial expects a single tag. The last branch covers the item read
                    // action.
                    if (act == RF_RFIDASSIGNREADCRIBBINS)
                    {
                        multipleTags = true;

                    }
                    else if (act == RF_RFIDASSIGNREADCRIBBIN)
                    {
                        multipleTags = false;

                    }
                    else if (act == RF_RFIDASSIGNREADSERIAL)
                    {
                        multipleTags = false;
                    }
                    else
                    {
                        // RF_RFIDASSIGNREADITEM
                        multipleTags = true;
                    }

                    string tagwordString = multipleTags ? "Tags" : "Tag";
                    // With multipleTags true this produces three lines: "Press Trigger to", "Read
                    // Tags", "F1=DONE F4=CANCEL". For a single tag the middle line reads "Read
                    // Tag".
                    sDisp = String.Format(">_14!Press Trigger to{0}Read {1}{0}F1=DONE F4=CANCEL", crlf, tagwordString);

                    mgr.SetDisplay(sDisp);
                }
                else
                {
                    mgr.SetDisplay();
                }
            }
            else
            {
                // F4 abandons the read and goes back to assignment start, whose output clears the
                // tags collected so far.
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
                }
                else if (mgr.RX.StartsWith(RF_F1))
                {
                    // RFIDTaggingCribBin is set only by RFIDAssignStart when a crib bin was
                    // scanned, and it chooses between the bin rules and the item rules below.
                    if (mgr.Hot.RFIDTaggingCribBin)
                    {
                        // if we don't see any tags
                        int iTags = mgr.TagMapPerm.Count();
                        // Bin rules: zero tags gives the no-tags screen, and several tags are
                        // assigned together only in the multi-bin action. Exactly one tag is
                        // checked for reuse, and several tags in single-bin mode fall through to
                        // the final else. For example, 3 tags while reading one crib bin gives
                        // RF_RFIDASSIGNTOOMANYTAGSX.
                        if (iTags == 0)
                        {
                            mgr.SetCurrentAction(RF_RFIDASSIGNNOTAGS);
                        }
                        else if (iTags > 1 && act == RF_RFIDASSIGNREADCRIBBINS)
                        {
                            mgr.RFIDPerformAssignments();
                        }
                        else if (iTags == 1)
                        {
                            string theTag = string.Empty;
                            // Only the first entry of the tag map is taken, since exactly one is
                            // present. An empty tag string is treated as if nothing was read.
                            foreach (RFMgr.COpenTag tag in mgr.TagMapPerm.Values)
                            {
                                theTag = tag.m_Tag;
                                break;
                            }
                            if (string.IsNullOrEmpty(theTag))
                            {
                                mgr.SetCurrentAction(RF_RFIDASSIGNNOTAGS);
                            }
                            else
                            {
                                // if tag already in system
                                if (mgr.RFIDIsAssigned(theTag))
                                {
                                    // do not let you re-assign the same thing
                                    if (!string.IsNullOrEmpty(mgr.Hot.RFIDTag)
                                        && theTag.Equals(mgr.Hot.RFIDTag))
                                    {
                                        mgr.SetCurrentAction(RF_RFIDASSIGNCONFIRMCRIBBIN);
                                    }
                                    else
                                    {
                                        mgr.SetCurrentAction(RF_RFIDASSIGNTAGUSED);
                                    }
                                }
                                else
                                {
                                    mgr.RFIDPerformAssignments();
                                }
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RFIDASSIGNTOOMANYTAGSX);
                        }
                    }
                    else // item
                    {
                        // Item rules: without a serial, any number of tags of one or more is
                        // assigned at once. With a serial, exactly one tag is required.
                        if (string.IsNullOrEmpty(mgr.Hot.SerialId))
                        {
                            if (mgr.TagMapPerm.Count == 0)
                            {
                                mgr.SetCurrentAction(RF_RFIDASSIGNNOTAGS);
                            }
                            else
                            {
                                mgr.RFIDPerformAssignments();
                            }

                        }
                        else
                        {
                            // For a serial the rules match the bin rules for one tag. Two or more
                            // tags go to RF_RFIDASSIGNTOOMANYTAGS, not the X variant used for
                            // bins.
                            int iTags = mgr.TagMapPerm.Count();
                            if (iTags == 0)
                            {
                                mgr.SetCurrentAction(RF_RFIDASSIGNNOTAGS);
                            }
                            else if (iTags == 1)
                            {
                                string theTag = string.Empty;
                                foreach (RFMgr.COpenTag tag in mgr.TagMapPerm.Values)
                                {
                                    theTag = tag.m_Tag;
                                    break;
                                }
                                if (string.IsNullOrEmpty(theTag))
                                {
                                    mgr.SetCurrentAction(RF_RFIDASSIGNNOTAGS);
                                }
                                else
                                {
                                    // if tag already in system
                                    if (mgr.RFIDIsAssigned(theTag))
                                    {
                                        // do not let you re-assign the same thing
                                        if (!string.IsNullOrEmpty(mgr.Hot.RFIDTag)
                                            && theTag.Equals(mgr.Hot.RFIDTag, StringComparison.OrdinalIgnoreCase)
                                            )
                                        {
                                            mgr.SetCurrentAction(RF_RFIDASSIGNCONFIRMSERIAL);
                                        }
                                        else
                                        {
                                            mgr.SetCurrentAction(RF_RFIDASSIGNTAGUSED);
                                        }

                                    }
                                    else
                                    {
                                        mgr.RFIDPerformAssignments();
                                    }

                                }
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_RFIDASSIGNTOOMANYTAGS);
                            }
                        }
                    }
                }
                else
                {
                    // Any other input, such as tag data arriving from the reader, keeps the same
                    // read action, so the user stays on this screen until F1 or F4.
                    mgr.SetCurrentAction(mgr.CurrentAction);
                }
            }
            return true;
        }

        /// <summary>
        /// First assignment screen. Its output resets the bin flag, the item state and the tag
        /// buffers so that each assignment starts empty. Its input works out whether the scan is a
        /// serial, an item or a crib bin, loads that record and routes to the matching read, lot or
        /// error screen.
        /// </summary>
        static private bool RFIDAssignStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.Hot.RFIDTaggingCribBin = false;
                mgr.NotItem();
                mgr.TagMapPerm.Clear();
                // RFIDLastIgnoredTag is cleared along with TagMapPerm, so a tag ignored during an
                // earlier assignment is not carried into this one.
                mgr.RFIDLastIgnoredTag = string.Empty;

                string sXtraAssign = string.Empty;
                // The action's prompt carries a {0} placeholder. It is filled with "OR CribBin"
                // only when bin assignment is enabled, and with an empty string otherwise.
                if (mgr.fAllowRFIDAssignCribBin)
                {
                    sXtraAssign = "OR CribBin";
                }
                string sDisp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt,
                    sXtraAssign);
                mgr.SetDisplay(sDisp);
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU);
                }
                else
                {
                    bool fPerformCheck = false;
                    string sID = string.Empty;
                    string sSerial = string.Empty;
                    string sTransNum = string.Empty;
                    string sCribBin = string.Empty;

                    sID = mgr.RX;

                    // Prefixed scans are tried first: an item ID or serial ID drops two
                    // characters, and an alternate scan code drops three and is then resolved
                    // through ItemSerial.AltScanCode to its serial ID. A crib bin is accepted only
                    // when bin assignment is enabled.
                    if (mgr.LikeItemID(sID))
                    {
                        fPerformCheck = true;
                        sTransNum = sID.Substring(2);
                    }
                    else if (mgr.LikeSerialID(sID))
                    {
                        fPerformCheck = true;
                        sSerial = sID.Substring(2);
                    }
                    else if (mgr.LikeAltScanCode(sID))
                    {
                        string scan = sID.Substring(3);
                        ValviVik.CribMaster.Data.ItemSerial is1 =
                            WORMapperBusinessBase<CribMaster.Data.ItemSerial>.GetFirst(
                            "AltScanCode={0}", string.Empty, scan);
                        // An alternate scan code that matches no serial leaves fPerformCheck
                        // false, so the flow ends on RF_RFIDASSIGNBADID.
                        if (is1 != null)
                        {
                            sSerial = is1.SerialID;
                            fPerformCheck = true;
                        }
                    }
                    // if bin tagging is a scanned option
                    else if (mgr.fAllowRFIDAssignCribBin
                        && mgr.LikeCribBinID(sID))
                    {
                        fPerformCheck = true;
                        sCribBin = sID.Substring(2);
                    }
                    else
                    {
                        sID = mgr.RX;

                        // Bare scans with no prefix are tried as a serial, then an inventory item,
                        // then a crib bin. GenericNoSlashSerial writes its normalised serial back
                        // into sID, and that value is what gets stored.
                        if (mgr.GenericNoSlashSerial(sID, out sID))
                        {
                            fPerformCheck = true;
                            sSerial = sID;
                        }
                        else if (mgr.GenericNoSlashInventry(sID))
                        {
                            fPerformCheck = true;
                            sTransNum = sID;
                        }
                        else if (mgr.fAllowRFIDAssignCribBin
                            && mgr.GenericNoSlashCribBin(sID))
                        {
                            fPerformCheck = true;
                            sCribBin = sID;
                        }
                    }

                    // Each parsing branch fills at most one of sSerial, sTransNum and sCribBin,
                    // and the first non-empty one chooses the lookup.
                    if (fPerformCheck
                        && !string.IsNullOrEmpty(sSerial))
                    {
                        if (mgr.RFIDGetSerialData(sSerial))
                        {
                            // A serial whose data already holds an RFID tag is sent to the
                            // already-assigned screen and not to tag reading.
                            if (string.IsNullOrEmpty(mgr.Hot.RFIDTag))
                            {
                                mgr.SetCurrentAction(RF_RFIDASSIGNREADSERIAL);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_RFIDASSIGNEDALREADY);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RFIDASSIGNBADSERIAL);
                        }
                    }
                    else if (fPerformCheck
                        && !string.IsNullOrEmpty(sTransNum))
                    {
                        if (mgr.RFIDGetItemData(sTransNum))
                        {
                            // A serialized item must go through serial selection first. A
                            // lot-tracked item needs a lot before reading, and any other item goes
                            // straight to reading tags.
                            if (mgr.Hot.Serialized)
                            {
                                mgr.SetCurrentAction(RF_RFIDASSIGNDOSERIAL);
                            }
                            else
                            {
                                if (mgr.Hot.ItemTrackLot)
                                {
                                    mgr.SetCurrentAction(RF_RFIDASSIGNGETLOTNUMBER);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_RFIDASSIGNREADITEM);
                                }
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RFIDASSIGNBADITEM);
                        }
                    }
                    else if (fPerformCheck
                        && !string.IsNullOrEmpty(sCribBin))
                    {
                        if (mgr.RFIDGetCribBinData(sCribBin))
                        {
                            // The bin flag is set before routing so that RFIDAssignRead later
                            // applies the bin rules.
                            mgr.Hot.RFIDTaggingCribBin = true;
                            // For an untagged bin, several tags are allowed only when the
                            // multi-tag option is on and Hot.Serialized is false. For a bin that
                            // already has tags, the same two conditions decide between adding more
                            // tags and RF_RFIDASSIGNDISCARDTAG.
                            if (mgr.RFIDCribBinAlreadyTagged(sCribBin) == 0)
                            {
                                if (mgr.fAllowRFIDAssignCribBinMultipleTags
                                    && !mgr.Hot.Serialized)
                                {
                                    mgr.SetCurrentAction(RF_RFIDASSIGNREADCRIBBINS);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_RFIDASSIGNREADCRIBBIN);
                                }
                            }
                            else
                            {
                                if (!mgr.fAllowRFIDAssignCribBinMultipleTags
                                    || mgr.Hot.Serialized)
                                {
                                    mgr.SetCurrentAction(RF_RFIDASSIGNDISCARDTAG);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_RFIDASSIGNREADCRIBBINS);
                                }
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RFIDASSIGNBADCRIBBIN);
                        }
                    }
                    else
                    {
                        // Reached when the scan matched no form, or when the record behind a
                        // recognised form could not be resolved.
                        mgr.SetCurrentAction(RF_RFIDASSIGNBADID);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Ends the tag read test. Any input returns to the RFID menu.
        /// </summary>
        static private bool RFIDTestStop(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDMENU);
            }
            return true;
        }

        /// <summary>
        /// Start of the crib search. Output sends FINDTAGCLEAR to the device to empty its search
        /// list. Input takes a crib ID and, if one is found, goes to the setup screen that loads
        /// the tags for that crib.
        /// </summary>
        static private bool RFIDFODStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string s = string.Format("FINDTAGCLEAR\tX{0}", crlf);
                mgr.RadioGramRaw(s);
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU);
                }
                else
                {
                    // The crib is reset first, so an input that fails to parse leaves 0, which
                    // sends the flow to the bad crib screen.
                    mgr.Hot.RFIDCountCrib = 0;
                    
                    if (mgr.LikeCribID(mgr.RX))
                    {
                        // A prefixed crib scan drops three characters and is converted with atol,
                        // and the result is used without calling GenericIsValidCrib.
                        mgr.Hot.RFIDCountCrib = mgr.atol(mgr.RX.Substring(3));
                    }
                    else
                    {
                        int cribId = 0;
                        // A bare entry must be all digits, nonzero and pass GenericIsValidCrib.
                        // For example "42" for a known crib sets crib 42, while "ABC" leaves
                        // cribId 0 and gives RF_RFIDFODBADCRIB.
                        if (mgr.IsAllNumeric(mgr.RX))
                        {
                            cribId = mgr.atol(mgr.RX);
                        }

                        if (cribId != 0
                            && mgr.GenericIsValidCrib(cribId))
                        {
                            mgr.Hot.RFIDCountCrib = cribId;
                        }
                    }
                    if (mgr.Hot.RFIDCountCrib == 0)
                    {
                        mgr.SetCurrentAction(RF_RFIDFODBADCRIB);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RFIDFODSETUP);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Error screen for an unusable crib. Any input returns to crib entry.
        /// </summary>
        static private bool RFIDFODBadCrib(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDFODSTART);
            }
            return true;
        }

        /// <summary>
        /// Redisplay of the search results. It shows the count stored by RFIDFODSetup without
        /// querying again, and it accepts the same keys as that screen.
        /// </summary>
        static private bool RFIDFODPartial(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string disp = string.Empty;
                int nTags = mgr.Hot.RFIDFODTags;
                // A count of zero gives the complete message with only F4. Otherwise the screen
                // shows how many items are out and offers F1 to search.
                if (nTags == 0)
                {
                    disp = string.Format("<4!RFID CRIB {0}{1}IS COMPLETE{1}F4=CANCEL", mgr.Hot.RFIDCountCrib, crlf);
                }
                else
                {
                    disp = string.Format("<14!RFID CRIB {0}{1}HAS {2} ITEMS OUT{1}F1=SEARCH F4=CANCEL", mgr.Hot.RFIDCountCrib, crlf, nTags);
                }
                mgr.SetDisplay(disp);
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.Hot.RFIDCountCrib = 0;
                    mgr.SetCurrentAction(RF_RFIDFODSTART);
                }
                else if (mgr.RX.StartsWith(RF_F1))
                {
                    mgr.SetCurrentAction(RF_RFIDFODSEARCH);
                }
                else
                {
                    // A positive number picks an entry from the device list. The user's 1-based
                    // choice is sent as a zero-based index, so entering "3" sends
                    // "FINDTAGPICK\t2". Zero or non-numeric input sends nothing.
                    if (mgr.IsAllNumeric(mgr.RX))
                    {
                        int ind = mgr.atol(mgr.RX);
                        if (ind > 0)
                        {
                            // In the format the index is argument {1} and the line break is {0},
                            // so the index comes before the line ending.
                            string s = string.Format("FINDTAGPICK\t{1}{0}", crlf, ind - 1);
                            mgr.RadioGramRaw(s);
                        }
                    }
                    mgr.SetCurrentAction(RF_RFIDFODPARTIAL);
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the tags counted as out for the crib in Hot.RFIDCountCrib, sends them to the
        /// device as a fresh search list and shows the count. Later picks are handled on the
        /// partial screen, so the query is not run again for each pick.
        /// </summary>
        static private bool RFIDFODSetup(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string disp = string.Empty;
                int nTags = 0;
                Csla.WORMapper.SQLFilterBuilder sqlfilter = new Csla.WORMapper.SQLFilterBuilder();
                // A row matches when it has an item number and either sits in the crib with status
                // stocked or picked, or sits in the crib while its LastCrib differs from it. The
                // crib ID is passed twice because the filter names it in both conditions.
                sqlfilter.AppendFormat("VRFIDSTATUS.ItemNumber is NOT null AND ((VRFIDStatus.Crib={0} and (VRFIDSTATUS.Status={1} or VRFIDSTATUS.Status={2})) OR (VRFIDStatus.Crib={3} and VRFIDStatus.Crib<>VRFIDStatus.LastCrib))",
                    mgr.Hot.RFIDCountCrib, ValviVik.CribMaster.Data.RFIDStatus.RFID_STOCKED, ValviVik.CribMaster.Data.RFIDStatus.RFID_PICKED, mgr.Hot.RFIDCountCrib);
                // The count comes from the same filter as the list below, but rows whose inventry
                // lookup fails are not sent to the device, so the device list can be shorter than
                // the count shown.
                nTags = ValviVik.CribMaster.Data.VRFIDSTATUS.Count(sqlfilter.GetFilterString(), sqlfilter.Parameters);

                // The device list is cleared before the new entries are sent, so entries from an
                // earlier crib do not remain.
                string s = string.Format("FINDTAGCLEAR\tX{0}", crlf);
                mgr.RadioGramRaw(s);

                Csla.WORMapper.WORMapperBusinessListBase<ValviVik.CribMaster.Data.VRFIDSTATUS> vrfid = null;
                // Rows are ordered by LastTransaction, and that order fixes the zero-based indexes
                // used later by FINDTAGPICK.
                vrfid = ValviVik.CribMaster.Data.VRFIDSTATUS.GetList(sqlfilter.GetFilterString(), "LastTransaction", sqlfilter.Parameters);

                if (vrfid != null)
                {
                    foreach (ValviVik.CribMaster.Data.VRFIDSTATUS v in vrfid)
                    {
                        if (!string.IsNullOrEmpty(v.ITEMNUMBER))
                        {
                            ValviVik.CribMaster.Data.INVENTRY item = ValviVik.CribMaster.Data.INVENTRY.Get(v.ITEMNUMBER);
                            if (item != null)
                            {
                                // Each entry is sent as the RFID followed by "|", then the serial
                                // ID, " / " and the item's first description.
                                s = string.Format("FINDTAGMORE\t{1}|{2} / {3}{0}", crlf, v.RFID, v.SERIALID, item.Description1);
                                mgr.RadioGramRaw(s);
                            }
                        }
                    }
                }

                // The count is stored so that RFIDFODPartial can show it again without repeating
                // the query.
                mgr.Hot.RFIDFODTags = nTags;
                if (nTags == 0)
                {
                    disp = string.Format("<4!RFID CRIB {0}{1}IS COMPLETE{1}F4=CANCEL", mgr.Hot.RFIDCountCrib, crlf);
                }
                else
                {
                    disp = string.Format("<14!RFID CRIB {0}{1}HAS {2} ITEMS OUT{1}F1=SEARCH F4=CANCEL", mgr.Hot.RFIDCountCrib, crlf, nTags);
                }
                mgr.SetDisplay(disp);
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.Hot.RFIDCountCrib = 0;
                    mgr.SetCurrentAction(RF_RFIDFODSTART);
                }
                else if (mgr.RX.StartsWith(RF_F1))
                {
                    mgr.SetCurrentAction(RF_RFIDFODSEARCH);
                }
                else
                {
                    if (mgr.IsAllNumeric(mgr.RX))
                    {
                        int ind = mgr.atol(mgr.RX);
                        if (ind > 0)
                        {
                            string s = string.Format("FINDTAGPICK\t{1}{0}", crlf, ind - 1);
                            mgr.RadioGramRaw(s);
                        }
                    }
                    // After a pick the flow moves to the partial screen and not back to setup, so
                    // the device list built above stays in place.
                    mgr.SetCurrentAction(RF_RFIDFODPARTIAL);
                }
            }
            return true;
        }

        /// <summary>
        /// Active search screen. The prompt depends on whether the reader needs a trigger press. F4
        /// returns to crib entry, whose output clears the device list, and any other input keeps
        /// searching.
        /// </summary>
        static private bool RFIDFODSearch(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string sDisp = string.Empty;
                if (mgr.fRFIDTrigger)
                {
                    sDisp = string.Format(">_4!Press Trigger to{0}Search For Tags{0}F4=STOP Searching", crlf);
                }
                else
                {
                    sDisp = string.Format(">_4!Searching for Tags{0}F4=STOP Searching", crlf);
                }
                mgr.SetDisplay(sDisp);
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_RFIDFODSTART);
                }
                else
                {
                    mgr.SetCurrentAction(mgr.CurrentAction);
                }
            }
            return true;
        }

        /// <summary>
        /// Tag read test. Output clears TagMapPerm before prompting so that only tags from this
        /// test are collected. F1 and F4 both end the test, and any other input selects this action
        /// again.
        /// </summary>
        static private bool RFIDTestStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.TagMapPerm.Clear();
                if (mgr.fRFIDTrigger)
                {
                    string sDisp = string.Format(">_14!Press Trigger to{0}Read Tags{0}F1=DONE F4=CANCEL", crlf);
                    mgr.SetDisplay(sDisp);
                }
                else
                {
                    mgr.SetDisplay();
                }
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F1))
                {
                    mgr.SetCurrentAction(RF_RFIDTESTSTOP);
                }
                else if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_RFIDTESTSTOP);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDTESTSTART);
                }
            }
            return true;
        }

        /// <summary>
        /// First RFID submenu. F1 opens the read test, F2 starts a count, F3 opens the second
        /// submenu and F4 goes to the main screen. Output clears the serial state and the collected
        /// tags.
        /// </summary>
        static private bool RFIDMenu1(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotSerial();
                mgr.TagMapPerm.Clear();
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_MAIN);
                }
                else if (mgr.RX.StartsWith(RF_F1))
                {
                    mgr.SetCurrentAction(RF_RFIDTESTSTART);
                }
                else if (mgr.RX.StartsWith(RF_F2))
                {
                    bool bSerial = mgr.fRFIDCountSerial;
                    bool bBin = mgr.fRFIDCountOneBin;

                    // When the serial count option is on it wins over the one-bin option. The
                    // one-bin path first resets the item state, the bin flag and
                    // fRFIDOneBinCounted so that the count starts fresh.
                    if (bSerial)
                    {
                        mgr.SetCurrentAction(RF_RFIDCOUNTREADING);
                    }
                    else
                    {
                        if (bBin)
                        {
                            mgr.NotItem();
                            mgr.Hot.RFIDTaggingCribBin = false;
                            mgr.fRFIDOneBinCounted = false;
                            mgr.SetCurrentAction(RF_RFIDCOUNTONEBIN);
                        }
                        else
                        {
                            // this points to Count ALL BINS
                            mgr.SetCurrentAction(RF_RFIDCOUNTSTART);
                        }

                    }
                }
                else if (mgr.RX.StartsWith(RF_F3))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU2);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDMENU1);
                }
            }
            return true;
        }

        /// <summary>
        /// Second RFID submenu. F1 opens the crib search, F3 goes back to the RFID menu and F4 goes
        /// to the main screen. Any other key, F2 included, keeps this menu.
        /// </summary>
        static private bool RFIDMenu2(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_MAIN);
                }
                else if (mgr.RX.StartsWith(RF_F1))
                {
                    mgr.SetCurrentAction(RF_RFIDFODSTART);
                }
                else if (mgr.RX.StartsWith(RF_F3))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDMENU2);
                }
            }
            return true;
        }

        /// <summary>
        /// Top RFID menu. F1 starts assignment, F2 starts find, F3 opens the first submenu and F4
        /// goes to the main screen. Output clears the serial state and the collected tags like the
        /// first submenu does.
        /// </summary>
        static private bool RFIDMenu(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotSerial();
                mgr.TagMapPerm.Clear();
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_MAIN);
                }
                else if (mgr.RX.StartsWith(RF_F1))
                {
                    mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
                }
                else if (mgr.RX.StartsWith(RF_F2))
                {
                    mgr.SetCurrentAction(RF_RFIDFINDSTART);
                }
                else if (mgr.RX.StartsWith(RF_F3))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU1);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDMENU);
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true when the serial's allowed transitions include one from its current status
        /// to scrapped that is enabled and not disabled. A null status is compared as 0.
        /// </summary>
        private bool ScrapIsScrapable(ValviVik.CribMaster.Data.ItemSerial pIS)
        {
            bool bRV = false;
            foreach (SerialStatusTransition t in pIS.AvailableStatusTransitions())
            {
                // Both flag tests must pass: a transition with both the Enabled and Disabled bits
                // set is rejected, and so is one with neither bit set.
                if ((int)t.FromStatus == pIS.Status.GetValueOrDefault(0)
                    && (t.Flags & UnityFlags.Disabled) == 0
                    && (t.Flags & UnityFlags.Enabled) != 0
                    && t.ToStatus == CribMaster.Data.GaugeStatuses.eScrapped)
                {
                    bRV = true;
                    break;
                }
            }
            return bRV;
        }

        /// <summary>
        /// Error screen for a rejected status change reason. Any input clears the stored code and
        /// returns to status reason entry.
        /// </summary>
        static private bool ScrapBadReasonStat(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.Hot.StatusChangeReasonCode = string.Empty;
                mgr.SetCurrentAction(RF_SCRAPREASONSTAT);
            }
            return true;
        }

        /// <summary>
        /// Status change reason entry for scrapping. F4 clears the item state and restarts the
        /// scrap flow. A code that passes validation for the scrapped status is stored as typed and
        /// leads to confirmation.
        /// </summary>
        static private bool ScrapReasonStat(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.NotItem();
                    mgr.SetCurrentAction(RF_SCRAPSTART);
                }
                else
                {
                    string vResult;
                    if (mgr.ValidateStatusChangeReasonCode(mgr.RX, GaugeStatuses.eScrapped, out vResult))
                    {
                        mgr.Hot.StatusChangeReasonCode = mgr.RX;
                        mgr.SetCurrentAction(RF_SCRAPCONFIRM);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_SCRAPBADREASONSTAT);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Error screen for a rejected transaction reason. Any input clears the stored code and
        /// returns to transaction reason entry.
        /// </summary>
        static private bool ScrapBadReasonTrans(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.Hot.TransReasonCode = string.Empty;
                mgr.SetCurrentAction(RF_SCRAPREASONTRANS);
            }
            return true;
        }

        /// <summary>
        /// Transaction reason entry for scrapping. After a valid code, a status reason is also
        /// asked for only when status reason checking is on, the item is serialized and the
        /// matching option is set.
        /// </summary>
        static private bool ScrapReasonTrans(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.NotItem();
                    mgr.SetCurrentAction(RF_SCRAPSTART);
                }
                else
                {
                    string vResult;
                    if (mgr.ValidateReasonCode(mgr.RX, out vResult))
                    {
                        // The value returned by ValidateReasonCode replaces RX, and that value is
                        // stored, not the raw text the user typed.
                        mgr.RX = vResult;
                        mgr.Hot.TransReasonCode = mgr.RX;

                        // The setting name is "PromptForStatusRC" followed by the integer value of
                        // eScrapped, so each target status can have its own option.
                        string vSettingName = string.Format("PromptForStatusRC{0}", (int)CribMaster.Data.GaugeStatuses.eScrapped);

                        if (mgr.fCheckStatusChangeReason
                                && mgr.Hot.Serialized
                                && GlobalSettingsCache.Get("Options", vSettingName, false))
                        {
                            mgr.SetCurrentAction(RF_SCRAPREASONSTAT);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_SCRAPCONFIRM);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_SCRAPBADREASONTRANS);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Final scrap confirmation, with the serial ID placed in the action's prompt. An empty
        /// response confirms and saves the scrapped status with both reason codes. Any other
        /// response goes back to scrap start without saving.
        /// </summary>
        static private bool ScrapConfirm(RFMgr mgr, bool fOut)
        {
            // The return value is true after showing the display or after a successful save, and
            // false when the user declines or the save fails.
            bool bRV = false;

            if (fOut)
            {
                string sDisp = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.SerialId);
                mgr.SetDisplay(sDisp);
                bRV = true;
            }
            else
            {
                if (string.IsNullOrEmpty(mgr.RX))
                {
                    ValviVik.CribMaster.BOL.Managers.SerialItemManager.StatusSetter ss =
                        ValviVik.CribMaster.BOL.Managers.SerialItemManager.StatusSetter.
                            Create(mgr.Hot.SerialId, GaugeStatuses.eScrapped);
                    ss.StatusReasonCode = mgr.Hot.StatusChangeReasonCode;
                    ss.TransReasonCode = mgr.Hot.TransReasonCode;

                    // Only a save reported as IsSaved adds a "SCRAP" line with quantity 1 to the
                    // session list. A failed save goes to RF_SCRAPFAILED and adds nothing to the
                    // list.
                    if (ss.Save().IsSaved())
                    {
                        bRV = true;
                        mgr.AddToTheList("SCRAP", mgr.Hot.CribBin, mgr.Hot.ItemID, mgr.Hot.SerialId,
                                mgr.Hot.ItemName, 1);
                        mgr.SetCurrentAction(RF_SCRAPNEXT);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_SCRAPFAILED);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_SCRAPSTART);
                }
            }

            return bRV;
        }

        /// <summary>
        /// First scrap screen. It resolves the scan to a serial item, fills Hot from that serial
        /// and its inventry record, then routes by scrap rules to an error screen, a reason code
        /// screen or confirmation.
        /// </summary>
        static private bool ScrapStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                // An empty response keeps this screen, and F4 goes to the main screen.
                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.SetCurrentAction(RF_SCRAPSTART);
                }
                else if (mgr.RX.StartsWith(RF_F4))
                {
                    mgr.SetCurrentAction(RF_MAIN);
                }
                else
                {
                    bool fPerformCheck = false;
                    // The item state is cleared before parsing, so fields left over from an
                    // earlier scan cannot appear in this scrap.
                    mgr.NotItem();

                    string sPerson = string.Empty;

                    // sPerson receives the serial ID. A prefixed serial drops two characters, an
                    // alternate scan code drops three and is resolved through AltScanCode, and a
                    // bare scan goes through GenericNoSlashSerial.
                    if (mgr.LikeSerialID(mgr.RX))
                    {
                        fPerformCheck = true;
                        sPerson = mgr.RX.Substring(2);
                    }
                    else if (mgr.LikeAltScanCode(mgr.RX))
                    {
                        string scan = mgr.RX.Substring(3);
                        ValviVik.CribMaster.Data.ItemSerial is1 =
                            WORMapperBusinessBase<CribMaster.Data.ItemSerial>.GetFirst(
                            "AltScanCode={0}", string.Empty, scan);
                        if (is1 != null)
                        {
                            sPerson = is1.SerialID;
                            fPerformCheck = true;
                        }
                    }
                    else
                    {
                        string dVal;
                        string rx = mgr.RX;
                        if (mgr.GenericNoSlashSerial(rx, out dVal))
                        {
                            fPerformCheck = true;
                            sPerson = dVal;
                        }
                    }

                    ValviVik.CribMaster.Data.ItemSerial serialItem = null;
                    if (fPerformCheck)
                    {
                        serialItem = WORMapperBusinessBase<ValviVik.CribMaster.Data.ItemSerial>.Get(sPerson);
                    }

                    // Hot is filled only when the serial exists. A recognised format with no
                    // matching record ends on RF_SCRAPBADSERIAL, as unrecognised input does.
                    if (fPerformCheck && serialItem != null)
                    {
                        mgr.Hot.SerialId = sPerson;
                        mgr.Hot.AltSerialId = serialItem.AltScanCode;
                        mgr.Hot.ItemID = serialItem.ItemNumber;
                        mgr.Hot.CribBin = serialItem.CribBin;
                        mgr.Hot.SerialCertDate = mgr.GeneralGetCertDate(sPerson);
                        mgr.Hot.SerialStatusText = mgr.GetSerialStatusText(serialItem.Status);
                        mgr.FetchSerialCheckoutEmployee(serialItem);
                        // The default name stays when the inventry record is missing, and in that
                        // case ItemType is not set from this item.
                        mgr.Hot.ItemName = "No Description";
                        ValviVik.CribMaster.Data.INVENTRY item = WORMapperBusinessBase<ValviVik.CribMaster.Data.INVENTRY>.Get(
                            serialItem.ItemNumber);
                        if (item != null)
                        {
                            mgr.Hot.ItemName = mgr.Trunc(item.Description1);
                            mgr.Hot.ItemType = item.ItemType.GetValueOrDefault();
                        }

                        string vSettingName = string.Format("PromptForStatusRC{0}", (int)CribMaster.Data.GaugeStatuses.eScrapped);

                        // Checks run in a fixed order: already scrapped, then gauge item type,
                        // then whether any transition allows scrapping. Only then do the reason
                        // code options decide the next screen.
                        if (serialItem.Status == (int)CribMaster.Data.GaugeStatuses.eScrapped)
                        {
                            mgr.SetCurrentAction(RF_SCRAPPEDALREADY);
                        }
                        else if (mgr.Hot.ItemType == (short)CribMaster.Data.ItemTypes.Gauge)
                        {
                            mgr.SetCurrentAction(RF_SCRAPNOGAUGE);
                        }
                        else if (!mgr.ScrapIsScrapable(serialItem))
                        {
                            mgr.SetCurrentAction(RF_SCRAPNOGO);
                        }
                        else if (GlobalSettingsCache.Get("Options", "ReasonCode_SCRPR", false))
                        {
                            mgr.SetCurrentAction(RF_SCRAPREASONTRANS);
                        }
                        else
                        {
                            // These conditions are the same as in ScrapReasonTrans, so the status
                            // reason screen is reached under the same rules whether or not a
                            // transaction reason is asked for.
                            if (mgr.fCheckStatusChangeReason
                                && mgr.Hot.Serialized
                                && GlobalSettingsCache.Get("Options", vSettingName, false))
                            {
                                mgr.SetCurrentAction(RF_SCRAPREASONSTAT);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_SCRAPCONFIRM);
                            }
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_SCRAPBADSERIAL);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when a CHECKOUT record exists for Hot.EmployeeID with Hot.ItemID, and false
        /// when the lookup finds none.
        /// </summary>
        private bool RetNewFOD()
        {
            bool fAccepted = false;
            if (ValviVik.CribMaster.Data.CHECKOUT.GetFirst(
                "Employee={0} and Item={1}", string.Empty,
                Hot.EmployeeID,
                Hot.ItemID)
                != null)
            {
                fAccepted = true;
            }

            return fAccepted;
        }

    }
}
