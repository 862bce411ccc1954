/*
 * Implements the receiving screens of the RF manager as static handlers. Each handler takes the
 * manager and a flag. With fOut set, a handler renders its prompt. Otherwise it reads the scanned
 * or keyed input in mgr.RX and picks the next screen with SetCurrentAction. The screens share
 * state through mgr.Hot, which carries the PO, item, crib bin, quantity and chosen destination bin
 * from the first receive menu, through destination selection, to the summary screen, where an
 * ordered chain of checks routes to confirmation screens or processes the detail. The kit methods
 * at the end validate serials and items against stored records, record what they find in Hot and,
 * in most cases, choose the next kit screen.
 */
using System;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Mobile;
using CSLA = Csla;
using WOR = Csla.WORMapper;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Lets the user key a bin for the receipt destination. A bin that validates is used
        /// directly. An unknown but well-formed bin is created on the fly, and anything else routes
        /// to an error screen. It returns true on every path, so the outcome is carried only by the
        /// current action.
        /// </summary>
        private static bool ReceiveEnterNewBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The crib comes from the crib-bin prefix scanned earlier, or from the master crib
                // when no prefix is set. For example, with an empty prefix and MasterCrib 3, the
                // prompt is formatted with 3.
                int iCrib;

                if (String.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                {
                    iCrib = mgr.Hot.MasterCrib;
                }
                else
                {
                    iCrib = STATION.CribOf(mgr.Hot.CribBinPrefix);
                }
                // The action's pPrompt is used as a format string, so {0} in it receives the crib
                // number.
                string rgchT1 = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, iCrib);
                mgr.SetDisplay(rgchT1);
            }
            else
            {
                // "*4" cancels: the prefix is cleared and control returns to the summary screen.
                // Empty input falls through every branch and changes nothing.
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.NotCribBinPrefix();
                    mgr.SetCurrentAction(RF_RECEIVEMENU2);
                }
                else if (!String.IsNullOrEmpty(mgr.RX))
                {
                    int iCrib;

                    if (String.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
                    {
                        iCrib = mgr.Hot.MasterCrib;
                    }
                    else
                    {
                        iCrib = STATION.CribOf(mgr.Hot.CribBinPrefix);
                    }
                    // The typed bin is combined with the same crib as in the prompt, then
                    // upper-cased so lookups and the new record use one case.
                    string wrkCribBin = STATION.GetCribBin(iCrib, mgr.RX);
                    wrkCribBin = wrkCribBin.ToUpperInvariant();

                    if (mgr.GenericIsValidCribBin(wrkCribBin))
                    {
                        // Valid bins are handed over with the "/B" prefix, the same form used by
                        // the scroll screen below.
                        string rgchT = @"/B" + wrkCribBin;
                        mgr.ReceiveAlternateCribBin(rgchT);
                    }
                    else if (mgr.GeneralContainsLegalScanCharacters(wrkCribBin))
                    {
                        // Legal characters alone are not enough; an oversized bin goes to
                        // RF_RECEIVEBIGBIN instead.
                        if (mgr.GeneralCribBinSizeOK(wrkCribBin))
                        {
                            // fOK becomes true only when a new station is created and saved. If
                            // STATION.Get finds an existing record, fOK stays false and the screen
                            // goes to RF_RECEIVENOPRIMARY.
                            bool fOK = false;

                            STATION wrkStation = STATION.Get(wrkCribBin);
                            if (wrkStation == null)
                            {
                                // create a crib bin with guessed spot locating patterns
                                int iSpaceID = mgr.GenericSpaceLocator(wrkCribBin);

                                wrkStation = STATION.Create();

                                // key fields okay, now since it is new init the rest
                                wrkStation.CribBin = wrkCribBin;
                                // Crib and Bin are split back out of the combined crib-bin string,
                                // so they always agree with CribBin.
                                wrkStation.Crib = (short)STATION.CribOf(wrkCribBin);
                                wrkStation.Bin = STATION.BinOf(wrkCribBin);
                                wrkStation.Item = mgr.Hot.ItemID;
                                // A zero result from the locator leaves CribSpaceId at whatever
                                // Create assigned.
                                if (iSpaceID != 0)
                                {
                                    wrkStation.CribSpaceId = iSpaceID;
                                }
                                wrkStation.Comments = "System Generated";
                                // A generated bin is kept from ordering and gets count type 1
                                // until someone configures it.
                                wrkStation.StopOrdering = true;
                                wrkStation.CountType = 1;

                                // The record is saved only when the crib is in the cache and
                                // InitPrimarySecondaryBin accepts it. The error text it returns is
                                // not shown; failure just routes to RF_RECEIVENOPRIMARY.
                                Crib wrkCrib = Crib.GetCachedCrib(wrkStation.Crib);

                                if (wrkCrib != null)
                                {
                                    fOK = false;
                                    string wrkError;
                                    fOK = STATION.InitPrimarySecondaryBin(wrkCrib, wrkStation, out wrkError);
                                    if (fOK)
                                    {
                                        wrkStation.Save();
                                    }
                                }

                                if (fOK)
                                {
                                    mgr.Hot.RelocateDestinationCribBin = wrkCribBin;
                                    // This flag lets the summary screen's cancel path delete the
                                    // bin again through
                                    // GeneralRemoveNewlyCreatedButUselessCribBin.
                                    mgr.Hot.fCribBinNewlyCreated = true;
                                }
                            }

                            if (fOK)
                            {
                                string rgchT = @"/B" + wrkCribBin;
                                mgr.ReceiveAlternateCribBin(rgchT);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_RECEIVENOPRIMARY);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RECEIVEBIGBIN);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RECEIVEUGLYBIN);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the destination scroll list. "*1" and "*2" pick the first or second listed bin;
        /// any other input except "*3" abandons the destination choice.
        /// </summary>
        private static bool ReceiveDestinationScrollCribBins(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay(mgr.GenericScrollPrompt());
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    string rgchT = @"/B" + mgr.Scroll.CribBin[0];
                    mgr.ReceiveAlternateCribBin(rgchT);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    string rgchT = @"/B" + mgr.Scroll.CribBin[1];
                    mgr.ReceiveAlternateCribBin(rgchT);
                }
                else if (mgr.RX.StartsWith("*3"))
                {
                    // Re-entering the same action re-renders the scroll prompt from mgr.Scroll.
                    mgr.SetCurrentAction(RF_RECEIVEDESTSCROLL);
                }
                else
                {
                    // Leaving without a pick clears the chosen destination and prefix. With no
                    // crib bin selected there is nothing to show on the summary, so the PO is
                    // dropped as well and receiving restarts at the first menu.
                    mgr.Hot.RelocateDestinationCribBin = String.Empty;
                    mgr.NotCribBinPrefix();
                    if (String.IsNullOrEmpty(mgr.Hot.CribBin))
                    {
                        mgr.NotPO();
                        mgr.SetCurrentAction(RF_RECEIVEMENU1);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RECEIVEMENU2);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the action's own prompt, and any response returns to the destination options.
        /// </summary>
        private static bool ReceiveAltBadChoice(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RECEIVEDESTINATION);
            }
            return true;
        }

        /// <summary>
        /// Receive destination bin dismiss options.
        /// Either a new destination bin can be created, or the destination can be scrolled.
        /// Default/F2 will return to the current destination.
        /// </summary>
        /// <param name="mgr"></param>
        /// <param name="fOut"></param>
        /// <returns></returns>
        private static bool ReceiveDestination(RFMgr mgr, bool fOut)
        {
            // The prompt comes from the action definition, so it is shown unchanged.
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    mgr.SetCurrentAction(RF_RECEIVEENTERNEWBIN);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    // The scroll list is limited to the master area when one is set, otherwise to
                    // the master crib, in both cases for the current item only.
                    if (String.IsNullOrEmpty(mgr.Hot.MasterArea))
                    {
                        mgr.ScrollCribBinsInitSpecificCrib(mgr.Hot.ItemID, mgr.Hot.MasterCrib);
                    }
                    else
                    {
                        mgr.ScrollCribBinsInitSpecificCribArea(mgr.Hot.ItemID, mgr.Hot.MasterArea);
                    }
                    mgr.SetCurrentAction(RF_RECEIVEDESTSCROLL);
                }
                else
                {
                    // Any other input discards a chosen alternate destination, so the receipt goes
                    // back to its original bin.
                    mgr.Hot.RelocateDestinationCribBin = String.Empty;
                    mgr.SetCurrentAction(RF_RECEIVEMENU2);
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the receipt summary screen. Options are to abort to back-up and receive
        /// complete this item.
        /// </summary>
        /// <param name="mgr"></param>
        /// <param name="fOut"></param>
        /// <returns></returns>
        private static bool ReceiveMenu2(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The quantity is refreshed from ReceiveGetQuantity every time the screen is
                // drawn. Later input compares against this value.
                mgr.Hot.ItemQuantity = mgr.ReceiveGetQuantity();

                String rgchT;
                // Only taller displays with the option enabled get the blank line and the item
                // name, cut to 20 characters and left-aligned by {1,-20}. The "F2=Change Bin" line
                // is left out when no item ID is selected.
                if (mgr.MyDisplayLines > 6 && mgr.fShowDescriptionWhenReceiving)
                {
                    if (String.IsNullOrEmpty(mgr.Hot.ItemID))
                    {
                        rgchT = String.Format("@#14!F4=Cancel\r\nQuantity Is {0}\r\n \r\n{1,-20}",
                        mgr.Hot.ItemQuantity, mgr.Fit(mgr.Hot.ItemName, 20));
                    }
                    else
                    {
                        rgchT = String.Format("@#124!F2=Change Bin\r\nF4=Cancel\r\nQuantity Is {0}\r\n \r\n{1,-20}",
                        mgr.Hot.ItemQuantity, mgr.Fit(mgr.Hot.ItemName, 20));
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(mgr.Hot.ItemID))
                    {
                        rgchT = String.Format("@#14!F4=Cancel\r\nQuantity Is {0}",
                        mgr.Hot.ItemQuantity);
                    }
                    else
                    {
                        rgchT = String.Format("@#124!F2=Change Bin\r\nF4=Cancel\r\nQuantity Is {0}",
                        mgr.Hot.ItemQuantity);
                    }
                }
                mgr.SetDisplay(rgchT);
                // this is the amount entered by the user before Déjà vu and how much they wanted to receive.

                mgr.Hot.ReceiveOriginalQuantity = mgr.Hot.ItemQuantity;
            }
            else
            {
                // Empty input accepts the displayed quantity. The checks run in priority order and
                // the first match wins: zero quantity, then bin permission, tolerance, scrap
                // confirmation on PO type 1, a missing lot number, inspection, serial seeding.
                // Only if none applies is the detail processed.
                if (String.IsNullOrEmpty(mgr.RX))
                {
                    // Setting read from the global settings cache, default false. It only matters
                    // together with fAllowForceSerialSeed and a serialized item.
                    bool itemSerialNoIfScannedThenDontGenerateEnabled = Data.Util.GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false);

                    if (mgr.Hot.ItemQuantity == 0)
                    {
                        mgr.SetCurrentAction(RF_RECEIVEBADQUANTITY);
                    }
                    else if (!mgr.GeneralChangeCribBinOK(mgr.Hot.ReceiveOriginalCribBin,
                        mgr.Hot.ReceiveOriginalCrib, mgr.Hot.RelocateDestinationCribBin, 0, false))
                    {
                        mgr.SetCurrentAction(RF_RECEIVEBINDENIED);
                    }
                    else if (mgr.ReceiveQuantityToleranceConfirmationRequired())
                    {
                        mgr.SetCurrentAction(RF_RECEIVETOLERANCE);
                    }
                    else if (mgr.Hot.POType == 1 && mgr.Perm.fScrap)
                    {
                        mgr.SetCurrentAction(RF_RECEIVECONFIRMSCRAP);
                    }
                    else if (mgr.Hot.ItemTrackLot && String.IsNullOrEmpty(mgr.Hot.LotNumber))
                    {
                        mgr.SetCurrentAction(RF_RECEIVELOTNUMBER);
                    }
                    else if (mgr.fAskSendToInspection)
                    {
                        mgr.SetCurrentAction(RF_RECEIVECONFIRMINSPECT);
                    }
                    else if (mgr.fAllowForceSerialSeed && itemSerialNoIfScannedThenDontGenerateEnabled && mgr.Hot.Serialized)
                    {
                        mgr.SetCurrentAction(RF_RECEIVESEEDSERIAL);
                    }
                    else if (mgr.Hot.fTracking && mgr.Hot.Serialized)
                    {
                        // this means we can print a serial tag so the GenerateSerialID must succeed
                        mgr.SetCurrentAction(RF_RECEIVESEEDSERIAL);
                    }
                    else if (mgr.ReceiveProcessDetail(0))
                    {
                        // A successful receipt still gets its own screen when serial IDs were
                        // skipped during processing.
                        if (mgr.Hot.CountSerialIDSkipped)
                        {
                            mgr.SetCurrentAction(RF_RECEIVESERIALIDSKIPPED);
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RECEIVECOMPLETED);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RECEIVENOTCOMPLETED);
                    }
                }
                else if (mgr.RX.StartsWith("*1"))
                {
                    // "*1" opens the filter review from its first entry.
                    mgr.ReviewIndex = 0;
                    mgr.SetCurrentAction(RF_RECEIVEFILTER);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.SetCurrentAction(RF_RECEIVEDESTINATION);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    // Cancel first deletes a bin created on the fly for this receipt. It then
                    // tries the next ambiguous item on the same PO, then drops the PO and tries
                    // again, and only then goes to action 6.
                    mgr.GeneralRemoveNewlyCreatedButUselessCribBin(mgr.Hot.RelocateDestinationCribBin);
                    mgr.NotItem();
                    if (mgr.ReceiveNextAmbiguity())
                    {
                        mgr.SetCurrentAction(RF_RECEIVEMENU1);
                    }
                    else
                    {
                        mgr.NotPO();
                        if (mgr.ReceiveNextAmbiguity())
                        {
                            mgr.SetCurrentAction(RF_RECEIVEMENU1);
                        }
                        else
                        {
                            mgr.SetCurrentAction(6);
                        }
                    }
                }
                else
                {
                    // Typed input is a new quantity. More than 8 characters, zero or a negative
                    // value marks it bad. For example, "12" gives iQty 12, while "123456789" is
                    // rejected before parsing.
                    int iQty;
                    bool fQuantityOK = true;
                    iQty = 0;
                    if (!String.IsNullOrEmpty(mgr.RX))
                    {
                        if (mgr.RX.Length > 8)
                        {
                            fQuantityOK = false;
                        }
                        else
                        {
                            int lT = mgr.atol(mgr.RX);
                            if (lT > mgr.ULONG_MAX || lT == 0 || lT < 0)
                            {
                                fQuantityOK = false;
                            }
                            else
                            {
                                iQty = lT;
                            }
                        }
                    }

                    if (fQuantityOK)
                    {
                        if (iQty == 0)
                        {
                            mgr.SetCurrentAction(RF_RECEIVEBADQUANTITY);
                        }
                        else if (mgr.Hot.POType == 1 && iQty > mgr.Hot.ItemQuantity)
                        {
                            mgr.SetCurrentAction(RF_RECEIVEQUANTITYTOOBIG);
                        }
                        else if (mgr.fReceiveConfirmOver && iQty > mgr.Hot.ItemQuantity)
                        {
                            // The larger quantity is stored before the over-receipt confirmation,
                            // so that screen works with what was typed.
                            mgr.Hot.ItemQuantity = iQty;
                            mgr.SetCurrentAction(RF_RECEIVECONFIRMOVER);
                        }
                        else if (mgr.fAskMarkReceiveComplete && mgr.Hot.ItemQuantity > iQty)
                        {
                            // ask if the quantity scanned should mark the detail complete or if the
                            // detail should wait for more
                            mgr.Hot.ItemQuantity = iQty;
                            mgr.SetCurrentAction(RF_RECEIVEASKCOMPLETE);
                        }
                        else
                        {
                            // Same ordered checks as the empty-input path, after the typed
                            // quantity replaces the expected one. For example, expected 10 with 6
                            // typed and fAskMarkReceiveComplete off reaches this point with
                            // ItemQuantity 6.
                            bool itemSerialNoIfScannedThenDontGenerateEnabled = Data.Util.GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false);
                            mgr.Hot.ItemQuantity = iQty;
                            if (!mgr.GeneralChangeCribBinOK(mgr.Hot.ReceiveOriginalCribBin, mgr.Hot.ReceiveOriginalCrib,
                                mgr.Hot.RelocateDestinationCribBin, 0, false))
                            {
                                mgr.SetCurrentAction(RF_RECEIVEBINDENIED);
                            }
                            else if (mgr.ReceiveQuantityToleranceConfirmationRequired())
                            {
                                mgr.SetCurrentAction(RF_RECEIVETOLERANCE);
                            }
                            else if (mgr.Hot.POType == 1 && mgr.Perm.fScrap)
                            {
                                mgr.SetCurrentAction(RF_RECEIVECONFIRMSCRAP);
                            }
                            else if (mgr.Hot.ItemTrackLot && String.IsNullOrEmpty(mgr.Hot.LotNumber))
                            {
                                mgr.SetCurrentAction(RF_RECEIVELOTNUMBER);
                            }
                            else if (mgr.fAskSendToInspection)
                            {
                                mgr.SetCurrentAction(RF_RECEIVECONFIRMINSPECT);
                            }
                            else if (mgr.fAllowForceSerialSeed && itemSerialNoIfScannedThenDontGenerateEnabled && mgr.Hot.Serialized)
                            {
                                mgr.SetCurrentAction(RF_RECEIVESEEDSERIAL);
                            }
                            else if (mgr.Hot.fTracking && mgr.Hot.Serialized)
                            {
                                // this means we can print a serial tag so the GenerateSerialID must succeed
                                mgr.SetCurrentAction(RF_RECEIVESEEDSERIAL);
                            }
                            else if (mgr.ReceiveProcessDetail(0))
                            {
                                if (mgr.Hot.CountSerialIDSkipped)
                                {
                                    mgr.SetCurrentAction(RF_RECEIVESERIALIDSKIPPED);
                                }
                                else
                                {
                                    mgr.SetCurrentAction(RF_RECEIVECOMPLETED);
                                }
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_RECEIVENOTCOMPLETED);
                            }
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RECEIVEBADQUANTITY);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Handles receive beginning display.
        /// </summary>
        /// <param name="mgr"></param>
        /// <param name="fOut"></param>
        /// <returns></returns>
        private static bool ReceiveMenu1(RFMgr mgr, bool fOut)
        {
            // Rendering the first menu rebuilds the filter and counts matching items. Exactly one
            // match, or matches with no remaining ambiguity, skips the prompt and goes straight to
            // the summary with the pulled choices.
            if (fOut)
            {
                String rgchT = String.Empty;

                mgr.ClearReceiveAmbiguity();
                mgr.ReceiveBuildFilter();
                int q = mgr.ReceiveCountItems();

                if (q == 1 || (q != 0 && !mgr.ReceiveNextAmbiguity()))
                {
                    mgr.ReceivePullChoices();
                    mgr.SetCurrentAction(RF_RECEIVEMENU2);
                }
                else
                {
                    // w counts the filter choices made so far. It decides whether "F2=Review
                    // Choices" is offered, both when nothing matches and when several items match.
                    int w = mgr.ReceiveCountChoices();
                    if (q == 0)
                    {
                        if (w == 0)
                        {
                            rgchT = String.Format("*_E4!No Items Match\r\nF4=Cancel");
                        }
                        else
                        {
                            rgchT = String.Format
                            ("*_E24!No Items Match\r\nF2=Review Choices\r\nF4=Cancel");
                        }
                    }
                    else
                    {
                        bool fQuickPromptSet = false;
                        // In quick-receive mode, a missing PO or item replaces the generic prompt
                        // with a scan request. A PO is asked for first, then a crib bin or item.
                        if (mgr.fQuickReceive)
                        {
                            // mimic the original behavior
                            if (String.IsNullOrEmpty(mgr.Hot.VendorPONumber) || String.IsNullOrEmpty(mgr.Hot.ItemID))
                            {
                                fQuickPromptSet = true;
                                if (String.IsNullOrEmpty(mgr.Hot.VendorPONumber))
                                {
                                    rgchT = String.Format("_E4!F4=Cancel\r\nSCAN PO NUMBER OR\r\nDETAIL SEQUENCE NO");
                                }
                                else if (String.IsNullOrEmpty(mgr.Hot.CribBin))
                                {
                                    rgchT = String.Format("_E4!F4=Cancel\r\nSCAN CRIBBIN OR ITEM\r\nOR SEQUENCE NO");
                                }
                            }
                        }

                        if (!fQuickPromptSet)
                        {
                            if (w == 0)
                            {
                                rgchT = String.Format("_E14!Choosing From {0}\r\nF1=Choose Item\r\nF4=Cancel\r\nOR SCAN PO OR BIN", q);
                            }
                            else
                            {
                                rgchT = String.Format("_E124!Choosing From {0}\r\nF1=Choose Item\r\nF2=Review Choices\r\nF4=Cancel", q);
                            }
                        }
                    }
                    if (mgr.fAllowKeyOnReceive)
                    {
                        // When keyed entry is allowed, every "_E" in the prompt becomes "__"
                        // before display.
                        rgchT = rgchT.Replace("_E", "__");
                    }
                    mgr.SetDisplay(rgchT);
                }
            }
            else
            {
                // Empty input and "*4" both leave receiving through action 6.
                if (String.IsNullOrEmpty(mgr.RX))
                {
                    mgr.SetCurrentAction(6);
                }
                else if (mgr.RX.StartsWith("*1"))
                {
                    mgr.SetCurrentAction(RF_RECEIVECHOOSE);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.ReviewIndex = 0;
                    mgr.SetCurrentAction(RF_RECEIVEFILTER);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(6);
                }
                else if (mgr.LikeASN(mgr.RX))
                {
                    // The first three characters of the scan are stripped to get the ASN code. The
                    // lookup returns -1 or 0 for the two rejected cases, and otherwise the count
                    // of open details. For example, 5 is stored as ASNDetailCount before
                    // confirmation.
                    mgr.Hot.ASN = mgr.RX.Substring(3);
                    int c = -1;
                    c = AsnManager.IsASNScanCodeValid(mgr.Hot.ASN);
                    if (c == -1)
                        // bad
                        mgr.SetCurrentAction(RF_RECEIVEASNBAD);
                    else if (c == 0)
                        // valid but closed
                        mgr.SetCurrentAction(RF_RECEIVEASNCLOSED);
                    else
                    {
                        // valid but open
                        mgr.Hot.ASNDetailCount = c;
                        mgr.SetCurrentAction(RF_RECEIVEASNCONFIRM);
                    }
                }
                else if (mgr.LikeCribBinPrefixID(mgr.RX))
                {
                    // The scanned prefix is kept only once an item is selected. Either way the
                    // menu is re-entered, so the filter is rebuilt on the next render.
                    if (!String.IsNullOrEmpty(mgr.Hot.ItemID))
                    {
                        mgr.Hot.CribBinPrefix = mgr.RX.Substring(3);
                    }
                    mgr.SetCurrentAction(RF_RECEIVEMENU1);
                }
                else
                {
                    // Unrecognized scans are tried as a PO ID (numeric only), then a crib bin,
                    // then an item number, and the first hit wins. A numeric PO ID is rewritten
                    // with a "P" prefix before ReceivePONumber reads mgr.RX.
                    bool fItemFound = false;
                    if (mgr.IsAllNumeric(mgr.RX))
                    {
                        if (WOR.WORMapperBusinessBase<PO>.Get(mgr.atol(mgr.RX)) != null)
                        {
                            fItemFound = true;
                            mgr.RX = @"P" + mgr.RX;
                            mgr.ReceivePONumber();
                        }
                    }

                    if (!fItemFound)
                    {
                        if (WOR.WORMapperBusinessBase<STATION>.Get(mgr.RX) != null)
                        {
                            fItemFound = true;
                            mgr.ReceiveCribBin();
                        }
                    }

                    if (!fItemFound)
                    {
                        if (WOR.WORMapperBusinessBase<INVENTRY>.Get(mgr.RX) != null)
                        {
                            fItemFound = true;
                            mgr.ReceiveItemID();
                        }
                    }

                    if (!fItemFound)
                    {
                        mgr.SetCurrentAction(RF_RECEIVEBADITEMID);
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Marks the kit serial in Hot as assembled. Pending transfer details for the kit and
        /// missing components each block completion with their own screen. An unknown serial sends
        /// the user back to RF_KITSTART.
        /// </summary>
        private void KitTestMarkComplete()
        {
            WOR.SQLFilterBuilder builder = new WOR.SQLFilterBuilder();
            builder.AppendFormat("KITSERIALID = {0}", Hot.SerialId);
            // Any TRANSDETAIL row still referencing this kit serial stops the check before the
            // serial is loaded.
            if (WOR.WORMapperBusinessBase<TRANSDETAIL>.Count(builder.GetFilterString(), builder.Parameters) > 0)
            {
                SetCurrentAction(RF_KITNOTCOMPLETETFR);
                return;
            }
            // check for any children not still in the kitsubassembly
            ItemSerial serial = ItemSerial.Get(Hot.SerialId);
            if (serial != null)
            {
                // When components are missing, RF_KITNOTCOMPLETESER is set and the kit is not
                // marked complete.
                if (KitManager.KitBOM.HasMissingComponents(serial))
                {
                    SetCurrentAction(RF_KITNOTCOMPLETESER);
                    return;
                }

                // set the status if it is not complete
                bool bComplete = false;
                if (serial != null)
                {
                    // An already completed assembly is reported without saving. Otherwise the
                    // status is written and saved, and Hot is updated to match.
                    if (serial.AssemblyStatus == (int)ItemSerial.AssemblyStatuses.Completed)
                    {
                        bComplete = true;
                    }
                    else
                    {
                        serial.AssemblyStatus = (byte)ItemSerial.AssemblyStatuses.Completed;
                        serial.Save();

                        Hot.SerialAssemblyStatus = ASS_STATUS_COMPLETE;
                    }
                }

                if (bComplete)
                {
                    SetCurrentAction(RF_KITCOMPLETEALREADY);
                }
                else
                {
                    // setup the assembly status
                    SetCurrentAction(RF_KITCOMPLETEOK);
                }
            }
            else
            {
                SetCurrentAction(RF_KITSTART);
            }
        }

        /// <summary>
        /// Accepts a serial for a new build only if a serial with that number has REMOVED status.
        /// The matching record's serial ID and item number become the kit move values, and the
        /// result tells the caller whether one was found.
        /// </summary>
        private bool KitValidateSerialNumberBuild(string SerialNumber)
        {
            bool ret = false;

            // valid to start a build serial
            ItemSerial obj = ItemSerial.GetFirst("SerialNumber={0} AND Status={1}", string.Empty, SerialNumber, (int)ITEM_SERIAL_STATUS.REMOVED);
            if (obj != null)
            {
                // Have found a valid starting serial # so move on
                Hot.KitMoveSerialID = obj.SerialID;
                Hot.KitMoveItemID = obj.ItemNumber;

                // unconditionally good, others must be built before use
                ret = true;
            }

            return ret;
        }

        private bool KitValidateSerialNumberRebuild(string SerialNumber)
        {
            bool ret = false;

            WOR.SQLFilterBuilder builder = new WOR.SQLFilterBuilder();
            // Unlike the build check, the removed serial's item must also appear in Kit as a
            // component of the kit in Hot.ItemID. The values are passed as filter parameters.
            builder.AppendFormat("SerialNumber={0} and Status={1} and exists (Select * from Kit where ItemSerial.ItemNumber=Kit.ItemNumber and KitNumber={2})", SerialNumber, (int)ITEM_SERIAL_STATUS.REMOVED, Hot.ItemID);
            ItemSerial obj = null;
            obj = ItemSerial.GetFirst(builder.GetFilterString(), string.Empty, builder.Parameters);
            if (obj != null)
            {
                // Have found a valid starting serial # so move on
                Hot.KitMoveSerialID = obj.SerialID;
                Hot.KitMoveItemID = obj.ItemNumber;

                // unconditionally good, others must be built before use
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns the crib bin holding the scanned serial, or an empty string when the serial is
        /// unknown. On a hit it also records the serial, its status (0 when null) and its item for
        /// the kit move.
        /// </summary>
        private string KitConvertSerialToBin(string TheSerial)
        {
            string ret = string.Empty;

            // convert the serial to the crib bin
            ItemSerial serial = ItemSerial.Get(TheSerial);
            if (serial != null)
            {
                Hot.KitMoveSerialID = TheSerial;
                Hot.KitMoveSerialStatus = serial.Status.GetValueOrDefault(0);
                Hot.KitMoveItemID = serial.ItemNumber;
                ret = serial.CribBin;
            }

            return ret;
        }

        /// <summary>
        /// Treats RX as an item number for a kit component. It returns true on every path; the
        /// result is given by the next action or by the error display.
        /// </summary>
        private bool KitValidComponentItemOnly()
        {
            bool ret = false;

            // confirm this is an item ID, valid only for non-serial tracked items
            INVENTRY obj = INVENTRY.Get(RX);
            if (obj != null)
            {
                Hot.KitMoveItemID = obj.ItemNumber;
                // The shown name is the description picked from the inventory record, passed
                // through Trunc, and a null item type is stored as 0.
                Hot.KitMoveItemName = Trunc(PickDescFromInv(obj));
                Hot.KitMoveItemType = obj.ItemType.GetValueOrDefault((short)0);

                ret = true;
                if (obj.Serialized.GetValueOrDefault(0) != 0 && !Hot.Serialized)
                {
                    // everything has to be serial tracked if you are, otherwise you can't use a serial
                    // tracked component since it will be instantiated without a serial
                    ret = false;
                }
                if (ret)
                {
                    SetCurrentAction(RF_KITENTERQUANTITY);
                }
                else
                {
                    SetCurrentAction(RF_KITSERIALDENIED);
                }
            }
            else
            {
                // An unknown item only changes the display, and the current action stays as it
                // was.
                SetDisplay("*_4!No Such Item\r\nScan Bin\r\nOr Serial ID\r\nF4=Cancel");
            }

            return true;
        }

        /// <summary>
        /// Resolves a scanned serial to its item number by overwriting RX, then applies the same
        /// item checks. A serialized component scanned by serial is therefore still refused for a
        /// non-serialized kit.
        /// </summary>
        private bool KitValidComponentSerialItemOnly()
        {
            ItemSerial obj = ItemSerial.Get(RX);
            if (obj != null)
            {
                // the serial is valid convert it to what is needed
                RX = obj.ItemNumber;
                KitValidComponentItemOnly();
            }
            else
            {
                SetDisplay("*_4!No Such Item\r\nScan Bin\r\nOr Serial ID\r\nF4=Cancel");
            }
            return true;
        }
    }
}
