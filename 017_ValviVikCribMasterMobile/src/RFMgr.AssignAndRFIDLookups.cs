/*
 * Drives the assign flow of a handheld scanner as a set of static action handlers, plus instance
 * lookups that fill the shared Hot record from serial, item, crib-bin and RFID tables. Each
 * handler is called with fOut true to draw the prompt for the current action, or false to read the
 * scan in mgr.RX and pick the next action with SetCurrentAction. State passes between steps only
 * through mgr.Hot (item, serial, source bin, destination crib) and mgr.RX. Some handlers rewrite
 * RX into a prefixed form such as "/B" + bin and then call AssignDestBin or AssignStart directly,
 * so one parser serves several screens. A serial scanned at the start moves on to choosing a
 * destination bin; a source crib bin moves on to choosing an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL.Managers;
using WORMapper = Csla.WORMapper;

using SerialItemManager = ValviVik.CribMaster.BOL.Managers.SerialItemManager;
namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Resolves the item to assign from a scan of an item ID, a crib bin or a serial, in that
        /// order of checks. When an item record is found, Hot is filled and the flow moves to
        /// RF_ASSIGNCRIBBINCONFIRM. When none is found, fAllowAssignQty chooses between the
        /// alternate-item action and the bad-item action. It always returns true, so the caller
        /// treats the step as handled even when the scan was rejected.
        /// </summary>
        private static bool AssignDestItem(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string x;
                RFAction thisAction = mgr.FindAction(mgr.CurrentAction);
                // Only the RF_ASSIGNDESTITEM prompt takes the serial ID as a format argument. Any
                // other action that reuses this handler shows its prompt text unformatted.
                if (mgr.CurrentAction == RF_ASSIGNDESTITEM)
                {
                    x = string.Format(thisAction.pPrompt, mgr.Hot.SerialId);
                }
                else
                {
                    x = thisAction.pPrompt;
                }
                mgr.SetDisplay(x);
            }
            else if (string.IsNullOrEmpty(mgr.RX))
            {
                // An empty scan just shows the same prompt again.
                mgr.SetCurrentAction(RF_ASSIGNDESTITEM);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(RF_ASSIGNSTART);
            }
            else
            {
                // A scan without a leading '/' is passed through GenericItemIDDetective, which may
                // rewrite it before the Like* checks. A value that already starts with '/' is used
                // as is. The RX[0] test is safe here because the empty case was handled above.
                if (mgr.RX[0] != '/')
                {
                    mgr.RX = mgr.GenericItemIDDetective(mgr.RX);
                }

                if (mgr.LikeItemID(mgr.RX))
                {
                    // Substring(2) drops the two-character type prefix before the lookup. For
                    // example, a value built as "/I" + item number looks up that item number.
                    INVENTRY theInvItem = WORMapper.WORMapperBusinessBase<INVENTRY>.Get(mgr.RX.Substring(2));
                    if (theInvItem != null)
                    {
                        mgr.Hot.ItemID = theInvItem.ItemNumber;
                        mgr.Hot.ItemName = mgr.Trunc(mgr.XDesc(mgr.PickDescFromInv(theInvItem)));
                        mgr.SetCurrentAction(RF_ASSIGNCRIBBINCONFIRM);
                    }
                    else
                    {
                        if (mgr.fAllowAssignQty)
                        {
                            mgr.SetCurrentAction(RF_ASSIGNALTDESTITEM);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNBADDESTITEM);
                        }
                    }
                }
                else if (mgr.LikeCribBinID(mgr.RX))
                {
                    STATION theCribBin = WORMapper.WORMapperBusinessBase<STATION>.Get(mgr.RX.Substring(2));
                    if (theCribBin != null && !string.IsNullOrEmpty(theCribBin.Item))
                    {
                        INVENTRY theInvItem = WORMapper.WORMapperBusinessBase<INVENTRY>.Get(theCribBin.Item);

                        if (theInvItem != null)
                        {
                            // Only ItemID is set on this path. Hot.ItemName keeps whatever it held
                            // before, unlike the item and serial paths.
                            mgr.Hot.ItemID = theCribBin.Item;
                            mgr.SetCurrentAction(RF_ASSIGNCRIBBINCONFIRM);
                        }
                        else
                        {
                            // A bin whose item has no inventory record goes to the bad-item action
                            // even when fAllowAssignQty is set. Every other miss in this method
                            // checks that flag first.
                            mgr.SetCurrentAction(RF_ASSIGNBADDESTITEM);
                        }
                    }
                    else
                    {
                        if (mgr.fAllowAssignQty)
                        {
                            mgr.SetCurrentAction(RF_ASSIGNALTDESTITEM);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNBADDESTITEM);
                        }
                    }
                }
                else if (mgr.LikeSerialID(mgr.RX))
                {
                    ItemSerial theSerial = WORMapper.WORMapperBusinessBase<ItemSerial>.Get(mgr.RX.Substring(2));

                    if (theSerial != null && !string.IsNullOrEmpty(theSerial.ItemNumber))
                    {
                        INVENTRY theInvItem = WORMapper.WORMapperBusinessBase<INVENTRY>.Get(theSerial.ItemNumber);
                        if (theInvItem != null)
                        {
                            // The serial path also marks Hot as serialized and stores the serial
                            // ID. The RF_ASSIGNDESTITEM prompt later shows that ID.
                            mgr.Hot.ItemID = theSerial.ItemNumber;
                            mgr.Hot.ItemName = mgr.Trunc(mgr.XDesc(mgr.PickDescFromInv(theInvItem)));
                            mgr.Hot.Serialized = true;
                            mgr.Hot.SerialId = theSerial.SerialID;
                            mgr.SetCurrentAction(RF_ASSIGNCRIBBINCONFIRM);
                        }
                        else
                        {
                            if (mgr.fAllowAssignQty)
                            {
                                mgr.SetCurrentAction(RF_ASSIGNALTDESTITEM);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_ASSIGNBADDESTITEM);
                            }
                        }
                    }
                    else
                    {
                        if (mgr.fAllowAssignQty)
                        {
                            mgr.SetCurrentAction(RF_ASSIGNALTDESTITEM);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNBADDESTITEM);
                        }
                    }
                }
                else
                {
                    // A scan that looks like none of the three ID kinds is rejected outright,
                    // whatever fAllowAssignQty says.
                    mgr.SetCurrentAction(RF_ASSIGNBADDESTITEM);
                }
            }
            return true;
        }

        /// <summary>
        /// Commits the assignment of Hot.SerialId to Hot.RelocateDestinationCribBin. An empty scan
        /// confirms and any other scan cancels. It returns false when the save fails or the user
        /// cancels, and true otherwise.
        /// </summary>
        private static bool AssignSerialItemConfirm(RFMgr mgr, bool fOut)
        {
            bool handled = false;
            if (fOut)
            {
                string x = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.SerialId);
                mgr.SetDisplay(x);
                handled = true;
            }
            else if (string.IsNullOrEmpty(mgr.RX))
            {
                // The serial is saved as CheckedIn in the destination bin through
                // SerialItemManager's status setter. Both fields must be set before Save.
                SerialItemManager.StatusSetter serialStatus = SerialItemManager.StatusSetter.Create(
                    mgr.Hot.SerialId,
                    GaugeStatuses.CheckedIn);
                serialStatus.CribBin = mgr.Hot.RelocateDestinationCribBin;

                // The list row, the refreshed status text and the move to RF_ASSIGNNEXT happen
                // only after IsSaved confirms the write. A failed save goes to RF_ASSIGNFAILED and
                // leaves the list unchanged.
                if (serialStatus.Save().IsSaved())
                {
                    handled = true;
                    // Records the finished assignment as an "ASSIGNED" row with the same CheckedIn
                    // status code that was just saved.
                    mgr.AddToTheList(
                        "ASSIGNED",
                        mgr.Hot.RelocateDestinationCribBin,
                        mgr.Hot.ItemID,
                        mgr.Hot.SerialId,
                        mgr.Hot.ItemName,
                        (int)GaugeStatuses.CheckedIn);
                    mgr.Hot.SerialStatusText = mgr.GetSerialStatusText((int)GaugeStatuses.CheckedIn);
                    mgr.SetCurrentAction(RF_ASSIGNNEXT);
                }
                else
                {
                    mgr.SetCurrentAction(RF_ASSIGNFAILED);
                }
            }
            else
            {
                // Any non-empty scan at the confirm prompt abandons the assignment and returns to
                // the start action.
                mgr.SetCurrentAction(RF_ASSIGNSTART);
            }

            return handled;
        }

        /// <summary>
        /// Builds a destination crib/bin from a typed or scanned bin inside
        /// Hot.RelocateDestinationCrib. An existing valid bin is used directly. A missing one is
        /// created and initialised when its characters and size pass, and the method then continues
        /// through AssignDestBin. Failures at each check lead to their own error actions, which all
        /// return here.
        /// </summary>
        private static bool AssignEnterNewBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string x = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.RelocateDestinationCrib);
                mgr.SetDisplay(x);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                // Clears the crib-bin prefix before going back to the start action.
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_ASSIGNSTART);
            }
            else if (!string.IsNullOrEmpty(mgr.RX))
            {
                // STATION.GetCribBin joins the destination crib with the entered bin text. The
                // result is upper-cased so that lookups and any new record use one case.
                string newBin = STATION.GetCribBin(mgr.Hot.RelocateDestinationCrib, mgr.RX);
                //fix lower case to upper case
                newBin = newBin.ToUpperInvariant();
                if (mgr.GenericIsValidCribBin(newBin))
                {
                    //leapfrog over the Generic Space Locator code
                    mgr.RX = "/B" + newBin;
                    AssignDestBin(mgr, false);
                }
                else if (mgr.GeneralContainsLegalScanCharacters(newBin))
                {

                    // Reached only when the bin is not valid as it stands but its characters are
                    // legal. The size check decides between creating the bin and showing
                    // RF_ASSIGNBIGBIN.
                    if (mgr.GeneralCribBinSizeOK(newBin))
                    {

                        // NEW BIN DEFINITELY
                        bool fInitialized = false;

                        STATION theStation = WORMapper.WORMapperBusinessBase<STATION>.Get(newBin);

                        // fInitialized becomes true only on this branch, so a STATION that already
                        // exists but failed GenericIsValidCribBin ends at RF_ASSIGNNOPRIMARY.
                        if (theStation == null)
                        {
                            //Only if crib/bin is missing do we try to add it

                            int GSL = mgr.GenericSpaceLocator(newBin);
                            theStation = WORMapper.WORMapperBusinessBase<STATION>.Create();
                            theStation.CribBin = newBin;
                            // Crib and Bin are split out of the combined crib/bin string. The new
                            // bin is tied to the item being assigned and takes its count type from
                            // Hot.
                            theStation.Crib = (short)STATION.CribOf(newBin);
                            theStation.Bin = STATION.BinOf(newBin);
                            theStation.Item = mgr.Hot.ItemID;
                            // A generic space locator of 0 leaves CribSpaceId at its default.
                            if (GSL != 0)
                            {
                                theStation.CribSpaceId = GSL;
                            }
                            theStation.Comments = "System Generated";
                            theStation.StopOrdering = true;
                            theStation.CountType = mgr.Hot.CribBinCountType;

                            var theCrib = Crib.GetCachedCrib(theStation.Crib);
                            // When the crib is not in the cache, nothing is initialised or saved,
                            // and the flow ends at RF_ASSIGNNOPRIMARY.
                            if (theCrib != null)
                            {
                                fInitialized = false;

                                string unused;

                                // The new STATION is saved only when InitPrimarySecondaryBin
                                // reports success. The message returned through the out parameter
                                // is not shown.
                                fInitialized = STATION.InitPrimarySecondaryBin(
                                    theCrib,
                                    theStation,
                                    out unused);

                                if (fInitialized)
                                {
                                    theStation.Save();
                                }
                            }
                        }

                        if (fInitialized)
                        {
                            // Rebuilds RX with the "/B" prefix so AssignDestBin skips
                            // GenericItemIDDetective (RX starts with '/') and verifies the new bin
                            // as if it had been scanned.
                            mgr.RX = "/B" + newBin;
                            AssignDestBin(mgr, false);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNNOPRIMARY);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_ASSIGNBIGBIN);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_ASSIGNUGLYBIN);
                }
            }
            else
            {
                // An empty entry asks for the new bin again.
                mgr.SetCurrentAction(RF_ASSIGNENTERNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Handles the choice offered when the chosen destination crib has no bin for the item:
        /// "*1" adds a bin, "*2" looks again by item, and "*4" restarts. Any other scan is parsed
        /// as a destination by AssignDestBin.
        /// </summary>
        private static bool AssignIfNewCribBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                // Adding a bin needs the "Add Crib/Bin" permission for the destination crib.
                // Without it the flow goes to RF_ASSIGNNOCREATEBIN.
                if (mgr.SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", mgr.Hot.RelocateDestinationCrib))
                {
                    mgr.SetCurrentAction(RF_ASSIGNENTERNEWBIN);
                }
                else
                {
                    mgr.SetCurrentAction(RF_ASSIGNNOCREATEBIN);
                }
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                // Turns the choice into an item scan of the item being moved. AssignDestBin then
                // takes its matching-item branch and searches the destination crib kept in Hot.
                mgr.RX = "/I" + mgr.Hot.ItemID;
                //don't NULL RELOCATEDESTINATIONCRIB !!
                AssignDestBin(mgr, false);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_ASSIGNSTART);
            }
            else
            {
                AssignDestBin(mgr, false);
            }

            return true;
        }

        /// <summary>
        /// Lets the user pick a destination from a scrolled list of candidate bins. "*1" and "*2"
        /// take the first and second shown entries, and "*3" sets the scroll action again. Any
        /// other scan goes to AssignDestBin unchanged.
        /// </summary>
        private static bool AssignDestinationScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                // The chosen entry gets the "/B" prefix so AssignDestBin verifies it as a scanned
                // crib/bin.
                mgr.RX = "/B" + mgr.Scroll.CribBin[0];
                AssignDestBin(mgr, false);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                mgr.RX = "/B" + mgr.Scroll.CribBin[1];
                AssignDestBin(mgr, false);
            }
            else if (mgr.RX.StartsWith("*3"))
            {
                mgr.SetCurrentAction(RF_ASSIGNDESTSCROLL);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_ASSIGNSTART);
            }
            else
            {
                AssignDestBin(mgr, false);
            }

            return true;
        }

        /// <summary>
        /// Shows the size-limit message with mgr.CribBinSize filled in. Any input, even an empty
        /// one, returns to new-bin entry.
        /// </summary>
        private static bool AssignBigBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string x = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.CribBinSize);
                mgr.SetDisplay(x);
            }
            else
            {
                mgr.SetCurrentAction(RF_ASSIGNENTERNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Error screen for a bin with illegal characters. Any input returns to new-bin entry.
        /// </summary>
        private static bool AssignUglyBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_ASSIGNENTERNEWBIN);
            }

            return true;
        }

        /// <summary>
        /// Error screen reached when a new bin could not be initialised, or when no bin can be
        /// created in the destination crib. Any input returns to new-bin entry.
        /// </summary>
        private static bool AssignNoPrimary(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_ASSIGNENTERNEWBIN);
            }
            return true;
        }

        /// <summary>
        /// Picks the destination for the item or serial in Hot from a scan of a crib/bin, a
        /// crib/bin prefix, a crib, the same item, or a new serial. It is also the shared parser
        /// that the scroll, if-new and new-bin handlers fall back on after rewriting RX. It always
        /// returns true.
        /// </summary>
        private static bool AssignDestBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string x = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.SerialId);
                mgr.SetDisplay(x);
            }
            else if (mgr.RX.StartsWith("*4"))
            {
                // Leaving the assignment clears both the held item and the bin prefix.
                mgr.NotItem();
                mgr.NotCribBinPrefix();
                mgr.SetCurrentAction(RF_ASSIGNSTART);
            }
            else if (string.IsNullOrEmpty(mgr.RX))
            {
                mgr.SetCurrentAction(RF_ASSIGNDESTBIN);
            }
            else
            {
                if (mgr.RX[0] != '/')
                {
                    mgr.RX = mgr.GenericItemIDDetective(mgr.RX);
                }

                // A prefix scan carries a three-character marker, which is why Substring(3) is
                // used. The lookup replaces RX either with a resolved value that the checks below
                // parse, or with one of the NOPERMISSION or CANNOTCREATECRIBBIN markers. The
                // source bin in Hot.CribBin is excluded as a candidate.
                if (mgr.LikeCribBinPrefixID(mgr.RX))
                {
                    string thePrefix = mgr.RX.Substring(3);
                    mgr.RX = mgr.LocatePrefixToCribBinExcludeOneCribBin(thePrefix, mgr.Hot.CribBin, mgr.Hot.ItemID);
                }

                if (mgr.RX.Equals(mgr.NOPERMISSION, StringComparison.OrdinalIgnoreCase))
                {
                    mgr.SetCurrentAction(RF_ASSIGNCANNOTCREATE);
                }
                else if (mgr.RX.Equals(mgr.CANNOTCREATECRIBBIN, StringComparison.OrdinalIgnoreCase))
                {
                    // When no bin can be created, the destination crib falls back to the item's
                    // master crib before the no-primary screen is shown.
                    mgr.Hot.RelocateDestinationCrib = mgr.Hot.MasterCrib;
                    mgr.SetCurrentAction(RF_ASSIGNNOPRIMARY);
                }
                else if (mgr.LikeCribBinID(mgr.RX))
                {
                    int result;
                    string theCribBin = mgr.RX.Substring(2);
                    // AssignCribBinVerify returns a code, and each code maps to one action below.
                    // Code 3 also needs the check-in permission to reach the confirm step. A value
                    // outside 0 to 5 leaves the current action unchanged.
                    result = mgr.AssignCribBinVerify(theCribBin);

                    if (result == 0)
                    {
                        mgr.SetCurrentAction(RF_ASSIGNBADDESTCRIBBIN);
                    }
                    else if (result == 1)
                    {
                        mgr.SetCurrentAction(RF_ASSIGNNOWHERE);
                    }
                    else if (result == 2)
                    {
                        mgr.SetCurrentAction(RF_ASSIGNFISHYDESTINATION);
                    }
                    else if (result == 3)
                    {
                        if (mgr.Perm.fToCheckedIn)
                        {
                            mgr.SetCurrentAction(RF_ASSIGNSERIALIDCONFIRM);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNDESTDENIED);
                        }
                    }
                    else if (result == 4)
                    {
                        mgr.SetCurrentAction(RF_ASSIGNDESTDENIED);
                    }
                    else if (result == 5)
                    {
                        mgr.SetCurrentAction(RF_ASSIGNCRIBBINITEMFIRST);
                    }
                }
                else if (mgr.LikeItemID(mgr.RX))
                {
                    // The ID after the two-character prefix is compared without regard to case.
                    string theItemId = mgr.RX.Substring(2);
                    // Scanning an item other than the one being moved is handled like a suspect
                    // destination; the item's own scan lists its bins.
                    if (!theItemId.Equals(mgr.Hot.ItemID, StringComparison.OrdinalIgnoreCase))
                    {
                        mgr.SetCurrentAction(RF_ASSIGNFISHYDESTINATION);
                    }
                    else
                    {
                        int nCount;
                        int TargetCrib = 0;

                        //RELOCATE THOSE ARRIVING AT A NEW CRIB
                        //NO CHANGE BUT IF SELECTED CRIB FOR THIS ITEM NO CRIBBINS
                        //EXIST, INHERIT THE CURRENT CRIB
                        if (mgr.Hot.RelocateDestinationCrib != 0)
                        {
                            TargetCrib = mgr.Hot.RelocateDestinationCrib;
                        }
                        else if (mgr.Hot.MasterCrib != 0)
                        {
                            TargetCrib = mgr.Hot.MasterCrib;
                            mgr.Hot.RelocateDestinationCrib = mgr.Hot.MasterCrib;
                        }
                        //SERIAL HAVE FIXED TARGETCRIB
                        //NON-SERIAL HAVE FIXED TARGETCRIB
                        mgr.AlthoughItemScannedPretendCribBinScannedExcludeOneCribBin(
                            theItemId,
                            mgr.Hot.CribBin,
                            out nCount,
                            TargetCrib);
                        // nCount is filled by the lookup above. Any matching bin other than the
                        // source leads to the scroll list, and none leads to RF_ASSIGNIFNEW.
                        if (nCount > 0)
                        {
                            //SET UP SCROLL
                            //only process the first three records-scrollcribbins take care of it
                            if (string.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                            {
                                mgr.ScrollCribBinsInitExcludeOneCribBin(
                                    theItemId,
                                    mgr.Hot.CribBin,
                                    TargetCrib);
                            }
                            else
                            {
                                mgr.ScrollCribBinsInitExcludeOneCribBinLikePrefix(
                                    theItemId,
                                    mgr.Hot.CribBin,
                                    mgr.Hot.CribBinPrefix);
                            }

                            mgr.SetCurrentAction(RF_ASSIGNDESTSCROLL);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNIFNEW);
                        }
                    }
                }
                else if (mgr.LikeSerialID(mgr.RX))
                {
                    //Hand the same "RX" off to assign start
                    AssignStart(mgr, false);
                }
                else if (mgr.LikeCribID(mgr.RX))
                {
                    // The crib number is parsed with atol from the text after a three-character
                    // marker. The add-bin permission is checked for that crib before it is stored
                    // as the destination.
                    if (mgr.SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", mgr.atol(mgr.RX.Substring(3))))
                    {
                        mgr.Hot.RelocateDestinationCrib = mgr.atol(mgr.RX.Substring(3));

                        if (mgr.GenericIsValidCrib(mgr.Hot.RelocateDestinationCrib))
                        {
                            int n = mgr.GenericCountCribBinsForACribItem(
                                mgr.Hot.RelocateDestinationCrib,
                                mgr.Hot.ItemID,
                                mgr.Hot.CribBin);
                            // Zero existing bins for this item in the crib offers only a new bin,
                            // and one or more also offers the existing ones. A negative count
                            // leaves the current action unchanged.
                            if (n == 0)
                            {
                                mgr.SetCurrentAction(RF_ASSIGNIFNEW);
                            }
                            else if (n > 0)
                            {
                                mgr.SetCurrentAction(RF_ASSIGNIFNEWOREXISTING);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNBADCRIB);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_ASSIGNDESTDENIED);
                    }
                }
                else
                {
                    mgr.SetCurrentAction(RF_ASSIGNBADDESTCRIBBIN);
                }
            }
            return true;
        }

        /// <summary>
        /// Takes the first scan of an assignment: a serial leads to choosing a destination bin, and
        /// a crib/bin leads to choosing an item. At this step "*4" opens the auxiliary menu instead
        /// of restarting.
        /// </summary>
        private static bool AssignStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotItem();
                mgr.SetDisplay();
            }
            else
            {
                // The null and empty test comes first so RX[0] is never read on an empty scan.
                if (!string.IsNullOrEmpty(mgr.RX) && mgr.RX[0] != '/')
                {
                    mgr.RX = mgr.GenericItemIDDetective(mgr.RX);
                }

                if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.SetCurrentAction(RF_ASSIGNSTART);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(((int)RFActions.AuxMenu));
                }
                else
                {
                    // Clears any item held from an earlier pass before the new source is checked.
                    mgr.NotItem();

                    if (mgr.LikeSerialID(mgr.RX))
                    {
                        string theSerial = mgr.RX.Substring(2);
                        // AssignSerialVerify returns 0 for a serial that can be assigned, 1 for an
                        // invalid one and 2 for one already assigned. Any other value restarts
                        // this step.
                        int v = mgr.AssignSerialVerify(theSerial);
                        if (v == 0)
                        {
                            mgr.SetCurrentAction(RF_ASSIGNDESTBIN);
                        }
                        else if (v == 1)
                        {
                            mgr.SetCurrentAction(RF_ASSIGNINVALIDSERIAL);
                        }
                        else if (v == 2)
                        {
                            mgr.SetCurrentAction(RF_ASSIGNALREADYASSIGNED);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNSTART);
                        }
                    }
                    else if (mgr.LikeCribBinID(mgr.RX))
                    {
                        string theCribBin = mgr.RX.Substring(2);
                        // A source bin that fails verification is reported as already assigned.
                        if (mgr.AssignSourceCribBinVerify(theCribBin))
                        {
                            mgr.SetCurrentAction(RF_ASSIGNDESTITEM);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_ASSIGNALREADYASSIGNED);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_ASSIGNBADSOURCE);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Loads a serial and its related data into Hot and returns false, with Hot untouched, when
        /// the serial does not exist. The item name starts as "No Description". When the inventory
        /// record is missing, Description2 and ItemType keep their earlier values.
        /// </summary>
        private bool RFIDGetSerialData(string TheSerial)
        {
            bool handled = false;
            ItemSerial theSerial = WORMapper.WORMapperBusinessBase<ItemSerial>.Get(TheSerial);

            if (theSerial != null)
            {
                handled = true;
                this.Hot.SerialId = theSerial.SerialID;
                this.Hot.AltSerialId = theSerial.AltScanCode;
                this.Hot.ItemID = theSerial.ItemNumber;
                this.Hot.CribBin = theSerial.CribBin;
                this.Hot.SerialCertDate = this.GeneralGetCertDate(TheSerial);
                this.Hot.SerialStatusText = this.GetSerialStatusText(theSerial.Status);
                // Checkout-employee details come from a separate call on the loaded serial.
                this.FetchSerialCheckoutEmployee(theSerial);
                this.Hot.ItemName = "No Description";
                INVENTRY theInvItem = WORMapper.WORMapperBusinessBase<INVENTRY>.Get(theSerial.ItemNumber);

                if (theInvItem != null)
                {
                    this.Hot.ItemName = this.Trunc(theInvItem.Description1);
                    this.Hot.Description2 = theInvItem.Description2;
                    this.Hot.ItemType = theInvItem.ItemType.GetValueOrDefault();
                }

                // The tag is cleared first, so a serial without an RFID row shows an empty tag
                // rather than the last serial's tag.
                this.Hot.RFIDTag = string.Empty;
                // Only the first RFID row whose SerialID matches is used.
                var aRFID = WORMapper.WORMapperBusinessBase<RFID>
                    .GetFirst("SerialID={0}", string.Empty, TheSerial);

                if (aRFID != null)
                {
                    this.Hot.RFIDTag = aRFID.RFIDMember;
                }
            }

            return handled;
        }

        /// <summary>
        /// Copies item fields, including the serial and lot-tracking flags, into Hot. A missing
        /// item returns false and changes nothing.
        /// </summary>
        private bool RFIDGetItemData(string TheItem)
        {
            bool handled = false;

            INVENTRY item =
                WORMapper.WORMapperBusinessBase<INVENTRY>.Get(TheItem);

            if (item != null)
            {
                handled = true;
                Hot.ItemID = item.ItemNumber;
                Hot.ItemName = Trunc(item.Description1);
                Hot.Description2 = item.Description2;
                Hot.ItemType = item.ItemType.GetValueOrDefault();
                Hot.Serialized = item.IsSerialized;
                Hot.ItemTrackLot = item.TrackLotNumber;
            }

            return handled;
        }

        /// <summary>
        /// Returns how many RFID rows point at this crib bin, where 0 means the bin is untagged.
        /// </summary>
        private int RFIDCribBinAlreadyTagged(string CribBin)
        {
            int handled;

            handled = WORMapper.WORMapperBusinessBase<RFID>.Count("CribBin = {0}", CribBin);

            return handled;
        }

        /// <summary>
        /// Resets every item field in Hot before filling, so a bin with no item, or with an item
        /// that has no inventory record, leaves them blank. A missing bin returns false and leaves
        /// Hot unchanged.
        /// </summary>
        private bool RFIDGetCribBinData(string TheCribBin)
        {
            bool handled = false;
            STATION thecb = WORMapper.WORMapperBusinessBase<STATION>.Get(TheCribBin);

            if (thecb != null)
            {
                handled = true;
                this.Hot.CribBin = TheCribBin;
                this.Hot.ItemID = string.Empty;
                this.Hot.ItemName = string.Empty;
                this.Hot.Description2 = string.Empty;
                this.Hot.ItemType = 0;
                this.Hot.Serialized = false;

                if (!string.IsNullOrEmpty(thecb.Item))
                {
                    var item = WORMapper.WORMapperBusinessBase<INVENTRY>.Get(thecb.Item);
                    if (item != null)
                    {
                        this.Hot.ItemID = item.ItemNumber;
                        this.Hot.ItemName = this.Trunc(item.Description1);
                        this.Hot.Description2 = item.Description2;
                        this.Hot.ItemType = item.ItemType.GetValueOrDefault();
                        this.Hot.Serialized = item.IsSerialized;
                    }
                }
            }

            return handled;
        }

        /// <summary>
        /// True when any RFID row already holds this tag value.
        /// </summary>
        private bool RFIDIsAssigned(string Tag)
        {
            bool handled = false;

            if (WORMapper.WORMapperBusinessBase<RFID>.GetFirst(
                "RFID={0}",
                string.Empty,
                Tag) != null)
            {
                handled = true;
            }

            return handled;
        }

        /// <summary>
        /// Counts the serial records whose crib bin equals the one given.
        /// </summary>
        private int RFIDCountAssignedSerialIDs(string CribBin)
        {
            int handled;

            handled = WORMapper.WORMapperBusinessBase<ItemSerial>.Count("CRIBBIN={0}", CribBin);

            return handled;
        }

    }

}
