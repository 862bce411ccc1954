/*
 * Splits a slash-prefixed scan into its command character at index 2 and its payload from index 3,
 * then acts on it according to CurrentMode and, in some modes, CurrentAction. fHandledBySlasher
 * tells the caller whether the scan was consumed. HyperFunction runs first and can end processing
 * early; most modes then try HyperJump before their own letter checks. The method reads and writes
 * shared state in Hot, RX, CurrentMode and CurrentAction, so earlier scans decide how later ones
 * are read. A combined serial scan is split in two: the first part is handled here, and the
 * remainder is fed back through the same method.
 */
using System;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using System.Text;



namespace ValviVik.CribMaster.Mobile
{
    public partial class RFMgr
    {

		/// <summary>
		/// Returns the message, which may be rewritten, and sets fHandledBySlasher to true only
		/// when some branch took the scan. Within a mode the letter checks run in order, and each
		/// is guarded by !fHandledBySlasher, so at most one of them acts per call.
		/// </summary>
		private string Slash(string Message, out bool fHandledBySlasher)
		{
			// entered when serial no found in list and one or more slash commands were
			// in the input meant for slasher only and must be stripped and processed by here
			int z = 0;
		
			fHandledBySlasher = false;
			// Inputs shorter than four characters come back unchanged and unhandled. This keeps
			// the reads of Message[0] through Message[3] below within range.
			if (Message.Length < 4) {
				return Message;
			}
		
			string saveMessage = string.Empty;
			bool fChangedMessage = false;
		
			// for things like check out, that interpret a serial
			// number as a combined bar code with an Item ID, we
			// must check here again because the condition in the
			// scanner at check out used to be able to tell not to 
			// check for an Item ID within a long serialId, but since
			// the serial list has been changed, that won't work  
			if (fCheckCombinedBarcodes && (Message[0] == 'S') && (Message[1] == '/')) {
				string s = string.Empty;
				s = Message.Substring(2);
				int n = s.IndexOf ('/');
				if (n > 2) {
					// there is a slash in the middle and the item part is more than 2 characters
					string m = string.Empty;
					m = s.Substring(0, n);
					var sb = new StringBuilder();
					sb.Append("S/");
					sb.Append(m);
					Message = sb.ToString();
					saveMessage = s.Substring(n);
					fChangedMessage = true;
				}
			}
		
			bool fHyper = false;
		
			// A function-key request ends processing here, unhandled, before RX or any mode state
			// is touched.
			Message = HyperFunction (Message, out fHyper);
			if (fHyper) {
				// handle function key request here
				fHandledBySlasher = false;
				return Message;
			}
		
			// RX carries the payload after the three-character prefix, for example "S/S12345"
			// gives "12345". The helpers called below read it from there.
			RX = Message.Substring(3);
		
			// This work-order test comes before the per-mode chain. When it matches, no mode
			// branch runs, even if the work order is invalid and the scan stays unhandled.
			if (CurrentMode!=13  && CurrentMode!=0  && CurrentMode!=14  && fAllowWO && Message[2]=='W' && !string.IsNullOrEmpty(Hot.LoginID) && Perm.fIssue) {
				if (WorkOrderValid(RX)) {
					fHandledBySlasher = true;
				}
			} else if (CurrentMode == 0) {
				if (HyperJump(Message)) {
					fHandledBySlasher = true;
				} else if (Message[2]=='E') {
					fHandledBySlasher = true;
					Login(this, false);
				} else if (Message[2]=='W') {
					fHandledBySlasher = true;
					SetCurrentAction(RF_WORKORDERSTATUS);
				} else if (Message[2]=='S') {
					fHandledBySlasher = true;
					SetCurrentAction(RF_SERIALSTATUS);
				} else if (Message[2]=='$' && Message[3]=='C' && CurrentAction==6) {
					fHandledBySlasher = true;
					if (GenericIsValidCrib(atol(Message.Substring(4)))) {
						Hot.MasterCrib = atol(Message.Substring(4));
						Hot.MasterArea = FetchHomeArea (Hot.MasterCrib, false);
						CheckoutBuildCribAreaFilter ();
						ChangeMasterCrib();
						SetCurrentAction(RF_LOGINDECLARECRIB);
					} else {
						SetCurrentAction(RF_BADMASTERCRIB);
					}
				} else if (Message[2]=='$' && Message[3]=='C' && !string.IsNullOrEmpty(Hot.LoginID)) {
					fHandledBySlasher = true;
					if (GenericIsValidCrib(atol(Message.Substring(4)))) {
						Hot.MasterCrib = atol(Message.Substring(4));
						Hot.MasterArea = FetchHomeArea (Hot.MasterCrib, false);
						CheckoutBuildCribAreaFilter ();
						ChangeMasterCrib();
						MaybeMenu();
					} else {
						SetCurrentAction(RF_BADMASTERCRIB);
					}
				} else if (Perm.fIssue && LikeReservationNo(Message.Substring(1))) {
					fHandledBySlasher = true;
					PrintReceiveReport ();
					DoSomeReportsOnModeBreak ();
					IssueBulkMode = false;
					fReserve = false;
					NotEmployee ();
					CurrentMode = 1;
					IssueReservationStart (Message.Substring(3));
				} else {
					fHandledBySlasher = true;
					SetCurrentAction(2);
				}
			}else if (CurrentMode==1) {
				fHandledBySlasher = HyperJump(Message);
				// Returns before the recursive remainder handling at the end, so any saved tail of
				// a combined scan is dropped on this path.
				if (!fHandledBySlasher && Message[2]=='E' && Hot.IssueOverLimitsOK==-1) {
					return Message;
				}
				if (!fHandledBySlasher && Message[2]=='R' && LikeReservationNo(Message.Substring(1))) {
					fHandledBySlasher = true;
					IssueReservationStart (Message.Substring(3));
				}
				if (!fHandledBySlasher && !string.IsNullOrEmpty(Hot.EmployeeID)) {
					var l = UserTableInfoList.GlobalList;
					// Only the first six user-table entries are checked. A match on slot z moves
					// to action 12+z, so slot 2 gives action 14. An Employee-table slot also
					// matches 'E', but only while that slot's user ID is still empty.
					for (z=0; z<6; z++) {
						if (Message[2] == l[z].BarCodeCharacter) {
							fHandledBySlasher = true;
							SetCurrentAction(12+z, false);
							IssueUserID(this, false);
							break;
						} else if (string.Equals(l[z].Table, "Employee", StringComparison.OrdinalIgnoreCase) && Message[2] == 'E' && string.IsNullOrEmpty(Hot.UserID[z])) {
							fHandledBySlasher = true;
							SetCurrentAction(12+z, false);
							IssueUserID(this, false);
							break;
						}
					}
					if (!fHandledBySlasher) {
						// When a user ID is still missing, the scan counts as handled, and
						// no serial, bin or item handling follows.
						fHandledBySlasher = AllUserIDOK();
					}
					if (!fHandledBySlasher && Message[2]=='S') {
						// The original payload is kept so that, if no bin is found for the serial,
						// the serial status screen still works from the scanned value.
						var aa = RX;
						fHandledBySlasher = true;
						NotCheckList();
						NotSerial();
						RX = GeneralConvertSerialToBin (RX);
						if (string.IsNullOrEmpty(RX)) {
							RX = aa;
							SetCurrentAction(RF_SERIALSTATUS);
						} else {
							IssueItemID(this, false);
						}
					}
					if (!fHandledBySlasher && Message[2]=='B') {
						fHandledBySlasher = true;
						NotCheckList();
						NotSerial();
						IssueItemID (this, false);
					}
					if (!fHandledBySlasher && Message[2]=='I') {
						NotCheckList();
						int n;
						RX = AlthoughItemScannedPretendCribBinScanned(RX, out n, Hot.MasterCrib);
						// When the item lives in more than one bin and pulling the bin from the
						// item is enabled, the user picks a bin from a scroll list instead of
						// going straight to item entry.
						if (n>1 && fPullCribBinFromItem) {
							fHandledBySlasher = true;
							ScrollCribBinsInitSpecificCrib(RX, Hot.MasterCrib);
							SetCurrentAction(RF_SCROLLCRIBBINS);
						} else {
							fHandledBySlasher = true;
							NotSerial();
							IssueItemID (this, false);
						}
					}
					if (!fHandledBySlasher && Message[2]=='Q' && !string.IsNullOrEmpty(Hot.CribBin)) {
						fHandledBySlasher = true;
						if (!Hot.Serialized) {
							// A quantity scan overwrites the quantity only for non-serialized
							// items, for example "S/Q12" sets 12. It needs a crib bin to be set
							// and always moves on to the quantity action.
							Hot.ItemQuantity = atol(Message.Substring(3));
						}
						SetCurrentAction(RF_QUANTITY);
					}
				}
				// This check sits outside the EmployeeID block, so an employee scan is still taken
				// when no employee has been entered yet.
				if (!fHandledBySlasher && Message[2]=='E') {
					fHandledBySlasher = true;
					NotCheckList();
					NotIssueReservation();
					IssueEmployeeID (this, false);
				}
			} else if (CurrentMode == 19) {
				fHandledBySlasher = HyperJump(Message);
			} else if (CurrentMode == 2) {
				fHandledBySlasher = HyperJump(Message);
				if (!fHandledBySlasher && Message[2]=='E') {
					fHandledBySlasher = true;
					NotEmployee();
					NotCheckList();
					Hot.EmployeeIDScanned = true;
					CheckoutEmployeeID();
				}
				if (!fHandledBySlasher) {
					var l = UserTableInfoList.GlobalList;
					for (z=0; z<6; z++) {
						if (Message[2]==l[z].BarCodeCharacter) {
							fHandledBySlasher = true;
							CheckoutUserID(z);
							break;
						}
					}
				}
				if (!fHandledBySlasher && Message[2]=='S') {
					fHandledBySlasher = true;
					NotCheckList();
					NotSerial();
					// The earlier scanned flag and employee ID are captured before NotEmployee
					// runs. The flag is set back only when Hot.SerialCheckOutEmployee, as it
					// stands after the serial-to-bin conversion, matches that ID ignoring case.
					bool f = Hot.EmployeeIDScanned;
					string ss = Hot.EmployeeID;
					NotEmployee();
					RX = GeneralConvertSerialToBin (RX);
					if (f && !string.IsNullOrEmpty(Hot.SerialCheckOutEmployee) && Hot.SerialCheckOutEmployee.Equals(ss, StringComparison.OrdinalIgnoreCase)) {
						Hot.EmployeeIDScanned = true;
					}
					if (string.IsNullOrEmpty(RX)) {
						SetCurrentAction(RF_CHECKBADSERIALID);
					} else {
						CheckoutCribBinID();
					}
				}
				if (!fHandledBySlasher && Message[2]=='B') {
					fHandledBySlasher = true;
					NotCheckList();
					NotSerial();
					CheckoutCribBinID();
				}
				if (!fHandledBySlasher && Message[2]=='I') {
					fHandledBySlasher = true;
					NotCheckList();
					NotSerial();
					CheckoutItemID();
				}			
			} else if (CurrentMode == 4) {
				fHandledBySlasher = HyperJump(Message);
				if (!fHandledBySlasher && Message[2]=='B') {
					fHandledBySlasher = true;
					NotSerial();
					CountCribBin (this, false);
				}
				// The prefix test reads from index 1, while the stored prefix is taken from index
				// 4.
				if (!fHandledBySlasher && LikeCribBinPrefixID(Message.Substring(1))) {
					fHandledBySlasher = true;
					NotItem();
					Hot.CribBinPrefix = Message.Substring(4);
					SetCurrentAction(RF_COUNTCRIBBIN);
				}
				if (!fHandledBySlasher && Message[2]=='I') {
					int n;
					// A known bin prefix narrows the item-to-bin lookup; otherwise the lookup uses
					// the master crib.
					if (!string.IsNullOrEmpty(Hot.CribBinPrefix)) {
						RX = AlthoughItemScannedPretendCribBinScannedWithinSpace(RX, out n, Hot.CribBinPrefix);
					} else {
						RX = AlthoughItemScannedPretendCribBinScanned(RX, out n, Hot.MasterCrib);
					}
					if (n>1 && fPullCribBinFromItem) {
						fHandledBySlasher = true;
						ScrollCribBinsInitSpecificCrib(RX, Hot.MasterCrib);
						SetCurrentAction(RF_COUNTSCROLLCRIBBINS);
					} else {
						fHandledBySlasher = true;
						NotSerial();
						CountCribBin (this, false);
					}
				}
				if (!fHandledBySlasher && Message[2]=='S') {
					fHandledBySlasher = true;
					// In direct serial counting the serial's bin and the current timestamp are
					// recorded at once, and the bin screen is skipped. Otherwise the next step
					// depends on whether a bin is already set and whether the item is serialized.
					if (fCountSerialDirect) {
						string ss = GeneralConvertSerialToBin(RX);
						Hot.CribBin = ss;
						Hot.TheDateTime = DateTimeHelper.Now;
						Hot.strTheDateTime = DatabaseHelper.GetDateTimeString(Hot.TheDateTime);
						CountSetDateCounted(Hot.TheDateTime, RX);
						SetCurrentAction(RF_COUNTSERIALIZED);
					} else {
						if (!string.IsNullOrEmpty(Hot.CribBin)) {
							if (Hot.Serialized) {
								CountSerial (this, false);
							} else {
								SetCurrentAction(RF_COUNTNOTSERIALIZED);
							}
						} else {
							CountCribBin (this, false);
						}
					}
				}
				// An employee scan in counting mode is taken only when a serial is current.
				if (!fHandledBySlasher && Message[2]=='E' && !string.IsNullOrEmpty(Hot.SerialId)) {
					fHandledBySlasher = true;
					CountIssueToNewEmployee(RX);
				}
			} else if (CurrentMode == 3) {
				fHandledBySlasher = HyperJump(Message);
				// The two-character "$O" and "$P" commands are tested before the plain 'P' check,
				// which they would otherwise never reach.
				if (!fHandledBySlasher && Message[2]=='$' && Message[3]=='O') {
					fHandledBySlasher = true;
					ReceivePODetailSequence();
				}
				if (!fHandledBySlasher && Message[2]=='$' && Message[3]=='P') {
					fHandledBySlasher = true;
					ReceivePONumber();
				}
				if (!fHandledBySlasher && Message[2]=='P') {
					fHandledBySlasher = true;
					ReceiveVendorPO();
				}
				if (!fHandledBySlasher && Message[2]=='I') {
					fHandledBySlasher = true;
					// While a receiving destination is being chosen, item and bin scans go to
					// ReceiveAlternateCribBin, with the text from index 1 onward, instead of the
					// normal receive steps.
					if (CurrentAction==RF_RECEIVEDESTINATION || CurrentAction==RF_RECEIVEDESTSCROLL) {
						ReceiveAlternateCribBin (Message.Substring(1));
					} else {
						ReceiveItemID();
					}
				}
				if (!fHandledBySlasher && Message[2]=='V') {
					fHandledBySlasher = true;
					ReceiveVendorID();
				}
				if (!fHandledBySlasher && Message[2]=='B') {
					fHandledBySlasher = true;
					if (CurrentAction==RF_RECEIVEDESTINATION || CurrentAction==RF_RECEIVEDESTSCROLL) {
						ReceiveAlternateCribBin (Message.Substring(1));
					} else {
						ReceiveCribBin();
					}
				}
				// "$X" is taken only when an item is set and the action is RF_RECEIVEMENU2 or
				// RF_RECEIVEDESTINATION; in every other case it stays unhandled.
				if (!fHandledBySlasher && Message[2]=='$' && Message[3]=='X' && !string.IsNullOrEmpty(Hot.ItemID)) {
					if (CurrentAction==RF_RECEIVEMENU2 || CurrentAction==RF_RECEIVEDESTINATION) {
						fHandledBySlasher = true;
						ReceiveAlternateCribBin (Message.Substring(1));
					}
				}
				if (!fHandledBySlasher && Message[2]=='Q') {
					fHandledBySlasher = true;
					ReceiveScanQuantity();
				}
			} else if (CurrentMode == 6) {
				fHandledBySlasher = HyperJump(Message);
				if (!fHandledBySlasher && Message[2]=='I') {
					fHandledBySlasher = true;
					GetKitValidKitID();
				}
			} else if (CurrentMode == 5) {
				fHandledBySlasher = HyperJump(Message);
				if (CurrentAction==RF_KITSTART) {
					if (!fHandledBySlasher && Message[2]=='B') {
						NotItem();
						KitValidKitBin();
						fHandledBySlasher = true;
					}
					if (!fHandledBySlasher && Message[2]=='I') {
						NotItem();
						KitValidKitItem();
						fHandledBySlasher = true;
					}
					if (!fHandledBySlasher && Message[2]=='S') {
						NotItem();
						KitValidKitSerial(RX, GeneralConvertSerialToBin (RX));
						fHandledBySlasher = true;
					}
					// After a valid start scan the kit bill of materials is rebuilt for the
					// current item. Without a serial only KM is loaded and KMX stays freshly
					// initialised; with a serial both are loaded from the same criteria.
					if (fHandledBySlasher && !string.IsNullOrEmpty(Hot.ItemID)) {
						if (Hot.KM==null) {
							Hot.KM = new BOL.Managers.KitManager.KitBOM();
						}
						if (Hot.KMX==null) {
							Hot.KMX = new BOL.Managers.KitManager.KitBOM();
						}
						Hot.KM.Init();
						Hot.KMX.Init();
						if (string.IsNullOrEmpty(Hot.SerialId)){
							var args0 = new BOL.Managers.KitManager.KitBOM.Criteria(Hot.ItemID, string.Empty, 1);
							args0.Explode = true;
							Hot.KM = BOL.Managers.KitManager.KitBOM.Get(args0);
						} else {
							var args0 = new BOL.Managers.KitManager.KitBOM.Criteria(Hot.ItemID, string.Empty, 1, Hot.SerialId);
							args0.Explode = true;
							Hot.KM = BOL.Managers.KitManager.KitBOM.Get(args0);
							Hot.KMX = BOL.Managers.KitManager.KitBOM.Get(args0);
						}
					}
				} else if (CurrentAction==RF_KITBUILD) {
					if (!fHandledBySlasher && Message[2]=='B') {
						NotKitMove();
						if (Hot.KM==null) {
							Hot.KM = new BOL.Managers.KitManager.KitBOM();
						}
						if (Hot.KMX==null) {
							Hot.KMX = new BOL.Managers.KitManager.KitBOM();
						}
						Hot.KM.Init();
						Hot.KMX.Init();
						var args0 = new BOL.Managers.KitManager.KitBOM.Criteria(Hot.ItemID, string.Empty, 1, Hot.SerialId);
						args0.Explode = true;
						Hot.KM = BOL.Managers.KitManager.KitBOM.Get(args0);
						Hot.KMX = BOL.Managers.KitManager.KitBOM.Get(args0);
						// Definition-only kit creation uses the item-only validators unless a
						// rebuild is under way.
						if (fCreateKitDefinitionOnly && !fRebuild) {
							KitValidComponentBinItemOnly();
						} else { 
							KitValidComponentBin();
						}
						fHandledBySlasher = true;
					}
					if (!fHandledBySlasher && Message[2]=='I') {
						NotKitMove();
						Hot.KM.Init();
						Hot.KMX.Init();
						var args0 = new BOL.Managers.KitManager.KitBOM.Criteria(Hot.ItemID, string.Empty, 1, Hot.SerialId);
						args0.Explode = true;
						Hot.KM = BOL.Managers.KitManager.KitBOM.Get(args0);
						Hot.KMX = BOL.Managers.KitManager.KitBOM.Get(args0);
						if (fCreateKitDefinitionOnly && !fRebuild) {
							KitValidComponentItemOnly();
						} else { 
							KitValidComponentItem();
						}
						fHandledBySlasher = true;
					}
					if (!fHandledBySlasher && Message[2]=='S') {
						NotKitMove();
						// A component serial scan without a current kit serial leads to
						// RF_KITSERIALDENIED, unless the kit is being created as a definition
						// only.
						if (fCreateKitDefinitionOnly && !fRebuild) {
							KitValidComponentSerialItemOnly();
						} else if (!string.IsNullOrEmpty(Hot.SerialId)) {
							Hot.KM.Init();
							Hot.KMX.Init();
							var args0 = new BOL.Managers.KitManager.KitBOM.Criteria(Hot.ItemID, string.Empty, 1, Hot.SerialId);
							args0.Explode = true;
							Hot.KM = BOL.Managers.KitManager.KitBOM.Get(args0);
							Hot.KMX = BOL.Managers.KitManager.KitBOM.Get(args0);
							KitValidComponentSerial (RX, KitConvertSerialToBin (RX));
						} else {
							SetCurrentAction(RF_KITSERIALDENIED);
						}
						fHandledBySlasher = true;
					}
				}
			} else if (CurrentMode == 8 || CurrentMode == 9 || 
				CurrentMode == 10 || CurrentMode == 11 || CurrentMode == 13
				|| CurrentMode == 15 || CurrentMode == 17 || CurrentMode == 16) {
				fHandledBySlasher = HyperJump(Message);
			} else if (CurrentMode == 7) {
				if (Message[2]=='S') {
					int n = CurrentAction;
					// While calibration notes are being collected, a serial scan is left unhandled
					// and returned to the caller; otherwise it starts calibration.
					if (fCalCollectNotes && (n==RF_CALCOLLECTNOTES || n==RF_CALCOLLECTNOTESPASS)) {
						fHandledBySlasher = false; 
					} else {
						fHandledBySlasher = true;
						CalStart (this, false);
					}
				}
			} else if (CurrentMode == 20) {
				if (HyperJump(Message)) {
					fHandledBySlasher = true;
				}
			} else if (CurrentMode == 21) {
				if (HyperJump(Message)) {
					fHandledBySlasher = true;
				}
			}
			// A split combined scan is handled in two passes. "S/ABC123/XYZ" first acts on
			// "S/ABC123" and, once that is handled, re-enters with "S/XYZ". The handled flag of
			// the last pass is the one returned.
			if (fHandledBySlasher & fChangedMessage && !string.IsNullOrEmpty(saveMessage)) {
				Message = "S" + saveMessage;
				Message = Slash (Message, out fHandledBySlasher);
			}
			return Message;
		}


	}






}
