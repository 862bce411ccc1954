using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{
		/// <summary>
		/// Returning 2 makes the caller treat the field as ambiguous without a query. This happens
		/// in quick-receive mode when neither a vendor PO number nor an item ID has been entered
		/// yet.
		/// </summary>
		private int ReceiveCountDistinctPORapidly( string FieldName )
		{
			if ( fQuickReceive && string.IsNullOrEmpty(Hot.VendorPONumber)  && string.IsNullOrEmpty(Hot.ItemID))
			{
				return 2;
			} // if
			// FieldName is placed into the SQL text as is. Callers pass only fixed column names,
			// and the user's values travel through the parameters of POFilterBuilder.
			SQLFilterBuilder	Filter = new SQLFilterBuilder( string.Format( "SELECT COUNT (DISTINCT {0}) FROM PO INNER JOIN PODetail ON PO.PONumber = PODetail.PONumber WHERE ", FieldName ));
			Filter.Append( POFilterBuilder.ToString());
			Filter.GetFilterString();
			Filter.ToString();
			// A null scalar result counts as 0, which the caller treats as "not ambiguous".
			return SQLCommandScalarParamsEx<int>.Execute( Filter.GetFilterString(), Filter.Parameters ).GetValueOrDefault(0);
		} // ReceiveCountDistinctPORapidly

		/// <summary>
		/// Fields are tested in a fixed order: vendor PO, PO number, confirm number, vendor, item
		/// description, crib bin. The first one still blank with more than one distinct value among
		/// matching lines becomes the prompt. POSort is set to the same column so the choice list
		/// is ordered by that field. Returns true when the user must be asked again.
		/// </summary>
		private bool ReceiveNextAmbiguity()
		{
			// Data has been specified in this prompt, and values filled in to 'Hot'.
			// Find out if there is more than one item that this data could satisfy.

			if ( Hot.PODetailID != 0 )
				return false;

			// The filter must be rebuilt from the current Hot values before counting, or the
			// counts would reflect the previous prompt's data.
			ReceiveBuildFilter();

			int	Count;

			// Next ambiguity: VendorPONumber (which is not part of the receive 'Hot' structure):
			if ( ! ReceiveNoAmbig.fVendorPONumber && (string.IsNullOrEmpty(Hot.VendorPONumber) ))
			{
				Count = ReceiveCountDistinctPORapidly( "PO.VendorPO" );
				if ( Count > 1 )
				{
					Ambig = AMBIG_VENDORPONUMBER;
					POSort = "PO.VendorPO";
					return true;
				} // if
			} // if


			// Next ambiguity: PONumber:
			if ( ! ReceiveNoAmbig.fPONumber && Hot.PONumber == 0 )
			{
				Count = ReceiveCountDistinctPORapidly( "PO.PONumber" );
				if ( Count > 1 )
				{
					Ambig = AMBIG_PONUMBER;
					POSort = "PO.PONumber";
					return true;
				} // if
			} // if


			// Next ambiguity: ConfirmNumber:
			if ( ! ReceiveNoAmbig.fConfirmNumber && (string.IsNullOrEmpty(Hot.ConfirmNumber) ))
			{
				Count = ReceiveCountDistinctPORapidly( "PODetail.ConfirmNumber" );
				if ( Count > 1 )
				{
					Ambig = AMBIG_CONFIRM;
					POSort = "PODetail.ConfirmNumber";
					return true;
				}  // if
			} // if


			// Next ambiguity: VendorID:
			if ( ! ReceiveNoAmbig.fVendorID && (string.IsNullOrEmpty(Hot.VendorID) ))
			{
				Count = ReceiveCountDistinctPORapidly( "PODetail.VendorNumber" );
				if ( Count > 1 )
				{
					Ambig = AMBIG_VENDORID;
					POSort = "PODetail.VendorNumber";
					return true;
				}  // if
			} // if


			// ItemID is lint - not used at all.

			// Next ambiguity: ItemName:
			if ( ! ReceiveNoAmbig.fItemName && (string.IsNullOrEmpty(Hot.ItemName) ))
			{
				// The column compared must match the one the description prompt shows, so the
				// Description2 option switches both the count and the sort.
				if ( fUseDescription2 )
				{
					Count = ReceiveCountDistinctPORapidly( "PODetail.Description2" );
				} // if
				else
				{
				Count = ReceiveCountDistinctPORapidly( "PODetail.ItemDescription" );
				} // else
				if ( Count > 1 )
				{
					Ambig = AMBIG_ITEMNAME;
					if ( fUseDescription2 )
					{
						POSort = "PODetail.Description2";
					} // if
					else
					{
						POSort = "PODetail.ItemDescription";
					} // else
					return true;
				}  // if
			} // if


			// Next ambiguity: CribBin:
			if ( ! ReceiveNoAmbig.fCribBin && (string.IsNullOrEmpty(Hot.CribBin) ))
			{
				Count = ReceiveCountDistinctPORapidly( "PODetail.CribBin" );
				if ( Count > 1 )
				{
					Ambig = AMBIG_CRIBBIN;
					POSort = "PODetail.CribBin";
					return true;
				}  // if
			} // if

			// No ambiguity if we find none of the above conditions.
			if (ReceiveAnyNoAmbig())
			{
				ClearReceiveAmbiguity();
				return ReceiveNextAmbiguity();
			}

			return false;
		} // ReceiveNextAmbiguity


		/// <summary>
		/// Only open lines count: not received and not sent to inspection. The vendor PO number is
		/// used before the confirm number. If neither is set, the result is false.
		/// </summary>
		private bool ReceivePORequiresLotNumber()
		{
			// Determine whether or not this PO has any item in it which requires a Lot Number.
			bool	RetVal;
			WORMapperBusinessListBase<PODETAIL> PODetailList = null; 

			RetVal = false;
			if ( ! string.IsNullOrEmpty( Hot.VendorPONumber ))
			{
				PODetailList = PODETAIL.GetList( "Received IS NULL AND ToInspectionDate IS NULL AND VendorPONumber={0}", string.Empty, Hot.VendorPONumber );
			} // if
			else if ( ! string.IsNullOrEmpty( Hot.ConfirmNumber ))
			{
				PODetailList = PODETAIL.GetList( "Received IS NULL AND ToInspectionDate IS NULL AND ConfirmNumber={0}", string.Empty, Hot.ConfirmNumber );
			} // else if

			if (PODetailList != null && PODetailList.Count > 0 )
			{
				foreach ( PODETAIL PODetail in PODetailList )
				{
					// A line with no linked inventory item never requires a lot number.
					if ( PODetail.InventoryItem != null && PODetail.InventoryItem.TrackLotNumber )
					{
						RetVal = true;
						break;
					} // if
				} // foreach
			} // if
			return RetVal;
		} // ReceivePORequiresLotNumber


		/// <summary>
		/// With the Description2 option, Description2 is shown, but an empty Description2 falls
		/// back to ItemDescription. Hot.Description2 is always refreshed as a side effect,
		/// whichever text is returned.
		/// </summary>
		private string PickDescFromPO( PODETAIL pPO )
		{
			string	Description;
			if ( fUseDescription2 )
			{
				Description = pPO.Description2;
			} // if
			else
			{
				Description = pPO.ItemDescription;
			} // else
			Hot.Description2 = pPO.Description2;
			if ( string.IsNullOrEmpty( Description ))
			{
				Description = pPO.ItemDescription;
			} // if	
			return Description;
		} // PickDescFromPO

		private void ReceivePullChoices()
		{
			// This routine will pull the values from the list (should be only one row selected
			// or should not have gotten this far).
			pPO = PODETAIL.GetList( POFilterBuilder.GetFilterString(), string.Empty, POFilterBuilder.Parameters );

			if ( pPO.Count > 0 )
			{
				Hot.VendorPONumber = pPO[0].PO.VendorPO;
				Hot.PONumber = pPO[0].PO.PONumber;
				if ( fAllowAllPO )
				{
					Hot.PORequiresLotNumber = ReceivePORequiresLotNumber();
				} // if
				Hot.ConfirmNumber = pPO[0].ConfirmNumber;
				Hot.CribBin = pPO[0].CribBin;
				Hot.ItemID = pPO[0].Item;
				Hot.UPC = pPO[0].UPCCode;
				Hot.ItemName = PickDescFromPO( pPO[0]);
				Hot.POType = pPO[0].Type.GetValueOrDefault(0);

				// For receiving, store away the "original location" so it can be
				// restored when the "ALL" button is pressed during the receive.
				Hot.ReceiveOriginalCribBin = pPO[0].CribBin; 
				// A line with no crib stores 0.
				Hot.ReceiveOriginalCrib = pPO[0].Crib.GetValueOrDefault(0);

				// Store away "needs inspection" flag.
				Hot.ReceiveRequiresInspection = (pPO[0].InventoryItem != null && pPO[0].InventoryItem.RequiresInspection.GetValueOrDefault(0) != 0);

				// Determine if this PO Detail line was for an in-line bin serialized item. If so,
				// we also tell the user what the line number and item number is.
				GeneralIsCribBinSerialized( Hot.CribBin, Hot.ItemID );
			} // if
		} // ReceivePullChoices


		/// <summary>
		/// ConfirmNumber is not among the fields counted here.
		/// </summary>
		private int ReceiveCountChoices()
		{
			// This routine will return the # of fields filled out.

			int Count = 0;

			if ( ! string.IsNullOrEmpty( Hot.VendorPONumber ))
				Count++;
			if ( Hot.PONumber != 0 )
				Count++;
			if ( ! string.IsNullOrEmpty( Hot.VendorID ))
				Count++;
			if ( ! string.IsNullOrEmpty( Hot.CribBin ))
				Count++;
			if ( ! string.IsNullOrEmpty( Hot.ItemID ))
				Count++;
			if ( ! string.IsNullOrEmpty( Hot.ItemName ))
				Count++;

			return Count;
		} // ReceiveCountChoices


		// This routine should be called after the pPO is a valid collection.
		private int ReceivePORequiresInspection()
		{
			int RetVal;
			int RequiredInspectionCount = 0;
			int TotalQuantityCount = 0;

			TotalQuantityCount = pPO.Count;
			foreach( PODETAIL PODetail in pPO )
			{
				if ( PODetail.RequiresInspection.HasValue )
				{
					if ( PODetail.RequiresInspection.GetValueOrDefault(0) != 0 )
						RequiredInspectionCount ++;
				} // if
			} // foreach
			RetVal = 0;
			if ( RequiredInspectionCount != 0 )
			{
				RetVal = 1;
				if ( TotalQuantityCount == RequiredInspectionCount )
					RetVal = 2;
			} // if
			return RetVal;
		} // ReceivePORequiresInspection


		private void ReceiveValidateEntirePOAction()
		{
			// This routine will determine which of three following actions should 
			// happen based on restrictions, if any, placed on entire PO receiving:
			//	No restrictions - RF_RECEIVEALL
			//  PO line requires inspection, and not all of them do- RF_RECEIVESOMEINSPECT
			//  PO line requires inspection, and all of them do - RF_RECEIVEINSPECTALL

			if ( fAllowReceiveInspectAll )
			{
				int Status;
				Status = ReceivePORequiresInspection();
				if ( Status == 0 )
				{
					// Perfectly safe. No action.
					SetCurrentAction( RF_RECEIVEALL );
				} // if
				else if ( Status == 1 )
				{
					// Some PO lines but not all of the PO lines require inspection.
					SetCurrentAction( RF_RECEIVESOMEINSPECT);
				} // else
				else
				{
					// Direct the user to REALLY confirm they want to do this.
					// Confirmation prompt is to appear when they select the ALL option.
					// Only then will we know which location to use.
					// Notify them that they cannot proceed because Receive Inspect All
					// is restricted. Possibly give them an option to go into the regular
					// entire PO receive option, if that is not restricted.
					SetCurrentAction( RF_RECEIVEINSPECTALL );
				} // else
			} // if
			else
			{
				SetCurrentAction( RF_RECEIVEALL );
			} // else
		} // ReceiveValidateEntirePOAction


		/// <summary>
		/// Always returns true; the outcome is carried by the action set. A supplier login sees
		/// only its own lines. Only open lines (not received, not in inspection) are considered.
		/// </summary>
		private bool ReceiveVendorPO()
		{
			bool fAction = false;
			SQLFilterBuilder	Filter = new SQLFilterBuilder();
			if ( Hot.LoginSupplier )
			{
				Filter.AppendFormat( "Received IS NULL AND ToInspectionDate IS NULL AND VendorNumber={0} AND EXISTS (SELECT * FROM PO WHERE PO.PONUMBER=PODETAIL.PONUMBER AND VendorPO={1})", 
					Hot.LoginID, RX );
			} // if
			else
			{
				Filter.AppendFormat( "Received IS NULL AND ToInspectionDate IS NULL  AND EXISTS (SELECT * FROM PO WHERE PO.PONUMBER=PODETAIL.PONUMBER AND VendorPO={0})", RX );
			} // else
			pPO = PODETAIL.GetList( Filter.GetFilterString(), string.Empty, Filter.Parameters );
			POScrollIndex = 0;

			if ( pPO.Count > 0 )
			{
				NotPO();
				Hot.VendorPONumber = RX;
				if ( fAllowAllPO )
				{
					Hot.PORequiresLotNumber = ReceivePORequiresLotNumber();
				} // if
				// A PO that holds any lot-tracked item cannot be received as a whole, because each
				// line needs its own lot number. It goes to the per-line menu instead.
				if ( fAllowAllPO && ! Hot.PORequiresLotNumber )
				{
					ReceiveValidateEntirePOAction();
				} // else
				else
				{
					SetCurrentAction( RF_RECEIVEMENU1 );
				} // else
				fAction = true;
			} // if
			else
			{
				SetCurrentAction( RF_RECEIVEBADPO );
				fAction = true;
			} // else

			if ( ! fAction )
				SetCurrentAction( RF_RECEIVEMENU1 );
			return true;
		} // ReceiveVendorPO


		private bool ReceiveScanQuantity()
		{
			bool RetVal = false;
			int Count;

			// Build a filter based on information available at this time.
			ReceiveBuildFilter();

			// Determine which item it might be.
			Count = ReceiveCountItems();
			if ( Count == 1 || ( Count != 0 && ! ReceiveNextAmbiguity()))
			{
				// Now that we've narrowed it down, pull the appropriate item(s) out of the database:
				ReceivePullChoices();

				// For type 1 lines, the scanned quantity is compared with the previous
				// Hot.ItemQuantity. This must happen before the assignment below overwrites it.
				if ( Hot.POType == 1 && atol(RX) > Hot.ItemQuantity )
				{
					SetCurrentAction( RF_RECEIVEQUANTITYTOOBIG );
					return RetVal;
				} // if

				bool	fForceAllowKeyGen_ITEMSERIAL;
				fForceAllowKeyGen_ITEMSERIAL = GlobalSettingsCache.Get( "Options", "DisableKeyGen_ITEMSERIAL", false );

				// Apparently it is valid, so set the value into 'Hot':
				Hot.ItemQuantity = atol(RX);

				// The bin permission check comes before the tolerance, zero-quantity, scrap, lot
				// and serial prompts. A denied destination therefore stops the flow before any
				// further questions.
				if ( ! GeneralChangeCribBinOK( Hot.ReceiveOriginalCribBin, Hot.ReceiveOriginalCrib, Hot.RelocateDestinationCribBin, 0, false ))
				{
					SetCurrentAction( RF_RECEIVEBINDENIED );
					return RetVal;
				} // if

				// Check to see if any tolerance checking needs to be performed.
				// If tolerance checking is needed, then we do not bother checking
				// to see if Quantity is zero, since zero gets reset automatically when
				// the quantity is overridden (see override logic).
				if ( ReceiveQuantityToleranceConfirmationRequired())
				{
					SetCurrentAction( RF_RECEIVETOLERANCE );
					return RetVal;
				} // if

				// Zero is rejected only after tolerance checking, since an override resets the
				// quantity.
				if ( Hot.ItemQuantity == 0 )
				{
					SetCurrentAction( RF_RECEIVEBADQUANTITY );
					return RetVal;
				} // if

				if ( Hot.POType == 1 && Perm.fScrap )
				{
					SetCurrentAction( RF_RECEIVECONFIRMSCRAP );
					return RetVal;
				} // if

				// If the item is lot-tracked, we need to get Lot Number before continuing:
				if ( Hot.ItemTrackLot && string.IsNullOrEmpty( Hot.LotNumber ))
				{
					SetCurrentAction( RF_RECEIVELOTNUMBER );
					return RetVal;
				} // if

				// Each earlier branch returns to a prompt; the receive runs only when no prompt is
				// still pending.
				if ( fAskSendToInspection )
				{
					SetCurrentAction( RF_RECEIVECONFIRMINSPECT );
					return RetVal;
				} // if

				// See if we even need to ask for the first serial seed number.
				if ( fAllowForceSerialSeed && fForceAllowKeyGen_ITEMSERIAL && Hot.Serialized )
				{
					SetCurrentAction( RF_RECEIVESEEDSERIAL );
					return RetVal;
				} // if

				if ( Hot.fTracking && Hot.Serialized )
				{
					SetCurrentAction( RF_RECEIVESEEDSERIAL );
					return RetVal;
				} // if

				// Okay, now actually perform the work:
				if ( ReceiveProcessDetail( 0 ))
				{
					// Check to see if any serial ID's were skipped because they already existed
					// in conjunction with the "force-seeding" option.
					if ( Hot.CountSerialIDSkipped )
					{
						SetCurrentAction( RF_RECEIVESERIALIDSKIPPED );
						return RetVal;
					} // if

					SetCurrentAction( RF_RECEIVECOMPLETED );
					return RetVal;
				} // if
				else
				{
					SetCurrentAction( RF_RECEIVENOTCOMPLETED );
					return RetVal;
				} // else
			} // if
			else
			{
				SetCurrentAction( RF_RECEIVENOTREADY );
				return RetVal;
			} // else
		} // ReceiveScanQuantity


		private bool ReceiveVendorID()
		{
			bool	RetVal = true;

			pPO = PODETAIL.GetList( "VendorNumber={0}", string.Empty, RX );

			if ( pPO.Count > 0 )
			{
				Hot.VendorID = RX;
			} // if
			else
			{
				// This is invalid, so don't do anything, and get the user to try again:
				RetVal = false;
				SetCurrentAction( RF_RECEIVEBADVENDORID );
			} // else

			if ( RetVal )
			{
				SetCurrentAction( RF_RECEIVEMENU1 );
			} // if

			return true;
		} // ReceiveVendorID


		private bool ReceivePODetailSequence()
		{
			string	Seq;
			// The leading prefix character is dropped, and atol normalises the number, so "S0042"
			// searches for sequence 42.
			Seq = string.Format( "{0}", atol( RX.Substring( 1 )));
			NotPO();
			bool fAction = false;
			// Search for PO Sequence:
			SQLFilterBuilder	Filter = new SQLFilterBuilder();
			if ( Hot.LoginSupplier )
			{
				Filter.AppendFormat( "Received IS NULL AND ToInspectionDate IS NULL AND VendorNumber={0} AND OriginalSeqNo={1}", Hot.LoginID, Seq );
			} // if
			else
			{
				Filter.AppendFormat( "Received IS NULL AND ToInspectionDate IS NULL AND OriginalSeqNo={0}", Seq );
			} // else
			pPO = PODETAIL.GetList( Filter.GetFilterString(), string.Empty, Filter.Parameters );
			POScrollIndex = 0;

			if ( pPO.Count > 0 )
			{
				// Setting PODetailID makes ReceiveNextAmbiguity report no ambiguity, since the
				// line is now fixed.
				NotPO();
				Hot.PONumber = pPO[POScrollIndex].PO.PONumber;
				Hot.VendorPONumber = pPO[POScrollIndex].VendorPONumber;
				Hot.PODetailID = pPO[POScrollIndex].OriginalSeqNo.GetValueOrDefault(0);
				SetCurrentAction( RF_RECEIVEMENU1 );
				fAction = true;
			} // if
			else
			{
				// Perhaps the item has been received or to inspection already:
				WORMapperBusinessListBase<PODETAIL> PODetailExists = null;

				Filter.Clear();
				if ( Hot.LoginSupplier )
				{
					Filter.AppendFormat( "VendorNumber={0} AND OriginalSeqNo={1}", 
						Hot.LoginID, Seq );
				} // if
				else
				{
					Filter.AppendFormat( "OriginalSeqNo={0}", Seq );
				} // else

				// Lines are sorted by ID here so that the state of the line shown by [0] is the
				// same each time.
				PODetailExists = PODETAIL.GetList( Filter.GetFilterString(), "ID", Filter.Parameters );
				if ( PODetailExists.Count > 0 )
				{
					// The item is in the DB, so figure out if 
					// someone from the supplier has received it or already performed the to inspection action:
					if ( PODetailExists[0].Received != null )
					{
						SetCurrentAction( RF_RECEIVEDALREADY );
						fAction = true;
					} // if
					else if ( PODetailExists[0].ToInspectionDate.HasValue )
					{
						SetCurrentAction( RF_RECEIVEDTOINSPECT );
						fAction = true;
					} // else
					else
					{
						// Officially invalid PO Detail line sequence:
						SetCurrentAction( RF_RECEIVEBADSEQ );
						fAction = true;
					} // else
				} // if
				else
				{
					// Officially invalid PO Detail line sequence:
					SetCurrentAction( RF_RECEIVEBADSEQ );
					fAction = true;
				} // else
			} // else

			if ( ! fAction )
				SetCurrentAction( RF_RECEIVEMENU1 );
			return true;
		} // ReceivePODetailSequence


		private bool ReceivePONumber()
		{
			string	ThePONumber;
			// The leading 'P' marks the scan as a PO number and is removed before searching.
			ThePONumber = RX.Substring( 1 );
			bool fAction = false;

			// The 'P' was present, meaning this is really a PO Number.
			// Search for it.
			WORMapperBusinessListBase<PODETAIL> PODetail = null;

			SQLFilterBuilder	Filter = new SQLFilterBuilder();
			if ( Hot.LoginSupplier )
			{
				Filter.AppendFormat( "Received IS NULL AND ToInspectionDate IS NULL AND VendorNumber={0} AND PONumber={1}", 
					Hot.LoginID, ThePONumber );
			} // if
			else
			{
				Filter.AppendFormat( "Received IS NULL AND ToInspectionDate IS NULL AND PONumber={0}", ThePONumber );
			} // else
			PODetail = PODETAIL.GetList( Filter.GetFilterString(), string.Empty, Filter.Parameters );

			if ( PODetail.Count > 0 )
			{
				NotPO();
				Hot.PONumber = atol(ThePONumber);
				Hot.VendorPONumber = PODetail[0].PO.VendorPO;
				if ( fAllowAllPO )
				{
					Hot.PORequiresLotNumber = ReceivePORequiresLotNumber();
				} // if
				if ( fAllowAllPO && ! Hot.PORequiresLotNumber )
				{
					ReceiveValidateEntirePOAction();
				} // else
				else
				{
					SetCurrentAction( RF_RECEIVEMENU1 );
				} // else
				fAction = true;
			} // if
			else
			{
				// This is invalid, so don't do anything, and get the user to try again:
				SetCurrentAction( RF_RECEIVEBADPO );
				fAction = true;
			} // else

			if ( ! fAction )
				SetCurrentAction( RF_RECEIVEMENU1 );
			return true;
		} // ReceivePONumber


		private bool ReceiveCribBin()
		{
			bool RetVal = true;
			// This local hides the pPO field, so checking a bin leaves the current PO list
			// untouched.
			WORMapperBusinessListBase<PODETAIL> pPO = null; 

			pPO = PODETAIL.GetList( "CribBin={0}", string.Empty, RX );

			if ( pPO.Count > 0 )
			{
				if ( ! SecurityOK( pPO[0].Crib.GetValueOrDefault(0) ))
				{
					RetVal = false;
					SetCurrentAction( RF_RECEIVECRIBBINDENIED );
				} // if
				else
				{
					// The item is reset because a new bin may hold a different item. It is then
					// taken from the first matching line only.
					NotItem();
					Hot.CribBin = RX;	// Must be set in case we blank the item number.
					Hot.ItemID = string.Empty;
					// See if any of the lines has one specific itemnumber:
					if ( pPO[0].InventoryItem != null && ! string.IsNullOrEmpty(pPO[0].InventoryItem.ItemNumber) )
					{
						Hot.ItemID = pPO[0].InventoryItem.ItemNumber;
					} // if
				} // else
			} // if
			else
			{
				// The crib bin did not work.
				RetVal = false;
				SetCurrentAction( RF_RECEIVEBADCRIBBIN );
			} // else

			if ( RetVal )
				SetCurrentAction( RF_RECEIVEMENU1 );
			return true;
		} // ReceiveCribBin


		private bool ReceiveItemID()
		{
			bool RetVal = true;

			if ( PODETAIL.GetList( "Item={0}", string.Empty, RX ).Count > 0 )
			{
				NotItem();
				Hot.ItemID = RX;
			} // if
			else
			{
				// The item ID did not work.
				RetVal = false;
				SetCurrentAction( RF_RECEIVEBADITEMID );
			} // else

			if ( RetVal )
				SetCurrentAction( RF_RECEIVEMENU1 );
			return true;
		} // ReceiveItemID


		private int ReceiveGetQuantity()
		{
			int Quantity = 0;

			pPO = PODETAIL.GetList( POFilterBuilder.GetFilterString(), string.Empty, POFilterBuilder.Parameters );

			if ( pPO.Count > 0 )
			{
				foreach( PODETAIL CurPODetail in pPO )
				{
					Quantity += CurPODetail.Quantity.GetValueOrDefault(0);
				} // foreach
			} // if
			return Quantity;
		} // ReceiveGetQuantity


		/// <summary>
		/// An empty new bin is always accepted. Crib numbers given as arguments are replaced by the
		/// crib of each non-empty bin. For example, an OldCrib of 3 is overwritten by
		/// STATION.CribOf(OldCribBin).
		/// </summary>
		private bool GeneralChangeCribBinOK( string OldCribBin, int OldCrib, string NewCribBin, int NewCrib, bool IsTransfer )
		{
			// Change of crib bin is okay if the new crib/bin location is either the
			// same as the original, or if the crib/bin are empty:
			if (string.IsNullOrEmpty( NewCribBin ))
			{
				return true;	// special case
			}

			// Calculate crib numbers from crib/bin values if the crib values are empty:
			if (!string.IsNullOrEmpty( OldCribBin ))
				OldCrib = STATION.CribOf( OldCribBin );
			if (!string.IsNullOrEmpty( NewCribBin ))
				NewCrib = STATION.CribOf( NewCribBin );

			// ValidateAltLocation makes the final decision once both crib numbers are resolved.
			return ReceiveOneItem.ValidateAltLocation(OldCribBin, OldCrib, NewCribBin, NewCrib, IsTransfer);
		} // GeneralChangeCribBinOK


		private bool ReceiveQuantityToleranceConfirmationRequired()
		{
			return false;
		} // ReceiveQuantityToleranceConfirmationRequired


		private bool VerifyCribBinExists( string CribBin )
		{
			bool fExists = false;

			if ( STATION.Get( CribBin ) != null )
			{
				fExists = true;
			} // if

			return fExists;
		} // VerifyCribBinExists


		/// <summary>
		/// Mode 0 receives, 1 scraps, 2 sends to inspection. The scanned quantity is spread over
		/// matching lines in ID order. Each line takes up to its ordered quantity, and the last
		/// line takes whatever remains. For example, 10 over lines of 4, 3 and 5 gives 4, 3 and 3.
		/// The same 10 over lines of 4 and 3 gives 4 and 6.
		/// </summary>
		private bool ReceiveProcessDetail( int Mode )
		{
			// Mode==0 = receive, ==1 = scrap, ==2 = to inspect
			int QuantityLeft;
			int CurItemQuantity;
			int Count;
			bool	bSuccess = false;

			Hot.CountSerialIDSkipped = false;
			Hot.SerialIDSkippedMessage = string.Empty;

			// Add a final assertion to go ahead and make sure that the
			// crib bin exists, in case someone managed to hack around the other checks:
			if ( ( string.IsNullOrEmpty( Hot.CribBin ) && fReceiveSpotPurchases  ) || Hot.PODetailID > 0 || VerifyCribBinExists( Hot.CribBin ))
			{
				bSuccess = true;
				QuantityLeft = Hot.ItemQuantity;
				// Filter has been built earlier, but not used until now:
				WORMapperBusinessListBase<PODETAIL> pPO = PODETAIL.GetList( POFilterBuilder.GetFilterString(), "ID", POFilterBuilder.Parameters );
				Count = pPO.Count;
				int		CurCount = 0;

				foreach( PODETAIL CurPODetail in pPO )
				{
					CurCount++;
					// A line with no quantity takes everything left.
					if ( QuantityLeft >= CurPODetail.Quantity.GetValueOrDefault() && CurPODetail.Quantity.HasValue )
						CurItemQuantity = CurPODetail.Quantity.GetValueOrDefault(0);
					else
						CurItemQuantity = QuantityLeft;
					// RF tutorial needs this extra check to make sure that
					// the entire quantity is covered with one pass through this loop.
					if ( CurCount == Count )
						CurItemQuantity = QuantityLeft;
					QuantityLeft -= CurItemQuantity;
					if ( Mode == 1 )
					{
						// Perform the scrap operation:
						ScrapOneItem	Op = ScrapOneItem.Create( CurPODetail );
						Op.ScrapQuantity = CurItemQuantity;
						Op.TransReasonCode = Hot.TransReasonCode;
						Op.Save();
						AddToTheList( "SCRAP", Hot.CribBin, Hot.ItemID, Hot.SerialId, Hot.ItemName, CurItemQuantity );
						NotPOEx();
						cItemsReceived++;
					} // else if
					else if ( Mode == 2 )
					{
						// Perform the receive-to-inspection operation:
						ReceiveSelector	Op = ReceiveSelector.Create();
						Op.ReceiveMode = ReceiveSelector.Mode.ToInspectionNoBin;

						ReceiveOneItem	Op1 = ReceiveOneItem.Create( CurPODetail );
						Op.Add( Op1 );
						Op1.RecdQuantity = CurItemQuantity;
						if ( Hot.LotNumberAuto > 0 )
						{
							Op1.LotNo = Hot.LotNumberAuto;
						} // if
						if ( ! string.IsNullOrEmpty( Hot.SerialId ))
						{
							Op.FirstSerialID = Hot.SerialId;	// Note that the single item is what is used here, since we're (potentially) breaking it up sequentially.
						}
						if ( ! string.IsNullOrEmpty( Hot.RelocateDestinationCribBin ))
						{
							Op1.AlternateCribBinForReceive = Hot.RelocateDestinationCribBin;
						}

						Op = Op.Save();
						string	Location;
						Location = Hot.RelocateDestinationCribBin;
						if ( string.IsNullOrEmpty( Location ))
						{
							Location = Hot.CribBin;
						} // if

						AddToTheList( "TO INSPECT", Location, Hot.ItemID, Hot.SerialId, Hot.ItemName, CurItemQuantity );
						NotPOEx();
						cItemsReceived++;
					} // else if
					else
					{
						// Perform the plain old receive operation:
						ReceiveSelector	Op = ReceiveSelector.Create();
						Op.ReceiveMode = ReceiveSelector.Mode.OnlyRecordIfNotReceived;

						ReceiveOneItem	Op1 = ReceiveOneItem.Create( CurPODetail );
						Op.Add( Op1 );
						Op1.RecdQuantity = CurItemQuantity;
						if ( Hot.LotNumberAuto > 0 )
						{
							Op1.LotNo = Hot.LotNumberAuto;
						} // if
						if ( ! string.IsNullOrEmpty( Hot.SerialId ))
						{
							Op.FirstSerialID = Hot.SerialId;	// Note that the single item is what is used here, since we're (potentially) breaking it up sequentially.
						}
						if ( ! string.IsNullOrEmpty( Hot.RelocateDestinationCribBin ))
						{
							Op1.AlternateCribBinForReceive = Hot.RelocateDestinationCribBin;
						}

						Op1.MarkedComplete = Hot.MarkReceiveComplete;
						try
						{
							Op = Op.Save();
						} // try
						catch ( Exception e )
						{
							StaticLogger<Debug>.LogErrorException("Error processing action (ReceiveProcessDetail): #" +
								CurrentAction.ToString(), ExceptionHelper.GetInnermostException(e) );
							bSuccess = false;
						} // catch
						if ( bSuccess )
						{
							string	Location;
							Location = Hot.RelocateDestinationCribBin;
							if ( string.IsNullOrEmpty( Location ))
							{
								Location = Hot.CribBin;
							} // if
							AddToTheList( "RECEIVE", Location, Hot.ItemID, Hot.SerialId, Hot.ItemName, CurItemQuantity );
							NotPOEx();
							cItemsReceived ++;
						} // if
					} // else

					// The loop stops once the quantity is used up, so remaining lines stay open.
					if (QuantityLeft <= 0)
						break;
				} // foreach
			} // if
			return bSuccess;
		} // ReceiveProcessDetail

		/// <summary>
		/// Returns "/B" plus a bin when one bin fits or a new one was created, and "/I" plus the
		/// item ID when several fit. Otherwise it returns CANNOTCREATECRIBBIN or NOPERMISSION.
		/// </summary>
		private string LocatePrefixToCribBinExcludeOneCribBin( String Prefix, String SourceCribBin, String SourceItemNumber )
		{
			// Locate a prefix crib-bin to receive the part, and also exclude the
			// original location the part was found on.
			int		Count;
			string	LocationString = string.Empty;
			string	Wildcard = "%";

			Hot.CribBinPrefix = Prefix;

			string whereClause;
			string prefixWithoutHyphen = Prefix;
			// The trailing hyphen is trimmed and added back with the wildcard, so "A-01-" and
			// "A-01" both match "A-01-%". Quotes are doubled because the values are placed
			// straight into the clause. Bins of type 1 and the source bin are excluded.
			prefixWithoutHyphen = prefixWithoutHyphen.TrimEnd('-');
			whereClause = string.Format("CribBin like '{0}-{1}' and CribBin<>'{2}' and Item='{3}' and (BinType IS NULL OR BinType <> 1) ",
				prefixWithoutHyphen.Replace( "'", "''" ), 
				Wildcard, 
				( SourceCribBin ?? string.Empty ).Replace( "'", "''" ), 
				( SourceItemNumber ?? string.Empty ).Replace( "'", "''" ));
			Count = 0;
			Count = WORMapperBusinessBase<STATION>.Count(whereClause);
			if ( Count == 0 )
			{
				// Hmm, the query said that there was not even one bin that has
				// the same prefix, which means that this is an empty "block" of bins.
				// Someone had to create it.  We just need to determine the
				// location of the last element in the current block, so that we can
				// decide if we should switch to "block" creation mode.
				//
				if ( SomethingPermittedWithCribBin( "Crib/Bin", "Add Crib/Bin", STATION.CribOf( Prefix )))
				{
					bool fSuccess = false;
					int spaceID = GenericGetSpaceID(Prefix);

					// A space ID of 0 means none was found, and -1, -1 is passed in its place.
					if (spaceID != 0)
					{
						fSuccess = BOL.Managers.BinManager.BinManager.CreateUniqueCribBinWithPrefix( Prefix, SourceItemNumber,
							ref LocationString, MaxNewCribBinAttempts, 0, spaceID);
					}
					else
					 {
						fSuccess = BOL.Managers.BinManager.BinManager.CreateUniqueCribBinWithPrefix( Prefix, SourceItemNumber,
							ref LocationString, MaxNewCribBinAttempts, -1, -1);
					}
					 
					if ( ! fSuccess )
					{
						Hot.CribBinPrefix = string.Empty;
						LocationString = CANNOTCREATECRIBBIN;
					} // if

					// The new station gets the chosen count type, and the "/B" prefix marks it as
					// a bin result for the caller.
					if ( fSuccess && GenericIsValidCribBin( LocationString ))
					{
						STATION pStation;
						pStation = STATION.Get( LocationString );
						if ( pStation != null )
						{
							pStation.CountType = Hot.CribBinCountType;
							pStation.Save();
							Hot.fCribBinNewlyCreated = true;
							LocationString = "/B" + LocationString;
						} // if
					} // if
				} // if
				else
				{
					LocationString = NOPERMISSION;
				} // else
				// At this point, we have either the successful location
				// for a new cribbin, or a recommendation that we create a
				// new block.  Do the rest of this stuff later.
			} // if
			else if ( Count == 1 )
			{
				// Hmm, the query said that there was exactly one bin that has
				// the same prefix, which means that there's a bin already
				// existing.  This means that we can ask the user about
				// what to do: select an alternate bin or else specify
				// a new number to be added onto the pattern.
				STATION	pStation = STATION.GetFirst(whereClause);
				if ( pStation != null )
				{
					LocationString = string.Format( "/B{0}", pStation.CribBin );
				} // if
			} // if
			else
			{
				// Hmm, the query said that there are two or more crib-bins
				// in the set.  Let's ask both above aren't exceeded.
				LocationString = string.Format( "/I{0}", Hot.ItemID );
			} // else
			return LocationString;
		} // LocatePrefixToCribBinExcludeOneCribBin

	} // RFMgr

}
