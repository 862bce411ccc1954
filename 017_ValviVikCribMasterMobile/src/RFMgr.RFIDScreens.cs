/*
 * Drives the RFID screens of a handheld radio terminal and turns an RFID count session into stored
 * inventory counts. Each screen handler is called with fOut true to draw its prompt through
 * SetDisplay, and with fOut false to read the terminal reply in mgr.RX and pick the next screen
 * with SetCurrentAction; every handler returns true. Handlers share state through mgr.Hot, the
 * TagMapPerm tag map and flags such as fRFIDOneBinCounted, fRFIDCountSerial and fRFIDCountOneBin,
 * so a value set on one screen is read on a later one. A full crib count runs from RFIDCountStart
 * through the read screens to RFIDCountDone, which stores the session and then calls
 * RFIDCountUpdateActualCounts to write bin counts.
 */
using Csla.WORMapper;
using Csla.WORMapper.Util;
using System;
using System.Linq;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {
        /// <summary>
        /// Converts the tags recorded in RFIDCountDetail for one session into inventory results in
        /// four passes. Serialized tags update each serial's last count date and validate its bin.
        /// Item-only tags and bin tags are grouped and counted into ItemInventory.BinCount. Tags
        /// with neither an item nor a serial are logged. Nothing happens when the session number
        /// has no RFIDCountSession row.
        /// </summary>
        private void RFIDCountUpdateActualCounts(int SessionNo, int Crib)
        {
            // Reference date handed to every bin validator in pass one: the session's
            // ScheduledTime when set, otherwise the current time.
            DateTime Mark = DateTime.MinValue;
            bool fFound = false;
            RFIDCountSession myCountSession = RFIDCountSession.Get(SessionNo) ;
            if (myCountSession is not null)
            {
                fFound = true;
                Mark = myCountSession.ScheduledTime ?? DateTimeHelper.Now;
            }
            if (fFound)
            {
                // Pass one handles tags bound to a serial. Sorting by CribBin, ItemNumber and
                // SerialID keeps each bin's serials together, so a change of bin or item shows up
                // by comparing each tag with the previous one.
                var passOne = RFID.GetList($"ItemNumber IS NOT NULL AND SerialID IS NOT NULL AND EXISTS (SELECT * FROM RFIDCountDetail WHERE RFIDCountSessionNo={{0}} AND RFID.RFID = RFIDCountDetail.RFID)", "CribBin, ItemNumber, SerialID", SessionNo);
                // ItemNumber and CribBin hold the values of the previous accepted serial. An empty
                // ItemNumber means no serial has been accepted yet, so no validator runs before
                // the first one.
                String ItemNumber = String.Empty;
                String CribBin = string.Empty;
                DateTime MaxDate = DateTime.MinValue;
                if (passOne.Count > 0) 
                {
                    foreach(var tag in passOne)
                    {
                        ItemSerial mySerial = ItemSerial.Get(tag.SerialID);
                        // A serial is used only if it has a bin, that bin belongs to the crib
                        // being counted, and an ItemInventory row exists for the bin. Other tags
                        // are skipped and leave the previous values unchanged.
                        if (  mySerial is not null
                           && !string.IsNullOrEmpty(mySerial.CribBin)
                           && STATION.CribOf(mySerial.CribBin) == Crib
                           && ItemInventory.GetFirst("ItemInventory.CribBin={0}", string.Empty, mySerial.CribBin) is not null)
                        {
                            // Runs the validator for the previous bin when the run of tags moves
                            // to another bin, or to another item in the same bin. Example:
                            // accepted serials in bins A, A, B validate A when the first B tag
                            // arrives, and validate B after the loop.
                            if ( !String.IsNullOrEmpty(ItemNumber) )
                            {
                                if ( !CribBin.Equals(mySerial.CribBin, StringComparison.OrdinalIgnoreCase))
                                {
                                    var Command = TransactionableObject<InventryManager.SerializedBinCountValidator>.Create();
                                    Command.CribBin = CribBin;
                                    Command.ReferenceDate = Mark;
                                    Command.Save();
                                }
                                else if (!ItemNumber.Equals(mySerial.ItemNumber, StringComparison.OrdinalIgnoreCase))
                                {
                                    var Command = TransactionableObject<InventryManager.SerializedBinCountValidator>.Create();
                                    Command.CribBin = CribBin;
                                    Command.ReferenceDate = Mark;
                                    Command.Save();
                                }
                            }

                            // The serial's DateLastCount becomes the time this tag was last seen
                            // in the session. It falls back to now when there is no detail row or
                            // the row has no LastSeen.
                            var myDetail = RFIDCountDetail.GetFirst("RFIDCountSessionNo={0} AND RFID={1}", string.Empty, SessionNo, tag.RFIDMember);
                            if (myDetail is not null)
                            {
                                mySerial.DateLastCount = myDetail.LastSeen ?? DateTimeHelper.Now;
                            } else
                            {
                                mySerial.DateLastCount = DateTimeHelper.Now;
                            }
                            // Remembered after the change check, so the next tag is compared with
                            // this one.
                            ItemNumber = mySerial.ItemNumber;
                            CribBin = mySerial.CribBin;
                            mySerial = mySerial.Save();
                        }
                    }

                    // Validates the bin of the last accepted serial, because no later tag change
                    // triggers it.
                    if (!String.IsNullOrEmpty(ItemNumber))
                    {
                        var Command = TransactionableObject<InventryManager.SerializedBinCountValidator>.Create();
                        Command.CribBin = CribBin;
                        Command.ReferenceDate = Mark;
                        Command.Save();
                    }
                }

                // Pass two handles item tags with no serial and no bin. Sorting by ItemNumber
                // brings equal items together so they can be counted as one group.
                var passTwo = RFID.GetList($"ItemNumber IS NOT NULL AND SerialID IS NULL AND CRIBBIN IS NULL AND EXISTS (SELECT * FROM RFIDCountDetail WHERE RFIDCountSessionNo={{0}} AND RFID.RFID = RFIDCountDetail.RFID)", "ItemNumber", SessionNo);
                if (passTwo.Count > 0)
                {
                    int Quantity = 0;
                    MaxDate = DateTime.MinValue;
                    // Cleared so the item left over from pass one does not look like an open group
                    // and cause a write on the first tag.
                    ItemNumber = string.Empty;
                    GlobalSettingsCache.Get<bool>("Purchasing", "AdjustUsage", false);
                    foreach (var tag in passTwo)
                    {
                        // A tag with a different item closes the current group. The bin for that
                        // item gets DateCounted set to the group's latest sighting and BinCount
                        // set to tags times RealDefaultQty. The counters are then reset for the
                        // new item.
                        if (!string.IsNullOrEmpty(ItemNumber) && !ItemNumber.Equals(tag.ItemNumber, StringComparison.OrdinalIgnoreCase))
                        {
                            // The station is the first one in the crib holding that item; its bin
                            // key selects the ItemInventory row to update.
                            STATION myStation = STATION.GetFirst("Station.Crib={0} AND Item={1}", "CRIBBIN", Crib, ItemNumber);
                            if (myStation is not null)
                            {
                                ItemInventory myBin = ItemInventory.Get(myStation.CribBin);
                                if (myBin is not null)
                                {
                                    myBin.DateCounted = MaxDate;
                                    // Each tag stands for RealDefaultQty units. Example: three
                                    // tags of one item with a default of 5 give BinCount 15.
                                    int realDefault = RealDefaultQty(myStation);
                                    myBin.BinCount = Quantity * realDefault;
                                    myBin.EmployeeNumber = Hot.LoginID;
                                    myBin.BinQuantity = myStation.BinQuantity ;
                                    myBin = myBin.Save();
                                }
                            }
                            ItemNumber = string.Empty;
                            Quantity = 0;
                            MaxDate = DateTime.MinValue;
                        }

                        // Starts a new group with this tag's item, both on the first tag and right
                        // after a group was written.
                        if (string.IsNullOrEmpty(ItemNumber))
                        {
                            ItemNumber = tag.ItemNumber;
                        }

                        // Tracks the latest LastSeen in the group. In C#, comparing against a null
                        // LastSeen yields false, so such rows leave MaxDate unchanged. If no row
                        // has a value, DateCounted is written as DateTime.MinValue.
                        var myDetail = RFIDCountDetail.GetFirst("RFIDCountSessionNo={0} AND RFID={1}", string.Empty, SessionNo, tag.RFIDMember);
                        if (myDetail is not null)
                        {
                            if (MaxDate < myDetail.LastSeen)
                            {
                                MaxDate = myDetail.LastSeen ?? DateTimeHelper.Now;
                            } 
                        }

                        // Every tag in the pass counts once, whether or not a detail row was
                        // found.
                        Quantity += 1;
                    }

                    // Writes the last group, which no following tag closes.
                    if (!string.IsNullOrEmpty(ItemNumber))
                    {
                        STATION myStation = STATION.GetFirst("Station.Crib={0} AND Item={1}", string.Empty, Crib, ItemNumber);
                        if (myStation is not null)
                        {
                            ItemInventory myBin = ItemInventory.Get(myStation.CribBin);
                            if (myBin is not null)
                            {
                                myBin.DateCounted = MaxDate;
                                int realDefault = RealDefaultQty(myStation);
                                myBin.BinCount = Quantity * realDefault;
                                myBin.EmployeeNumber = Hot.LoginID;
                                myBin.BinQuantity = myStation.BinQuantity;
                                myBin = myBin.Save();
                            }
                        }
                    }

                }

                // Pass three handles tags bound directly to a bin, sorted by CRIBBIN. They are
                // grouped by bin the same way pass two groups by item, but the station is found by
                // its bin key instead of by crib and item.
                var passThree = RFID.GetList("CRIBBIN IS NOT NULL AND EXISTS (SELECT * FROM RFIDCountDetail WHERE RFIDCountSessionNo={0} AND RFID.RFID = RFIDCountDetail.RFID)", "CRIBBIN", SessionNo);
                if (passThree.Count > 0)
                {
                    int Quantity = 0;
                    // Cleared so the last bin from pass one does not start an open group.
                    CribBin = string.Empty;
                    MaxDate = DateTime.MinValue;
                    GlobalSettingsCache.Get<bool>("Purchasing", "AdjustUsage", false);
                    foreach (var tag in passThree)
                    {
                        // A tag with a different bin, compared without regard to case, closes the
                        // group. Example: 4 tags with a default of 2 give BinCount 8 for the
                        // previous bin, and then the counters reset.
                        if (!string.IsNullOrEmpty(CribBin) && !CribBin.Equals(tag.CribBin, StringComparison.OrdinalIgnoreCase))
                        {
                            STATION myStation = STATION.Get(CribBin);
                            if (myStation is not null)
                            {
                                ItemInventory myBin = ItemInventory.Get(myStation.CribBin);
                                if (myBin is not null)
                                {
                                    myBin.DateCounted = MaxDate;
                                    int realDefault = RealDefaultQty(myStation);
                                    myBin.BinCount = Quantity * realDefault;
                                    myBin.EmployeeNumber = Hot.LoginID;
                                    myBin.BinQuantity = myStation.BinQuantity;
                                    myBin = myBin.Save();
                                }
                            }
                            CribBin = string.Empty;
                            Quantity = 0;
                            MaxDate = DateTime.MinValue;
                        }

                        if (string.IsNullOrEmpty(CribBin))
                        {
                            CribBin = tag.CribBin;
                        }

                        var myDetail = RFIDCountDetail.GetFirst("RFIDCountSessionNo={0} AND RFID={1}", string.Empty, SessionNo, tag.RFIDMember);
                        if (myDetail is not null)
                        {
                            if (MaxDate < myDetail.LastSeen)
                            {
                                MaxDate = myDetail.LastSeen ?? DateTimeHelper.Now;
                            }
                        }

                        Quantity += 1;
                    }

                    // Writes the final bin group.
                    if (!string.IsNullOrEmpty(CribBin))
                    {
                        STATION myStation = STATION.Get(CribBin);
                        if (myStation is not null)
                        {
                            ItemInventory myBin = ItemInventory.Get(myStation.CribBin);
                            if (myBin is not null)
                            {
                                myBin.DateCounted = MaxDate;
                                int realDefault = RealDefaultQty(myStation);
                                myBin.BinCount = Quantity * realDefault;
                                myBin.EmployeeNumber = Hot.LoginID;
                                myBin.BinQuantity =  myStation.BinQuantity;
                                myBin = myBin.Save();
                            }
                        }
                    }

                }

                // Pass four only reports tags seen in the session that have neither an item nor a
                // serial, logging one error event per tag. No inventory changes for them.
                var passFour = RFID.GetList("ItemNumber IS NULL AND SerialID IS NULL AND EXISTS (SELECT * FROM RFIDCountDetail WHERE RFIDCountSessionNo={0} AND RFID.RFID = RFIDCountDetail.RFID)", "ItemNumber", SessionNo);
                if (passFour.Count > 0)
                {
                    foreach (var tag in passFour)
                    {
                        EventLog.LogAnEvent($"Unassigned RFID Tag Counted {tag.RFIDMember}", EventLogTypes.Error, "COUNT", "CMRADIO");
                    }
                }
            }
        }

        /// <summary>
        /// Asks whether to delete the tags already assigned to the current bin before assigning new
        /// ones.
        /// </summary>
        private static bool RFIDDiscardCribBinTags(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay(  );
            }
            else
            {
                // A reply of "*1" deletes every RFID row whose CRIBBIN equals Hot.CribBin and then
                // goes on to read the bin; single quotes in the value are doubled before it goes
                // into the SQL literal. A reply of "*2" goes on to read the bin without deleting.
                // Any other reply returns to the assign start screen.
                if (mgr.RX.StartsWith("*1"))
                {
                    SQLCommand<int, Csla.WORMapper.SQLCommand>.Execute(string.Format("DELETE from RFID WHERE CRIBBIN='{0}'", mgr.Hot.CribBin?.Replace("'", "''")));
                    mgr.SetCurrentAction(RF_RFIDASSIGNREADCRIBBIN);
                } else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.SetCurrentAction(RF_RFIDASSIGNREADCRIBBIN);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
                }
            }
            return true;
        }

        /// <summary>
        /// Confirms that a count was stored; any reply returns to RFID menu 1.
        /// </summary>
        private static bool RFIDCountStored(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDMENU1);
            }
            return true;
        }
        /// <summary>
        /// Final screen of a full crib count. It shows how many tags TagMapPerm holds and lets the
        /// operator save with "*1", leave with "*4", or stay.
        /// </summary>
        private static bool RFIDCountDone(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                int TagCount = mgr.TagMapPerm.Count;
                // The action's prompt is used as a format string, with the tag count as {0}.
                string Buffer = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt , TagCount );
                if (TagCount == 1)
                {
                    Buffer.ToUpperInvariant();
                    // Replace is ordinal and case-sensitive, so the singular form is produced only
                    // where the prompt text contains "TAGS" in capitals.
                    Buffer = Buffer.Replace("TAGS", "TAG");
                }
                mgr.SetDisplay(Buffer);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU1);
                } else if (mgr.RX.StartsWith("*1"))
                {
                    // The session is stored before the count update runs; that update reads the
                    // RFIDCountSession and its RFIDCountDetail rows by Hot.RFIDCountSessionNo.
                    mgr.RFIDCountStoreSession(mgr.Hot.RFIDCountCrib);
                    mgr.RFIDCountUpdateActualCounts(mgr.Hot.RFIDCountSessionNo, mgr.Hot.RFIDCountCrib);

                    int TagCount = mgr.TagMapPerm.Count;
                    string Buffer = "Processed Tags";
                    if (TagCount == 1)
                    {
                        Buffer = Buffer.Replace("Tags", "Tag");
                    }
                    // Adds a summary entry with the tag count, labelled "Processed Tag" for one
                    // tag and "Processed Tags" for any other count, including zero.
                    mgr.AddToTheList("RFID COUNT", "", "", "", Buffer, TagCount);
                    mgr.SetCurrentAction(RF_RFIDCOUNTSTORED);
                }
                else
                {
                    // Any other reply redraws this screen.
                    mgr.SetCurrentAction(RF_RFIDCOUNTDONE);
                }

            }
            return true;
        }


        /// <summary>
        /// Reading screen shared by three count modes, chosen by fRFIDCountSerial and
        /// fRFIDCountOneBin: serial counting, one-bin counting, and full crib counting when neither
        /// flag is set.
        /// </summary>
        private static bool RFIDCountReading(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // With fRFIDTrigger set, a fixed prompt asks for the trigger to be pressed;
                // otherwise the action's own prompt is shown.
                if (mgr.fRFIDTrigger)
                {
                    string Buffer = ">_14!PRESS TRIGGER TO\r\nREAD TAGS\r\nF1=DONE F4=CANCEL";
                    mgr.SetDisplay(Buffer);
                } else
                {
                    mgr.SetDisplay();
                }
            } else
            {
                // A reply of "*4" leaves reading. Serial mode returns to the RFID menu. One-bin
                // mode clears the current item and the one-bin flags and asks for a bin again.
                // Full crib mode restarts at crib selection.
                if (mgr.RX.StartsWith("*4"))
                {
                    if (mgr.fRFIDCountSerial)
                    {
                        mgr.SetCurrentAction(RF_RFIDMENU);
                    } else if(mgr.fRFIDCountOneBin)
                    {
                        mgr.NotItem();
                        mgr.Hot.RFIDTaggingCribBin = false;
                        mgr.fRFIDOneBinCounted = false;
                        mgr.SetCurrentAction(RF_RFIDCOUNTONEBIN);
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RFIDCOUNTSTART);
                    }
                } else if (mgr.RX.StartsWith("*1"))
                {
                    // A reply of "*1" finishes reading. In one-bin mode, if no bin is set but
                    // there is a tag value to show, the unassigned screen follows; otherwise the
                    // bin quantity screen follows.
                    if (mgr.fRFIDCountSerial)
                    {
                        mgr.SetCurrentAction(RF_RFIDMENU);
                    } else if (mgr.fRFIDCountOneBin)
                    {
                        if(String.IsNullOrEmpty(mgr.Hot.CribBin) && !String.IsNullOrEmpty(mgr.Hot.RFIDDisplayTagValue)) {
                            mgr.SetCurrentAction(RF_RFIDCOUNTUNASSIGNED);
                        } else
                        {
                            mgr.SetCurrentAction(RF_RFIDCOUNTONEBINDONE);
                        }
                    } else
                    {
                        mgr.SetCurrentAction(RF_RFIDCOUNTDONE);
                    }
                }
                else
                {
                    // Any other reply keeps the terminal on the reading screen.
                    mgr.SetCurrentAction(RF_RFIDCOUNTREADING);
                }
            }
            return true;
        }

        /// <summary>
        /// Prompt before a full crib read: "*1" starts reading, "*4" returns to RFID menu 1, and
        /// anything else redraws.
        /// </summary>
        private static bool RFIDCountReadTags(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU1);
                }
                else if (mgr.RX.StartsWith("*1"))
                {
                    mgr.SetCurrentAction(RF_RFIDCOUNTREADING);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDCOUNTREADTAGS);
                }
            }
            return true;
        }

        /// <summary>
        /// Shown when the crib already has a stored session. A reply of "*1" starts a new session,
        /// "*2" appends to the existing one, and "*4" returns to RFID menu 1.
        /// </summary>
        private static bool RFIDCountNewAppend(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU1);
                }
                else if (mgr.RX.StartsWith("*1"))
                {
                    // A new count resets the session number to 0, clears the crib's session and
                    // schedules its bins before reading, in the same order RFIDCountStart uses.
                    mgr.Hot.RFIDCountSessionNo = 0;
                    mgr.RFIDCountClearSession(mgr.Hot.RFIDCountCrib);
                    mgr.RFIDCountScheduleCribBins(mgr.Hot.RFIDCountCrib);
                    mgr.SetCurrentAction(RF_RFIDCOUNTREADTAGS);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    // When appending with session number 0, the scheduled time is set to now.
                    if (mgr.Hot.RFIDCountSessionNo == 0)
                    {
                        mgr.Hot.RFIDScheduledTime = DateTimeHelper.Now;
                    }
                    // The in-memory tag map is emptied before RFIDCountReadSession is called with
                    // the current session number.
                    mgr.TagMapPerm.Clear();
                    mgr.RFIDCountReadSession(mgr.Hot.RFIDCountSessionNo);
                    mgr.SetCurrentAction(RF_RFIDCOUNTREADTAGS);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDCOUNTNEWAPPEND);
                }
            }
            return true;
        }
        /// <summary>
        /// Shows the number that RFIDCountCribHasDupes returned for the crib, which RFIDCountStart
        /// stored in Hot.RFIDVagueItems. A nonzero value is what stopped the count. Any reply
        /// returns to RFID menu 1.
        /// </summary>
        private static bool RFIDCountVagueCrib(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string Buffer = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.RFIDVagueItems);
                mgr.SetDisplay(Buffer);
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDMENU1);
            }
            return true;
        }


        /// <summary>
        /// Error screen in one-bin counting; any reply clears fRFIDOneBinCounted and asks for a bin
        /// again.
        /// </summary>
        private static bool RFIDCountOneBinError(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.fRFIDOneBinCounted = false;
                mgr.SetCurrentAction(RF_RFIDCOUNTONEBIN);
            }
            return true;
        }

        /// <summary>
        /// Shown when RFIDCountOneBinDone rejects the typed quantity; any reply clears
        /// fRFIDOneBinCounted and asks for a bin again.
        /// </summary>
        private static bool RFIDCountBadQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.fRFIDOneBinCounted = false;
                mgr.SetCurrentAction(RF_RFIDCOUNTONEBIN);
            }
            return true;
        }

        /// <summary>
        /// Shown when one-bin reading ends with no bin but with a tag value to display. It draws
        /// the on-target tag count and that value.
        /// </summary>
        private static bool RFIDCountUnassigned(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                int TagCount = mgr.RFIDCountOnTarget();
                String Buffer =  string.Format("<@$_1234!{0} UNASSIGNED\r\n{1}\r\nPRESS ANY KEY"
                            , TagCount
                            , mgr.Hot.RFIDDisplayTagValue );
                mgr.SetDisplay(Buffer);
            }
            else
            {
                // The display value is cleared because RFIDCountReading checks it to choose this
                // screen; a stale value would send a later read here again.
                mgr.fRFIDOneBinCounted = false;
                mgr.Hot.RFIDDisplayTagValue = string.Empty;
                mgr.SetCurrentAction(RF_RFIDCOUNTONEBIN);
            }
            return true;
        }

        /// <summary>
        /// Proposes a bin quantity from the tags on target, then records either that quantity or
        /// one the operator types.
        /// </summary>
        private static bool RFIDCountOneBinDone(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The proposed quantity is tags on target times the bin's default quantity.
                // Example: 4 tags with a default of 25 give 100.
                int TagCount = mgr.RFIDCountOnTarget();
                String Buffer = string.Format("<@#4!{0}\r\nQuantity Is {1}\r\nF4=CANCEL"
                            , mgr.Hot.ItemName
                            , TagCount * mgr.Hot.ItemDefaultQuantity);
                mgr.SetDisplay(Buffer);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.fRFIDOneBinCounted = false;
                    mgr.SetCurrentAction(RF_RFIDCOUNTONEBIN);
                }
                else
                {
                    // A leading "/Q" is stripped only when more characters follow it.
                    if (mgr.RX.Length > 2 && mgr.RX[0] == '/' && mgr.RX[1] == 'Q')
                    {
                        mgr.RX = mgr.RX.Substring(2);
                    }

                    bool fGood = true;
                    int Quantity;
                    Quantity = 0;
                    // A typed value must be all digits and at most 8 characters long, which keeps
                    // it at or below 99,999,999 so it fits an int. The parsed result is then
                    // checked against ULONG_MAX and for being negative.
                    if (!String.IsNullOrEmpty(mgr.RX))
                    {
                        if (!mgr.IsAllNumeric(mgr.RX))
                        {
                            fGood = false;
                        }
                        else if (mgr.RX.Length > 8)
                        {
                            fGood = false;
                        }
                        else
                        {
                            Quantity = mgr.atol(mgr.RX);
                            if (Quantity > mgr.ULONG_MAX || Quantity < 0)
                            {
                                fGood = false;
                            }
                        }
                    }
                    else
                    {
                        // An empty reply accepts the proposed quantity, recomputed from the
                        // current on-target count.
                        int sees = mgr.RFIDCountOnTarget();
                        Quantity = mgr.Hot.ItemDefaultQuantity * sees;
                    }

                    // A good quantity is stored in Hot.ItemQuantity and recorded; this branch sets
                    // no next action itself. A bad quantity goes to the bad quantity screen.
                    if (fGood)
                    {
                        mgr.Hot.ItemQuantity = Quantity;
                        mgr.RFIDCountOneBinRecord();
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RFIDCOUNTBADQUANTITY);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Asks which bin to count in one-bin mode and loads that bin's station data into mgr.Hot.
        /// </summary>
        private static bool RFIDCountOneBin(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // Each visit starts with an empty tag map and no current item.
                mgr.TagMapPerm.Clear();
                mgr.NotItem();
                String State = string.Empty;
                // The "^" marker is added to the prompt only while fRFIDOneBinCounted is set. The
                // flag is cleared right after drawing, so the marker shows once.
                if (mgr.fRFIDOneBinCounted)
                {
                    State = "^";
                }
                string Buffer = string.Format("<{0}4!SCAN CRIBBIN\r\nF4=CANCEL"
                        , State );

                mgr.SetDisplay(Buffer);
                mgr.fRFIDOneBinCounted = false;
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU1);
                }
                else
                {
                    // A reply of "NONE" skips bin selection and goes straight to reading.
                    if (mgr.RX.Equals("NONE", StringComparison.OrdinalIgnoreCase))
                    {
                        mgr.SetCurrentAction(RF_RFIDCOUNTREADING);
                    }
                    else
                    {
                        String CribBin = String.Empty;
                        // A reply longer than 2 characters becomes the bin key, minus its first
                        // two characters when LikeCribBinID matches. Shorter replies leave the key
                        // empty.
                        if (mgr.RX.Length > 2)
                        {
                            if (mgr.LikeCribBinID(mgr.RX))
                            {
                                CribBin = mgr.RX.Substring(2);
                            }
                            else
                            {
                                CribBin = mgr.RX;
                            }
                        }

                        STATION myStation = STATION.Get(CribBin);
                        // A found station fills in the item, the current bin quantity (0 when
                        // BinQuantity is null), both descriptions and the default quantity. The
                        // reading and quantity screens use these values.
                        if (myStation is not null)
                        {
                            mgr.Hot.CribBin = CribBin;
                            mgr.Hot.ItemID = myStation.Item;
                            mgr.Hot.ItemQuantity = myStation.BinQuantity ?? 0;
                            mgr.Hot.ItemName = myStation.Description1;
                            mgr.Hot.Description2 = myStation.Description2;
                            mgr.Hot.ItemDefaultQuantity = mgr.RealDefaultQty(myStation);
                            mgr.SetCurrentAction(RF_RFIDCOUNTREADING);
                        }
                        else
                        {
                            // An unknown bin goes to the not-a-bin screen.
                            mgr.SetCurrentAction(RF_RFIDCOUNTNOTCRIBBIN);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Asks for the crib of a full count. It then starts a fresh session, offers new or append,
        /// or stops when RFIDCountCribHasDupes returns nonzero.
        /// </summary>
        private static bool RFIDCountStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // The tag map is emptied each time the screen is drawn, so a new count starts with
                // no tags.
                mgr.TagMapPerm.Clear();
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU1);
                }
                else
                {
                    // Crib and session are reset on every reply, so a failed entry does not leave
                    // the previous crib selected.
                    mgr.Hot.RFIDCountCrib = 0;
                    mgr.Hot.RFIDCountSessionNo = 0;
                    // A reply matching LikeCribID has its first three characters dropped before
                    // parsing; an all-digit reply is parsed as it is. Anything else leaves the
                    // crib at 0, which redraws this screen.
                    if (mgr.LikeCribID(mgr.RX))
                    {
                        mgr.Hot.RFIDCountCrib = mgr.atol(mgr.RX.Substring(3));
                    }
                    else if (mgr.IsAllNumeric(mgr.RX))
                    {
                        mgr.Hot.RFIDCountCrib = mgr.atol(mgr.RX);
                    }

                    if (mgr.Hot.RFIDCountCrib != 0)
                    {
                        // An invalid crib goes to the bad crib screen. A nonzero count from
                        // RFIDCountCribHasDupes stops at the vague crib screen before any session
                        // is touched.
                        if (mgr.GenericIsValidCrib(mgr.Hot.RFIDCountCrib))
                        {
                            int VagueItems = mgr.RFIDCountCribHasDupes(mgr.Hot.RFIDCountCrib);
                            if (VagueItems != 0)
                            {
                                mgr.Hot.RFIDVagueItems = VagueItems;
                                mgr.SetCurrentAction(RF_RFIDCOUNTVAGUECRIB);
                            }
                            else
                            {
                                // With an existing session, the operator chooses new or append.
                                // Otherwise a fresh session is set up the same way as the "*1"
                                // branch of RFIDCountNewAppend.
                                if (mgr.RFIDCountSessionExists(mgr.Hot.RFIDCountCrib))
                                {
                                    mgr.SetCurrentAction(RF_RFIDCOUNTNEWAPPEND);
                                }
                                else
                                {
                                    mgr.Hot.RFIDCountSessionNo = 0;
                                    mgr.RFIDCountClearSession(mgr.Hot.RFIDCountCrib);
                                    mgr.RFIDCountScheduleCribBins(mgr.Hot.RFIDCountCrib);
                                    mgr.SetCurrentAction(RF_RFIDCOUNTREADTAGS);
                                }
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RFIDCOUNTBADCRIB);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RFIDCOUNTSTART);
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Shown when the scanned ID cannot be turned into a serial; any reply returns to the find
        /// start screen.
        /// </summary>
        private static bool RFIDFindBadID(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDFINDSTART);
            }
            return true;
        }

        /// <summary>
        /// Shown when the serial has no RFID tag. The action prompt is formatted with Hot.SerialId,
        /// and any reply returns to the find start screen.
        /// </summary>
        private static bool RFIDFindNoTag(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string Buffer = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.SerialId);
                mgr.SetDisplay(Buffer);
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDFINDSTART);
            }
            return true;
        }

        /// <summary>
        /// Screen shown while the reader looks for one tag. It displays Hot.RFIDTag with either a
        /// trigger prompt or the action prompt.
        /// </summary>
        private static bool RFIDFindRead(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                if (mgr.fRFIDTrigger)
                {
                    string Buffer = string.Format( ">_4!Press Trigger to\r\nLook For Tag\r\n{0}\r\nF4=STOP LOOKING", mgr.Hot.RFIDTag);
                    mgr.SetDisplay(Buffer);
                } else
                {
                    string Buffer = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.RFIDTag);
                    mgr.SetDisplay(Buffer);
                }
            }
            else
            {
                // Replies "*1" and "*4" both end the search and return to the find start screen.
                // Any other reply re-enters the current action, so the screen is redrawn.
                if (mgr.RX.StartsWith("*1"))
                {
                    mgr.SetCurrentAction(RF_RFIDFINDSTART);
                }
                else if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_RFIDFINDSTART);
                }
                else
                {
                    mgr.SetCurrentAction(mgr.CurrentAction);
                }
            }
            return true;
        }
        /// <summary>
        /// Reads a serial ID in one of three forms and loads its data. When the serial has a tag,
        /// it asks the reader to search for that tag.
        /// </summary>
        private static bool RFIDFindStart(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.NotItem();
                mgr.TagMapPerm.Clear();
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_RFIDMENU);
                }
                else
                {
                    bool fGood = false;
                    String Buffer;
                    String SerialID = String.Empty;
                    Buffer = mgr.RX;
                    // A serial ID loses its first two characters. An alternate scan code loses its
                    // first three and is looked up in ItemSerial to get the serial. Any other
                    // reply goes to GenericNoSlashSerial, which writes the serial back into
                    // Buffer.
                    if (mgr.LikeSerialID(Buffer))
                    {
                        fGood = true;
                        SerialID = Buffer.Substring(2);
                    }
                    else if (mgr.LikeAltScanCode(Buffer))
                    {
                        String AltScanCode = Buffer.Substring(3);
                        var mySerial = ItemSerial.GetFirst("AltScanCode={0}", string.Empty, AltScanCode);
                        if (mySerial is not null)
                        {
                            SerialID = mySerial.SerialID;
                            fGood = true;
                        }
                    }
                    else
                    {
                        Buffer = mgr.RX;
                        if (mgr.GenericNoSlashSerial(Buffer, out Buffer))
                        {
                            fGood = true;
                            SerialID = Buffer;
                        }
                    }

                    // A serial whose data fails to load goes to the bad serial screen. One that
                    // loads but leaves Hot.RFIDTag empty goes to the no-tag screen.
                    if (fGood && !String.IsNullOrEmpty(SerialID))
                    {
                        if (mgr.RFIDGetSerialData(SerialID))
                        {
                            if (!String.IsNullOrEmpty(mgr.Hot.RFIDTag))
                            {
                                // The tag counter is reset before the search starts. The FINDTAG
                                // request, with the tag value after a tab, is sent through
                                // RadioGramRaw.
                                mgr.Hot.RFIDTagCount = 0;
                                String QAction;
                                QAction = string.Format("FINDTAG\t{0}", mgr.Hot.RFIDTag);
                                mgr.RadioGramRaw(QAction);
                                mgr.SetCurrentAction(RF_RFIDFINDREADSERIAL);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_RFIDFINDNOTAG);
                            }
                        }
                        else
                        {
                            mgr.SetCurrentAction(RF_RFIDFINDBADSERIAL);
                        }
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_RFIDFINDBADID);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Message screen; any reply returns to the assign start screen.
        /// </summary>
        private static bool RFIDAssignFailed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
            }
            return true;
        }

        /// <summary>
        /// Warns about a tag that is already in use. A reply of "*1" goes ahead with
        /// RFIDPerformAssignments, and this branch sets no next action itself. Any other reply
        /// returns to the assign start screen.
        /// </summary>
        private static bool RFIDAssignTagUsed(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    mgr.RFIDPerformAssignments();
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
                }
            }
            return true;
        }
        /// <summary>
        /// Message screen; like RFIDAssignFailed, any reply returns to the assign start screen.
        /// </summary>
        private static bool RFIDAssignTooManyTags(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
            }
            return true;
        }
        /// <summary>
        /// Message screen; any reply returns to the assign start screen.
        /// </summary>
        private static bool RFIDAssignNoTags(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
            }
            return true;
        }

        /// <summary>
        /// Message screen; any reply returns to the assign start screen.
        /// </summary>
        private static bool RFIDAssignConfirm(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
            }
            return true;
        }
        /// <summary>
        /// A reply of "*1" goes to the read serial screen of the assign flow; any other reply
        /// returns to the assign start screen.
        /// </summary>
        private static bool RFIDAssignedAlready(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    mgr.SetCurrentAction(RF_RFIDASSIGNREADSERIAL);
                }
                else
                {
                    mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
                }
            }
            return true;
        }

        /// <summary>
        /// Message screen for an ID that is not accepted; any reply returns to the assign start
        /// screen.
        /// </summary>
        private static bool RFIDAssignBadID(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                mgr.SetCurrentAction(RF_RFIDASSIGNSTART);
            }
            return true;
        }
    }

}
