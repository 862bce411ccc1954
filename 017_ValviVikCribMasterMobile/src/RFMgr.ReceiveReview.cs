/*
 * Runs the receiving screens: it resolves an alternate destination bin for a received item, steps
 * through and clears review filters, confirms receipt, inspection or scrap of PO lines, and shows
 * the completion screens. Each static handler takes the RFMgr and an fOut flag. The fOut branch
 * sets the display text, and the other branch reads the scanned or keyed input in RX and picks the
 * next screen through SetCurrentAction. State is shared through the manager's Hot record, the PO
 * line collection pPO, ReviewIndex and cItemsReceived. Helpers such as ReceiveGetNextReview,
 * ReceivePreTestPermissionOK and the two bulk processing methods run inside those handlers before
 * the next action is chosen.
 */
using System;
using System.Reflection.Emit;

using Csla;
using Csla.WORMapper;

using ValviVik.CribMaster;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL.Managers.Receiving;

namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{
		/// <summary>
		/// Counts the other crib bins holding TheItem, excluding TheCribBin. When exactly one
		/// exists, it returns that station's CribBin; otherwise it returns TheItem unchanged.
		/// pcItems carries the count back and stays 0 when fPullCribBinFromItem is off, because the
		/// method returns before counting. A LimitToCrib of 0 puts no crib number into the pattern.
		/// Example: a count of 2 returns TheItem with pcItems 2.
		/// </summary>
		private string AlthoughItemScannedPretendCribBinScannedExcludeOneCribBin(string TheItem, string TheCribBin, out int pcItems,
			int LimitToCrib)
		{
			pcItems = 0;
			string result; 
			// The crib area filter applies only when area searching is enabled, a crib limit is
			// given and the Hot record has a master area. Otherwise the crib number or the access
			// filter narrows the lookup.
			bool fCribArea = (fSearchCribAreaForBins && LimitToCrib != 0 &&
				!string.IsNullOrEmpty(Hot.MasterArea));
			result = TheItem;

			if (!fPullCribBinFromItem)
				return result;
			// Any count other than exactly one keeps the scanned item text as the result, since no
			// single destination can be picked.
			int b = GeneralCountMultipleCribBinsExcludeOneCribBin(TheItem, TheCribBin, LimitToCrib);
			pcItems = b;
			if (b != 1) return result;
			// The pattern narrows the STATION lookup by area, else by crib number, else by the
			// user's crib access, in that order of preference.
			string pattern = string.Format("Item={0}", TheItem);
			if (fCribArea)
			{
				pattern = string.Format("Item={0} and CribArea={1}", TheItem, Hot.MasterArea);
			}
			else
			{
				if (LimitToCrib != 0)
				{
					pattern = string.Format("Item={0} and Station.Crib={1}", TheItem, LimitToCrib);
				}
				else
				{
					// With no crib limit, the security manager appends its crib access filter to
					// the pattern through the ref parameter, on the Crib column.
					SecurityManager.Global.AppendCribAccessFilterEx(ref pattern, "Crib");
				}
			}
			STATION stationFromItem = WORMapperBusinessBase<STATION>.GetFirst(pattern);
			// If no station matches the pattern, result keeps the item text.
			if (stationFromItem != null)
			{
				result = stationFromItem.CribBin;
			}

			return result;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveAlternateCribBin[Imp]
		 * ----------------------------------------------------------
		 * Resolve a scanned alternate destination for the received
		 * item: a crib bin, a crib bin prefix or the item itself.
		 * ----------------------------------------------------------
		 * Returns - Not Used
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * SomeID - Scanned ID
		 * ---------------------------------------------------------- */
		private int ReceiveAlternateCribBin(string SomeID)
		{
			// A crib bin prefix scan is first resolved to a bin by dropping its first three
			// characters and locating the rest. The resolved value then goes through the same
			// checks below as any other scan.
			if (LikeCribBinPrefixID(SomeID))
			{
				string applyPrefix = SomeID.Substring(3);
				// When the Hot record has no current crib bin, the literal "X" is passed in its
				// place as the bin to exclude.
				if (string.IsNullOrEmpty(Hot.CribBin))
				{
					SomeID = LocatePrefixToCribBinExcludeOneCribBin(applyPrefix, "X", Hot.ItemID);
				}
				else
				{
					SomeID = LocatePrefixToCribBinExcludeOneCribBin(applyPrefix, Hot.CribBin, Hot.ItemID);
				}
			}

			// The NOPERMISSION and CANNOTCREATECRIBBIN markers are tested before any id shape, so
			// these results go to their own screens instead of being read as ids.
			if (SomeID.Equals(NOPERMISSION, StringComparison.OrdinalIgnoreCase))
			{
				SetCurrentAction(RF_RECEIVECANNOTCREATE);
			}
			else
			{
				if (SomeID.Equals(CANNOTCREATECRIBBIN, StringComparison.OrdinalIgnoreCase))
				{
					SetCurrentAction(RF_RECEIVENOPRIMARY);
				}
				else
				{
					// A scan that looks like neither a bin nor an item returns to the second
					// receive menu with nothing changed.
					if (!LikeCribBinID(SomeID))
					{
						if (!LikeItemID(SomeID))
						{
							SetCurrentAction(RF_RECEIVEMENU2);
						}
						else
						{
							// Item scans are accepted only for the item being received. The two
							// leading characters are dropped before the case-insensitive compare.
							string SomeContent = SomeID.Substring(2);
							if (!SomeContent.Equals(Hot.ItemID, StringComparison.OrdinalIgnoreCase))
							{
								SetCurrentAction(RF_RECEIVEALTWRONGITEM);
							}
							else
							{
								int cItems = 0;
								int LimitToCribArea = 0;
								// The crib limit comes from the current prefix's crib when one is
								// set, else from the master crib. It bounds the count, the
								// non-prefix scroll list and the add permission check.
								if (string.IsNullOrEmpty(Hot.CribBinPrefix))
								{
									LimitToCribArea = Hot.MasterCrib;
								}
								else
								{
									LimitToCribArea = STATION.CribOf(Hot.CribBinPrefix);
								}

								// Only cItems is used from this call and the returned bin is
								// discarded, so even a count of 1 leads to the scroll screen.
								if (string.IsNullOrEmpty(Hot.CribBin))
								{
									AlthoughItemScannedPretendCribBinScannedExcludeOneCribBin(SomeContent, "X", out cItems, LimitToCribArea);
								}
								else
								{
									AlthoughItemScannedPretendCribBinScannedExcludeOneCribBin(SomeContent, Hot.CribBin, out cItems,
										LimitToCribArea);
								}

								// Example: cItems 3 initialises the bin scroll and shows
								// RF_RECEIVEDESTSCROLL. cItems 0 offers a new bin only if the user
								// may add one in the limited crib.
								if (cItems > 0)
								{
									// With a prefix set, the scroll is limited by prefix match
									// instead of by crib number.
									if (string.IsNullOrEmpty(Hot.CribBinPrefix))
									{
										if (string.IsNullOrEmpty(Hot.CribBin))
										{
											ScrollCribBinsInitExcludeOneCribBin(SomeContent, "X", LimitToCribArea);
										}
										else
										{
											ScrollCribBinsInitExcludeOneCribBin(SomeContent, Hot.CribBin, LimitToCribArea);
										}
									}
									else
									{
										if (string.IsNullOrEmpty(Hot.CribBin))
										{
											ScrollCribBinsInitExcludeOneCribBinLikePrefix(SomeContent, "X", Hot.CribBinPrefix);
										}
										else
										{
											ScrollCribBinsInitExcludeOneCribBinLikePrefix(SomeContent, Hot.CribBin, Hot.CribBinPrefix);
										}
									}

									SetCurrentAction(RF_RECEIVEDESTSCROLL);
								}
								else
								{
									// No other bin holds the item, so creating one needs the Add
									// Crib/Bin right in the limited crib.
									if (SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", LimitToCribArea))
									{
										SetCurrentAction(RF_RECEIVEENTERNEWBIN);
									}
									else
									{
										SetCurrentAction(RF_RECEIVECANNOTCREATE);
									}
								}
							}
						}
					}
					else
					{
						// A bin scan must name an existing station; an unknown id shows the bad
						// bin screen.
						string SomeBin = SomeID.Substring(2);
						STATION ThisStation = WORMapperBusinessBase<STATION>.Get(SomeBin);
						if (ThisStation == null)
						{
							SetCurrentAction(RF_RECEIVEALTBADBIN);
						}
						else
						{
							// An empty bin is claimed for the current item and saved at once. This
							// needs the Edit Crib/Bin right in that bin's own crib, and the bin
							// then becomes the relocation destination.
							if (string.IsNullOrEmpty(ThisStation.Item))
							{
								if (SomethingPermittedWithCribBin("Crib/Bin", "Edit Crib/Bin", STATION.CribOf(SomeBin)))
								{
									ThisStation.Item = Hot.ItemID;
									ThisStation.Save();
									Hot.RelocateDestinationCribBin = SomeBin;
									SetCurrentAction(RF_RECEIVEMENU2);
								}
								else
								{
									SetCurrentAction(RF_RECEIVECANNOTASSIGN);
								}
							}
							else
							{
								// A bin that already holds the same item, compared
								// case-insensitively, becomes the destination without a save. A
								// bin with a different item is refused.
								if (ThisStation.Item.Equals(Hot.ItemID, StringComparison.OrdinalIgnoreCase))
								{
									Hot.RelocateDestinationCribBin = SomeBin;
									SetCurrentAction(RF_RECEIVEMENU2);
								}
								else
								{
									SetCurrentAction(RF_RECEIVEALTWRONGITEM);
								}
							}
						}
					}
				}
			}

			// The result is always 1; the outcome is carried only by the action set above.
			return 1;

		}

		/* ----------------------------------------------------------
		 * RFMgr.SerialSeedConflicts[Imp]
		 * ----------------------------------------------------------
		 * Should ensure Quantity number of slots after Seed are
		 * available.
		 * ----------------------------------------------------------
		 * Returns - true is safe
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * Seed     serial to check
		 * Quantity number of slots to check
		 * ---------------------------------------------------------- */
		private bool SerialSeedConflicts(string Seed, int Quantity)
		{
			int i;
			bool FreeConflictWindow = true;

			// Walks Quantity successive keys from Seed and stops at the first one that already
			// exists as an ItemSerial. It returns true only when none of them exists. A Quantity
			// of 0 or less returns true with no lookup. Example: Quantity 3 checks Seed and the
			// next two generated keys, or fewer if one is found.
			for (i = 0; i < Quantity && FreeConflictWindow; i++)
			{
				if (WORMapperBusinessBase<ItemSerial>.Get(Seed) != null)
				{
					FreeConflictWindow = false;
				}
				// The key advances even after a hit, but the loop test ends the walk before the
				// next lookup.
				Seed = KeyGenerator.GenerateNextKeyValue(Seed);
			}

			return FreeConflictWindow;
		}

		/// <summary>
		/// Cuts ID to at most Length characters and returns shorter ids as they are. Example:
		/// Fit("ABCDEFGH", 5) gives "ABCDE". A null ID throws on the Length read.
		/// </summary>
		string Fit(string ID, int Length)
		{
			string result;
			result = ID.Length > Length ? ID.Substring(0, Length) : ID;
			return result;
		}

		/* ----------------------------------------------------------
		 * RFMgr.FetchVendorName[Imp]
		 * ----------------------------------------------------------
		 * Populate a VendorName template for ReceiveChoices
		 * ----------------------------------------------------------
		 * Returns - vendor name, empty if not found
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * ID  - vendor id
		 * ---------------------------------------------------------- */

        private string FetchVendorName(string ID)
		{
			VENDOR aVend;
			string Name = string.Empty;
			aVend = WORMapperBusinessBase<VENDOR>.Get(ID);
			// A null vendor leaves Name empty, so the vendor review screen shows a blank line.
			if (null != aVend)
			{
				Name = aVend.VendorName;
			}
			return Name;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveGetNextReview[Imp]
		 * ----------------------------------------------------------
		 * Jump to the next filtering selection if one is valid,
		 * according to input value.
		 * ----------------------------------------------------------
		 * Returns - 0 if no further selection is valid.
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * Index - Input value (0 for first jump special)
		 * ---------------------------------------------------------- */
		private int ReceiveGetNextReview(int Index)
		{
			/* Always check Vendor PO first */
			if ((Index == 0) || (Index == 6))
			{
				// Filters are numbered 1 vendor PO, 2 PO number, 3 confirm number, 4 vendor, 5
				// crib bin, 6 item id and 7 item name. The result is the first set filter numbered
				// above Index. Vendor PO is tested only from 0 or 6, so moving on from item id
				// wraps back to it when it is set. Example: Index 0 with no vendor PO and PONumber
				// 5 returns 2.
				if (!string.IsNullOrEmpty(Hot.VendorPONumber))
				{
					return 1;
				}
			}

			/* Next parameter goes to a valid select */
			if (Index < 2)
			{
				// Each later test also runs for every lower Index, so one call skips past all
				// unset filters. Example: Index 2 with only an item name set returns 7.
				if (Hot.PONumber != 0)
				{
					return 2;
				}
			}

			if (Index < 3)
			{
				if (!string.IsNullOrEmpty(Hot.ConfirmNumber))
				{
					return 3;
				}
			}

			if (Index < 4)
			{
				if (!string.IsNullOrEmpty(Hot.VendorID))
				{
					return 4;
				}
			}

			if (Index < 5)
			{
				if (!string.IsNullOrEmpty(Hot.CribBin))
				{
					return 5;
				}
			}

			if (Index < 6)
			{
				if (!string.IsNullOrEmpty(Hot.ItemID))
				{
					return 6;
				}
			}

			if (Index < 7)
			{
				if (!string.IsNullOrEmpty(Hot.ItemName))
				{
					return 7;
				}
			}

			// 0 means nothing is left to review, and ReceiveReviewChoices then returns to the
			// first receive menu.
			return 0;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceivePreTestPermissionOK[Imp]
		 * ----------------------------------------------------------
		 * Before initiating an action, make sure permission to deal
		 * with each line item in the PO.  If crib tracking and for
		 * each crib involved, but different stations could have
		 * been used to transfer between cribs.
		 * ----------------------------------------------------------
		 * Returns - true if permission is ok
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * --
		 * ---------------------------------------------------------- */
		private bool ReceivePreTestPermissionOK()
		{
			bool fPermit = true;
			// With crib tracking on, a line in the master crib needs the receive right and a line
			// in another crib needs the transfer right, each checked against the line's own crib.
			// With tracking off, each line needs the receive right.
			bool fTrack = GlobalSettingsCache.Get("Options", "CribTracking", false);

			fPermit = true;
			foreach (PODETAIL anItem in pPO)
			{
				short? IsCrib;
				int AsInt;
				if (fTrack)
				{
					IsCrib = anItem.Crib;
					AsInt = Hot.MasterCrib;
					// IsCrib is nullable, so a line with no crib never equals the master crib
					// under the lifted comparison.
					if (IsCrib == AsInt)
					{
						if (!SomethingPermittedWithCribBin("Purchasing", "Receive Inventory", anItem.Crib.Value))
						{
							fPermit = false;
						}

					}
					else
					{
						if (!SomethingPermittedWithCribBin("Transfers", "Transfer Items", anItem.Crib.Value))
						{
							fPermit = false;
						}
					}
				}
				else
				{
					if (!SomethingPermittedWithCribBin("Purchasing", "Receive Inventory", anItem.Crib.Value))
					{
						fPermit = false;
					}
				}

				// The first denied line ends the loop, so later lines are not checked. An empty PO
				// returns true.
				if (!fPermit)
				{
					break;
				}
			}

			return fPermit;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveProcessInspectAllDetail[Imp]
		 * ----------------------------------------------------------
		 * A helper to process the PO , calling the single-instance
		 * ReceiveOneItem.
		 * ----------------------------------------------------------
		 * Returns - ... probably not used.
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * --
		 * ---------------------------------------------------------- */
		private bool ReceiveProcessInspectAllDetail()
		{
			// rval is set true before the loop and never changed, so the method returns true
			// whenever the loop completes.
			bool rval = false;

			rval = true;
			// Each line is sent to inspection on its own and then added to the list under "TO
			// INSPECT ALL", with NotPOEx run and the received count raised per line.
			foreach (PODETAIL anItem in pPO)
			{
				ReceiveOneItem.Create(anItem).SendToInspection();

				// A line with no quantity is listed with 0.
				AddToTheList("TO INSPECT ALL", anItem.CribBin, anItem.Item, "", PickDescFromPO(anItem),
					anItem.Quantity ?? 0);
				NotPOEx();
				cItemsReceived++;
			}

			return rval;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveProcessAllDetail[Imp]
		 * ----------------------------------------------------------
		 * A helper to process the PO , calling the collection
		 * lightweight ReceiveSelector.
		 * ----------------------------------------------------------
		 * Returns - ... probably not used.
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * --
		 * ---------------------------------------------------------- */
		private bool ReceiveProcessAllDetail()
		{
			bool rval = false;

			rval = true;

			// Unlike the inspection path, all lines are gathered into one ReceiveSelector in
			// default quantities mode and written by a single Save after the loop.
			ReceiveSelector ItemSelector = ReceiveSelector.Create();
			ItemSelector.ReceiveMode = ReceiveSelector.Mode.DefaultQuantities;
			foreach (PODETAIL anItem in pPO)
			{
				ReceiveOneItem OneItem = ReceiveOneItem.Create(anItem);
				// Each line is received in full: the received quantity is set to the line's
				// Quantity.
				OneItem.RecdQuantity = OneItem.Quantity;
				ItemSelector.Add(OneItem);
				// cItemsReceived rises as lines are added, before Save runs.
				cItemsReceived++;
			}

			ItemSelector.Save();

			return rval;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveScrapCompleted[Imp]
		 * ----------------------------------------------------------
		 * Dispatches Receive menu1 with some initialization if fOut.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveScrapCompleted(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				string msg;
				msg =
					string.Format("^_1234!Scrap Recorded{0}Throw It Away...{0}And Press Enter Key",
						"\r\n");
				
				mgr.SetDisplay(msg);

				/* Item reset, Filter reset,
				 * W1 to be PO is reset if no more */
				mgr.NotItem();
				mgr.NotPO();
				mgr.ClearReceiveAmbiguity();
				// The filter is rebuilt after the item, PO and ambiguity are cleared, so the count
				// reflects the new filter. A count of 0 clears the PO once more.
				mgr.ReceiveBuildFilter();

				if (mgr.ReceiveCountItems() == 0)
				{
					mgr.NotPO();
				}
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveBadReason[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveBadReason(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay(); /* Sch21 on next action */
			}
			else
			{
				// The reason code is cleared before the reason screen is shown again, so a
				// rejected code is not carried into the retry.
				mgr.Hot.TransReasonCode = string.Empty;
				mgr.SetCurrentAction(RF_RECEIVESCRAPREASON);
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveScrapReason[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveScrapReason(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				// The "*4" input clears the employee and jumps to action 6 instead of recording
				// scrap.
				if (mgr.RX.StartsWith("*4"))
				{
					mgr.NotEmployee();
					mgr.SetCurrentAction(6);
				}
				else
				{
					string Index;

					// A valid code is replaced in RX by the Index from validation and stored as
					// the transaction reason. Scrap is then processed in mode 1, and an invalid
					// code goes to the bad reason screen.
					if (mgr.ValidateReasonCode(mgr.RX, out Index))
					{
						mgr.RX = Index;
						mgr.Hot.TransReasonCode = mgr.RX;
						if (mgr.ReceiveProcessDetail(1))
						{
							mgr.SetCurrentAction(RF_RECEIVESCRAPCOMPLETED);
						}
						else
						{
							mgr.SetCurrentAction(RF_RECEIVESCRAPNOTCOMPLETED);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_RECEIVEBADREASON);
					}
				}
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveConfirmInspect[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveConfirmInspect(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				string Confirm;
				// When inspection is required, the prompt stops offering ENTER=Receive and shows
				// only the inspection and cancel keys.
				if (!mgr.Hot.ReceiveRequiresInspection)
				{
					Confirm = "@$_24!ENTER=Receive\r\nF2=To Inspection\r\nF4=Cancel";
				}
				else
				{
					Confirm = "@$_E24!REQUIRES INSPECTION\r\nF2=To Inspection\r\nF4=Cancel";
				}

				mgr.SetDisplay(Confirm);
			}
			else
			{
				if (string.IsNullOrEmpty(mgr.RX))
				{
					bool fDisabled = GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false);
					// && binds tighter than ||, so the seed screen is used for a serialized item
					// either when forced seeding is allowed and serial key generation is disabled,
					// or when the item is tracked. Example: Serialized true, fTracking false,
					// fAllowForceSerialSeed true and fDisabled false give false, so the line is
					// processed directly.
					if (mgr.fAllowForceSerialSeed && fDisabled && mgr.Hot.Serialized ||
						mgr.Hot.fTracking && mgr.Hot.Serialized)
					{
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
				else
				{
					// "*2", offered on screen as F2=To Inspection, processes the line in mode 2.
					// "*4" goes to action 6, and any other input leaves the current action
					// unchanged.
					if (mgr.RX.StartsWith("*2"))
					{
						if (mgr.ReceiveProcessDetail(2))
						{
							if (mgr.Hot.CountSerialIDSkipped)
							{
								mgr.SetCurrentAction(RF_RECEIVETOINSPECTSERIALIDSKIPPED);
							}
							else
							{
								mgr.SetCurrentAction(RF_RECEIVETOINSPECT);
							}
						}
						else
						{
							mgr.SetCurrentAction(RF_RECEIVETOINSPECTNOT);
						}
					}
					else
					{
						if (mgr.RX.StartsWith("*4"))
						{
							mgr.SetCurrentAction(6);
						}
					}
				}
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveConfirmScrap[Imp]
		 * ----------------------------------------------------------
		 * No description.  04/17/09 variant of Confirm Inspect
		 * based route.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveConfirmScrap(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay(); /* Sch21 on next action */
			}
			else
			{
				// Empty input receives the line in mode 0 as in ReceiveConfirmInspect, but without
				// the serial seed check.
				if (string.IsNullOrEmpty(mgr.RX))
				{
					if (mgr.ReceiveProcessDetail(0))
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
				else
				{
					if (mgr.RX.StartsWith("*2"))
					{
						// When the ReasonCode_SCRPR option is on, scrap first goes to the reason
						// code screen. Otherwise it is processed at once in mode 1.
						if (GlobalSettingsCache.Get("Options", "ReasonCode_SCRPR", false))
						{
							/* Vartype clear for Reason code proc */
							mgr.Hot.TransReasonCode = string.Empty;
							mgr.SetCurrentAction(RF_RECEIVESCRAPREASON);
						}
						else
						{
							if (mgr.ReceiveProcessDetail(1))
							{
								mgr.SetCurrentAction(RF_RECEIVESCRAPCOMPLETED);
							}
							else
							{
								mgr.SetCurrentAction(RF_RECEIVESCRAPNOTCOMPLETED);
							}
						}
					}
					else
					{
						if (mgr.RX.StartsWith("*4"))
						{
							mgr.SetCurrentAction(6);
						}
					}
				}
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveAllInspectNotCompleted[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveAllInspectNotCompleted(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				// The failure screen clears the PO while it is shown, so returning to the first
				// menu starts with no PO.
				string msg = string.Format("*_1234!ONE OR MORE{0}SEND TO INSPECTION{0}OPERATIONS FAILED{0}Press Enter Key",
					"\r\n");
				mgr.SetDisplay(msg);
				mgr.NotPO();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveAllInspectCompleted[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveAllInspectCompleted(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				// The vendor PO number is cut to 20 characters by Fit and padded to at least 17 by
				// {1,-17}. A number of 18 to 20 characters is shown in full.
				string msg = string.Format("^_1234!Entire PO Sent{0}To Inspection{0}PO {1,-17}{0}Press Enter Key",
					"\r\n",
					mgr.Fit(mgr.Hot.VendorPONumber,
					20));
				mgr.SetDisplay(msg);
				mgr.NotPO();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveAllNotCompleted[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveAllNotCompleted(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				string msg = string.Format("*_1234!All PO NOT Received{0}ONE OR MORE FAILED{0}Press Enter Key",
					"\r\n");
				mgr.SetDisplay(msg);
				mgr.NotPO();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveAllCompleted[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveAllCompleted(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				// Fit to 20 with {1,-20} yields exactly 20 characters for a non-null vendor PO
				// number. Example: "PO-1" gains 16 trailing spaces.
				string msg = string.Format("^_1234!Entire PO Received{0}{1,-20}{0}Press Enter Key",
					"\r\n",
					mgr.Fit(mgr.Hot.VendorPONumber,
					20));
				mgr.SetDisplay(msg);
				mgr.NotPO();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveEntirePO[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveEntirePO(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				int count;
				// The filter is rebuilt before counting, so the line count shown reflects the
				// current filter.
				mgr.ReceiveBuildFilter();
				count = mgr.ReceiveCountItems();
				string msg = string.Format("_1234!Receive Entire PO?{0}{1} Line Items{0}F1=Receive It All{0}F2=Receive Partial", "\r\n", count);
				mgr.SetDisplay(msg);
			}
			else
			{
				if (mgr.RX.StartsWith("*1"))
				{
					// "*1" (F1) checks each line's permission first. Any denial receives nothing
					// and shows the denied screen.
					if (mgr.ReceivePreTestPermissionOK())
					{
						if (mgr.ReceiveProcessAllDetail())
						{
							mgr.SetCurrentAction(RF_RECEIVEALLCOMPLETED);
						}
						else
						{
							mgr.SetCurrentAction(RF_RECEIVEALLNOTCOMPLETED);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_RECEIVEDENIED);
					}
				}
				else
				{
					// "*2" (F2, partial) keeps the PO for the first menu, while any other input
					// clears it first.
					if (mgr.RX.StartsWith("*2"))
					{
						mgr.SetCurrentAction(RF_RECEIVEMENU1);
					}
					else
					{
						/* Reset the Completion state variables before!! leaving */
						mgr.NotPO();
						mgr.SetCurrentAction(RF_RECEIVEMENU1);
					}
				}
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveInspectEntirePO[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveInspectEntirePO(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				int count;
				// Unlike ReceiveEntirePO, this screen counts lines without calling
				// ReceiveBuildFilter first.
				count = mgr.ReceiveCountItems();
				string msg = string.Format("_14!F1=To Inspection{0}Entire PO{0}{1} Line Items{0}F4=CANCEL", "\r\n", count);
				mgr.SetDisplay(msg);
			}
			else
			{
				if (mgr.RX.StartsWith("*1"))
				{
					// The inspection path has no partial option: any input other than "*1" clears
					// the PO and returns to the first menu.
					if (mgr.ReceivePreTestPermissionOK())
					{
						if (mgr.ReceiveProcessInspectAllDetail())
						{
							mgr.SetCurrentAction(RF_RECEIVEALLINSPECTCOMPLETED);
						}
						else
						{
							mgr.SetCurrentAction(RF_RECEIVEALLINSPECTNOTCOMPLETED);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_RECEIVEDENIED);
					}
				}
				else
				{
					/* Reset the Completion state variables before!! leaving */
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
			}

			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveSomeItemsRequireInspection[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveSomeItemsRequireInspection(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay(); /* Sch21 for next action */
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1); /* with input at 21 */
			}
			return true;
		}

		/* ----------------------------------------------------------
		 * RFMgr.ReceiveReviewChoices[Imp]
		 * ----------------------------------------------------------
		 * No description.
		 * ----------------------------------------------------------
		 * Returns - True
		 * ----------------------------------------------------------
		 * Parameters
		 * ----------------------------------------------------------
		 * fOut     true only for initialization
		 * ---------------------------------------------------------- */
		private static bool ReceiveReviewChoices(RFMgr mgr, bool fOut)
		{
			// Each display pass moves ReviewIndex to the next set filter and shows it with F1 to
			// move on, F2 to clear it, F3 to clear all and F4 to cancel. When none is left, the
			// first receive menu is chosen.
			int Cursor;
			if (fOut)
			{
				/* First fill in the next filter that is valid */
				mgr.ReviewIndex = mgr.ReceiveGetNextReview(mgr.ReviewIndex);
				if (0 != mgr.ReviewIndex)
				{
					/* Then if the index is a place to stop, do its display */
					Cursor = mgr.ReviewIndex;
					switch (Cursor)
					{
						case 1:
							{
								// Text fields are cut to 20 by Fit and left-aligned in 20 columns,
								// so the F key lines keep a fixed position.
								string msg = string.Format("_E1234!VENDOR PO NUMBER{0}{1,-20}{0}F1=NEXT    F2=CLEAR{0}F3=CLR ALL F4=CANCEL", "\r\n",
								mgr.Fit(mgr.Hot.VendorPONumber,
								20));
								mgr.SetDisplay(msg);
							}
							break;

						case 2:
							{
								// The numeric PO number is shown without padding or cutting.
								string msg = string.Format("_E1234!PO NUMBER{0}{1}{0}F1=NEXT    F2=CLEAR{0}F3=CLR ALL F4=CANCEL", "\r\n",
								mgr.Hot.PONumber);
								mgr.SetDisplay(msg);
							}
							break;

						case 3:
							{
								string msg = string.Format("_E1234!CONFIRM NUMBER{0}{1,-20}{0}F1=NEXT    F2=CLEAR{0}F3=CLR ALL F4=CANCEL", "\r\n",
								mgr.Fit(mgr.Hot.ConfirmNumber,
								20));
								mgr.SetDisplay(msg);
							}
							break;

						case 4:
							{
								// The vendor screen shows the vendor's name looked up from
								// VendorID, not the id. An unknown vendor shows a blank line.
								string msg = string.Format("_E1234!VENDOR{0}{1,-20}{0}F1=NEXT    F2=CLEAR{0}F3=CLR ALL F4=CANCEL", "\r\n",
								mgr.Fit(mgr.FetchVendorName(mgr.Hot.VendorID),
								20));
								mgr.SetDisplay(msg);
							}
							break;

						case 5:
							{
								string msg = string.Format("_E1234!CRIB BIN{0}{1,-20}{0}F1=NEXT    F2=CLEAR{0}F3=CLR ALL F4=CANCEL", "\r\n",
								mgr.Fit(mgr.Hot.CribBin,
									20));
								mgr.SetDisplay(msg);
							}
							break;

						case 6:
							{
								string msg = string.Format("_E1234!ITEM ID{0}{1,-20}{0}F1=NEXT    F2=CLEAR{0}F3=CLR ALL F4=CANCEL", "\r\n",
								mgr.Fit(mgr.Hot.ItemID,
									20));
								mgr.SetDisplay(msg);
							}
							break;

						case 7:
							{
								// The item name is cut to RF_CHECKBADID characters and padded to
								// 40, with no title line above it.
								string msg = string.Format("_E1234!{1,-40}{0}F1=NEXT    F2=CLEAR{0}F3=CLR ALL F4=CANCEL", "\r\n",
									mgr.Fit(mgr.Hot.ItemName,
									RF_CHECKBADID));
								mgr.SetDisplay(msg);
							}
							break;

						// ReceiveGetNextReview returns only 0 to 7, and 0 is handled outside this
						// switch, so this branch is a guard.
						default:
							/* If all else fails */
							mgr.SetCurrentAction(RF_RECEIVEMENU1);
							break;
					}
				}
				else
				{
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
			}
			else
			{
				if (mgr.RX.StartsWith("*1"))
				{
					// F1 leaves ReviewIndex where it is and goes to RF_RECEIVEFILTER.
					mgr.SetCurrentAction(RF_RECEIVEFILTER);
				}
				else
				{
					if (mgr.RX.StartsWith("*2"))
					{
						// Clearing acts on the filter on screen. Vendor PO and PO number are
						// cleared together from either screen, and the confirm screen also clears
						// the vendor. Item id also clears the name and second description, and
						// item name clears those two.
						Cursor = mgr.ReviewIndex;
						switch (Cursor)
						{
							case 1:
								mgr.Hot.VendorPONumber = string.Empty;
								mgr.Hot.PONumber = 0;
								break;

							case 2:
								mgr.Hot.VendorPONumber = string.Empty;
								mgr.Hot.PONumber = 0;
								break;

							case 3:
								mgr.Hot.VendorID = string.Empty;
								mgr.Hot.ConfirmNumber = string.Empty;
								break;

							case 4:
								mgr.Hot.VendorID = string.Empty;
								break;

							case 5:
								mgr.Hot.CribBin = string.Empty;
								break;

							case 6:
								mgr.Hot.ItemID = string.Empty;
								mgr.Hot.ItemName = string.Empty;
								mgr.Hot.Description2 = string.Empty;
								break;

							case 7:
								mgr.Hot.ItemName = string.Empty;
								mgr.Hot.Description2 = string.Empty;
								break;
						}

						mgr.SetCurrentAction(RF_RECEIVEMENU1);
					}
					else
					{
						// "*3" calls NotPO before returning. "*4" and any other input return to
						// the first menu without clearing anything.
						if (mgr.RX.StartsWith("*3"))
						{
							mgr.NotPO();
							mgr.SetCurrentAction(RF_RECEIVEMENU1);
						}
						else
						{
							if (mgr.RX.StartsWith("*4"))
							{
								mgr.SetCurrentAction(RF_RECEIVEMENU1);
							}
							else
							{
								mgr.SetCurrentAction(RF_RECEIVEMENU1);
							}
						}
					}
				}
			}

			return true;
		}

	}
}
