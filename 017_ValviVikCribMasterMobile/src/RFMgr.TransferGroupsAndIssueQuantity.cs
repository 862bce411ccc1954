/*
 * Handlers for the radio terminal's group-transfer review, transfer-destination and issue-quantity
 * screens, each called with fOut true to draw its screen and with fOut false to act on the scanned
 * or keyed reply in mgr.RX. Every handler returns true and moves the flow by calling
 * SetCurrentAction, so the next handler is picked by action code rather than by a direct call. The
 * review screens share the scroll state in mgr.pTScroll, whose CurrentIndex walks the transfers of
 * one group, and the transfer record in mgr.Hot. The destination screen fills mgr.Hot's relocation
 * fields before moving on to the scan-ID step. The issue screens check the requested quantity
 * against the bin and any open reservations before calling PreIssueTests.
 */
using System;
using System.Web;
using Microsoft.Win32;
using System.Text.RegularExpressions;

using Csla;


namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{
		#region Constants
		#endregion

		#region Properties

		#endregion

		#region Public Methods
		#endregion

		#region Private Methods
		/// <summary>
		/// Reports that degrouping failed, then on input moves to the next transfer in the scroll
		/// or, after the last one, to the end-of-group screen.
		/// </summary>
		private static bool TransferNotDegroup(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format("*_1234!Transfer {0}\r\nNOT Removed\r\nFrom the Group\r\nPress Enter Key", mgr.Hot.TransferID);
		mgr.SetDisplay(e);
	  }
	  else
	  {
		// With 3 items and CurrentIndex 2, 2 + 1 >= 3, so the transfer is cleared and end-of-group
		// is shown instead of reading past the list.
		if ( ((mgr.pTScroll.CurrentIndex + 1) >= mgr.pTScroll.cTotalItems) )
		{
			mgr.ClearTransfer();
		  mgr.SetCurrentAction(RF_TRANSFEREOGROUP);
		}
		else
		{
			mgr.pTScroll.CurrentIndex++;
		  mgr.SetCurrentAction(RF_TRANSFERCONFIRMONE);
		}
	  }
	  return true;
	}

	/// <summary>
	/// Same advance rule as the failure screen, reached after TransferRemoveFromGroup succeeded and
	/// the removal was logged.
	/// </summary>
	private static bool TransferDegroup(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format("^_1234!Transfer {0}\r\nHas Been Removed\r\nFrom the Group\r\nPress Enter Key", mgr.Hot.TransferID);
		mgr.SetDisplay(e);
	  }
	  else
	  {
		if ( ((mgr.pTScroll.CurrentIndex + 1) >= mgr.pTScroll.cTotalItems) )
		{
			mgr.ClearTransfer();
		  mgr.SetCurrentAction(RF_TRANSFEREOGROUP);
		}
		else
		{
			mgr.pTScroll.CurrentIndex++;
		  mgr.SetCurrentAction(RF_TRANSFERCONFIRMONE);
		}
	  }
	  return true;
	}

	/// <summary>
	/// Any key ends the group walk, clears the transfer and returns to the review prompt for
	/// another transfer ID.
	/// </summary>
	private static bool TransferEOGroup(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format("@_4!End Of Group\r\nF4=CANCEL");
		mgr.SetDisplay(e);
	  }
	  else
	  {
		mgr.NotTransfer();
		mgr.SetCurrentAction(RF_TRANSFERREVIEW);
	  }
	  return true;
	}

	/// <summary>
	/// Shows the transfer at pTScroll.CurrentIndex and handles one key per call; it redisplays
	/// itself through RF_TRANSFERCONFIRMONE after F1 (next) and F2 (details).
	/// </summary>
	private static bool TransferConfirmOne(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		// Loads mgr.Hot from the current scroll entry, so the fields read below describe that
		// entry.
		mgr.TransferPullTransferIDInfo(mgr.pTScroll.pTScrollList[mgr.pTScroll.CurrentIndex]);
		string e;
		// The group layout, with DEGROUP, is used only when the transfer has a group ID and
		// TransferMultiItemsInGroup returns nonzero; otherwise a plain item screen is shown.
		if ( ((mgr.Hot.GroupTransferID != 0) &&
		      (mgr.TransferMultiItemsInGroup(mgr.Hot.GroupTransferID) != 0)) )
		{
		  // TransferDetails is a toggle counter: 0 shows the group and transfer IDs, any other
		  // value shows the item with its quantity or serial.
		  if ( (mgr.Hot.TransferDetails == 0) )
		  {
			e = String.Format("$_1234!Group ID {0}\r\nTransfer ID {1}\r\nF1=NEXT F2=DETAILS\r\nF3=DEGROUP", mgr.Hot.GroupTransferID, mgr.pTScroll.pTScrollList[mgr.pTScroll.CurrentIndex].Counter);
		  }
		  else
		  {
			if ( string.IsNullOrEmpty(mgr.Hot.SerialId) )
			{
			  // A blank SerialId means the line shows the quantity; otherwise it shows the serial.
			  e = String.Format("$_134!{0,-40}\r\nQty {1}\r\nF1=NEXT F3=DEGROUP", mgr.Fit(mgr.Hot.TransferItemName, RF_CHECKBADID), mgr.Hot.TransferQuantity);
			}
			else
			{
			  e = String.Format("$_134!{0,-40}\r\nSer {1}\r\nF1=NEXT F3=DEGROUP", mgr.Fit(mgr.Hot.TransferItemName, RF_CHECKBADID), mgr.Hot.SerialId);
			}
		  }
		}
		else
		{
		  if ( string.IsNullOrEmpty(mgr.Hot.SerialId) )
		  {
			e = String.Format("$_4!{0,-40}\r\nQty {1}\r\nF4=CANCEL", mgr.Fit(mgr.Hot.TransferItemName, RF_CHECKBADID), mgr.Hot.TransferQuantity);
		  }
		  else
		  {
			e = String.Format("$_4!{0,-40}\r\nSerial {1}\r\nF4=CANCEL", mgr.Fit(mgr.Hot.TransferItemName, RF_CHECKBADID), mgr.Hot.SerialId);
		  }
		}
		mgr.SetDisplay(e);
	  }
	  else
	  {
		if ( mgr.RX.StartsWith("*1"))
		{
		  // Resets the detail view so the next transfer starts on its summary screen.
		  mgr.Hot.TransferDetails = 0;
		  if ( ((mgr.pTScroll.CurrentIndex + 1) >= mgr.pTScroll.cTotalItems) )
		  {
			mgr.ClearTransfer();
			mgr.SetCurrentAction(RF_TRANSFEREOGROUP);
		  }
		  else
		  {
			mgr.pTScroll.CurrentIndex++;
			mgr.SetCurrentAction(RF_TRANSFERCONFIRMONE);
		  }
		}
		else
		{
		  if ( mgr.RX.StartsWith("*2"))
		  {
			// Each F2 increments the counter, so any press after the first keeps showing the item
			// detail.
			mgr.Hot.TransferDetails++;
			mgr.SetCurrentAction(RF_TRANSFERCONFIRMONE);
		  }
		  else
		  {
			if ( mgr.RX.StartsWith("*3"))
			{
			  mgr.Hot.TransferDetails = 0;
			  // The degroup is logged with AddToTheList only when the removal reports success.
			  if ( mgr.TransferRemoveFromGroup(mgr.pTScroll.pTScrollList[mgr.pTScroll.CurrentIndex].Counter))
			  {
				mgr.AddToTheList("DEGROUP", mgr.pTScroll.pTScrollList[mgr.pTScroll.CurrentIndex].TrackingCribBin, mgr.Hot.TransferItemNumber, mgr.Hot.SerialId, mgr.Hot.TransferItemName, mgr.Hot.TransferQuantity);
				mgr.SetCurrentAction(RF_TRANSFERDEGROUP);
			  }
			  else
			  {
				mgr.SetCurrentAction(RF_TRANSFERNOTDEGROUP);
			  }
			}
			else
			{
			  // Any other reply drops the walk and returns to the review prompt.
			  mgr.SetCurrentAction(RF_TRANSFERREVIEW);
			}
		  }
		}
	  }
	  return true;
	}

	/// <summary>
	/// Shows the rejected transfer ID, cut to 20 characters, and on any input clears the transfer
	/// and asks again.
	/// </summary>
	private static bool TransferNotReviewable(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format("*_4!{0,-20}\r\nF4=CANCEL", mgr.Fit(mgr.Hot.strTransferID, 20));
		mgr.SetDisplay(e);
	  }
	  else
	  {
		mgr.NotTransfer();
		mgr.SetCurrentAction(RF_TRANSFERREVIEW);
	  }
	  return true;
	}

	/// <summary>
	/// Drawing the prompt clears any earlier transfer, so a new scroll always starts from an empty
	/// record.
	/// </summary>
	private static bool TransferReview(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		mgr.ClearTransfer();
		mgr.SetDisplay();
	  }
	  else
	  {
		// An empty reply is tested first, so StartsWith below never sees a blank RX; it simply
		// redraws the prompt.
		if ( string.IsNullOrEmpty(mgr.RX))
		{
		  mgr.SetCurrentAction(RF_TRANSFERREVIEW);
		}
		else
		{
		  if ( mgr.RX.StartsWith("*4"))
		  {
			mgr.ClearTransfer();
			mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
		  }
		  else
		  {
			// Any other text is treated as a transfer ID; TransferInitScroll fills the scroll, and
			// on success the walk begins at the confirm screen.
			if ( mgr.TransferInitScroll(mgr.RX) )
			{
				mgr.SetCurrentAction(RF_TRANSFERCONFIRMONE);
			}
			else
			{
				mgr.SetCurrentAction(RF_TRANSFERNOTREVIEWABLE);
			}
		  }
		}
	  }
	  return true;
	}

	/// <summary>
	/// Blocking screens like this one clear the transfer on any key and send the user back to the
	/// destination prompt.
	/// </summary>
	private static bool TransferMustInspect(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format("*_4!THIS TRANSFER MUST\r\nBE INSPECTED FIRST\r\nF4=CANCEL");
		mgr.SetDisplay(e);
	  }
	  else
	  {
		mgr.NotTransfer();
		mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
	  }
	  return true;
	}

	private static bool TransferGroupDenied(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format("*_4!CAN NOT TRACK GROUP\r\nTO A CRIBBIN\r\nF4=CANCEL");
		mgr.SetDisplay(e);
	  }
	  else
	  {
		mgr.NotTransfer();
		mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
	  }
	  return true;
	}

	/// <summary>
	/// Shows the stored transfer error when there is one, otherwise a fixed message, then returns
	/// to the destination prompt.
	/// </summary>
	private static bool TransferError(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e;
		if ( !string.IsNullOrEmpty(mgr.Hot.TransferError) )
		{
		  e = String.Format("*_4!{0,-40}\r\nF4=CANCEL", mgr.Hot.TransferError);
		}
		else
		{
		  e = "*_4!UNKNOWN TFR ERROR\r\nCALL PAT JONES\r\nF4=CANCEL";
		}
		mgr.SetDisplay(e);
	  }
	  else
	  {
		mgr.NotTransfer();
		mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
	  }
	  return true;
	}

	private static bool TransferGroupPartial(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format("*_4!GROUP {0}\r\nPARTIAL TRANSFER\r\nF4=CANCEL", mgr.Hot.TransferID);
		mgr.SetDisplay(e);
	  }
	  else
	  {
		mgr.NotTransfer();
		mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
	  }
	  return true;
	}

	private static bool TransferGroupEmpty(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format("*_4!GROUP {0}\r\nIS EMPTY\r\nF4=CANCEL", mgr.Hot.TransferID);
		mgr.SetDisplay(e);
	  }
	  else
	  {
		mgr.NotTransfer();
		mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
	  }
	  return true;
	}

	/// <summary>
	/// Reads a destination and works out whether it names a crib-bin prefix, a crib-bin, an item or
	/// a crib, in that order.
	/// </summary>
	private static bool TransferDestination(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		mgr.NotItem();
		// A prompt set for this action takes priority; the built-in texts below are used only when
		// it is empty.
		string e = mgr.FindAction(mgr.CurrentAction).pPrompt;
		if ( string.IsNullOrEmpty(e) )
		{
		  // The new-bin key is offered only with a nonzero master crib and the add-crib/bin
		  // permission; the review key is offered only when fAskGroupTransferConfirmation is set.
		  if ( mgr.Hot.MasterCrib != 0 && mgr.SomethingPermittedWithCribBin("Crib/Bin", "Add Crib/Bin", mgr.Hot.MasterCrib) )
		  {
			e = "24!SCAN CHECK POINT\r\nF2=NEW BIN\r\nF4=Cancel";
			if ( mgr.fAskGroupTransferConfirmation )
			{
			  e = "124!SCAN CHECK POINT\r\nF1=REVIEW F2=NEW BIN\r\nF4=Cancel";
			}
		  }
		  else
		  {
			e = "4!SCAN CHECK POINT\r\nF4=Cancel";
			if ( mgr.fAskGroupTransferConfirmation )
			{
			  e = "14!SCAN CHECK POINT\r\nF1=REVIEW TRANSFER\r\nF4=Cancel";
			}
		  }
		}
		mgr.SetDisplay(e);
	  }
	  else
	  {
		mgr.NotCribBinPrefix();
		if ( mgr.RX.StartsWith("*1"))
		{
		  mgr.SetCurrentAction(RF_TRANSFERREVIEW);
		}
		else
		{
		  if ( mgr.RX.StartsWith("*2"))
		  {
			// New-bin starts from the master crib as the destination crib.
			mgr.Hot.RelocateDestinationCrib = mgr.Hot.MasterCrib;
			mgr.SetCurrentAction(RF_TRANSFERNEWBINEARLY);
		  }
		  else
		  {
			if ( mgr.RX.StartsWith("*4"))
			{
			  mgr.SetCurrentAction(6);
			}
			else
			{
			  if ( string.IsNullOrEmpty(mgr.RX) )
			  {
				mgr.SetCurrentAction(RF_TRANSFERDESTINATION);
			  }
			  else
			  {
				// Replies that do not begin with '/' go through
				// GenericTransferDestinationDetective first, so the Like... tests below always see
				// its result.
				if ( mgr.RX[0] != '/')
				{
				  mgr.RX = mgr.GenericTransferDestinationDetective(mgr.RX);
				}
				if ( mgr.LikeCribBinPrefixID(mgr.RX))
				{
				  // The prefix form drops three leading characters and the crib-bin form drops
				  // two; these offsets must stay in step with LikeCribBinPrefixID and
				  // LikeCribBinID.
				  string cben = mgr.RX.Substring(3);
				  if ( mgr.GenericIsValidCribBinPrefix(cben))
				  {
					mgr.Hot.CribBinPrefix = mgr.RX.Substring(3);
					mgr.SetCurrentAction(RF_TRANSFERSCANID);
				  }
				  else
				  {
					mgr.SetCurrentAction(RF_TRANSFERBADCRIB);
				  }
				}
				else
				{
				  if ( mgr.LikeCribBinID(mgr.RX))
				  {
					mgr.NotItem();
					string cben = mgr.RX.Substring(2);
					if ( mgr.TransferValidateDestinationCribBin(cben))
					{
					  mgr.Hot.RelocateDestinationCribBin = cben;
					  // Choosing a specific crib-bin zeroes the destination crib so only the bin
					  // is used.
					  mgr.Hot.RelocateDestinationCrib = 0;
					  mgr.SetCurrentAction(RF_TRANSFERSCANID);
					}
					else if (mgr.fTransferAllowUnassignedCribBinDestination)
					{
					  if (mgr.TransferValidateDestinationCribBinWithoutItemNumber(cben))
					  {
						mgr.Hot.RelocateDestinationCribBin = cben;
						mgr.Hot.RelocateDestinationCrib = 0;
						mgr.SetCurrentAction(RF_TRANSFERSCANID);
					  }
					  else
					  {
						mgr.SetCurrentAction(RF_TRANSFERBADCRIBBIN);
					  }
					}
					else
					{
					  mgr.SetCurrentAction(RF_TRANSFERBADCRIBBIN);
					}
				  }
				  else
				  {
					if ( mgr.LikeItemID(mgr.RX))
					{
					  mgr.NotItem();
					  string id = mgr.RX.Substring(2);
					  int count;
					  // An item scan is turned into its bin within the master crib; count says how
					  // many bins matched.
					  string cben = mgr.AlthoughItemScannedPretendCribBinScanned(id, out count, mgr.Hot.MasterCrib);
					  // Exactly one bin is used directly, two or more open a bin scroll for that
					  // crib, and none goes to the no-bin screen.
					  if ( (count == 1) && !string.IsNullOrEmpty(cben) )
					  {
						if ( mgr.TransferValidateDestinationCribBin(cben) )
						{
						  mgr.Hot.RelocateDestinationCribBin = cben;
						  mgr.Hot.RelocateDestinationCrib = 0;
						  mgr.SetCurrentAction(RF_TRANSFERSCANID);
						}
						else
						{
						  mgr.SetCurrentAction(RF_TRANSFERBADCRIBBIN);
						}
					  }
					  else
					  {
						if ( count > 1 )
						{
						  mgr.ScrollCribBinsInitSpecificCrib(id, mgr.Hot.MasterCrib);
						  mgr.SetCurrentAction(RF_TRANSFERDESTSCROLL);
						}
						else
						{
						  mgr.SetCurrentAction(RF_TRANSFERNOBIN);
						}
					  }
					}
					else
					{
					  if ( mgr.LikeCribID(mgr.RX))
					  {
						// The crib number follows a three-character prefix.
						int cri = mgr.atol(mgr.RX.Substring(3));
						if ( mgr.GenericIsValidCrib(cri) )
						{
						  mgr.Hot.RelocateDestinationCrib = cri;
						  mgr.SetCurrentAction(RF_TRANSFERSCANID);
						}
						else
						{
						  mgr.SetCurrentAction(RF_TRANSFERBADCRIB);
						}
					  }
					  else
					  {
						mgr.SetCurrentAction(RF_TRANSFERBADCRIB);
					  }
					}
				  }
				}
			  }
			}
		  }
		}
	  }
	  return true;
	}

	/// <summary>
	/// Confirms a typed quantity: F4 drops the employee and goes to action 8, F1 runs the stock
	/// checks, and anything else redraws this screen.
	/// </summary>
	private static bool IssueConfirmQuantity(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		string e = String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.ItemQuantity);
		mgr.SetDisplay(e);
	  }
	  else
	  {
		if ( ((mgr.RX.Length == 2) && mgr.RX[0] == '*' && mgr.RX[1] == '4') )
		{
		  mgr.NotEmployee();
		  mgr.SetCurrentAction(8);
		}
		else
		{
		  if ( ((mgr.RX.Length == 2) && mgr.RX[0] == '*' && mgr.RX[1] == '1') )
		  {
			bool fTooBig = false;
			int quantityInBin = mgr.GetCurrentQuantity(mgr.Hot.CribBin);
			if ( mgr.fReserve )
			{
			  int OpenQtyInBin = ValviVik.CribMaster.Data.Reservation.GetOpenQuantity(mgr.Hot.CribBin);
			  if ( mgr.Hot.ItemQuantity > (quantityInBin - OpenQtyInBin) )
			  {
				fTooBig = true;
			  }
			}
			if ( fTooBig  )
			{
				mgr.SetCurrentAction(RF_ISSUERESERVETOOBIG);
			}
			else
			{
			  // Without reservations the only limit is the bin's own quantity.
			  if ( !mgr.fReserve && quantityInBin < mgr.Hot.ItemQuantity )
			  {
				mgr.SetCurrentAction(RF_QUANTITYBIG);
			  }
			  else
			  {
			  	mgr.PreIssueTests();
			  }
			}
		  }
		  else
		  {
			mgr.SetCurrentAction(RF_ISSUECONFIRMQUANTITY);
		  }
		}
	  }
	  return true;
	}

	/// <summary>
	/// Status screen; any key clears the item and returns to item entry.
	/// </summary>
	private static bool IssueOutOfStockStatus(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		mgr.SetDisplay();
	  }
	  else
	  {
		mgr.NotItem();
		mgr.SetCurrentAction(RF_ITEM);
	  }
	  return true;
	}

	/// <summary>
	/// Offers to record an out-of-stock; in bulk mode the watermark quantity is shown in place of
	/// the requested one.
	/// </summary>
	private static bool IssueOutOfStock(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		int quantity = mgr.Hot.ItemQuantity;
		if ( mgr.IssueBulkMode )
		{
		  quantity = mgr.Hot.ItemWaterMarkQuantity;
		}
		string e;
		int quantityInBin = mgr.GetCurrentQuantity(mgr.Hot.CribBin);
		e =  String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, quantity, quantityInBin);
		// Extra lines are added only on displays with more than 6 lines. Later assignments
		// override earlier ones, so with both flags set and 5 on order the text shows the bin
		// count and ON ORDER 5 together.
		if ( mgr.MyDisplayLines > 6 )
		{
			String addlInfo = String.Empty;
		  if ( mgr.fIssueShowBinQuantity )
		  {
			addlInfo = String.Format("\r\n \r\n \r\nBIN CONTAINS {0}", quantityInBin);
		  }
		  if ( mgr.fIssueShowOnOrder && mgr.Hot.ItemOnOrder != 0 )
		  {
			addlInfo = String.Format("\r\n \r\n \r\nON ORDER {0}", mgr.Hot.ItemOnOrder);
		  }
		  if ( mgr.fIssueShowBinQuantity && mgr.fIssueShowOnOrder && mgr.Hot.ItemOnOrder != 0 )
		  {
			addlInfo = String.Format("\r\n \r\n \r\nBIN CONTAINS {0}\r\nON ORDER {1}", quantityInBin, mgr.Hot.ItemOnOrder);
		  }
		  if ( mgr.fIssueShowBinQuantity || (mgr.fIssueShowOnOrder && mgr.Hot.ItemOnOrder != 0))
		  {
			e += addlInfo;
		  }
		}
		mgr.SetDisplay(e);
	  }
	  else
	  {
		// Only a bare F1 records the out-of-stock; any other reply clears the item without
		// recording.
		if ( ((mgr.RX.Length == 2) && mgr.RX[0] == '*' && mgr.RX[1] == '1') )
		{
		  ValviVik.CribMaster.BOL.Util.BinHelperFunctions.RecordOutOfStock(mgr.Hot.CribBin, mgr.Hot.ItemID, mgr.Hot.ItemName);
		  mgr.NotItem();
		  mgr.SetCurrentAction(RF_ISSUEOOSRECORDED);
		}
		else
		{
		  mgr.NotItem();
		  mgr.SetCurrentAction(RF_ITEM);
		}
	  }
	  return true;
	}

	/// <summary>
	/// Draws the quantity prompt, with the serial in place of the item name when there is one, and
	/// validates the reply.
	/// </summary>
	private static bool IssueQuantity(RFMgr mgr, bool fOut)
	{
	  if ( fOut )
	  {
		int quantity = mgr.Hot.ItemQuantity;
		if ( mgr.IssueBulkMode )
		{
		  quantity = mgr.Hot.ItemWaterMarkQuantity;
		}
		// A quantity of zero or less, such as an empty watermark in bulk mode, skips the prompt
		// and goes to the bulk-no-action screen.
		if ( quantity > 0 )
		{
		  string answer;
		  int quantityInBin = mgr.GetCurrentQuantity(mgr.Hot.CribBin);
		  string itemI = mgr.Hot.ItemName;
		  if ( !string.IsNullOrEmpty(mgr.Hot.SerialId) )
		  {
		    itemI = String.Format("ISSUE SERIAL ID\r\n{0}", mgr.Hot.SerialId);
		  }
		  answer =  String.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, itemI, quantity, quantityInBin);
		  if ( mgr.MyDisplayLines > 6 )
		  {
			  string addlInfo = String.Empty;
			if ( mgr.fIssueShowBinQuantity )
			{
			  addlInfo = String.Format("\r\n \r\n \r\nBIN CONTAINS {0}", quantityInBin);
			}
			if ( mgr.fIssueShowOnOrder && mgr.Hot.ItemOnOrder != 0 )
			{
			  addlInfo = String.Format("\r\n \r\n \r\nON ORDER {0}", mgr.Hot.ItemOnOrder);
			}
			if ( mgr.fIssueShowBinQuantity && mgr.fIssueShowOnOrder && mgr.Hot.ItemOnOrder != 0 )
			{
			  addlInfo = String.Format("\r\n \r\n \r\nBIN CONTAINS {0}\r\nON ORDER {1}", quantityInBin, mgr.Hot.ItemOnOrder);
			}
			if ( mgr.fIssueShowBinQuantity || (mgr.fIssueShowOnOrder && mgr.Hot.ItemOnOrder != 0))
			{
			  answer += addlInfo;
			}
		  }

		  mgr.SetDisplay(answer);

		  // When enabled, an OPEN telegram for the bin is sent through CMaxManager after the
		  // prompt is shown, with the serial, if any, replacing the default instructions.
		  if ( mgr.fEngageCMAXPriorToIssue )
		  {
			 ValviVik.CribMaster.BOL.ATR.CMAXTelegram telegram = ValviVik.CribMaster.Data.Util.TransactionableObject<ValviVik.CribMaster.BOL.ATR.CMAXTelegram>.Create();
			 telegram.CribBin = mgr.Hot.CribBin;
			 telegram.Action = "OPEN";
			 telegram.Person = mgr.Hot.LoginID;
			 telegram.Quantity = String.Format("{0}",mgr.Hot.ItemQuantity);
			 telegram.Instructions = "CribMaster Radio";
			 if (!string.IsNullOrEmpty(mgr.Hot.SerialId))
			 {
			  telegram.Instructions = mgr.Hot.SerialId;
			 }
			 ValviVik.CribMaster.BOL.ATR.CMaxManager.Global.DoCMAX(telegram);
		  }
		}
		else
		{
		  mgr.SetCurrentAction(RF_ISSUEBULKNOACTION);
		}
	  }
	  else
	  {
		if ( ((mgr.RX.Length == 2) && mgr.RX[0] == '*' && mgr.RX[1] == '4'))
		{
		  mgr.NotEmployee();
		  mgr.SetCurrentAction(8);
		}
		else
		{
		  bool fValidQuantity;
		  bool fQuantityInRX=false;
		  fValidQuantity = true;
		  // If nothing is typed, or the item has a serial, no number is parsed and the quantity
		  // already in mgr.Hot stands.
		  if ( !string.IsNullOrEmpty(mgr.RX) && string.IsNullOrEmpty(mgr.Hot.SerialId)) //Serial Numbers are always quantity 1
		  {
			// More than 8 characters is rejected outright; "12" is parsed as 12 and stored, while
			// "0" is rejected.
			if ( mgr.RX.Length > 8 )
			{
			  fValidQuantity = false;
			}
			else
			{
			  int quantity = mgr.atol(mgr.RX);
			  if ( (quantity > mgr.ULONG_MAX) || 
				   (quantity == 0) ||
				   (quantity < 0) )
			  {
				fValidQuantity = false;
			  }
			  else
			  {
				fQuantityInRX = true;
				mgr.Hot.ItemQuantity = quantity;
			  }
			}
		  }
		  if ( fValidQuantity )
		  {
			// The single & is a plain logical AND here: confirmation is asked for only when the
			// setting is on and a number was actually typed.
			if ( (mgr.fConfirmIssueQuantity & fQuantityInRX) )
			{
			  mgr.SetCurrentAction(RF_ISSUECONFIRMQUANTITY);
			}
			else
			{
			  bool fTooBig = false;
			  int quantityInBin = mgr.GetCurrentQuantity(mgr.Hot.CribBin);
			  if ( mgr.fReserve )
			  {
				int OpenQtyInBin = ValviVik.CribMaster.Data.Reservation.GetOpenQuantity(mgr.Hot.CribBin);
				if ( mgr.Hot.ItemQuantity > (quantityInBin - OpenQtyInBin) )
				{
				  fTooBig = true;
				}
			  }
			  if ( fTooBig  )
			  {
			    mgr.SetCurrentAction(RF_ISSUERESERVETOOBIG);
			  }
			  else
			  {
				if ( !mgr.fReserve && quantityInBin < mgr.Hot.ItemQuantity )
				{
				  mgr.SetCurrentAction(RF_QUANTITYBIG);
				}
				else
				{
					mgr.PreIssueTests();
				}
			  }
			}
		  }
		  else
		  {
			// A rejected entry goes to the out-of-range screen and leaves ItemQuantity unchanged.
			mgr.SetCurrentAction(RF_ISSUEOUTOFRANGE);
		  }
		}
	  }
	  return true;
	}
		#endregion
	}
}
