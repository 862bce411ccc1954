/*
 * Screen handlers for moving stock or serialized items between crib bins and cribs on an RF
 * terminal. Each static handler takes the manager and a flag: when fOut is true it draws its
 * prompt with SetDisplay, and when false it reads the scan or key held in mgr.RX and picks the
 * next screen with SetCurrentAction. All progress is kept in mgr.Hot, so the screens depend on the
 * fields earlier steps filled in. The usual path is quantity or serial entry, then confirmation,
 * where TransferPreConfirm may first settle whether a serial's home crib moves, then completion
 * through TransferManager, then either the complete screen or a storage-space prompt. Input
 * starting with *1, *2 or *4 matches the F1, F2 and F4 choices printed in the prompts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{


        #region Transfer

        /// <summary>
        /// Counts STATION rows for the item in the given crib whose BinType is null or anything
        /// other than 1, so rows of BinType 1 are left out of the count.
        /// </summary>
        int ScrollCribBinsCount(string ItemID, int Crib) 
		{
			return WORMapperBusinessBase<STATION>.Count("Item={0} AND Crib={1} and (BinType IS NULL OR BinType <> 1) ", new object[] { ItemID, Crib });
		}
        void TransferPreConfirm()
        {
			// Stays false unless a serialized return policy picks a path below; the fallback at
			// the end then marks the transfer as not reassigning the home crib.
			bool BypassConfirm = false;
			if (!string.IsNullOrEmpty(Hot.RelocateDestinationCribBin))
			{
				// Serialized Returns Business Rules.
				Transfers t = WORMapperBusinessBase<Transfers>.Get(Hot.TransferID);
				if (t != null)
				{
					// (a) Transfer updates the ItemSerial.HomeCrib and ItemSerial.LastCribBin to the DestinationCribBin
					string SerialID = t.SerialId;

					// When the transfer record carries no serial, the serial scanned on this
					// terminal is used instead.
					if (string.IsNullOrEmpty(SerialID)) // like internal transfers only
					{
						SerialID = this.Hot.SerialId;
					}

					if (!string.IsNullOrEmpty(SerialID))
					{
						ItemSerial.ReturnOptions profile = GeneralDetermineSerializedReturnPolicy(SerialID);
						switch (profile)
						{
							case ItemSerial.ReturnOptions.SerializedReturns:
							case ItemSerial.ReturnOptions.SerializedReturnsAndAssigns:
								{
									// The global option defaults to 0 when unset, so with no
									// setting the home crib is reassigned without asking.
									int TransferReassignHomeCrib = Data.Util.GlobalSettingsCache.Get("Options", "TransferReassignHomeCrib", 0);

									// 1 sends the user to the yes/no home-crib screen, 0 accepts
									// reassignment, and any other value declines it.
									if(TransferReassignHomeCrib == 1 /*Ask Before*/){
										BypassConfirm = true;
										SetCurrentAction(RF_TRANSFERPICKHOMECRIB);
									}else if(TransferReassignHomeCrib == 0 /*Yes*/){
										BypassConfirm = true;
										Hot.SerialReturnAndAssignOK = true;
										Hot.SerialReturnAndAssignNoThanks = false;
										SetCurrentAction(RF_TRANSFERCONFIRM);
									}else { /*No*/
										BypassConfirm = true;
										Hot.SerialReturnAndAssignOK = false;
										Hot.SerialReturnAndAssignNoThanks = true;
										SetCurrentAction(RF_TRANSFERCONFIRM);
									}
								}
								break;
							case ItemSerial.ReturnOptions.SerializedAssigns:
								{
									BypassConfirm = true;
									Hot.SerialReturnAndAssignOK = true;
									Hot.SerialReturnAndAssignNoThanks = false;
									SetCurrentAction(RF_TRANSFERCONFIRM);
								}
								break;
							// These policies set nothing here, so the check after the switch
							// declines reassignment and goes to confirmation.
							case ItemSerial.ReturnOptions.SerializedNoReturns:
							default:
								{
								}
								break;
						};
					}
				}
			}
			// Setting NoThanks before returning to the confirm screen makes one of the two flags
			// true, so TransferConfirm shows its prompt instead of calling this method again.
			if(!BypassConfirm)
			{
				Hot.SerialReturnAndAssignNoThanks = true;
				SetCurrentAction(RF_TRANSFERCONFIRM);
			}
		}

        /// <summary>
        /// Counts transfers in the batch; a result of 1 is turned into 0, so a caller that tests
        /// for non-zero acts only on batches of two or more, for example 3 stays 3 and 1 becomes 0.
        /// </summary>
        int TransferMultiItemsInGroup(int GroupID)
        {
			int IDCount = 0;

			IDCount = WORMapperBusinessBase<Transfers>.Count("TransferBatchID={0}", new object[] { GroupID });
            if (IDCount == 1)
            {
                // The count cannot be 1 or else the ENTIRE contents of the group will be thrown away.
                // If user windows is setup with 2 transfers and a third is added, it is possible that the count
                // in that scanned group will be 1.
                IDCount = 0;
            }

			return IDCount;
        }

        /// <summary>
        /// Finds the open transfer (status 0 or 1) with the smallest Counter above LastTransferID
        /// in the current batch, checking the batch ID before the site batch ID; for counters 5, 7
        /// and 9 with LastTransferID 5 it returns 7, and it returns 0 when none remain or no batch
        /// is set.
        /// </summary>
        int TransferGetNextTransferIDForGroup(int LastTransferID)
        {
            Transfers t = null;
            if (Hot.GroupTransferID != 0)
            {
				t = WORMapperBusinessBase<Transfers>.GetFirst("TransferBatchID={0} and (TransferStatus=0 or TransferStatus=1) and Counter>{1}", "Counter", new object[] { Hot.GroupTransferID, LastTransferID });
			}
            else if (Hot.SiteGroupTransferID != 0)
            {
				t = WORMapperBusinessBase<Transfers>.GetFirst("SiteTransferBatchID={0} and (TransferStatus=0 or TransferStatus=1) and Counter>{1}", "Counter", new object[] { Hot.SiteGroupTransferID, LastTransferID });
			}
            return (t != null)?t.Counter:0;
        }

        /// <summary>
        /// Confirmation screen: the display side shows destination and transfer details, and the
        /// input side cancels, asks about splitting a group, or carries out one transfer or a whole
        /// group.
        /// </summary>
        static bool TransferConfirm(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
				// Neither home-crib flag is set yet, so the return policy is checked first; every
				// path in TransferPreConfirm that returns to this screen sets one flag.
				if (!mgr.Hot.SerialReturnAndAssignOK && !mgr.Hot.SerialReturnAndAssignNoThanks)
				{
					mgr.TransferPreConfirm();
				}
				else
				{
					string s1;
					// Destination text, in order of precedence: a destination bin, then a crib for
					// a single transfer, then a crib for a group, otherwise unknown.
					if (!string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
					{
						s1 = string.Format("TO {0}", mgr.Hot.RelocateDestinationCribBin);
					}
					else if(mgr.Hot.RelocateDestinationCrib != 0 && !mgr.IsGroupTransfer())
					{
						s1 = string.Format("TO Crib {0}", mgr.Hot.RelocateDestinationCrib);
					}
					else if (mgr.Hot.RelocateDestinationCrib != 0 && mgr.IsGroupTransfer())
					{
						s1 = string.Format("GROUP TO CRIB {0}", mgr.Hot.RelocateDestinationCrib);
					}
					else
					{
						s1 = "TO UNKNOWN";
					}

					string s2;
					// Group prompts show the site batch ID in preference to the batch ID, serial
					// prompts show the serial, and all others show the quantity.
					if(mgr.IsGroupTransfer())
					{
						if (mgr.Hot.SiteGroupTransferID != 0)
						{
							s2 = string.Format("@$_14!{0}\r\nTransfer ID {1}\r\nF1=Confirm F4=Cancel",
								s1, mgr.Hot.SiteGroupTransferID);
						}
						else
						{
							s2 = string.Format("@$_14!{0}\r\nTransfer ID {1}\r\nF1=Confirm F4=Cancel",
								s1, mgr.Hot.GroupTransferID);
						}
					}
					else if(!string.IsNullOrEmpty(mgr.Hot.SerialId))
					{
						if (mgr.Hot.SiteTransferID != 0)
						{
							s2 = string.Format("@$_14!{0}\r\nTransfer ID {1}\r\nID {2}\r\nF1=Confirm F4=Cancel",
								s1, mgr.Hot.SiteTransferID, mgr.Hot.SerialId);
						}
						else
						{
							s2 = string.Format("@$_14!{0}\r\nTransfer ID {1}\r\nID {2}\r\nF1=Confirm F4=Cancel",
								s1, mgr.Hot.TransferID, mgr.Hot.SerialId);
						}
					}
					else
					{
						if (mgr.Hot.SiteTransferID != 0)
						{
							s2 = string.Format("@$_14!{0}\r\nTransfer ID {1}\r\nQty = {2}\r\nF1=Confirm F4=Cancel",
								s1, mgr.Hot.SiteTransferID, mgr.Hot.TransferQuantity);
						}
						else
						{
							s2 = string.Format("@$_14!{0}\r\nTransfer ID {1}\r\nQty = {2}\r\nF1=Confirm F4=Cancel",
								s1, mgr.Hot.TransferID, mgr.Hot.TransferQuantity);
						}
					}

					mgr.SetDisplay(s2);
				}
			}
            else
            {
                // Cancel discards a destination bin that was created for this transfer but is no
                // longer needed and goes back to choosing a destination.
                if (mgr.RX.StartsWith("*4"))
                {
					mgr.GeneralRemoveNewlyCreatedButUselessCribBin(mgr.Hot.RelocateDestinationCribBin);
					mgr.NotCribBinPrefix();
					mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else if (mgr.Hot.GroupTransferIDPotential != 0 && mgr.TransferMultiItemsInGroup(mgr.Hot.GroupTransferIDPotential) != 0)
                {
                    mgr.SetCurrentAction(RF_TRANSFERASSERTDEGROUP);
                }
                else if (mgr.RX.StartsWith("*1"))
                {
                    int nNumberSucceeded = 0, nNumberFailed = 0;
					bool fSucceeded = false;

					// Moves one transfer at a time when it is not a group, or when a group is
					// being stepped through item by item (GroupTransferStatusInit non-zero);
					// otherwise the whole batch is moved at once below.
					if (!mgr.IsGroupTransfer() || (mgr.IsGroupTransfer() && mgr.Hot.GroupTransferStatusInit != 0))
					{
						Transfers t = WORMapperBusinessBase<Transfers>.Get(mgr.Hot.TransferID);
						if (t != null)
						{
							// When the source and destination bins match, ignoring case, there is
							// nothing to move, so the record is deleted and the step counts as a
							// success.
							if(!string.IsNullOrEmpty(t.CribBinFrom) && t.CribBinFrom.Equals(t.CribBinTo, StringComparison.OrdinalIgnoreCase))
							{
								t.Delete();
								t.Save();
								fSucceeded = true;
							}
							else
							{
								TransferRequest tr = TransferRequest.Create(t, TransferFlags.OverrideValidationDuringRestock);
								if (tr != null)
								{
									// A source bin chosen on the terminal replaces the one on the
									// transfer record.
									if (!string.IsNullOrEmpty(mgr.Hot.TransferCribBinFrom))
									{
										tr.CribBinFrom = mgr.Hot.TransferCribBinFrom;
									}
									if (mgr.Hot.RelocateDestinationCrib != 0)
									{
										tr.Flags |= TransferFlags.SetTrackingCrib;
										tr.TrackingCrib = mgr.Hot.RelocateDestinationCrib;
									}
									// Quantity comes from the record, with a null value treated as
									// 0, while TsfQuantity carries the amount entered on the
									// terminal.
									tr.Quantity = t.Quantity.GetValueOrDefault(0);
									if (!string.IsNullOrEmpty(mgr.Hot.SerialId))
									{
										tr.SerialId = mgr.Hot.SerialId;
									}
									tr.TsfQuantity = mgr.Hot.TransferQuantity;
									tr.LotNo = mgr.Hot.LotNumberAuto;
									tr.Flags |= TransferFlags.NewFIFOCribBin;

									/*
									 	Allow for re-assign the Home Crib of a serial / asset.
									 */
									if (mgr.Hot.SerialReturnAndAssignOK && !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
									{
										tr.NewHomeCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
									}

									// The destination bin is saved before completion, because the
									// success branches below check it to decide whether to ask for
									// storage space.
									mgr.Hot.TransferStorageCribBin = tr.CribBinTo;

									// The completed request is read back from the manager's list,
									// and its Succeeded flag or broken rules decide whether the
									// error screen is shown.
									TransferManager tm = TransferManager.CompleteOneTransfer(tr);
									tr = tm.TransferList[0];

									if (tr.IsFlagSet(TransferFlags.Succeeded))
									{
										fSucceeded = true;
									}
									else if (!tr.IsValid)
									{
										mgr.Hot.TransferError = tr.BrokenRulesCollection.ToString();
										mgr.SetCurrentAction(RF_TRANSFERERROR);
									}
									else
									{
										mgr.SetCurrentAction(RF_TRANSFERERROR);
									}
									// The manager is reset after its result has been read.
									tm.Init();
								}
							}
						}
					}
					else
					{
						WORMapperBusinessListBase<Transfers> l = null;
						if (mgr.Hot.GroupTransferID != 0)
						{
							l = WORMapperBusinessBase<Transfers>.GetList("TransferBatchID={0} and (TransferStatus=0 or TransferStatus=1)", string.Empty, new object[] { mgr.Hot.GroupTransferID });
						}
						else if (mgr.Hot.SiteGroupTransferID != 0)
						{
							l = WORMapperBusinessBase<Transfers>.GetList("SiteTransferBatchID={0} and (TransferStatus=0 or TransferStatus=1)", string.Empty, new object[] { mgr.Hot.SiteGroupTransferID });
						}

						// An empty or missing batch goes to the group-empty screen.
						if (l != null && l.Count > 0)
						{
							bool Exception = false;
							foreach (Transfers t in l)
							{
								// The loop stops at the first transfer that fails, so transfers
								// after it in the list are not attempted.
								if (Exception) break;

								nNumberSucceeded++;
								TransferRequest tr = TransferRequest.Create(t, TransferFlags.OverrideValidationDuringRestock);
								if (tr != null)
								{
									tr.Flags |= TransferFlags.SetTrackingCrib;
									tr.Flags |= TransferFlags.NewFIFOCribBin;
									tr.TrackingCrib = mgr.Hot.RelocateDestinationCrib;

									if (mgr.Hot.SerialReturnAndAssignOK && !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
									{
										tr.NewHomeCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
									}

									mgr.Hot.TransferStorageCribBin = tr.CribBinTo;

									TransferManager tm = TransferManager.CompleteOneTransfer(tr);
									tr = tm.TransferList[0];

									if (tr.IsFlagSet(TransferFlags.Succeeded))
									{
										nNumberFailed++;
									}
									else if (!tr.IsValid)
									{
										mgr.Hot.TransferError = tr.BrokenRulesCollection.ToString();
										Exception = true;
									}
									else
									{
										Exception = true;
									}
									tm.Init();
								}
							}

							// After the loop the two counters choose between error, empty, partial
							// and full success; only full success sets fSucceeded.
							if (Exception)
							{
								mgr.SetCurrentAction(RF_TRANSFERERROR);
							}
							else if (nNumberSucceeded == 0)
							{
								mgr.SetCurrentAction(RF_TRANSFERGROUPEMPTY);
							}
							else if (nNumberSucceeded > nNumberFailed)
							{
								mgr.SetCurrentAction(RF_TRANSFERGROUPPARTIAL);
							}
							else
							{
								fSucceeded = true;
							}
						}
						else
						{
							mgr.SetCurrentAction(RF_TRANSFERGROUPEMPTY);
						}
					}
					// Stepping through a group: the next open transfer's ID is placed in RX in the
					// /$T form and TransferScanID is called to load it, so the user moves straight
					// on to the next item.
					if (fSucceeded && mgr.IsGroupTransfer() && mgr.Hot.GroupTransferStatusInit != 0)
					{
						int NextID = mgr.TransferGetNextTransferIDForGroup(mgr.Hot.TransferID);
						if (NextID != 0)
						{
							mgr.RX = string.Format("/$T{0}", NextID);
						}
						// Add the quantity for the list to show.
						mgr.AddToTheList("TRANSFER", "", mgr.Hot.TransferItemNumber, mgr.Hot.SerialId, mgr.Hot.TransferItemName, 1);
						TransferScanID(mgr, false);
					}
                    else if (fSucceeded && mgr.IsGroupTransfer())
                    {
						// The group ID for the list line prefers the batch ID over the site batch
						// ID.
						string s1 = string.Empty;
						if (mgr.Hot.GroupTransferID != 0)
						{
							s1 = string.Format("GROUP TRANSFER {0}", mgr.Hot.GroupTransferID);
						}
						else if (mgr.Hot.SiteGroupTransferID != 0)
						{
							s1 = string.Format("GROUP TRANSFER {0}", mgr.Hot.SiteGroupTransferID);
						}
						string s2 = string.Format("TO CRIB {0}", mgr.Hot.RelocateDestinationCrib);

						// Add the quantity for the list to show.
						mgr.Hot.ItemQuantity = nNumberSucceeded;
						mgr.AddToTheList("TRANSFER", s2, "", "", s1, nNumberSucceeded);

						// The storage-space prompt is skipped when it is switched off or no
						// destination bin was recorded; otherwise the complete-space screen lets
						// the user choose.
						if (!mgr.fPromptForStorageSpace || string.IsNullOrEmpty(mgr.Hot.TransferStorageCribBin))
						{
							mgr.ClearTransfer();

							// A destination given as a bin is turned into its crib and the bin is
							// cleared, so the next transfer is offered that crib rather than the
							// same bin.
							if (mgr.Hot.RelocateDestinationCrib == 0 && !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
							{
								mgr.Hot.RelocateDestinationCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
								mgr.Hot.RelocateDestinationCribBin = string.Empty;
							}

							mgr.SetCurrentAction(RF_TRANSFERCOMPLETE);
						}
						else
						{
							mgr.SetCurrentAction(RF_TRANSFERCOMPLETESPACE);
						}

					}
                    else if (fSucceeded)
                    {
						// Single transfers add a list line with the entered quantity, naming the
						// crib when one was chosen and the bin otherwise.
						string s1 = string.Format("SINGLE TRANSFER {0}", mgr.Hot.TransferID); 
						string s2;
						if (mgr.Hot.RelocateDestinationCrib != 0)
						{
							s2 = string.Format("TO CRIB {0}", mgr.Hot.RelocateDestinationCrib);
						}
						else
						{
							s2 = string.Format("TO {0}", mgr.Hot.RelocateDestinationCribBin);
						}

						// Add the quantity for the list to show.
						mgr.AddToTheList("TRANSFER", s2, mgr.Hot.TransferItemNumber, mgr.Hot.SerialId, s1, mgr.Hot.TransferQuantity);

						if (!mgr.fPromptForStorageSpace || string.IsNullOrEmpty(mgr.Hot.TransferStorageCribBin))
						{
							mgr.ClearTransfer();

							if (mgr.Hot.RelocateDestinationCrib == 0 && !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
							{
								mgr.Hot.RelocateDestinationCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
								mgr.Hot.RelocateDestinationCribBin = string.Empty;
							}

							mgr.SetCurrentAction(RF_TRANSFERCOMPLETE);
						}
						else
						{
							mgr.SetCurrentAction(RF_TRANSFERCOMPLETESPACE);
						}
					}
				}
                else
                {
                    mgr.SetCurrentAction(RF_TRANSFERCONFIRM);
                }
			}

            return true;
        }
        /// <summary>
        /// Yes/no screen shown when the ask-before option applies: F1 accepts home-crib
        /// reassignment, F2 declines it, and anything else cancels in the same way as the confirm
        /// screen.
        /// </summary>
        private static bool TransferPickHomeCrib(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string s2 = string.Format("$_124!RESET HOME CRIB\r\nF1=YES\r\nF2=NO\r\nF4=CANCEL");
                mgr.SetDisplay(s2);
            }
            else
            {
                if (mgr.RX.StartsWith("*1"))
                {
                    mgr.Hot.SerialReturnAndAssignOK = true;
                    mgr.Hot.SerialReturnAndAssignNoThanks = false;
                    mgr.SetCurrentAction(RF_TRANSFERCONFIRM);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.Hot.SerialReturnAndAssignOK = false;
                    mgr.Hot.SerialReturnAndAssignNoThanks = true;
                    mgr.SetCurrentAction(RF_TRANSFERCONFIRM);
                }
                else
                { // Cancel Pressed
					mgr.GeneralRemoveNewlyCreatedButUselessCribBin(mgr.Hot.RelocateDestinationCribBin);
					mgr.NotCribBinPrefix();
					mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
				}
			}

            return true;
        }

        /// <summary>
        /// Serial entry screen: the prompt shows the source bin and its quantity, and a scan goes
        /// through several checks before the serial is accepted.
        /// </summary>
        private static bool TransferSerialID(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string s1 = mgr.FindAction(mgr.CurrentAction).pPrompt;
                string s2 = String.Format(s1, mgr.Hot.TransferCribBinFrom, mgr.Hot.TransferCribBinFromQuantity);
                mgr.SetDisplay(s2);
            }
            else
            {
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else if (string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.SetCurrentAction(RF_TRANSFERSERIALID);
                }
                else if (mgr.TransferLooksLikeAnotherDestination(mgr.RX))
                { // in case the scan got away from the user
                    RFMgr.TransferDestination(mgr, false);
                }
                else if (mgr.LikeTransferID(mgr.RX))
                { // in case the scan got away from the user
                    RFMgr.TransferScanID(mgr, false);
                }
                else
                {
                    // A bare serial gets the /S prefix so it can be checked as a serial scan; for
                    // example ABC123 becomes /SABC123 and the serial taken from it is ABC123.
                    if (mgr.RX[0] != '/')
                    {
                        mgr.RX = "/S" + mgr.RX;
                    }

                    if (mgr.LikeSerialID(mgr.RX))
                    {
                        mgr.NotSerial();
                        string serialid = mgr.RX.Substring(2);
						string AssetTagForAssets;

						if (mgr.GenericNoSlashSerial(serialid, out AssetTagForAssets))
                        {
                            mgr.GeneralGetSerialStatus(serialid);

							// The serial must be assigned to the chosen source bin, compared
							// without regard to case.
							if (!mgr.Hot.TransferCribBinFrom.Equals(mgr.Hot.SerialAssignedCribBin, StringComparison.OrdinalIgnoreCase))
							{
								mgr.SetCurrentAction(RF_TRANSFERNOTASSIGNED);
							}
							else if(mgr.Hot.SerialStatus != (int)StatusType.CheckedIn 
								&& mgr.Hot.SerialStatus != (int)StatusType.CheckedInBadCount 
								&& mgr.Hot.SerialStatus != (int)StatusType.CheckedInEmpty 
								&& mgr.Hot.SerialStatus != (int)StatusType.CheckedInBadCountEmpty)
							{
								mgr.SetCurrentAction(RF_TRANSFERNOTCHECKEDIN);
							}
							else
							{
								mgr.Hot.SerialId = serialid;
								mgr.Hot.SerialCertDate = mgr.GeneralGetCertDate(mgr.Hot.SerialId);
								mgr.SetCurrentAction(RF_TRANSFERCONFIRM);
							}
                        }
						else
						{
							mgr.SetCurrentAction(RF_TRANSFERBADSERIALID);
						}
                    }
                    else
                    {
                        mgr.SetCurrentAction(RF_TRANSFERBADSERIALID);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows a quantity error prompt; the denied prompt is given two values and the others
        /// three, and any key returns to quantity entry.
        /// </summary>
        private static bool TransferBadQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string s1 = mgr.FindAction(mgr.CurrentAction).pPrompt;
                string s2;
				if(mgr.CurrentAction == RF_TRANSFERQUANTITYDENIED)
				{
					s2 = String.Format(s1, mgr.Hot.TransferCribBinFrom, mgr.Hot.TransferQuantity);
				}
				else
				{
					s2 = String.Format(s1, mgr.Hot.TransferCribBinFrom, mgr.Hot.TransferCribBinFromQuantity, mgr.Hot.TransferQuantity);
				}
                mgr.SetDisplay(s2);
            }
            else
            {
                mgr.SetCurrentAction(RF_TRANSFERQUANTITY);
            }
            return true;
        }
        private static bool TransferQuantity(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                // Status 1 skips quantity entry and goes straight to confirmation.
                if (mgr.Hot.TransferStatus == 1)
                {
                    mgr.SetCurrentAction(RF_TRANSFERCONFIRM);
                }
                else
                {
                    string s1 = mgr.FindAction(mgr.CurrentAction).pPrompt;
                    string s2;
					if (mgr.CurrentAction == RF_TRANSFERQUANTITYDENIED)
					{
						s2 = String.Format(s1, mgr.Hot.TransferCribBinFrom, mgr.Hot.TransferQuantity);
					}
					else
					{
						s2 = String.Format(s1, mgr.Hot.TransferCribBinFrom, mgr.Hot.TransferCribBinFromQuantity, mgr.Hot.TransferQuantity);
					}
					mgr.SetDisplay(s2);
                }
            }
            else
            {
				bool fOkUseDefaultQty = false;
                bool fOkToDelete = false;
                
                if (mgr.RX.StartsWith("*4"))
                {
                    mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
                }
                else if (mgr.TransferLooksLikeAnotherDestination(mgr.RX))
                { // in case the scan got away from the user
                    RFMgr.TransferDestination(mgr, false);
                }
                else if (mgr.LikeTransferID(mgr.RX))
                { // in case the scan got away from the user
                    RFMgr.TransferScanID(mgr, false);
                }
                else
                {
                    bool fOkay;
                    int qty = 0;
                    fOkay = true;

					// An empty entry accepts the quantity already stored on the transfer and marks
					// it as the default for the skip-confirmation check.
					if (string.IsNullOrEmpty(mgr.RX))
					{
						qty = mgr.Hot.TransferQuantity;
						fOkUseDefaultQty = true;
					}
                    else if (!string.IsNullOrEmpty(mgr.RX) && string.IsNullOrEmpty(mgr.Hot.SerialId))
                    {
						// Entries longer than eight characters are rejected before conversion, so
						// for example 123456789 is out of range.
						if (mgr.RX.Length > 8)
						{
							fOkay = false;
						}
						else
						{
							int ans = mgr.atol(mgr.RX);
                            // An entry that converts to zero and starts with '0' asks to delete
                            // the transfer when that option is on; other zero, negative or
                            // too-large values are out of range.
                            if (mgr.fDeleteTransfersOnZeroQty && ans == 0 && mgr.RX[0] == '0')
                            {
                                fOkToDelete = true;
                            }
                            else if (ans > mgr.ULONG_MAX || ans == 0 || ans < 0)
                            {
                                fOkay = false;
                            }
                            else
                            {
                                qty = ans;
                            }
                        }
                    }

                    if (fOkToDelete)
                    {
                        mgr.SetCurrentAction(RF_TRANSFERDELETE);
                    }
                    else if (fOkay == false || qty == 0)
                    {
                        mgr.SetCurrentAction(RF_TRANSFEROUTOFRANGE);
                    }
					else if(mgr.Hot.TransferType != (int)TransferType.TransferSourceCribBinScannedItemFast
						&& mgr.Hot.TransferType != (int)TransferType.TransferSourceCribBinRetypeQuantityRequired
						 && mgr.Hot.TransferQuantity < qty)
					{
						mgr.SetCurrentAction(RF_TRANSFERQUANTITYDENIED);
					}
					else
					{
						// Site transfers, single or grouped, are never allowed more than their
						// stored quantity, whatever the transfer type.
						if((mgr.Hot.SiteTransferID != 0 || mgr.Hot.SiteGroupTransferID != 0) && mgr.Hot.TransferQuantity < qty)
						{
							mgr.SetCurrentAction(RF_TRANSFERQUANTITYDENIED);
						}
						else if (mgr.Hot.TransferCribBinFromQuantity < qty)
                        {
                            mgr.SetCurrentAction(RF_TRANSFERQUANTITYBIG);
                        }
                        else
                        {
                            mgr.Hot.TransferQuantity = qty;
                            // When confirmation is skipped, RX is set to *1 and the confirm
                            // handler is called directly, as if F1 had been pressed.
                            if (mgr.fSkipTransferConfirmationAllCases || (mgr.fSkipTransferConfirmation && fOkUseDefaultQty))
                            {
                                mgr.RX = "*1";
                                TransferConfirm(mgr, false);
                            }
                            else
                            {
                                mgr.SetCurrentAction(RF_TRANSFERCONFIRM);
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Lets the user change the source bin by keeping the current one, scrolling, or scanning a
        /// bin or the item; any input it cannot classify goes back to choosing a destination.
        /// </summary>
        private static bool TransferChangeSource(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                string s2;
                if (!string.IsNullOrEmpty(mgr.Hot.TransferCribBinFrom))
                {
                    // When a source bin is already set, F1 offers Hot.CribBin as the choice to
                    // keep.
                    s2 = string.Format("124!Scan Source CribBin\r\nF1={0}\r\nF2=SCROLL F4=Cancel", mgr.Hot.CribBin);
                }
                else
                {
                    s2 = string.Format("24!Scan Source CribBin\r\nF2=SCROLL F4=Cancel");
                }
                mgr.SetDisplay(s2);
            }
            else if(string.IsNullOrEmpty(mgr.RX))
			{
				mgr.SetCurrentAction(RF_TRANSFERCHANGESOURCE);
			}
            else if (mgr.RX.StartsWith("*4"))
            {
                mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
            }
            else if (mgr.RX.StartsWith("*1"))
            {
                mgr.TransferDetermineNextStep(false);
            }
            else if (mgr.RX.StartsWith("*2"))
            {
                mgr.SetCurrentAction(RF_TRANSFERSOURCESCROLL);
            }
            else if (mgr.LikeCribBinPrefixID(mgr.RX))
            {
				// A prefixed scan drops its three prefix characters, and the helper returns a
				// replacement bin and a count; the source changes only when the count is positive
				// and a bin came back, and otherwise no new screen is set here.
				string CribBin = mgr.RX.Substring(3);
				string CribBinSubstituteString;
				int ScrollCribBinsCount;

				CribBinSubstituteString = mgr.AlthoughItemScannedPretendCribBinScannedWithinSpace(mgr.Hot.TransferItemNumber, out ScrollCribBinsCount, CribBin);

				if(ScrollCribBinsCount > 0 && !string.IsNullOrEmpty(CribBinSubstituteString))
				{
                    mgr.Hot.TransferCribBinFrom = CribBinSubstituteString;
                    mgr.TransferValidateSourceCribBin(mgr.Hot.TransferCribBinFrom);
                    mgr.Hot.TransferCribBinFromQuantity = mgr.GetCurrentQuantity(mgr.Hot.TransferCribBinFrom);
                    mgr.TransferDetermineNextStep(false);
                }
            }
            else if (mgr.LikeCribBinID(mgr.RX))
            {
				bool fCompletelyFound = false;

				// A plain bin scan is accepted only if the bin exists and holds the item being
				// transferred, compared without regard to case.
				STATION st2 = WORMapperBusinessBase<STATION>.Get(mgr.RX.Substring(2));
				if(st2 != null)
				{
					if(st2.Item.Equals(mgr.Hot.TransferItemNumber, StringComparison.OrdinalIgnoreCase))
					{
						fCompletelyFound = true;
					}
				}

				if(fCompletelyFound)
				{
					mgr.Hot.TransferCribBinFrom = mgr.RX.Substring(2);
                    mgr.TransferValidateSourceCribBin(mgr.Hot.TransferCribBinFrom);
                    mgr.Hot.TransferCribBinFromQuantity = mgr.GetCurrentQuantity(mgr.Hot.TransferCribBinFrom);
                    mgr.TransferDetermineNextStep(false);
                }
                else
                {
                    mgr.SetCurrentAction(RF_TRANSFERSOURCENOMATCH);
                }
            }
            else if (mgr.LikeItemID(mgr.RX))
            {
                // Scanning the item itself opens the bin list for that item, and a different item
                // gives the no-match screen.
                if (mgr.RX.Substring(2).Equals(mgr.Hot.TransferItemNumber, StringComparison.OrdinalIgnoreCase))
                {
                    mgr.SetCurrentAction(RF_TRANSFERSOURCESCROLL);
                }
                else
                {
                    mgr.SetCurrentAction(RF_TRANSFERSOURCENOMATCH);
                }
            }
            else 
            {
				// could not determine, we go back to default state
                mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
            }
            return true;
        }
        private static bool TransferCompleteSpace(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                // F1 goes on to choose storage space; F2 finishes without it, clearing the
                // transfer, turning a destination bin into its crib and resetting the storage
                // destination before returning to transfer-ID scanning.
                if (mgr.RX.StartsWith("*1"))
                {
                    mgr.SetCurrentAction(RF_TRANSFERSPACE);
                }
                else if (mgr.RX.StartsWith("*2"))
                {
                    mgr.ClearTransfer();
                    if (mgr.Hot.RelocateDestinationCrib == 0 && !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
                    {
                        mgr.Hot.RelocateDestinationCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
                        mgr.Hot.RelocateDestinationCribBin = string.Empty;
                    }
                    mgr.Hot.CribBinStorageSpaceDestination = 0;
                    mgr.SetCurrentAction(RF_TRANSFERSCANID);
                }
                else
                {
                    mgr.SetCurrentAction(6);
                }
            }
            return true;
        }
        #endregion //Transfer
    }
}
