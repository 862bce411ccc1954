/*
 * Validates scans and posts transfers for a kit build or rebuild on a handheld, as part of RFMgr.
 * Each handler reads the scanned text (RX or its arguments) and looks up bin, item or serial
 * records. It writes what it finds into the shared Hot session state, then either moves the
 * workflow on with SetCurrentAction or shows an error screen with SetDisplay, which leaves the
 * current action unchanged. The flag fRebuild chooses between checking against the kit's component
 * lists in Hot.KM and Hot.KMX (rebuild) and checking against the KIT definition (build). Later
 * steps such as KitPreTransfer, KitTransfer and KitScheduleTransfer use the Hot fields set by the
 * validators, so the validators must run first.
 */
namespace ValviVik.CribMaster.Mobile
{
	using System;
	using System.Linq;
	//------------------------------------------------------------------------------------------
	using Exception = System.Exception;

	using ValviVik.CribMaster.BOL.Managers;

	using ValviVik.CribMaster.Util;

	using Csla;
	using Csla.WORMapper;
	using Csla.WORMapper.Util;

	using ValviVik.CribMaster.Data;
	using ItemSerial = ValviVik.CribMaster.Data.ItemSerial;
	using ValviVik.CribMaster.Data.Util;

	//------------------------------------------------------------------------------------------
	public partial class RFMgr
	{
		//-
		//-
		private bool KitValidComponentSerial(string TheSerial, string TheBin)
		{
			// In rebuild mode the outcome depends on Hot.KitMoveSerialStatus: 1 lets the scanned
			// serial be added, 6 lets it be removed, and any other value goes to the bad-status
			// action.
			if (fRebuild)
			{
				if (Hot.KitMoveSerialStatus == 1)		//CheckedIn
				{
					STATION his;
					int i;
					Boolean f;
					Boolean fInXMOVE;
					int ParentQ;
					int XmoveQ;

					// A null station means the bin is unknown, which leads to the Invalid Bin
					// screen further down.
					his = STATION.Get(TheBin);

					if (his != null)
					{
						Hot.KitMoveCribBin = TheBin;
						Hot.KitMoveCribBinQuantity = 0;
						// A null bin quantity is stored as 0.
						Hot.KitMoveCribBinQuantity = his.BinQuantity ?? 0;
						Hot.KitMoveItemID = his.Item;
						Hot.KitMoveItemName = this.Trunc(PickDescFromStat(his));
						// This rebuild branch takes the item type from the station row, while the
						// build branch below reads it from the station's InventoryItem.
						Hot.KitMoveItemType = his.ItemType ?? 0;
						Hot.KitMoveTrackLot = his.InventoryItem.TrackLotNumber;

						//We check component Itemids on this bin and subtract total outstanding transfer quantity to check
						//that we can add a serial of due us.

						f = false;
						fInXMOVE = false;

						//Get current required quantity total of itemid we are moving into kit BIN

						Hot.KitMoveParentID = string.Empty;		//Save parent number for this itemid we are checking

						// Each KM line for the bin's item is checked in turn. ParentQ sums the
						// KitQuantity of the KMX rows for that item and parent, and XmoveQ counts
						// those rows that already carry a SerialId. The first parent with XmoveQ <
						// ParentQ accepts the serial. Example: two KMX rows for parent P with
						// KitQuantity 1 each, one of them serialized, give ParentQ 2 and XmoveQ 1,
						// so P is chosen.
						for (i = 0; i < Hot.KM.Components.Count; i++)		
						{
							if (Hot.KM.Components[i].ItemNumber.Equals(his.Item, StringComparison.OrdinalIgnoreCase))		// itemid?
							{
								fInXMOVE = true;

								// This is overwritten for every matching line, so after the loop
								// it holds the quantity of the last line examined, which is the
								// accepted one when a parent was found.
								Hot.ItemQuantity = Hot.KM.Components[i].Quantity;		//how many per parent - quantity required of this itemid on THIS parent

								//how many serials of this component currently on THIS parent?
								ParentQ  = 0;
								XmoveQ = 0;
								for (int j = 0; j < Hot.KMX.Components.Count; j++)
								{
									// The item number is compared ignoring case, while ParentId
									// uses the default ordinal Equals.
									if (Hot.KMX.Components[j].ItemNumber.Equals(his.Item, StringComparison.OrdinalIgnoreCase) && Hot.KMX.Components[j].ParentId.Equals(Hot.KM.Components[i].ParentId))
									{
										ParentQ += Hot.KMX.Components[j].KitQuantity;
									}
								}

								//how many serials of this component currently have a XMOVE/JOB/ADD transfers out there for this parent?
								for (int j = 0; j < Hot.KMX.Components.Count; j++)
								{
									if (Hot.KMX.Components[j].ItemNumber.Equals(his.Item, StringComparison.OrdinalIgnoreCase) && 
										Hot.KMX.Components[j].ParentId.Equals(Hot.KM.Components[i].ParentId) &&
										!string.IsNullOrEmpty(Hot.KMX.Components[j].SerialId))
									{
										XmoveQ++;
									}
								}

								if (XmoveQ < ParentQ)	//are there more than what are currently out there on this parent, if so we will allow this scanned serial to go on.
								{
									f = true;
									// KitTransfer later uses this parent as the transfer's
									// KitSerialId in place of Hot.SerialId.
									Hot.KitMoveParentID = Hot.KM.Components[i].ParentId;		//Save parent number for this itemid we are checking
									break;
								}
							}
						}

						// If fInXMOVE is false, the item is not on any KM line, so rebuilding with
						// it is refused. If it is true but f is false, every matching parent is
						// already full.
						if (fInXMOVE)
						{
							if (f)
							{
								// A gauge that GeneralGaugeNeedsCalibration flags goes to
								// certification first, and KitAddOrRemove is not set on that path.
								// Otherwise mode 1 makes KitTransfer post an assembly from the
								// component bin into the kit bin.
								if (Hot.KitMoveItemType == (int) ItemTypes.Gauge && GeneralGaugeNeedsCalibration(Hot.KitMoveSerialID))
								{
									SetCurrentAction(RF_KITSERIALCERTIFY);
								}
								else
								{
									Hot.KitAddOrRemove = 1;
									SetCurrentAction(RF_KITCONFIRMSERIALADD);
								}
							}
							else
							{
								SetCurrentAction(RF_KITENOUGHALREADY);
							}
						}
						else
						{
							SetCurrentAction(RF_KITREBUILDNOTALLOWED);
						}
					}
					else
					{
						// Only the screen text changes, so the user stays on the same action and
						// can rescan.
						SetDisplay("*_4!Invalid Bin" + "\r\n" + "Scan Bin" + "\r\n" + "Or Serial ID" + "\r\n" + "F4=Cancel");
					}
				}
				else if (Hot.KitMoveSerialStatus == 6)	// Completed
				{
					ItemSerial its;

					// A completed serial with no ItemSerial record is treated as a bad status.
					its = ItemSerial.Get(TheSerial);

					if (its != null)
					{
						int i;
						Boolean fForeign = false;

						// A match is a KM line whose SerialId is the scanned serial, or whose
						// non-empty KitNumber comes with a ParentId equal to it. A match leads to
						// removal, and no match leads to RF_KITSERIALFOREIGN.
						for (i = 0; i < Hot.KM.Components.Count; i++)
						{
							if (Hot.KM.Components[i].SerialId.Equals(TheSerial, StringComparison.OrdinalIgnoreCase) || (!string.IsNullOrEmpty(Hot.KM.Components[i].KitNumber) && Hot.KM.Components[i].ParentId.Equals(TheSerial, StringComparison.OrdinalIgnoreCase)))
							{
								fForeign = true;
								break;
							}
						}

						if (fForeign)
						{
							int qq;
							string theCribBin;

							// This is set before branching so that the scroll-list path also
							// carries the remove mode (2) into KitTransfer.
							Hot.KitAddOrRemove = 2;

							// The code treats qq as the number of bins found for the item in the
							// master crib. Exactly one bin with a non-empty name becomes the
							// destination directly; any other result makes the user pick from a
							// scroll list.
							theCribBin = AlthoughItemScannedPretendCribBinScanned(Hot.KitMoveItemID, out qq, Hot.MasterCrib);

							if (qq == 1 && !string.IsNullOrEmpty(theCribBin))
							{
								Hot.KitMoveCribBin = theCribBin;
								Hot.KitAddOrRemove = 2;
								SetCurrentAction(RF_KITCONFIRMSERIALREMOVE);
							}
							else
							{
								ScrollCribBinsInitSpecificCrib(Hot.KitMoveItemID, Hot.MasterCrib);
								SetCurrentAction(RF_KITSERIALREMOVESCROLL);
							}
						}
						else
						{
							SetCurrentAction(RF_KITSERIALFOREIGN);
						}
					}
					else
					{
						SetCurrentAction(RF_KITSERIALSTATUSBAD);
					}
				}
				else
				{
					SetCurrentAction(RF_KITSERIALSTATUSBAD);
				}
			}
			else
			{
				//Get Kit Definition component collection

				if (Hot.KitMoveSerialStatus == 1)		//CheckedIn
				{
					STATION his;

					his = STATION.Get(TheBin);

					if (his != null)
					{
						Hot.KitMoveCribBin = TheBin;
						Hot.KitMoveCribBinQuantity = 0;
						Hot.KitMoveCribBinQuantity = his.BinQuantity ?? 0;
						Hot.KitMoveItemID = his.Item;
						Hot.KitMoveItemName = this.Trunc(PickDescFromStat(his));
						Hot.KitMoveItemType = his.InventoryItem.ItemType ?? 0;
						Hot.KitMoveTrackLot = his.InventoryItem.TrackLotNumber;

						//Get current required quantity of this Itemid

						SQLFilterBuilder pb = new SQLFilterBuilder();
						// This finds the KIT definition row linking the kit item Hot.ItemID to the
						// bin's item; its Quantity is the number required per kit.
						pb.AppendFormat("(KitNumber={0}) AND (Kit.ItemNumber={1})", Hot.ItemID, his.Item);

						KIT kit;
						kit = KIT.GetFirst(pb.GetFilterString(), string.Empty, pb.Parameters);
						if (kit != null)
						{
							Hot.ItemQuantity = kit.Quantity ?? 0;
							// Example: if 3 are required and 1 serial is already parented to the
							// kit, KitSerialsNeeded returns 2, so the add is confirmed. With 3
							// already present it returns 0, giving the enough-already action.
							if (KitSerialsNeeded(Hot.SerialId, Hot.KitMoveItemID, Hot.ItemQuantity) != 0)
							{
								SetCurrentAction(RF_KITCONFIRMSERIALADD);
							}
							else
							{
								SetCurrentAction(RF_KITENOUGHALREADY);
							}
						}
						else if (fRebuild)
						{
							SetCurrentAction(RF_KITREBUILDNOTALLOWED);
						}
						else
						{
							SetCurrentAction(RF_KITENTERQUANTITY);
						}
					}
					else
					{
						SetDisplay("*_4!Invalid Bin" + "\r\n" + "Scan Bin" + "\r\n" + "Or Serial ID" + "\r\n" + "F4=Cancel");
					}
				}
				else
				{
					// In build mode any status other than 1 only changes the screen and keeps the
					// current action.
					SetDisplay("*_4!Not Checked In" + "\r\n" + "Scan Bin" + "\r\n" + "Or Serial ID" + "\r\n" + "F4=Cancel");
				}
			}

			return true;
		}

		//---
		// GenericTransfersPendingForCribBin
		//---

		private bool GenericTransfersPendingForCribBin(string CribBin)
		{
			Boolean f = false;

			// Only the first Transfers row whose destination bin matches is fetched; finding any
			// row at all makes the result true.
			if (Transfers.GetFirst("CribBinTo={0}", "", CribBin) != null)
			{
				f = true;
			}

			return f;
		}

		//---
		// GenericTransfersPendingForSerial
		//---

		private bool GenericTransfersPendingForSerial(string SerialID)
		{
			Boolean f = false;

			// This is the same test keyed on the kit serial instead of the destination bin.
			if (Transfers.GetFirst("KitSerialID={0}", "", SerialID) != null)
			{
				f = true;
			}

			return f;
		}

		

		//-
		//-
		private bool KitValidKitSerial(string TheSerial, string TheBin)
		{
			STATION his;

			// The bin decides the kit item, and TheSerial is only used for the pending-transfer
			// check.
			his = STATION.Get(TheBin);
			if (his != null)
			{
				if (his.InventoryItem.ItemType == (short)ItemTypes.Kit)
				{
					// A serialized kit is accepted only when Hot.SerialStatus is 1.
					if (Hot.Serialized && Hot.SerialStatus != 1)
					{
						SetDisplay("*_4!Not Checked IN" + "\r\n" +
							"Scan Kit Bin" + "\r\n" +
							"Or Kit Serial ID" + "\r\n" +
							"F4=Cancel");
					}
					else
					{
						Hot.CribBin = his.CribBin;
						Hot.ItemID = his.Item;
						Hot.ItemName = Trunc(XDesc(PickDescFromStat(his)));
						Hot.ItemType = (int) ItemTypes.Kit;

						// Existing transfers against this kit serial divert to the
						// transfers-pending screen and set Hot.HasTransfers before the build
						// starts.
						if (GenericTransfersPendingForSerial(TheSerial))
						{
							Hot.HasTransfers = true;
							SetCurrentAction(RF_KITTRANSFERSPENDING);
						}
						else
						{
							SetCurrentAction(RF_KITBUILD);
						}
					}
				}
				else
				{
					SetDisplay("*_4!Not Kit Type" + "\r\n" + "Scan Kit Bin" + "\r\n" + "Or Kit Serial ID" + "\r\n" + "F4=Cancel");
				}
			}
			else
			{
				SetDisplay("*_4!Invalid Bin" + "\r\n" + "Scan Kit Bin" + "\r\n" + "Or Kit Serial ID" + "\r\n" + "F4=Cancel");
			}

			return true;
		}

		//-
		//-e
		private bool KitValidKitBin()
		{
			STATION his;

			// The bin comes from the scanned text in RX; KitValidKitItem relies on this by
			// rewriting RX before calling this method.
			his = STATION.Get(this.RX);
			if (his != null)
			{
				if (his.ItemType == (short)ItemTypes.Kit)
				{
					if (his.InventoryItem != null)
					{
						// A serialized kit cannot be chosen by bin. The screen asks for the kit
						// serial, and the method returns before any Hot field is written.
						if ((his.InventoryItem.Serialized ?? (Int16)0) != 0)
						{
							// Can't Do this
							SetDisplay("*_4!Serialized Kit" + "\r\n" + "Scan Kit Serial ID" + "\r\n" + "F4=Cancel");

							return true;
						}
					}
					
					Hot.CribBin = his.CribBin;
					Hot.ItemID = his.Item;
					Hot.ItemName = Trunc(XDesc(PickDescFromStat(his)));
					Hot.ItemType = (int) ItemTypes.Kit;

					// Pending transfers are looked up by the kit bin here, not by serial.
					if (GenericTransfersPendingForCribBin(his.CribBin))
					{
						Hot.HasTransfers = true;
						SetCurrentAction(RF_KITTRANSFERSPENDING);
					}
					else
					{
						SetCurrentAction(RF_KITBUILD);
					}
				}
				else
				{
					SetDisplay("*_4!Not Kit Type" + "\r\n" + "Scan Kit Bin" + "\r\n" + "Or Kit Serial ID" + "\r\n" + "F4=Cancel");
				}
			}
			else
			{
				SetDisplay("*_4!Invalid Bin" + "\r\n" + "Scan Kit Bin" + "\r\n" + "Or Kit Serial ID" + "\r\n" + "F4=Cancel");
			}

			return true;
		}

		//-
		// WE ONLY HANDLE SERIAL => OR itemNONSerial => No itemnonserial, no cribbin
		//-e
		private bool KitValidKitItemOnly()
		{
			INVENTRY kitInv;

			// RX is looked up as an item number with no bin, so Hot.CribBin is not set on this
			// path.
			kitInv = INVENTRY.Get(this.RX);
			if (kitInv != null)
			{
				if (kitInv.ItemType == (short)ItemTypes.Kit)
				{
					Hot.ItemID = kitInv.ItemNumber;
					Hot.ItemName = Trunc(XDesc(PickDescFromInv(kitInv)));
					Hot.ItemType = (int) ItemTypes.Kit;

					// Hot.Serialized is only ever set to true here and is never cleared.
					if ((kitInv.Serialized ?? (Int16)0) != 0)
					{
						Hot.Serialized = true;
					}

					SetCurrentAction(RF_KITBUILD);
				}
				else
				{
					SetDisplay("*_4!Not Kit Type" + "\r\n" + "Scan Kit Bin" + "\r\n" + "Or Kit Serial ID" + "\r\n" + "F4=Cancel");
				}
			}
			else
			{
				SetDisplay("*_4!No Such Item" + "\r\n" + "Scan Kit Bin" + "\r\n" + "Or Kit Serial ID" + "\r\n" + "F4=Cancel");
			}

			return true;
		}

		//-
		//-e
		private bool KitValidKitItem()
		{
			String s;
			int qq;

			// A definition-only build (not a rebuild) needs only the item. Otherwise the item is
			// resolved to a bin in the master crib: 0 bins shows an error, 1 bin is validated as
			// if it had been scanned, and more than one opens a scroll list.
			if (fCreateKitDefinitionOnly && !fRebuild)
			{
				KitValidKitItemOnly();
			}
			else
			{
				s = AlthoughItemScannedPretendCribBinScanned(RX, out qq, Hot.MasterCrib);
				if (qq == 0)
				{
					SetDisplay("*_4!Item Has No CribBin" + "\r\n" + "Scan Kit Bin" + "\r\n" + "Or Kit Serial ID" + "\r\n" + "F4=Cancel");
				}
				else
				{
					if (qq == 1)
					{
						// RX is overwritten because KitValidKitBin reads the bin from this.RX.
						RX = s;
						KitValidKitBin();
					}
					else
					{
						ScrollCribBinsInitSpecificCrib(RX, Hot.MasterCrib);
						SetCurrentAction(RF_KITDESTINATIONSCROLL);
					}
				}
			}

			return true;
		}

		//-

		private bool KitTransfer()
		{
			Boolean f;
			TransferRequest transferFrom;

			// Up to two transfers are posted from one request object through
			// TransferManager.CompleteOneTransfer. The result is true if either completed transfer
			// carries the Rejected flag. An invalid transfer stores its broken rules in
			// Hot.TransferError and leaves the result unchanged.
			transferFrom = TransferRequest.Create();

			f = false;

			transferFrom.ItemNumber = Hot.KitMoveItemID;
			transferFrom.KitSerialId = Hot.SerialId;
			// The rebuild parent chosen in KitValidComponentSerial overrides the kit serial when
			// it is set.
			if (!string.IsNullOrEmpty(Hot.KitMoveParentID))
			{
				transferFrom.KitSerialId = Hot.KitMoveParentID;
			}
			transferFrom.DateOrdered = DateTimeHelper.Now;
			INVENTRY inv = INVENTRY.Get(transferFrom.ItemNumber);
			if (inv != null)
			{
				//I ADDED ITEMTYPE TO TRANSFERS, WE DID NOT CAPTURE ITEMTYPE AND THE WEBSERVICE AND WINAPP CHANGED THINGS
				transferFrom.ItemType = (ItemTypes)(inv.ItemType ?? 0);
				transferFrom.Serialized = (inv.Serialized ?? 0) != 0;
			}

			// Modes 3 and 4 first post a transfer of type Hot.KitRebuildTransferType from the kit
			// bin to the component bin, with the reason code and, if present, Hot.KitScrappedID as
			// its serial.
			if (Hot.KitAddOrRemove == 3 || Hot.KitAddOrRemove == 4)
			{
				//FIRST TRANSFER
				if (!string.IsNullOrEmpty(Hot.KitScrappedID))
				{
					transferFrom.SerialId = Hot.KitScrappedID;
				}
				transferFrom.TransReasonCode = Hot.TransReasonCode;
				transferFrom.TransferType = (Transfers.TransferTypes)Hot.KitRebuildTransferType;
				transferFrom.Quantity = Hot.ItemQuantity;
				transferFrom.TsfQuantity = Hot.ItemQuantity;
				// A component serial forces the quantity to 1 whatever Hot.ItemQuantity holds.
				if (!string.IsNullOrEmpty(Hot.KitMoveSerialID))
				{
					transferFrom.Quantity = 1;
					transferFrom.TsfQuantity = 1;
				}
				if (Hot.LotNumberAuto != 0)
				{
					transferFrom.LotNo = Hot.LotNumberAuto;
				}
				transferFrom.CribBinTo = Hot.KitMoveCribBin;
				transferFrom.CribBinFrom = Hot.CribBin;
				transferFrom.Flags = transferFrom.Flags | TransferFlags.SkipKitAssemblyChecks;
				// The first returned transfer replaces transferFrom, so the second transfer is
				// built on that returned object.
				transferFrom = TransferManager.CompleteOneTransfer(transferFrom).TransferList[0];
				if (transferFrom.IsFlagSet(TransferFlags.Rejected))
				{
					f = true;
				}
				else if (!transferFrom.IsValid)
				{
					Hot.TransferError = transferFrom.BrokenRulesCollection.ToString();
				}
				// Flags are reset so that flags returned by the first transfer, such as Rejected,
				// are not sent with the second; SkipKitAssemblyChecks is added again before it is
				// posted.
				transferFrom.Flags = TransferFlags.None;
			}

			// The second transfer is an assembly from the component bin into the kit bin, unless
			// the mode is 2, which makes it a disassembly with the two bins swapped.
			transferFrom.TransferType = Transfers.TransferTypes.KitAssembly;
			if (Hot.KitAddOrRemove == 2)
			{
				transferFrom.TransferType = Transfers.TransferTypes.KitDisassembly;
			}
			// This replaces any scrapped serial that was set for the first transfer.
			transferFrom.SerialId = Hot.KitMoveSerialID;
			transferFrom.Quantity = Hot.ItemQuantity;
			transferFrom.TsfQuantity = Hot.ItemQuantity;
			if (!string.IsNullOrEmpty(Hot.KitMoveSerialID))
			{
				transferFrom.Quantity = 1;
				transferFrom.TsfQuantity = 1;
			}
			if (Hot.KitAddOrRemove == 2)
			{
				// When a serialized component is removed and the home-crib reassignment was
				// accepted, its new home crib is the crib of the destination bin.
				if (!string.IsNullOrEmpty(Hot.KitMoveSerialID) && Hot.SerialReturnAndAssignOK)
				{
					transferFrom.NewHomeCrib = STATION.CribOf(Hot.KitMoveCribBin);
				}
				transferFrom.CribBinFrom = Hot.CribBin;
				transferFrom.CribBinTo = Hot.KitMoveCribBin;

			}
			else
			{
				transferFrom.CribBinFrom = Hot.KitMoveCribBin;
				transferFrom.CribBinTo = Hot.CribBin;
			}
			if (Hot.LotNumberAuto != 0)
			{
				transferFrom.LotNo = Hot.LotNumberAuto;
			}
			transferFrom.Flags = transferFrom.Flags | TransferFlags.SkipKitAssemblyChecks;
			transferFrom = TransferManager.CompleteOneTransfer(transferFrom).TransferList[0];
			if (transferFrom.IsFlagSet(TransferFlags.Rejected))
			{
				f = true;
			}
			else if (!transferFrom.IsValid)
			{
				Hot.TransferError = transferFrom.BrokenRulesCollection.ToString();
			}
			return f;
		}

		//-

		private void KitPreTransfer()
		{
			// Lot-tracked items go to lot entry first; otherwise the transfer runs now and its
			// result picks the next screen.
			if (Hot.KitMoveTrackLot)
			{
				SetCurrentAction(RF_KITLOT);
			}
			else
			{
				if (KitTransfer())
				{
					SetCurrentAction(RF_KITITEMRECORDED);
				}
				else
				{
					SetCurrentAction(RF_KITPROBLEM);
				}
			}
		}




		//----

		private int KitSerialsNeeded(string TheSerialID, string TheItemID, int TheQuantityRequired)
		{
			int ActualQuantityInKit = 0;
			int SerialCountInKit = 0;

			// Get current serialized components of a some quantity

			SerialCountInKit = ItemSerial.Count("ParentID={0} and ItemSerial.ItemNumber={1}", TheSerialID, TheItemID);

			if (SerialCountInKit < TheQuantityRequired)
			{
				ActualQuantityInKit = TheQuantityRequired - SerialCountInKit;
			}

			return ActualQuantityInKit;
		}

		//-
		//-
		private bool KitScheduleTransfer()
		{
			bool f;

			f = false;

			try
			{
				Transfers transfer;

				// Unlike KitTransfer, this only saves a Transfers record of type KitAssembly for
				// Hot.KitMoveOfferTransfer units, from the component bin to the kit bin, without
				// completing it.
				transfer = Transfers.Create();
                transfer.DateOrdered = DateTimeHelper.Now;
                transfer.Quantity = Hot.KitMoveOfferTransfer;
				transfer.CribFrom = (Int16)STATION.CribOf(Hot.KitMoveCribBin);
				transfer.CribBinFrom = Hot.KitMoveCribBin;
				transfer.CribTo = (Int16)STATION.CribOf(Hot.CribBin);
				transfer.CribBinTo = Hot.CribBin;
                transfer.Why = "Assembly (Rebuild):PDT REKIT";
				transfer.TimeOrdered = DateTimeHelper.Now.ToLongTimeString();
				transfer.OrderingEmployee = Hot.LoginID;
				transfer.ItemNumber = Hot.KitMoveItemID;
				transfer.TransferType = (int) Transfers.TransferTypes.KitAssembly;
				transfer.KitSerialId = Hot.SerialId;
				transfer.Save();

				// do this manually to be safe
				Hot.HasTransfers = true;
				// The session is marked as having pending transfers regardless of the serial
				// update below.
				Hot.SerialAssemblyStatus = ASS_STATUS_TRANSFERSPENDING;

				// Get this to double safe it
				int iAsmSts;
				ItemSerial its = ItemSerial.Get(Hot.SerialId);
				if (its != null)
				{
					iAsmSts = its.AssemblyStatus ?? 0;
					// A missing assembly status counts as 0. Only 0 is promoted to
					// TransferPending, and any other status is left unchanged.
					if (iAsmSts == 0)
					{
						its.AssemblyStatus = ((byte)ItemSerial.AssemblyStatuses.TransferPending);
						its = its.Save();
					}
				}

				AddToTheList("SCHED TFR", Hot.KitMoveCribBin, Hot.ItemID, Hot.SerialId, Hot.KitMoveItemName, Hot.KitMoveOfferTransfer);

				f = true;
			}
			catch (System.Exception e)
			{
	        	StaticLogger<Debug>.LogErrorException("Error processing action (KitScheduleTransfer): #" + CurrentAction, e.GetInnermostException());
			}

			return f;

		}

		//-
		//-
		private bool KitRequiresHomeCribQuestion()
		{
			Boolean f;

			f = false;

			// The question is only considered when the destination bin's crib differs from the
			// serial's home crib and the return option is one of the two return-to-crib options.
			if (STATION.CribOf(Hot.KitMoveCribBin) != Hot.SerialHomeCrib)
			{
				if (Hot.SerialReturnOption == ItemSerial.ReturnOptions.ReturnToCribAndReassign || Hot.SerialReturnOption == ItemSerial.ReturnOptions.ReturnToCrib)
				{
					// A setting of 1 asks the user unless they have already answered either way, 0
					// answers yes automatically, and any other value answers no. Only the first
					// case returns true.
					int iSetting = GlobalSettingsCache.Get("Options", "TransferReassignHomeCrib", 0);
					if (iSetting == 1)
					{
						if (!Hot.SerialReturnAndAssignOK && !Hot.SerialReturnAndAssignNoThanks)
						{
							f = true;
						}
					}
					else if (iSetting == 0)
					{
						Hot.SerialReturnAndAssignOK = true;
					}
					else
					{
						Hot.SerialReturnAndAssignNoThanks = true;
					}
				}
			}

			return f;
		}

		/// <summary>
		/// This selects transfers by kit serial when one is given, otherwise by destination bin,
		/// and always filters by item. It returns the count of assembly and disassembly transfers
		/// and sets Net to the assembly quantity minus the disassembly quantity; other transfer
		/// types are ignored. Example: an assembly of 3 plus a disassembly of 1 returns 2 with Net
		/// 2.
		/// </summary>
		private int GenericTransfersPendingQuantity(string SerialID, string CribBin, string ItemID, out int Net)
		{
			WORMapperBusinessListBase<Transfers> trCollection = null;

			Net = 0;

			var qtBack = 0;
			var qty = 0;

			if (!string.IsNullOrEmpty(SerialID))
			{
				trCollection = Transfers.GetList("KitSerialID={0} AND ItemNumber={1}", SerialID, ItemID);
			}
			else
			{
				trCollection = Transfers.GetList("CribBinTo={0} AND ItemNumber={1}", CribBin, ItemID);
			}

			if (trCollection.Count > 0)
			{
				foreach (Transfers tfr in trCollection)
				{
					if (tfr.TransferType == (int) Data.Transfers.TransferTypes.KitAssembly)
					{
						qty = qty + (tfr.Quantity ?? 0);
						qtBack++;
					}
					else if (tfr.TransferType == (int) Data.Transfers.TransferTypes.KitDisassembly)
					{
						qty = qty - (tfr.Quantity ?? 0);
						qtBack++;
					}
				}
			}

			Net = qty;

			return qtBack;
		}


		//-ACTION
		//-
		private bool KitValidComponentBin()
		{
			// NotKitMove runs before any lookup, so it also runs on the invalid-bin path.
			NotKitMove();

			Boolean f;

			STATION his = STATION.Get(this.RX);

			if (his != null)
			{
				Hot.KitMoveCribBin = this.RX;
				Hot.KitMoveCribBinQuantity = 0;
				Hot.KitMoveCribBinQuantity = his.BinQuantity ?? 0;

				if (his.InventoryItem != null)
				{
					// A serialized component cannot be moved by bin. With no kit serial the move
					// is denied; otherwise the user is asked for the component serial.
					if ((his.InventoryItem.Serialized ?? (Int16)0) != 0)
					{
						// Can't Do this
						if (string.IsNullOrEmpty(Hot.SerialId))
						{
							SetCurrentAction(RF_KITSERIALDENIED);
						}
						else
						{
							SetDisplay("*_4!Scan Serial ID" + "\r\n" + "OR SCAN ANOTHER BIN" + "\r\n" + "F4=Cancel");
						}

						return true;
					}
				}

				Hot.KitMoveItemID = his.Item;
				Hot.KitMoveItemName = Trunc(PickDescFromStat(his));
				if (his.InventoryItem != null)
				{
					Hot.KitMoveItemType = his.InventoryItem.ItemType ?? 0;
					Hot.KitMoveTrackLot = his.InventoryItem.TrackLotNumber;
				}

				f = false;

				// sum the quantity for the parent

				Hot.ItemQuantity = 0;
				// This sums Quantity over every KM line for the item, across all parents. Example:
				// two parents needing 2 each give 4.
				for (int i = 0; i < Hot.KM.Components.Count; i++)
				{
					if (Hot.KM.Components[i].ItemNumber.Equals(his.Item, StringComparison.OrdinalIgnoreCase))
					{
						Hot.ItemQuantity = Hot.ItemQuantity + Hot.KM.Components[i].Quantity;
						f = true;
					}
				}

				// VERSUS the list for all parents, just take the first match.

				if (f == false)
				{
					for (int i = 0; i < Hot.KM.Components.Count; i++)
					{
						if (Hot.KM.Components[i].ItemNumber.Equals(his.Item, StringComparison.OrdinalIgnoreCase))
						{
							Hot.ItemQuantity = Hot.ItemQuantity + Hot.KM.Components[i].Quantity;
							f = true;
							break;
						}
					}
				}

				if (f)
				{
					// Get quantity out pending transfer -- 

					if (fRebuild)
					{
						int qtNet = 0;

						// Only one of KitMovePendingTransfersIn and KitMovePendingTransfersOut is
						// written on each call, and the other keeps its earlier value. A Net of 0
						// writes 0 to Out.
						Hot.KitMovePendingTransfersCount = GenericTransfersPendingQuantity(Hot.SerialId,
							Hot.CribBin,
							Hot.KitMoveItemID,
							out qtNet);
						if (qtNet > 0)
						{
							Hot.KitMovePendingTransfersIn = qtNet;
						}
						else
						{
							Hot.KitMovePendingTransfersOut = -qtNet;
						}
						// Any pending assembly or disassembly transfer triggers the warning.
						// Otherwise the add/remove screen is chosen by item type: gauge, durable,
						// or anything else.
						if (Hot.KitMovePendingTransfersCount != 0)
						{
							SetCurrentAction(RF_KITWARNTRANSFERS);
						}
						else
						{
							if (Hot.KitMoveItemType == (int) ItemTypes.Gauge)
							{
								SetCurrentAction(RF_KITADDREMOVE1);
							}
							else if (Hot.KitMoveItemType == (int) ItemTypes.Durable)
							{
								SetCurrentAction(RF_KITADDREMOVE2);
							}
							else
							{
								SetCurrentAction(RF_KITADDREMOVE3);
							}
						}
					}
					else
					{
						// If the item is not in the component list, the build asks for a quantity
						// and the rebuild refuses it.
						SetCurrentAction(RF_KITCONFIRMQUANTITY);
					}
				}
				else if (fRebuild)
				{
					SetCurrentAction(RF_KITREBUILDNOTALLOWED);
					return true;
				}
				else
				{
					SetCurrentAction(RF_KITENTERQUANTITY);
				}
			}
			else
			{
				SetDisplay("*_4!Invalid Bin" + "\r\n" + "Scan Bin" + "\r\n" + "Or Serial ID" + "\r\n" + "F4=Cancel");
			}

			return true;
		}

		/// <summary>
		/// Each static screen handler is called with fOut true to draw its screen and with false on
		/// input. This one and the next return to kit build after NotKitMove.
		/// </summary>
		private static bool KitSerialForeign(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.NotKitMove();
				mgr.SetCurrentAction(RF_KITBUILD);
			}
			return true;
		}

		private static bool KitSerialStatusBad(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.NotKitMove();
				mgr.SetCurrentAction(RF_KITBUILD);
			}
			return true;
		}

		private static bool KitBadLotNumber(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				// The lot number is fitted to 20 characters and left-aligned in a 20-wide field.
				// Pressing Enter returns to lot entry.
				string display = "*_1234" + "!" + "{0,-20}" + "\r" + "\n" + "UNKNOWN LOT NUMBER" + "\r" + "\n" + "PRESS ENTER KEY";
				display = string.Format(display, mgr.Fit(mgr.Hot.LotNumber, 20));
				mgr.SetDisplay(display);
			}
			else
			{
				mgr.SetCurrentAction(RF_KITLOT);
			}
			return true;
		}
	}
}
