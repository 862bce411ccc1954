/*
 * Runs the receiving screens of a handheld scanner dialog as a set of state handlers on RFMgr,
 * each called twice per step: with fOut true it draws the screen, with fOut false it reads the
 * operator's reply from mgr.RX and picks the next action with SetCurrentAction. All handlers share
 * the in-progress receipt held in mgr.Hot and return true. Replies starting "*1", "*2" and "*4"
 * are tested as function keys, and most error screens send any reply back to RF_RECEIVEMENU1 or
 * RF_RECEIVEMENU2. Several handlers resume the receipt by writing Hot.ItemQuantity back into RX
 * and calling ReceiveMenu2's input phase directly. This happens after a tolerance, over-receipt,
 * completion or lot question has been settled.
 */
using System;

using System.IO;
using Csla;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;

namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{
		#region RecieveChoose

		/// <summary>
		/// Steps the operator through purchase-order lines that still match more than one
		/// candidate, one ambiguity level at a time. The output phase shows the pPO entry at
		/// POScrollIndex, and the input phase either narrows the match or moves to the next level.
		/// </summary>
		static bool ReceiveChoose(RFMgr mgr, bool fOut)
		{
			bool fSetDisplay;
			string pS1 = string.Empty;
			fSetDisplay = false;
			if(fOut)
			{
				// With no candidates left there is nothing to choose, so the dialog falls back to
				// the first receive menu.
				if(mgr.pPO.Count > 0)
				{
					if(mgr.CurrentAction == RF_RECEIVECHOOSE)
					{
						// ReceiveNextAmbiguity decides whether another level still needs choosing;
						// when none does, ReceivePullChoices runs and the flow moves on to the
						// quantity menu.
						if(mgr.ReceiveNextAmbiguity())
						{
							mgr.POScrollIndex = 0;
							fSetDisplay = true;
						}
						else
						{
							mgr.ReceivePullChoices();
							mgr.SetCurrentAction(RF_RECEIVEMENU2);
						}
					}
					if(mgr.CurrentAction == RF_RECEIVECHOOSENEXT)
					{
						// Wraps the scroll index. For example, with 3 candidates an index of 2
						// goes back to 0 instead of running past the end of pPO.
						if(mgr.POScrollIndex >= mgr.pPO.Count - 1)
						{
							mgr.POScrollIndex = 0;
							fSetDisplay = true;
						}
						else
						{
							mgr.POScrollIndex++;
							fSetDisplay = true;
						}
					}
					if(fSetDisplay)
					{
						// Reset so that only a recognised Ambig value produces a screen; an
						// unmatched value leaves the display unchanged.
						fSetDisplay = false;
						if(mgr.Ambig == mgr.AMBIG_VENDORPONUMBER)
						{
							pS1 = string.Format("VENDOR PO NUMBER\r\n{0,-20}", mgr.Fit(mgr.pPO[mgr.POScrollIndex].PO.VendorPO,20));
							fSetDisplay = true;
						}
						else if(mgr.Ambig == mgr.AMBIG_PONUMBER)
						{
							pS1 = string.Format("PO NUMBER\r\n{0}", mgr.pPO[mgr.POScrollIndex].PONumber);
							fSetDisplay = true;
						}
						else if(mgr.Ambig == mgr.AMBIG_CONFIRM)
						{
							pS1 = string.Format("CONFIRM NUMBER\r\n{0,-20}",
								mgr.Fit(mgr.pPO[mgr.POScrollIndex].ConfirmNumber,20));
							fSetDisplay = true;
						}
						else if(mgr.Ambig == mgr.AMBIG_VENDORID)
						{
							pS1 = string.Format("VENDOR\r\n{0,-20}",
								mgr.Fit(mgr.FetchVendorName(mgr.pPO[mgr.POScrollIndex].VendorNumber), 20));
							fSetDisplay = true;
						}
						else if(mgr.Ambig == mgr.AMBIG_CRIBBIN)
						{
							// A line with no crib bin still needs to be told apart from the
							// others, so its item description is shown instead.
							if(!string.IsNullOrEmpty(mgr.pPO[mgr.POScrollIndex].CribBin))
							{
								pS1 = string.Format("CRIB BIN\r\n{0,-20}",
									mgr.Fit(mgr.pPO[mgr.POScrollIndex].CribBin,20));
							}
							else
							{
								pS1 = string.Format("NO BIN FOR\r\n{0,-20}",
									mgr.Fit(mgr.PickDescFromPO(mgr.pPO[mgr.POScrollIndex]),20));
							}
							fSetDisplay = true;
						}
						else if(mgr.Ambig == mgr.AMBIG_ITEMNAME)
						{
							pS1 = string.Format("{0,-40}",
								mgr.Fit(mgr.PickDescFromPO(mgr.pPO[mgr.POScrollIndex]),RF_CHECKBADID));
							fSetDisplay = true;
						}
					}
					if(fSetDisplay)
					{
						string pS2 = string.Format("_124!{0}\r\nF1=NEXT F2=NEXT CAT\r\nF4=CANCEL", pS1);
						mgr.SetDisplay(pS2);
					}
				}
				else
				{
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
			}
			else
			{
				// Ambiguity state is cleared before every reply is handled, so the next
				// RF_RECEIVECHOOSE pass recomputes it from the flags and Hot fields set below.
				mgr.ClearReceiveAmbiguity();
				if (!string.IsNullOrEmpty(mgr.RX))
				{
					if (mgr.RX.StartsWith("*1"))
						mgr.SetCurrentAction(RF_RECEIVECHOOSENEXT);
					else if (mgr.RX.StartsWith("*4"))
						mgr.SetCurrentAction(RF_RECEIVEMENU1);
					else if (mgr.RX.StartsWith("*2"))
					{
						// "*2" skips the current category. The ReceiveNoAmbig flags build up level
						// by level, so skipping a deeper level also marks every level before it.
						// The crib-bin level sets no flag here.
						if (mgr.Ambig == mgr.AMBIG_VENDORPONUMBER)
							mgr.ReceiveNoAmbig.fVendorPONumber = true;
						else if (mgr.Ambig == mgr.AMBIG_PONUMBER)
						{
							mgr.ReceiveNoAmbig.fVendorPONumber = true;
							mgr.ReceiveNoAmbig.fPONumber = true;
						}
						else if (mgr.Ambig == mgr.AMBIG_CONFIRM)
						{
							mgr.ReceiveNoAmbig.fVendorPONumber = true;
							mgr.ReceiveNoAmbig.fPONumber = true;
							mgr.ReceiveNoAmbig.fConfirmNumber = true;
						}
						else if (mgr.Ambig == mgr.AMBIG_VENDORID)
						{
							mgr.ReceiveNoAmbig.fVendorPONumber = true;
							mgr.ReceiveNoAmbig.fPONumber = true;
							mgr.ReceiveNoAmbig.fConfirmNumber = true;
							mgr.ReceiveNoAmbig.fVendorID = true;
						}
						else if (mgr.Ambig == mgr.AMBIG_ITEMNAME)
						{
							mgr.ReceiveNoAmbig.fVendorPONumber = true;
							mgr.ReceiveNoAmbig.fPONumber = true;
							mgr.ReceiveNoAmbig.fConfirmNumber = true;
							mgr.ReceiveNoAmbig.fVendorID = true;
							mgr.ReceiveNoAmbig.fItemName = true;
						}
						mgr.SetCurrentAction(RF_RECEIVECHOOSE);
					}
				}
				else
				{
					// An empty reply accepts the candidate on screen. The three PO-level choices
					// clear the previous PO with NotPO and then store the chosen key in Hot.
					if (mgr.Ambig == mgr.AMBIG_PONUMBER)
					{
						mgr.NotPO();
						mgr.Hot.PONumber = mgr.pPO[mgr.POScrollIndex].PO.PONumber;
						// The lot-number check runs only when whole-PO receiving is allowed. A PO
						// that needs lot numbers still goes through the line-by-line menu.
						if (mgr.fAllowAllPO)
							mgr.Hot.PORequiresLotNumber = mgr.ReceivePORequiresLotNumber();
						if(mgr.fAllowAllPO && !mgr.Hot.PORequiresLotNumber)
							mgr.ReceiveValidateEntirePOAction();
						else
							mgr.SetCurrentAction(RF_RECEIVEMENU1);
					}
					else if (mgr.Ambig == mgr.AMBIG_VENDORPONUMBER)
					{
						mgr.NotPO();
						mgr.Hot.VendorPONumber = mgr.pPO[mgr.POScrollIndex].PO.VendorPO;
						if (mgr.fAllowAllPO)
							mgr.Hot.PORequiresLotNumber = mgr.ReceivePORequiresLotNumber();
						if(mgr.fAllowAllPO && !mgr.Hot.PORequiresLotNumber)
							mgr.ReceiveValidateEntirePOAction();
						else
							mgr.SetCurrentAction(RF_RECEIVEMENU1);
					}
					else if (mgr.Ambig == mgr.AMBIG_CONFIRM)
					{
						mgr.NotPO();
						mgr.Hot.ConfirmNumber = mgr.pPO[mgr.POScrollIndex].ConfirmNumber;
						if (mgr.fAllowAllPO)
							mgr.Hot.PORequiresLotNumber = mgr.ReceivePORequiresLotNumber();
						if(mgr.fAllowAllPO && !mgr.Hot.PORequiresLotNumber)
							mgr.ReceiveValidateEntirePOAction();
						else
							mgr.SetCurrentAction(RF_RECEIVEMENU1);
					}
					else
					{
						// Vendor, bin and item choices only narrow the filter, so control goes
						// back to RF_RECEIVECHOOSE to settle any level still ambiguous.
						if (mgr.Ambig == mgr.AMBIG_VENDORID)
							mgr.Hot.VendorID = mgr.pPO[mgr.POScrollIndex].VendorNumber;
						if (mgr.Ambig == mgr.AMBIG_CRIBBIN)
							mgr.Hot.CribBin = mgr.pPO[mgr.POScrollIndex].CribBin;
						if (mgr.Ambig == mgr.AMBIG_ITEMNAME)
						{
							mgr.Hot.ItemID = mgr.pPO[mgr.POScrollIndex].Item;
							mgr.Hot.ItemName = mgr.PickDescFromPO(mgr.pPO[mgr.POScrollIndex]);
						}
						mgr.SetCurrentAction(RF_RECEIVECHOOSE);
					}
				}
			}
			return true;
		}
		#endregion
		#region RecieveQuantityTooBig

		/// <summary>
		/// Any reply returns to the quantity menu so the quantity can be entered again.
		/// </summary>
		static bool ReceiveQuantityTooBig(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU2);
			}
			return true;
		}
		#endregion
		#region ReceiveBadQuantity

		static bool ReceiveBadQuantity(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU2);
			}
			return true;
		}
		#endregion
		#region ReceiveBinDenied

		/// <summary>
		/// A denied bin drops the selected PO before going back to the first menu.
		/// </summary>
		static bool ReceiveBinDenied(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.NotPO();
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}
		#endregion
		#region ReceiveASNConfirm

		/// <summary>
		/// The action's prompt template is filled with the number of ASN detail lines before it is
		/// shown.
		/// </summary>
		static bool ReceiveASNConfirm(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				string display = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.ASNDetailCount);
				mgr.SetDisplay(display);
			}
			else
			{
				if (mgr.RX.StartsWith("*4"))
				{
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
				else if (mgr.RX.StartsWith("*1"))
				{
					// Saving the ASN through AsnManager does the receiving; ReceivedCount above
					// zero counts as success even if only some lines were received.
					var asnMgr = BOL.Managers.AsnManager.Create(mgr.Hot.ASN).Save();
					if (asnMgr.ReceivedCount > 0) // received partially or completely
					{
						mgr.SetCurrentAction(RF_RECEIVEASNCOMPLETE);
					}
					else
					{
						mgr.SetCurrentAction(RF_RECEIVEASNFAILED);
					}
				}
				else
				{
					// Any reply other than the two function keys shows the same confirmation
					// again.
					mgr.SetCurrentAction(RF_RECEIVEASNCONFIRM);
				}
			}
			return true;
		}
		#endregion

		#region ReceiveASNStatus
		static bool ReceiveASNStatus(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				// The ASN key and count are reset so the next scan starts a new ASN.
				mgr.Hot.ASN = string.Empty;
				mgr.Hot.ASNDetailCount = 0;
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}
		#endregion
		#region ReceiveTolerance

		static bool ReceiveTolerance(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				// "*1" accepts the out-of-tolerance quantity. ReceiveToleranceOK is set before the
				// quantity is fed back through ReceiveMenu2, so the same check can pass on this
				// second run.
				if(mgr.RX.StartsWith("*1"))
				{
					mgr.Hot.ReceiveToleranceOK = true;
					mgr.RX = string.Format("{0}", mgr.Hot.ItemQuantity);
					ReceiveMenu2(mgr,false);
				}
				else
				if(mgr.RX.StartsWith("*2"))
				{
					mgr.NotItem();
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
				else
				{
					// Any other reply, including "*2", drops both the item and the PO.
					mgr.NotItem();
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
			}
			return true;
		}
		#endregion	
		#region ReceiveDenied

		static bool ReceiveDenied(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				// The item and PO are cleared while the message is drawn, so the denial discards
				// the attempt whatever key is pressed next.
				mgr.SetDisplay();
				mgr.NotItem();
				mgr.NotPO();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}
		#endregion
		#region ReceiveToInspection

		static bool ReceiveToInspection(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				// Everything is reset while the screen is drawn and the receive filter is rebuilt.
				// The PO is cleared once more when the rebuilt filter matches no items.
				mgr.SetDisplay();
				mgr.NotItem();
				mgr.NotPO();
				mgr.ClearReceiveAmbiguity();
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
		#endregion
		#region ReceiveNotCompleted

		static bool ReceiveNotCompleted(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
				mgr.NotItem();
				mgr.NotPO(); 
				mgr.ClearReceiveAmbiguity();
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

		#endregion

		#region ReceiveInspectSerialIDSkipped

		static bool ReceiveInspectSerialIDSkipped(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
				// The skip flag and its message are cleared as soon as they are drawn, so the
				// notice appears only once.
				mgr.Hot.CountSerialIDSkipped = false;
				mgr.Hot.SerialIDSkippedMessage = string.Empty;
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}

		#endregion

		#region ReceiveSerialIDSkipped

		static bool ReceiveSerialIDSkipped(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
				mgr.Hot.CountSerialIDSkipped = false;
				mgr.Hot.SerialIDSkippedMessage = string.Empty;
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}

		#endregion

		#region ReceiveCompleted

		static bool ReceiveCompleted(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				string pS;

				// The relocation destination bin takes priority over the item's own crib bin.
				// Hot.fTracking only changes the wording of the instruction.
				if (!string.IsNullOrEmpty(mgr.Hot.RelocateDestinationCribBin))
				{
					if (mgr.Hot.fTracking)
					{
						pS = string.Format("^_1234!Receive Recorded\r\nTransfer To Bin\r\n{0,-20}\r\nAnd Press Enter Key", mgr.Fit(mgr.Hot.RelocateDestinationCribBin,20));
					}
					else
					{
						pS = string.Format("^_1234!Receive Recorded\r\nPlace Item In Bin\r\n{0,-20}\r\nAnd Press Enter Key", mgr.Fit(mgr.Hot.RelocateDestinationCribBin, 20));
					}
				}
                else if (!string.IsNullOrEmpty(mgr.Hot.CribBin))
				{
					if (mgr.Hot.fTracking)
					{
						pS = string.Format("^_1234!Receive Recorded\r\nTransfer To Bin\r\n{0,-20}\r\nAnd Press Enter Key", mgr.Fit(mgr.Hot.CribBin, 20));
					}
					else
					{
						pS = string.Format("^_1234!Receive Recorded\r\nPlace Item In Bin\r\n{0,-20}\r\nAnd Press Enter Key", mgr.Fit(mgr.Hot.CribBin, 20));
					}
                }
                else
                {
					if (mgr.Hot.fTracking)
					{
						pS = string.Format("^_1234!Receive Recorded\r\nNo Assigned Bin!\r\nPress Enter Key");
					}
					else
					{
						pS = string.Format("^_1234!Receive Recorded\r\nNo Assigned Bin!\r\nPress Enter Key");
					}
                }

				mgr.SetDisplay(pS);
				// The receipt is finished, so item, PO and ambiguity state are cleared and the
				// filter rebuilt while the confirmation is on screen.
				mgr.NotItem();
				mgr.NotPO();
				mgr.ClearReceiveAmbiguity();
				mgr.ReceiveBuildFilter();
			}
			else
			{
				// Enter keeps the current filter for the next receipt; "*4" also drops the PO.
				if(mgr.RX.StartsWith("*4"))
				{
					mgr.NotPO();
				}
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}
		#endregion
		#region ReceiveNotReady

		static bool ReceiveNotReady(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}
		#endregion
		#region ReceiveBadItemID

		static bool ReceiveBadItemID(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}
		#endregion
		#region ReceiveBadPO

		static bool ReceiveBadPO(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEMENU1);
			}
			return true;
		}
		#endregion
		#region ReceiveAskMarkComplete

		static bool ReceiveAskMarkComplete(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				string pS = string.Format("@_124!NEW QTY IS {0}\r\nF1=MARK COMPLETE\r\nF2=LEAVE BACK ORDER\r\nF4=CANCEL", mgr.Hot.ItemQuantity);
				mgr.SetDisplay(pS);
			}
			else
			{
				// "*1" sets MarkReceiveComplete before feeding the quantity back in. "*2" feeds it
				// back without the flag. Any other reply cancels the PO.
				if(mgr.RX.StartsWith("*1"))
				{
					mgr.Hot.MarkReceiveComplete = true;
					mgr.RX = string.Format("{0}", mgr.Hot.ItemQuantity);
					ReceiveMenu2(mgr,false);
				}
				else
				if(mgr.RX.StartsWith("*2"))
				{
					mgr.RX = string.Format("{0}", mgr.Hot.ItemQuantity);
					ReceiveMenu2(mgr,false);
				}
				else
				{
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
			}
			return true;
		}
		#endregion
		#region ReceiveConfirmOver

		static bool ReceiveConfirmOver(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				string pS = string.Format("@_14!CONFIRM OVER RECEIVE\r\nNEW QTY IS {0}\r\nF1=CONFIRM F4=CANCEL", mgr.Hot.ItemQuantity);
				mgr.SetDisplay(pS);
			}
			else
			{
				// Only "*1" accepts the over-receipt by feeding the quantity back; every other
				// reply cancels.
				if(mgr.RX.StartsWith("*1"))
				{
					mgr.RX = string.Format("{0}", mgr.Hot.ItemQuantity);
					ReceiveMenu2(mgr,false);
				}
				else
				{
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
			}
			return true;
		}
		#endregion

		#region ReceiveBadLotNumber

		static bool ReceiveBadLotNumber(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				string pS = string.Format("*_E14!{0,-20}\r\nUNKNOWN LOT NUMBER\r\nF1=CREATE\r\nF4=CANCEL",mgr.Fit(mgr.Hot.LotNumber,20));

				mgr.SetDisplay(pS);
			}
			else
			{
				// "*1" creates the lot for the current item. The key it returns is stored in
				// LotNumberAuto, which the expiry-year step later uses to find this lot.
				if(mgr.RX.StartsWith("*1"))
				{
					LotNumberManager oLot = LotNumberManager.Create();
					mgr.Hot.LotNumberAuto = oLot.CreateLotNumber(mgr.Hot.ItemID, mgr.Hot.LotNumber);
					// When an expiry date is required, entry starts with the day or the month
					// depending on fLotDayFirst. Otherwise receiving resumes at once.
					if (mgr.fLotNumberExpirationRequired)
					{
						if (mgr.fLotDayFirst)
						{
							mgr.SetCurrentAction(RF_RECEIVELOTDAY);
						}
						else
						{
							mgr.SetCurrentAction(RF_RECEIVELOTMONTH);
						}
					}
					else
					{
						mgr.RX = string.Format("{0}", mgr.Hot.ItemQuantity);
						ReceiveMenu2(mgr, false);
					}
				}
				else
				{
					mgr.Hot.LotNumber = string.Empty;
					mgr.SetCurrentAction(6);
				}
			}
			return true;
		}
		#endregion
		#region ReceiveSerialConflict

		static bool ReceiveSerialConflict(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVESEEDSERIAL);
			}
			return true;
		}
		#endregion
		#region ReceiveSeedSerial

		/// <summary>
		/// Collects the serial ID to start from when serialised units are received.
		/// </summary>
		static bool ReceiveSeedSerial(RFMgr mgr, bool fOut)
		{
			string pS1;

			if(fOut)
			{
				pS1 = "Whatever";
				string pS2 = string.Format("@4!NEXT SERIAL ID IS\r\n{0}\r\nSCAN TO CHANGE", pS1);

				// When serial key generation is disabled in global settings and forced seeding is
				// allowed, the operator must type a starting ID instead of accepting the one
				// offered.
				if (GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false) && mgr.fAllowForceSerialSeed)
				{
					pS2 = string.Format("@4!ENTER A STARTING\r\nSERIAL ID\r\nF4=CANCEL");
				}

				mgr.SetDisplay(pS2);
			}
			else
			{
				if (mgr.RX.StartsWith("*4"))
				{
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
				else
				{
					if (string.IsNullOrEmpty(mgr.RX))
					{
						// In the forced-seed mode an empty reply just shows the prompt again.
						if (GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false) && mgr.fAllowForceSerialSeed)
						{
							mgr.SetCurrentAction(RF_RECEIVESEEDSERIAL);
						}
						else
						{
							pS1 = "Whatever";
							// The flow goes on to processing only when SerialSeedConflicts returns
							// true; false leads to the conflict screen. ReceiveProcessDetail's
							// result then chooses between completed and not-completed.
							if (mgr.SerialSeedConflicts(pS1, mgr.Hot.ItemQuantity))
							{
								mgr.Hot.SerialId = pS1;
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
								mgr.SetCurrentAction(RF_RECEIVESERIALCONFLICT);
							}
						}
					}
					else
					{
						bool fBail = false;
						// A scanned value with the "/S" prefix is stripped, so "/S1000" becomes
						// "1000". Any other "/" prefix shows the prompt again. A reply of only two
						// characters is used as typed.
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
									fBail = true;
									mgr.SetCurrentAction(RF_RECEIVESEEDSERIAL);
								}
							}
						}
						if (!fBail)
						{
							if (mgr.SerialSeedConflicts(mgr.RX, mgr.Hot.ItemQuantity))
							{
								mgr.Hot.SerialId = mgr.RX;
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
								mgr.SetCurrentAction(RF_RECEIVESERIALCONFLICT);
							}
						}
					}
				}
			}
			return true;
		}
		#endregion

		#region ReceiveBadExpireDay

		static bool ReceiveBadExpireDay(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVELOTDAY);
			}
			return true;
		}
		#endregion
		#region ReceiveBadExpireMonth

		static bool ReceiveBadExpireMonth(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVELOTMONTH);
			}
			return true;
		}
		#endregion
		#region ReceiveBadExpireYear

		static bool ReceiveBadExpireYear(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVELOTYEAR);
			}
			return true;
		}
		#endregion
		#region ReceiveBadExpireDate

		static bool ReceiveBadExpireDate(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				// The failed date is shown in the configured field order; with day-first settings,
				// day 5 of month 3 prints as 05/03 before the year.
				string pPrintDate;
				if (mgr.fLotDayFirst)
					pPrintDate = string.Format("{0:D2}/{1:D2}/{2:D4}", mgr.Hot.LotExpireDay, mgr.Hot.LotExpireMonth, mgr.Hot.LotExpireYear);
				else
					pPrintDate = string.Format("{0:D2}/{1:D2}/{2:D4}", mgr.Hot.LotExpireMonth, mgr.Hot.LotExpireDay, mgr.Hot.LotExpireYear);

				string pS = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, pPrintDate);
				mgr.SetDisplay(pS);
			}
			else
			{
				// All three parts are reset and entry starts again at the first field for this
				// order.
				mgr.Hot.LotExpireDay = 0;
				mgr.Hot.LotExpireMonth = 0;
				mgr.Hot.LotExpireYear = 0;
				if (mgr.fLotDayFirst)
				{
					mgr.SetCurrentAction(RF_RECEIVELOTDAY);
				}
				else
				{
					mgr.SetCurrentAction(RF_RECEIVELOTMONTH);
				}
			}
			return true;
		}
		#endregion
		#region ReceiveExpireDay

		static bool ReceiveExpireDay(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				// An empty reply cancels just like "*4", dropping the PO.
				if(mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
				{
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
				else
				{
					int lDay = 0;
					bool fValid=true;
					// Accepts one or two characters converted by atol with a value from 1 to 31.
					// Whether the day exists in its month is checked only once the year is
					// entered.
					if(mgr.RX.Length > 2)
					{
						fValid = false;
					}
					else
					{
						lDay = mgr.atol(mgr.RX);
						if(lDay > 31 || lDay == 0 || lDay < 0)
						{
							fValid = false;
						}
					}
					if(fValid)
					{
						mgr.Hot.LotExpireDay = lDay;
						// Day-first order continues with the month; month-first order already has
						// the month, so it goes straight to the year.
						if (mgr.fLotDayFirst)
						{
							mgr.SetCurrentAction(RF_RECEIVELOTMONTH);
						}
						else
						{
							mgr.SetCurrentAction(RF_RECEIVELOTYEAR);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_RECEIVEBADEXPIREDAY);
					}
				}
			}
			return true;
		}
		#endregion
		#region ReceiveExpireMonth

		static bool ReceiveExpireMonth(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				if(mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
				{
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
				else
				{
					int lMonth = 0;
					bool fValid=true;
					if(mgr.RX.Length > 2)
					{
						fValid = false;
					}
					else
					{
						lMonth = mgr.atol(mgr.RX);
						// The month must be 1 to 12. The year is always the last field whichever
						// order is set.
						if(lMonth > 12 || lMonth == 0 || lMonth < 0)
						{
							fValid = false;
						}
					}
					if(fValid)
					{
						mgr.Hot.LotExpireMonth = lMonth;
						if (!mgr.fLotDayFirst)
						{
							mgr.SetCurrentAction(RF_RECEIVELOTDAY);
						}
						else
						{
							mgr.SetCurrentAction(RF_RECEIVELOTYEAR);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_RECEIVEBADEXPIREMONTH);
					}
				}
			}
			return true;
		}
		#endregion

		#region ReceiveExpireYear

		static bool ReceiveExpireYear(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				if(mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
				{
					mgr.NotPO();
					mgr.SetCurrentAction(RF_RECEIVEMENU1);
				}
				else
				{
					DateTime today;

					int thisYear;
					int year = 0;
					
					today = Csla.WORMapper.Util.DateTimeHelper.Now;
					thisYear = today.Year;
					
					bool fValid=true;
					// The year must be exactly four characters and not earlier than the current
					// year, taken from DateTimeHelper.Now.
					if(mgr.RX.Length != 4)
					{
						fValid = false;
					}
					else
					{
						year = mgr.atol(mgr.RX);
						if(year < thisYear)
						{
							fValid = false;
						}
					}
					if(fValid)
					{
						DateTime d = DateTime.MinValue;
						try
						{
							// The DateTime constructor throws for a day that its month lacks, such
							// as day 31 in month 4. The exception is swallowed and d stays at
							// MinValue, which marks the date invalid.
							d = new DateTime(year, mgr.Hot.LotExpireMonth, mgr.Hot.LotExpireDay,0,0,0);
						}
						catch(Exception)
						{
						}
						if(d != DateTime.MinValue)
						{
							string pS1 = string.Format("{0}", mgr.Hot.LotNumberAuto);
							// The lot is found by the key stored in LotNumberAuto, and the expiry
							// is saved only if that lot exists. Receiving then resumes with the
							// stored quantity either way.
							LotNumber oLot = LotNumber.GetFirst("LotNo={0}",string.Empty,pS1);
							if(oLot != null)
							{
								oLot.LotExpirationDate = d;
								oLot = oLot.Save();
							}
							mgr.RX = string.Format("{0}", mgr.Hot.ItemQuantity);
							ReceiveMenu2(mgr,false);
						}
						else
						{
							// The year is kept so the bad-date screen can show the whole rejected
							// date.
							mgr.Hot.LotExpireYear = year;
							mgr.SetCurrentAction(RF_RECEIVEBADEXPIREDATE);
						}
					}
					else
					{
						mgr.SetCurrentAction(RF_RECEIVEBADEXPIREYEAR);
					}
				}
			}
			return true;
		}
        #endregion

        #region RecieveLotNumber

        static bool ReceiveLotNumber(RFMgr mgr, bool fOut)
        {
            if (fOut)
            {
                mgr.SetDisplay();
            }
            else
            {
                if (mgr.RX.StartsWith("*4") || string.IsNullOrEmpty(mgr.RX))
                {
                    mgr.NotPO();
                    mgr.SetCurrentAction(RF_RECEIVEMENU1);
                }
                else
                {
					mgr.Hot.LotNumber = mgr.RX;
					// Only active lots of the current item match. When one is found its LotNo key
					// goes into LotNumberAuto and the quantity is fed back in. Otherwise the
					// bad-lot screen offers to create it.
					LotNumber lot = LotNumber.GetFirst("LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", string.Empty, mgr.Hot.LotNumber, mgr.Hot.ItemID);
					if(lot != null)
					{
						mgr.Hot.LotNumberAuto = lot.LotNo;
						mgr.RX = string.Format("{0}", mgr.Hot.ItemQuantity);
						ReceiveMenu2(mgr,false);
					}
					else
					{
						mgr.SetCurrentAction(RF_RECEIVEBADLOTNUMBER);
					}
				}
			}
			return true;
		}
		#endregion

		#region ReceiveBigBin
		static bool ReceiveBigBin(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				// The prompt template is filled with CribBinSize, and any reply goes on to
				// entering a different bin.
				string pS = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt,mgr.CribBinSize);
				mgr.SetDisplay(pS);
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEENTERNEWBIN);
			}
			return true;
		}
		#endregion
		#region ReceiveUglyBin

		/// <summary>
		/// Like the oversized-bin screen but with no value in the prompt; any reply asks for a new
		/// bin.
		/// </summary>
		static bool ReceiveUglyBin(RFMgr mgr, bool fOut)
		{
			if(fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_RECEIVEENTERNEWBIN);
			}
			return true;
		}
		#endregion
	}
}
