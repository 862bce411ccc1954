/*
 * Handles the transfer screens of the RF handheld flow. Each static handler takes the manager and
 * a flag: when fOut is true it draws the screen, and when false it reads the operator's input from
 * mgr.RX and picks the next state with SetCurrentAction. Transfer, destination and bin details are
 * shared between screens through mgr.Hot. TransferScanID is the central router; several handlers
 * re-enter it or another handler's input path directly by setting RX first. TransferInitScroll
 * fills pTScroll with the pending transfers behind a scanned individual, group or site ID.
 */
using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;


namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{
		#region RF TRANSFER Actions

		/// <summary>
		/// Transfer-ID screen. On output it puts a destination phrase into the action's prompt. On
		/// input it turns the scan into a transfer ID, optionally via a serial ID or alt scan code,
		/// loads that transfer, and routes on the destination already held in Hot: a bin, a crib,
		/// or a bin prefix. Always returns true.
		/// </summary>
		static bool TransferScanID(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				// A chosen destination crib wins over a bin, so the bin is cleared and the prompt
				// and later checks see only one kind of destination.
				if (mgr.Hot.RelocateDestinationCrib != 0)
				{
					mgr.Hot.RelocateDestinationCribBin = string.Empty;
				}

				// The first matching phrase is used, in this order: bin, crib (single or group),
				// bin prefix with a "+" suffix, then "TO UNKNOWN". Example: crib 5 during a group
				// transfer gives "GROUP TO CRIB 5".
				string tw;
				if (!string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
				{
					tw = (string.Format("TO {0}", mgr.Hot.RelocateDestinationCribBin));
				}
				else if (mgr.Hot.RelocateDestinationCrib != 0 && !mgr.IsGroupTransfer())
				{
					tw = (string.Format("TO CRIB {0}", mgr.Hot.RelocateDestinationCrib));
				}
				else if (mgr.Hot.RelocateDestinationCrib != 0 && mgr.IsGroupTransfer())
				{
					tw = (string.Format("GROUP TO CRIB {0}", mgr.Hot.RelocateDestinationCrib));
				}
				else if (!string.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
				{
					tw = (string.Format("TO {0}+", mgr.Hot.CribBinPrefix));
				}
				else
				{
					tw = (string.Format("TO UNKNOWN"));
				}

				// The phrase is passed as the {0} argument of the current action's prompt pattern.
				string xx = string.Format(mgr.FindAction((mgr.CurrentAction)).pPrompt, tw);
				mgr.SetDisplay(xx);
			}
			else
			{
				#region Special cases

				// Stays true unless a scanned serial ID is turned into a transfer-ID scan; the
				// source-bin path below calls NotSerial only while it is true.
				bool areNotUsingTransferU = true;

				//serial id for transfer id
				if (mgr.fAcceptSerialIDForTransferID && !string.IsNullOrEmpty(mgr.RX) && mgr.RX[0] != '*')
				{
					// Runs only when the option is on and the input is non-empty and not a key
					// code (leading '*'). The serial-ID form drops its two-character prefix, the
					// alt-scan form drops two characters and looks up ItemSerial by AltScanCode,
					// and any other input not starting with '/' is taken whole.
					string sSerialID = string.Empty;

					if (mgr.LikeSerialID(mgr.RX))
					{
						sSerialID = mgr.RX.Substring(2);
					}
					else if (mgr.LikeAltScanCode(mgr.RX))
					{
						string query = mgr.RX.Substring(2);
						var phUtilities = ItemSerial.GetFirst("AltScanCode={0}", string.Empty, query);
						if (phUtilities != null)
							sSerialID = phUtilities.SerialID;
					}
					else if (mgr.RX[0] != '/')
					{
						sSerialID = mgr.RX; //Treat as serial number
					}

					//If there is no '/', then it is likely a serial number was scanned
					if (!(string.IsNullOrEmpty(sSerialID)))
					{
						Transfers xit;
						// The first transfer found with that serial replaces RX with "/$T" plus
						// its Counter. For example, counter 1234 gives "/$T1234", so the rest of
						// the handler runs as if that transfer ID had been scanned.
						xit = Transfers.GetFirst("SerialID={0}", string.Empty, sSerialID);
						if (xit != null)
						{
							//found serial ID that was scanned, so mimic a transfer id scan
							mgr.RX = string.Format("/$T{0}", xit.Counter);
							areNotUsingTransferU = false;
						}
					}
				}

				#endregion

				// "*4" is the cancel key, shown as F4 in this file's prompts. It is tested before
				// the empty check.
				if (mgr.RX.StartsWith("*4"))
				{
					//cancel
					mgr.SetCurrentAction(6);
				}
				else if (string.IsNullOrEmpty(mgr.RX))
				{
					// Empty input redraws this same screen.
					mgr.SetCurrentAction(RF_TRANSFERSCANID);
				}
				else
				{
					// Only single transfers go through ID validation. For a group transfer with no
					// crib yet, the crib is taken from the bin prefix.
					if (!mgr.IsGroupTransfer())
					{
						mgr.RX = mgr.TransferValidateTransferID(mgr.RX);
					}

					if (mgr.IsGroupTransfer() && mgr.Hot.RelocateDestinationCrib == 0
						&& !string.IsNullOrEmpty(mgr.Hot.CribBinPrefix))
					{
						mgr.Hot.RelocateDestinationCrib = STATION.CribOf(mgr.Hot.CribBinPrefix);
					}

					// Input not starting with '/' is given to GenericTransferDestinationDetective,
					// and the result is first checked as a possible new destination.
					if (mgr.RX[0] != '/')
					{
						mgr.RX = mgr.GenericTransferDestinationDetective(mgr.RX);
					}

					// A scan that looks like a destination goes to TransferDestination's input
					// path, so the operator can change the destination from this screen.
					if (mgr.TransferLooksLikeAnotherDestination(mgr.RX))
					{
						TransferDestination(mgr, false);
					}
					else if (mgr.IsGroupTransfer() && mgr.Hot.RelocateDestinationCrib == 0)
					{
						//source crib
						mgr.SetCurrentAction(RF_TRANSFERGROUPDENIED);
					}
					else if (mgr.IsGroupTransfer() && mgr.Hot.GroupTransferStatusInit == 0)
					{
						mgr.SetCurrentAction(RF_TRANSFERCONFIRM);
					}
					else if (mgr.LikeTransferID(mgr.RX))
					{

						// Earlier transfer state is cleared before TransferPullTransferIDInfo
						// loads the scanned transfer into Hot. A false result leads to the bad-ID
						// screen.
						mgr.NotTransfer();
						if (mgr.TransferPullTransferIDInfo(mgr.RX))
						{
							// When only a crib was chosen and the transfer's own target bin lies
							// in that crib, the destination is narrowed to that bin. Its storage
							// space is read and the crib is zeroed. Example: destination crib 3
							// and a target bin in crib 3 make that bin the destination.
							if (!mgr.IsGroupTransfer() && string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin)
								&& mgr.Hot.RelocateDestinationCrib != 0
								&& !string.IsNullOrEmpty(mgr.Hot.TransferCribBinTo) &&
								STATION.CribOf(mgr.Hot.TransferCribBinTo) ==
								mgr.Hot.RelocateDestinationCrib)
							{
								mgr.Hot.RelocateDestinationCribBin = mgr.Hot.TransferCribBinTo;
								mgr.Hot.CribBinStorageSpaceDestination =
									mgr.GeneralGetStorageSpace(mgr.Hot.RelocateDestinationCribBin);
								mgr.Hot.RelocateDestinationCrib = 0;
							}

							// A transfer that needs a serial ID, or an unreceived PO headed to a
							// specific bin, must pass through the inspect screen first.
							if (mgr.TransferShouldHaveSerialID()
								|| ((mgr.Hot.TransferPONotReceived
									 && mgr.Hot.RelocateDestinationCrib == 0 &&
									 !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))))
							{
								mgr.SetCurrentAction(RF_TRANSFERMUSTINSPECT);
							}
							else
							{
								// Any explicit destination must pass GeneralChangeCribBinOK
								// against the transfer's original target before either of the two
								// paths below runs.
								if ((mgr.Hot.RelocateDestinationCrib != 0 || !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
									&& !mgr.GeneralChangeCribBinOK(mgr.Hot.TransferCribBinTo, mgr.Hot.TransferCribTo,
										mgr.Hot.RelocateDestinationCribBin, mgr.Hot.RelocateDestinationCrib, true))
								{
									mgr.SetCurrentAction(RF_TRANSFERBINDENIED);
								}
								else if (mgr.Hot.TransferCurrentCrib == 0
									&& !string.IsNullOrEmpty(mgr.Hot.TransferCribBinFrom))
								{
									// This path is for a transfer with no current crib but a
									// source bin. Serial state is kept when the scan came from a
									// serial ID.
									if (areNotUsingTransferU)
									{
										mgr.NotSerial();
									}

									// Source quantity is the bin's current count. A transfer
									// already in Scanned status uses its own quantity instead, and
									// a serialized transfer forces the moved quantity to 1.
									mgr.TransferValidateSourceCribBin(mgr.Hot.TransferCribBinFrom);
									mgr.Hot.TransferCribBinFromQuantity =
										mgr.GetCurrentQuantity(mgr.Hot.TransferCribBinFrom);
									if (mgr.Hot.TransferStatus == (int)Transfers.TransferStatusEnum.Scanned)
									{
										mgr.Hot.TransferCribBinFromQuantity = mgr.Hot.TransferQuantity;
									}
									if (mgr.Hot.TransferSerialized)
									{
										mgr.Hot.TransferQuantity = 1;
									}

									// A prefix with no bin yet becomes a concrete bin for the
									// item. ItemID is set to the item so the match test below
									// passes.
									if (!string.IsNullOrEmpty(mgr.Hot.CribBinPrefix) &&
										string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
									{
										mgr.Hot.RelocateDestinationCribBin = mgr.TransferPrefixToCribBin(mgr.Hot.CribBinPrefix,
											mgr.Hot.TransferItemNumber);
										mgr.Hot.ItemID = mgr.Hot.TransferItemNumber;
									}

									// This sentinel means no bin could be created. Bin and prefix
									// are both cleared so the next attempt starts fresh.
									if (mgr.Hot.RelocateDestinationCribBin.Equals(mgr.CANNOTCREATECRIBBIN,
										 StringComparison.OrdinalIgnoreCase))
									{
										//Couldn't create a cribbin
										mgr.Hot.RelocateDestinationCribBin = string.Empty;
										mgr.Hot.CribBinPrefix = string.Empty;
										mgr.SetCurrentAction(RF_TRANSFERNOPRIMARYD);
									}
									else if (!string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
									{
										//this is the cribbin that the item's going to 
										if (!mgr.GeneralChangeCribBinOK(mgr.Hot.TransferCribBinTo, mgr.Hot.TransferCribTo,
											mgr.Hot.RelocateDestinationCribBin, mgr.Hot.RelocateDestinationCrib, true))
										{
											mgr.SetCurrentAction(RF_TRANSFERBINDENIED);
										}
										else if (mgr.Hot.RelocateDestinationCribBin.Equals(mgr.Hot.TransferCribBinTo,
											 StringComparison.OrdinalIgnoreCase))
										{
											//SAME BIN which is fine
											mgr.TransferDetermineNextStep(true);
										}
										else
										{
											// fBinOk changes only when the bin holds no item and
											// is newly created or awaiting assignment.
											// LocateAssignmentOK then decides, and on success the
											// item is recorded. On failure the destination falls
											// back to the master crib.
											bool fBinOk = true;
											if (string.IsNullOrEmpty(mgr.Hot.ItemID))
											{
												if (mgr.Hot.fCribBinNewlyCreated || mgr.Hot.fCribBinToBeAssigned)
												{
													fBinOk = mgr.LocateAssignmentOK(mgr.Hot.TransferItemNumber,
														mgr.Hot.RelocateDestinationCribBin);
													if (fBinOk)
													{
														mgr.Hot.ItemID = mgr.Hot.TransferItemNumber;
													}
												}
											}
											if (!fBinOk)
											{
												mgr.Hot.RelocateDestinationCrib = mgr.Hot.MasterCrib;
												mgr.SetCurrentAction(RF_TRANSFERNOPRIMARY);
											}
											else if (mgr.Hot.ItemID.Equals(mgr.Hot.TransferItemNumber,
												StringComparison.OrdinalIgnoreCase))
											{
												if (mgr.Hot.fCribBinToBeAssigned)
												{
													// A bin awaiting assignment is confirmed
													// automatically by feeding "*1" to
													// TransferChangeBin's input path. Otherwise the
													// operator is asked.
													mgr.RX = "*1";
													TransferChangeBin(mgr, false);
												}
												else
												{
													mgr.SetCurrentAction(RF_TRANSFERCHANGEBIN);
												}

											}
											else if (string.IsNullOrEmpty(mgr.Hot.ItemID))
											{
												// The bin holds no item and could not be assigned
												// one.
												mgr.SetCurrentAction(RF_TRANSFERDESTUNASSIGNED);
											}
											else
											{
												// The bin already belongs to a different item.
												mgr.SetCurrentAction(RF_TRANSFERBADMATCH);
											}
										}
									}
									else if (mgr.Hot.RelocateDestinationCrib != 0)
									{
										// For a crib destination equal to the transfer's target
										// crib, ScrollCribBinsCount counts that crib's bins for
										// the item. Zero shows the no-bin screen; otherwise the
										// operator chooses a new or existing bin. Any other crib
										// goes straight to TransferDetermineNextStep.
										if (mgr.Hot.RelocateDestinationCrib != 0
											&& mgr.Hot.RelocateDestinationCrib == mgr.Hot.TransferCribTo)
										{
											mgr.Hot.TransferCribBinToTargets =
												mgr.ScrollCribBinsCount(mgr.Hot.TransferItemNumber, mgr.Hot.TransferCribTo);
											if (mgr.Hot.TransferCribBinToTargets == 0)
											{
												mgr.SetCurrentAction(RF_TRANSFERNOBIN);
											}
											else
											{
												mgr.SetCurrentAction(RF_TRANSFERIFNEWOREXISTING);
											}
										}
										else
										{
											mgr.TransferDetermineNextStep(true);
										}
									}
									else
									{
										// Neither a bin nor a crib destination is set.
										mgr.SetCurrentAction(RF_TRANSFERNOTDONE);
									}
								}
								else
								{

									//In the case of using a cribbin prefix, compute the cribbin prefix
									if (!string.IsNullOrEmpty(mgr.Hot.CribBinPrefix) &&
										string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin) &&
										mgr.Hot.RelocateDestinationCrib == 0)
									{
										// This path covers transfers with a current crib or no
										// source bin. The prefix is applied only when no crib
										// destination is set either.
										mgr.Hot.RelocateDestinationCribBin =
											mgr.TransferPrefixToCribBin(mgr.Hot.CribBinPrefix, mgr.Hot.TransferItemNumber);
										mgr.Hot.ItemID = mgr.Hot.TransferItemNumber;
									}

									if (mgr.Hot.RelocateDestinationCribBin.Equals(mgr.CANNOTCREATECRIBBIN,
											StringComparison.OrdinalIgnoreCase))
									{
										//Couldn't create a cribbin
										mgr.Hot.RelocateDestinationCribBin = string.Empty;
										mgr.Hot.CribBinPrefix = string.Empty;
										mgr.SetCurrentAction(RF_TRANSFERNOPRIMARYD);
									}
									else if (!string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin)
										&& mgr.Hot.RelocateDestinationCrib == 0)
									{
										//this is the cribbin that the item's going to
										if (!mgr.GeneralChangeCribBinOK(mgr.Hot.TransferCribBinTo, mgr.Hot.TransferCribTo,
											mgr.Hot.RelocateDestinationCribBin, mgr.Hot.RelocateDestinationCrib, true))
										{
											mgr.SetCurrentAction(RF_TRANSFERBINDENIED);
										}
										else if (mgr.Hot.RelocateDestinationCribBin.Equals(mgr.Hot.TransferCribBinTo,
											 StringComparison.OrdinalIgnoreCase))
										{
											//SAME BIN which is fine
											mgr.TransferDetermineNextStep(true);
										}
										else
										{
											// Unlike the source-bin path, only a bin awaiting
											// assignment is tried and there is no fallback to the
											// master crib. A failed assignment leaves ItemID empty
											// and shows the unassigned screen.
											if (string.IsNullOrEmpty(mgr.Hot.ItemID) && mgr.Hot.fCribBinToBeAssigned &&
												mgr.LocateAssignmentOK(mgr.Hot.TransferItemNumber,
													mgr.Hot.RelocateDestinationCribBin))
											{
												mgr.Hot.ItemID = mgr.Hot.TransferItemNumber;
											}

											if (string.IsNullOrEmpty(mgr.Hot.ItemID))
											{
												mgr.SetCurrentAction(RF_TRANSFERDESTUNASSIGNED);
											}
											else if (mgr.Hot.ItemID.Equals(mgr.Hot.TransferItemNumber,
												StringComparison.OrdinalIgnoreCase))
											{
												if (mgr.Hot.fCribBinToBeAssigned)
												{
													mgr.RX = "*1";
													TransferChangeBin(mgr, false);
												}
												else
												{
													mgr.SetCurrentAction(RF_TRANSFERCHANGEBIN);
												}

											}
											else
											{
												mgr.SetCurrentAction(RF_TRANSFERBADMATCH);
											}
										}
									}
									else if (!mgr.IsGroupTransfer()
										&& mgr.Hot.RelocateDestinationCrib != 0
										&& mgr.Hot.RelocateDestinationCrib == mgr.Hot.TransferCribTo)
									{
										// Same bin count as above, but only for single transfers.
										mgr.Hot.TransferCribBinToTargets =
											mgr.ScrollCribBinsCount(mgr.Hot.TransferItemNumber, mgr.Hot.TransferCribTo);
										if (mgr.Hot.TransferCribBinToTargets == 0)
										{
											mgr.SetCurrentAction(RF_TRANSFERNOBIN);
										}
										else
										{
											mgr.SetCurrentAction(RF_TRANSFERIFNEWOREXISTING);
										}
									}
									else
									{
										// Every other combination is left to
										// TransferDetermineNextStep.
										mgr.TransferDetermineNextStep(true);
									}

								}
							}
						}
						else
						{
							mgr.SetCurrentAction(RF_TRANSFERBADID);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_TRANSFERBADID);
					}
				}
			}
			return true;
		}


		/// <summary>
		/// Message-only screen. Any input returns to destination entry.
		/// </summary>
		static bool TransferNoPrimaryDestination(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
			}
			return true;
		}

		#region Transfer Management

		#region Transfer Scroll

		/// <summary>
		/// Loads the pending transfers (status 0 or 1, ordered by Counter) named by a scanned ID
		/// into pTScroll, resets the index to 0, and sets Hot.TransferID from the first row.
		/// Returns true when a row was found. The letter after "/$" selects the key: "T" means
		/// Counter, "TG" TransferBatchID, "U" SiteTransferNo and "UG" SiteTransferBatchID.
		/// </summary>
		bool TransferInitScroll(string TheTID)
		{
			string query = string.Empty;
			bool ok = false;
			var ts = TheTID;

			//fix in case of wand problem
			if (ts[0] != '/')
			{
				if (ts[0] >= '0' && ts[0] <= '9')
				{
					ts = "/$T" + ts;
				}
				else if (ts[0] >= 'T' || ts[0] <= 'U')
				{
					ts = "/$" + ts;
				}
			}
			// Uppercasing lets lowercase letters match. Index 2 holds the kind letter and index 3
			// the optional G.
			ts = ts.ToUpperInvariant();
			if (ts[2] == 'T')
			{
				if (ts[3] == 'G')
				{
					query = ts.Substring(4);
					// Group lookup. GroupTransferID comes from the first row's batch ID. On
					// failure the text "ID x INVALID" is left in strTransferID for display.
					pTScroll.pTScrollList = Transfers.GetList("TransferBatchID={0} and (TransferStatus=0 or TransferStatus=1)", "Counter",
						query);
					pTScroll.CurrentIndex = 0;
					pTScroll.cTotalItems = pTScroll.pTScrollList.Count;
					if (pTScroll.pTScrollList.Count > 0)
					{
						ok = true;
						Hot.TransferID = pTScroll.pTScrollList[pTScroll.CurrentIndex].Counter;
						Hot.GroupTransferID =
							pTScroll.pTScrollList[pTScroll.CurrentIndex].TransferBatchId.GetValueOrDefault(0);
					}
					else
					{
						Hot.strTransferID = string.Format("ID {0} INVALID", query);
					}
				}
				else
				{
					query = ts.Substring(3);
					pTScroll.pTScrollList = Transfers.GetList("Counter={0} and (TransferStatus=0 or TransferStatus=1)", "Counter",
						query);
					pTScroll.CurrentIndex = 0;
					pTScroll.cTotalItems = pTScroll.pTScrollList.Count;
					if (pTScroll.pTScrollList.Count > 0)
					{
						// A single transfer is accepted and shown as "ID x", where x is the
						// scanned number.
						if (pTScroll.pTScrollList[pTScroll.CurrentIndex].TransferBatchId.GetValueOrDefault(0) != 0)
						{
							ok = true;
							Hot.strTransferID = string.Format("ID {0}", query);
							Hot.TransferID = pTScroll.pTScrollList[pTScroll.CurrentIndex].Counter;
						}
						else if (pTScroll.pTScrollList[pTScroll.CurrentIndex].TransferBatchId.GetValueOrDefault(0) == 0)
						{
							ok = true;
							Hot.strTransferID = string.Format("ID {0}", query);
							Hot.TransferID = pTScroll.pTScrollList[pTScroll.CurrentIndex].Counter;
						}
						else
						{
							pTScroll.pTScrollList = Transfers.GetList(
								"TransferBatchId={0} and (TransferStatus=0 or TransferStatus=1)",
								"Counter",
								query);
							pTScroll.CurrentIndex = 0;
							pTScroll.cTotalItems = pTScroll.pTScrollList.Count;
							if (pTScroll.pTScrollList.Count > 0)
							{
								ok = true;
								Hot.TransferID = pTScroll.pTScrollList[pTScroll.CurrentIndex].Counter;
								Hot.GroupTransferID =
									pTScroll.pTScrollList[pTScroll.CurrentIndex].TransferBatchId.GetValueOrDefault(0);
							}
						}
					}
					else
					{
						Hot.strTransferID = string.Format("ID {0} INVALID", query);
					}
				}
			}
			else if (ts[2] == 'U')
			{
				if (ts[3] == 'G')
				{
					query = ts.Substring(4);
					// Site group lookup. GroupTransferID is still taken from the row's
					// TransferBatchId, not its site batch.
					pTScroll.pTScrollList = Transfers.GetList("SiteTransferBatchID={0} and (TransferStatus=0 or TransferStatus=1)", "Counter",
						query);
					pTScroll.CurrentIndex = 0;
					pTScroll.cTotalItems = pTScroll.pTScrollList.Count;
					if (pTScroll.pTScrollList.Count > 0)
					{
						ok = true;
						Hot.TransferID = pTScroll.pTScrollList[pTScroll.CurrentIndex].Counter;
						Hot.GroupTransferID =
							pTScroll.pTScrollList[pTScroll.CurrentIndex].TransferBatchId.GetValueOrDefault(0);
					}
					else
					{
						Hot.strTransferID = string.Format("ID {0} INVALID", query);
					}
				}
				else
				{
					query = ts.Substring(3);
					pTScroll.pTScrollList = Transfers.GetList("SiteTransferNo={0} and (TransferStatus=0 or TransferStatus=1)", "Counter",
						query);
					pTScroll.CurrentIndex = 0;
					pTScroll.cTotalItems = pTScroll.pTScrollList.Count;
					if (pTScroll.pTScrollList.Count > 0)
					{
						// A row with no site batch, or no transfer batch, stands alone. Otherwise
						// the list is reloaded with every pending transfer in its TransferBatchId,
						// so the whole group scrolls.
						if (pTScroll.pTScrollList[pTScroll.CurrentIndex].SiteTransferBatchID.GetValueOrDefault(0) == 0)
						{
							ok = true;
							Hot.strTransferID = string.Format("ID {0}", query);
							Hot.TransferID = pTScroll.pTScrollList[pTScroll.CurrentIndex].Counter;
						}
						else if (pTScroll.pTScrollList[pTScroll.CurrentIndex].TransferBatchId.GetValueOrDefault(0) == 0)
						{
							ok = true;
							Hot.strTransferID = string.Format("ID {0}", query);
							Hot.TransferID = pTScroll.pTScrollList[pTScroll.CurrentIndex].Counter;
						}
						else
						{
							pTScroll.pTScrollList = Transfers.GetList(
								"TransferBatchId={0} and (TransferStatus=0 or TransferStatus=1)",
								"Counter", pTScroll.pTScrollList[pTScroll.CurrentIndex].TransferBatchId.GetValueOrDefault(0));
							pTScroll.CurrentIndex = 0;
							pTScroll.cTotalItems = pTScroll.pTScrollList.Count;
							if (pTScroll.pTScrollList.Count > 0)
							{
								ok = true;
								Hot.TransferID = pTScroll.pTScrollList[pTScroll.CurrentIndex].Counter;
								Hot.GroupTransferID =
									pTScroll.pTScrollList[pTScroll.CurrentIndex].TransferBatchId.GetValueOrDefault(0);
							}
						}
					}
					else
					{
						Hot.strTransferID = string.Format("ID {0} INVALID", query);
					}
				}
			}
			return ok;
		}

		#endregion

		#region Miscellaneous

		/// <summary>
		/// Detaches a transfer from its group by clearing both batch IDs and saving. Returns false
		/// when the transfer is not found.
		/// </summary>
		bool TransferRemoveFromGroup(int SomeTransferID)
		{
			Transfers ht;
			ht = Transfers.Get(SomeTransferID);
			if (ht != null)
				{
					ht.TransferBatchId = (int?)null;
					ht.SiteTransferBatchID = (int?)null;
					ht = ht.Save();
					return true;
				}
			return false;

		}

		#endregion

		#region Transfer Screens

		#region Transfer Delete

		/// <summary>
		/// Result screen after a delete. Any input drops the transfer and returns to destination
		/// entry.
		/// </summary>
		static bool TransferDeleteDone(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.NotTransfer();
				mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
			}
			return true;
		}


		static bool TransferDeleteFailed(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.NotTransfer();
				mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
			}
			return true;
		}

		/// <summary>
		/// Delete confirmation. Empty input (Enter) deletes the current transfer if it still exists
		/// and reports done or failed. Any other input goes back to the quantity screen.
		/// </summary>
		static bool TransferDelete(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				if (string.IsNullOrEmpty(mgr.RX))
				{
					bool deleted = false;
					var Transfers = ValviVik.CribMaster.Data.Transfers.Get(mgr.Hot.TransferID);
					if (Transfers != null)
					{
						Transfers.Delete();
						Transfers.Save();
						deleted = true;
					}
					if (deleted)
					{
						mgr.SetCurrentAction(RF_TRANSFERDELETEDONE);
					}
					else
					{
						mgr.SetCurrentAction(RF_TRANSFERDELETEFAIL);
					}
				}
				else
				{
					mgr.SetCurrentAction(RF_TRANSFERQUANTITY);
				}
			}
			return true;
		}

		#endregion

		#region Transfer Bin

		/// <summary>
		/// Denial screen. Any input drops the transfer and returns to destination entry.
		/// </summary>
		static bool TransferBinDenied(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.NotTransfer();
				mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
			}
			return true;
		}

		#region Transfer Bin Space

		/// <summary>
		/// Result screen after a space or full change. After a successful mark-full it returns to
		/// the space screen with the noise cleared. Otherwise it resets the transfer, turns a bin
		/// destination back into its crib (for example, a bin in crib 3 gives crib 3), zeros the
		/// space and returns to ID scanning.
		/// </summary>
		static bool TransferSpaceStatus(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				if (mgr.StateIs(RF_TRANSFERFULLOK))
				{
					mgr.Hot.SuccessNoise = ' ';
					mgr.SetCurrentAction(RF_TRANSFERSPACE);
				}
				else
				{
					mgr.ClearTransfer();
					if (mgr.Hot.RelocateDestinationCrib == 0
						&& !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
					{
						mgr.Hot.RelocateDestinationCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
						mgr.Hot.RelocateDestinationCribBin = string.Empty;
					}
					mgr.Hot.CribBinStorageSpaceDestination = 0;
					mgr.SetCurrentAction(RF_TRANSFERSCANID);
				}
			}
			return true;
		}

		/// <summary>
		/// Storage-space editor for TransferStorageCribBin. SuccessNoise is shown once in the
		/// prompt and then reset.
		/// </summary>
		static bool TransferSpace(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				string xx = string.Format("{0}#$24!Space Is {1}\r\nEnter New Space\r\nF2=Full F4=Cancel",
					mgr.Hot.SuccessNoise, mgr.Hot.CribBinStorageSpaceDestination);
				mgr.Hot.SuccessNoise = ' ';
				mgr.SetDisplay(xx);
			}
			else
			{
				// Cancel does the same reset as TransferSpaceStatus and also clears the bin
				// prefix.
				if (mgr.RX.StartsWith("*4"))
				{
					mgr.ClearTransfer();
					if (mgr.Hot.RelocateDestinationCrib == 0
						&& !string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
					{
						mgr.Hot.RelocateDestinationCrib = STATION.CribOf(mgr.Hot.RelocateDestinationCribBin);
						mgr.Hot.RelocateDestinationCribBin = string.Empty;
					}
					mgr.NotCribBinPrefix();
					mgr.Hot.CribBinStorageSpaceDestination = 0;
					mgr.SetCurrentAction(RF_TRANSFERSCANID);
				}
				else if (mgr.RX.StartsWith("*2"))
				{
					// F2 marks the bin full instead of setting a number.
					if (mgr.GenericSetCribBinFull(mgr.Hot.TransferStorageCribBin))
					{
						mgr.SetCurrentAction(RF_TRANSFERFULLOK);
					}
					else
					{
						mgr.SetCurrentAction(RF_TRANSFERFULLBAD);
					}
				}
				else
				{
					// Digits only, at most 8, parsed with atol. For example, "250" sets 250, while
					// "12a" or a 9-digit entry is rejected. Empty input leaves nSpace at 0 and is
					// accepted, so Enter sets the space to zero.
					int nSpace;
					var isSpaceOk = true;
					nSpace = 0;
					if (!string.IsNullOrEmpty(mgr.RX))
					{
						if (!mgr.IsAllNumeric(mgr.RX))
						{
							isSpaceOk = false;
						}
						else if (mgr.RX.Length > 8)
						{
							isSpaceOk = false;
						}
						else
						{
							nSpace = mgr.atol(mgr.RX);
							if (nSpace > mgr.ULONG_MAX || nSpace < 0)
							{
								isSpaceOk = false;
							}
						}
					}
					if (isSpaceOk)
					{
						if (mgr.GenericSetStorageSpace(mgr.Hot.TransferStorageCribBin, nSpace))
						{
							mgr.Hot.CribBinStorageSpaceDestination = nSpace;
							mgr.SetCurrentAction(RF_TRANSFERSPACEOK);
						}
						else
						{
							mgr.SetCurrentAction(RF_TRANSFERSPACEBAD);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_TRANSFERSPACEBAD);
					}
				}
			}
			return true;
		}

		#endregion
		
		#endregion

		#region Transfer Source Crib/Bin

		/// <summary>
		/// Mismatch screen. Any input leads to changing the source.
		/// </summary>
		static bool TransferSourceNoMatch(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_TRANSFERCHANGESOURCE);
			}
			return true;
		}

		#endregion

		#region Transfer Assign
		/// <summary>
		/// Denial screen. Any input returns to destination entry.
		/// </summary>
		static bool TransferAssignDenied(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
			}
			return true;
		}

		/// <summary>
		/// F1 assigns the destination bin to the item when the Edit Crib/Bin permission and
		/// LocateAssignmentOK both allow it. The current transfer is then rescanned by rebuilding
		/// RX as "/$T" plus TransferID, so TransferScanID routes again with the now-assigned bin.
		/// </summary>
		static bool TransferAssign(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				if (mgr.RX.StartsWith("*1"))
				{
					if (mgr.SomethingPermittedWithCribBin("Crib/Bin", "Edit Crib/Bin",
														mgr.Hot.RelocateDestinationCribBin))
					{
						if (mgr.LocateAssignmentOK(mgr.Hot.TransferItemNumber, mgr.Hot.RelocateDestinationCribBin))
						{
							mgr.TransferValidateDestinationCribBin(mgr.Hot.RelocateDestinationCribBin);
							mgr.RX = string.Format("/$T{0}", mgr.Hot.TransferID);
							TransferScanID(mgr, false);
						}
						else
						{
							mgr.SetCurrentAction(RF_TRANSFERNOPRIMARYD);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_TRANSFERNOASSIGN);
					}
				}
				else
				{
					mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
				}
			}
			return true;
		}
		#endregion

		#region Transfer Assert Degroup

		/// <summary>
		/// Asks whether to take the transfer out of GroupTransferIDPotential. F1 zeroes that
		/// potential ID, detaches the transfer and continues into TransferConfirm's input path. Any
		/// other input drops the transfer and returns to destination entry.
		/// </summary>
		static bool TransferAssertDegroup(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				string xx = string.Format("@$_14!Remove {0}\r\n" +
					"From Group {1}\r\n" +
					"F1=CONFIRM F4=CANCEL", mgr.Hot.TransferID, mgr.Hot.GroupTransferIDPotential);
				mgr.SetDisplay(xx);
			}
			else
			{
				if (mgr.RX.StartsWith("*1"))
				{
					mgr.Hot.GroupTransferIDPotential = 0;
					mgr.TransferRemoveFromGroup(mgr.Hot.TransferID);
					TransferConfirm(mgr, false);
				}
				else
				{
					mgr.NotTransfer();
					mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
				}
			}
			return true;
		}

		#endregion
		#endregion

		#endregion

		#endregion
	}
}
