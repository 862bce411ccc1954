/*
 * Implements the issue screens of a handheld menu state machine, plus the helpers that switch
 * screens and reset the shared Hot state. Each screen handler takes the manager and a flag: when
 * the flag is true it builds the prompt and calls SetDisplay, and otherwise it reads the reply in
 * mgr.RX and picks the next screen. SetCurrentAction looks the new action up in _listOfActions,
 * records LastAction and CurrentPrompt, and runs that action's handler with the flag true, so each
 * screen change draws the new screen at once. Override screens set a flag on Hot and then hand
 * back to PreIssueTests. The Not and Clear methods reset groups of Hot fields between
 * transactions.
 */
using System;
using System.Linq;
using System.Text;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.Crystal.Interface;

using ValviVik.CribMaster.Crystal;
namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{
		#region Issue new method list of functions

		/// <summary>
		/// Shows the new cert date with any label before the colon removed. A *1 reply prints the
		/// serial label before moving to RF_ITEMCOMPLETE, and any other reply skips printing.
		/// </summary>
		private static bool IssueShowNewCertDate(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				int dot;
				int len;

				string sCertDate = mgr.Hot.SerialCertDate;
				len = mgr.Hot.SerialCertDate.Length;
				// The text after ": " is kept. For example, "Due: X1" has its colon at index 3, so
				// Substring(5) gives "X1". Text with no colon is shown whole.
				dot = mgr.Hot.SerialCertDate.IndexOf(":");
				if( dot>=0 && dot<len )
				{
					sCertDate = mgr.Hot.SerialCertDate.Substring(dot+2);
				}

				string theResult = string.Format("@$_14!NEW CERT DATE IS NOW\r\n{0}\r\nF1=PRINT F4=CANCEL",
					sCertDate);

				mgr.SetDisplay(theResult);
			}
			else
			{
				if ( mgr.RX.StartsWith("*1") )
				{
					CmCrystal.PrintOneRecordReport( "Label Serial.rpt", "ItemSerial.SerialID", mgr.Hot.SerialId, PrintCode.Print );
				}
				mgr.SetCurrentAction(RF_ITEMCOMPLETE);
			}
			return true;
		}

		/// <summary>
		/// The prompt comes from the current action's pPrompt, with the master crib as {0} and the
		/// area as {1}. The area is cut to 9 characters, so a 12-character area shows only its
		/// first 9.
		/// </summary>
		private static bool IssueWrongCrib(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string sZone;

				if( mgr.Hot.MasterArea.Length>9 )
				{
					sZone = mgr.Hot.MasterArea.Substring(0,9);
				}
				else
				{
					sZone = mgr.Hot.MasterArea;
				}

				string theResult = string.Format( mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.MasterCrib, sZone );

				mgr.SetDisplay(theResult);
			}
			else
			{
				mgr.SetCurrentAction(RF_ITEM);
			}
			return true;
		}

		/// <summary>
		/// A *1 reply sets IssueAssemblyIncompleteOK and goes back to PreIssueTests. Any other
		/// reply drops the item and returns to RF_ITEM.
		/// </summary>
		private static bool IssueKitShort(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string sLine1 = mgr.Fit(mgr.Hot.SerialId,20);
				string sLine2 = mgr.Fit(mgr.Hot.SerialAssemblyStatus,20);

				string theResult = string.Format( "*$_E14!{0,-20}\r\n{1,-20}\r\nF1=ISSUE ANYWAY\r\nF4=CANCEL",
					sLine1,
					sLine2);

				mgr.SetDisplay(theResult);
			}
			else
			{
				if ( mgr.RX.StartsWith("*1") )
				{
					mgr.Hot.IssueAssemblyIncompleteOK = true;
					mgr.PreIssueTests();
				}
				else
				{
					mgr.NotItem();
					mgr.SetCurrentAction( RF_ITEM );
				}
			}
			return true;
		}

		private static bool IssueWithReservations(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				mgr.SetDisplay();
			}
			else
			{
				if( mgr.RX.StartsWith( "*1" ) )
				{
					mgr.Hot.IssueWithReservationsOK = true;
					mgr.PreIssueTests();
				}
				else
				{
					mgr.SetCurrentAction(RF_ITEM);
				}
			}
			return true;
		}

		/// <summary>
		/// Shows the current checklist step. On the reply, it either advances the checklist or
		/// marks a bad scan and redraws this same screen.
		/// </summary>
		private static bool IssueCheckListStuff(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				char cBad;

				// The first character of the display string is '*' only on the redraw right after
				// a failed scan. CheckListBadScan is cleared once the screen has been drawn.
				if( mgr.Hot.CheckListBadScan )
				{
					cBad = '*';
				}
				else
				{
					cBad = '@';
				}

				System.Text.StringBuilder intermediate = new System.Text.StringBuilder();
                
				string sLine2;
				string sLine3;

				if( mgr.Hot.CheckListInstruction.Length > RF_RECEIVENOTCOMPLETED )
				{
					sLine2 = mgr.Hot.CheckListInstruction.Substring(0,RF_RECEIVENOTCOMPLETED);
				}
				else
				{
					sLine2 = mgr.Hot.CheckListInstruction;
				}

				// The instruction is padded to 80 characters. Characters are then copied up to
				// RF_RECEIVENOTREADY, and a space is skipped when it would start a new
				// 20-character row (sum%20 == 0). For example, "  TORQUE" loses its two leading
				// spaces, and a space that falls right after 20 kept characters is dropped.
				sLine3 = string.Format("{0,-80}",sLine2);

				int theI;
				int sum = 0;
				for (theI = 0; theI < RF_RECEIVENOTREADY; theI++)
				{
					if( (sum%20) != 0 || sLine3[theI] != ' ' )
					{
						intermediate.Append(sLine3.Substring(theI,1));
						sum++;
					}
				}
				string sLine4 = intermediate.ToString();
				string sLine5;
				// When the packed text is longer than RF_CHECKMENU1, it is cut, and the formats
				// below use a 37-wide field followed by "..." in place of a 40-wide field.
				if( sLine4.Length > RF_CHECKMENU1 )
				{
					sLine5 = sLine4.Substring(0,RF_CHECKMENU1);
				}
				else
				{
					sLine5 = sLine4;
				}
				string sLine6;
				// The ID is cut to 15 characters so it fits the "SCAN {2,-15}" line.
				if( mgr.Hot.CheckListID.Length > 15 )
				{
					sLine6 = mgr.Hot.CheckListID.Substring(0,15);
				}
				else
				{
					sLine6 = mgr.Hot.CheckListID;
				}

				string theResult;
				if( mgr.Hot.CheckListScanRequired )
				{
					if( sLine4.Length > RF_CHECKMENU1 )
					{
						theResult = string.Format("{0}_E4!{1,-37}...\r\nSCAN {2,-15}\r\nF4=CANCEL",cBad,sLine5,sLine6);
					}
					else
					{
						theResult = string.Format("{0}_E4!{1,-40}\r\nSCAN {2,-15}\r\nF4=CANCEL",cBad,sLine5,sLine6);
					}

					mgr.SetDisplay(theResult);
				}
				else
				{
					if( sLine4.Length > RF_CHECKMENU1 )
					{
						theResult = string.Format("{0}_E14!{1,-37}...\r\nF1=ISSUE F4=CANCEL",cBad,sLine5);
					}
					else
					{
						theResult = string.Format("{0}_E14!{1,-40}\r\nF1=ISSUE F4=CANCEL",cBad,sLine5);
					}

					mgr.SetDisplay(theResult);
				}

				mgr.Hot.CheckListBadScan = false;
			}
			else
			{
				// An empty reply passes the step only when no scan is required. If a scan is
				// required, it counts as a bad scan.
				if( String.IsNullOrEmpty(mgr.RX) )
				{
					if( mgr.Hot.CheckListScanRequired )
					{
						mgr.Hot.CheckListBadScan = true;
						mgr.SetCurrentAction( RF_ISSUECHECKLIST );
					}
					else
					{
						mgr.CheckListAdvanceEx();
						mgr.Hot.CheckListInstruction = String.Empty;
						mgr.PreIssueTests();
					}
				}
				else
				{
					if( mgr.RX.StartsWith( "*4" ) )
					{
						mgr.SetCurrentAction(RF_ITEM);
					}
					else
					{
						// The step passes on *1 or when the reply matches CheckListID, ignoring
						// case. Passing advances the checklist, clears the instruction and
						// re-enters PreIssueTests.
						if( mgr.RX.StartsWith( "*1" ) || mgr.RX.Equals( mgr.Hot.CheckListID, StringComparison.OrdinalIgnoreCase ) )
						{
							mgr.CheckListAdvanceEx();
							mgr.Hot.CheckListInstruction = String.Empty;
							mgr.PreIssueTests();
						}
						else
						{
							mgr.Hot.CheckListBadScan = true;
							mgr.SetCurrentAction( RF_ISSUECHECKLIST );
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Lets the user keep or override the default checkout time limit.
		/// </summary>
		private static bool IssueTimeOverride(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				theResult = string.Format( "@$#14!DEFAULT={0} DAYS\r\nENTER OVERRIDE OR\r\nF1=KEEP DEFAULT",
					mgr.Hot.IssueCheckoutTimeLimit);

				mgr.SetDisplay(theResult);
			}
			else
			{
				// This flag is set before the reply is checked, so it stays true even when the
				// user cancels with *4.
				mgr.Hot.IssueOverrideCheckoutTimeLimitOK = true;
				if( mgr.RX.StartsWith( "*4" ) )
				{
					mgr.NotEmployee();
					mgr.SetCurrentAction(8);
				}
				else
				{
					if( mgr.RX.StartsWith( "*1" ) )
					{
						mgr.PreIssueTests();
					}
					else
					{
						// A typed value is used only if it is at most 8 characters and atol gives
						// 1 to 3650. For example, "30" sets the limit to 30, while "0" or "4000"
						// silently keep the default. In every case other than *4, PreIssueTests
						// runs next.
						if(!String.IsNullOrEmpty(mgr.RX))
						{
							int nV;
							bool ok = true;
							nV = 0;
							if(mgr.RX.Length > 8)
							{
								ok = false;
							}
							else
							{
								nV = mgr.atol( mgr.RX );
								if(nV > 3650 || nV == 0 || nV < 0)
								{
									ok = false;
								}
							}

							if(ok)
							{
								mgr.Hot.IssueCheckoutTimeLimit = nV;
							}
						}
						mgr.PreIssueTests();
					}
				}
			}
			return true;
		}

		/// <summary>
		/// IssueOverLimitsOK works as three states. It is -1 while the prompt is shown, 0 after a
		/// cancel or empty reply, and 1 once IssueLimitOverridingEmployee accepts the reply. A
		/// reply that is not accepted redraws this screen.
		/// </summary>
		private static bool IssueLimitOverride(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				mgr.Hot.IssueOverLimitsOK = -1;		// assume no, give override prompt

				string sName = mgr.Fit(mgr.Hot.ItemName,40);
				string theResult = string.Format( "*_E4!{0,-40}\r\nLIMITS EXCEEDED\r\nF4=CANCEL",
					sName);

				mgr.SetDisplay(theResult);
			}
			else
			{
				if( mgr.RX.StartsWith( "*4" ) || String.IsNullOrEmpty(mgr.RX) )
				{
					mgr.Hot.IssueOverLimitsOK = 0;
					mgr.SetCurrentAction(8);
				}
				else
				{
					if ( mgr.IssueLimitOverridingEmployee(mgr.RX) )
					{
						mgr.Hot.IssueOverLimitsOK = 1;
						mgr.PreIssueTests();
					}
					else
					{
						mgr.SetCurrentAction(RF_ISSUELIMITOVERRIDE);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Explains that the quantity must be a multiple of ItemDefaultQuantity. Any reply returns
		/// to RF_QUANTITY.
		/// </summary>
		private static bool IssueDroidFraction(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult = string.Format( "*$_E4!QUANTITY MUST BE A\r\nMULTIPLE OF {0}\r\nF4=CANCEL",
					mgr.Hot.ItemDefaultQuantity);

				mgr.SetDisplay(theResult);
			}
			else
			{
				mgr.SetCurrentAction(RF_QUANTITY);
			}
			return true;
		}

		private static bool IssueAssignToWorkOrder(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				theResult = string.Format( "$_E14!ASSIGN EMPLOYEE\r\nTO WORKORDER\r\nF1=ASSIGN\r\nF4=CANCEL");

				mgr.SetDisplay(theResult);
			}
			else
			{
				// The work order is looked up by WONo and, if found, is assigned to the tentative
				// employee and saved. If it is not found, the save is skipped and the overdue
				// check still runs.
				if ( mgr.RX.StartsWith( "*1" ) )
				{
					WO theWO = WORMapperBusinessBase<WO>.GetFirst( "WONO={0}", String.Empty, mgr.Hot.WONo );
					if (theWO != null)
					{
						theWO.AssignedToEmployee = mgr.Hot.TentativeEmployeeID;
						theWO.WOStatusNo = (byte)(WOStatus.Statuses.Assigned);
						theWO.Save();
					}
					// IssueEmployeeOverdue's result picks the next step. A 1 leads to
					// RF_ISSUEOVERDUE, a 2 leads to RF_ISSUEOVERDUEDENIED, and any other value
					// lets the employee through.
					int nXL = mgr.IssueEmployeeOverdue( mgr.Hot.TentativeEmployeeID );
					if( nXL == 1 )
					{
						mgr.SetCurrentAction(RF_ISSUEOVERDUE);
					}
					else if ( nXL == 2 )
					{
						mgr.SetCurrentAction(RF_ISSUEOVERDUEDENIED);
					}
					else
					{
						mgr.IssueAllowEmployee(false);
					}
				}
				else
				{
					mgr.SetCurrentAction(8);
				}
			}
			return true;
		}

		/// <summary>
		/// *1 and *2 take entries 0 and 1 of Scroll.CribBin and feed them into IssueItemID as if
		/// they had been typed. *3 redraws the scroll prompt through RF_SCROLLCRIBBINS. Every other
		/// reply passes an empty RX to IssueItemID.
		/// </summary>
		private static bool ScrollCribBins(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				mgr.SetDisplay(mgr.GenericScrollPrompt());
			}
			else
			{
				if ( mgr.RX.StartsWith( "*1" ) )
				{
					mgr.RX = mgr.Scroll.CribBin[0];
					IssueItemID(mgr,false);
				}
				else if( mgr.RX.StartsWith( "*2" ) )
				{
					mgr.RX = mgr.Scroll.CribBin[1];
					IssueItemID(mgr,false);
				}
				else if( mgr.RX.StartsWith( "*3" ) )
				{
					mgr.SetCurrentAction(RF_SCROLLCRIBBINS);
				}
				else if( mgr.RX.StartsWith( "*4" ) )
				{
					mgr.RX = string.Empty;
					IssueItemID(mgr,false);
				}
				else
				{
					mgr.RX = string.Empty;
					IssueItemID(mgr,false);
				}
			}
			return true;
		}

		private static bool IssueConfirmEmpty(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				string sLine2 = mgr.Fit(mgr.Hot.CribBin,20);
				theResult = string.Format("^@@@14!{0,-20}\r\nF1=Bin Empty\r\nF4=Not Empty", sLine2);

				mgr.SetDisplay(theResult);
			}
			else
			{
				// On *1, a BinCountValidator is created for the bin and saved only if it is valid.
				// The CSLA Save returns the saved object, which replaces nbcv. The branch that
				// follows runs whatever the reply was.
				if ( mgr.RX.StartsWith( "*1" ) )
				{
					BinCountValidator nbcv = BinCountValidator.Create(mgr.Hot.CribBin, null);
					if(nbcv.IsValid)
					{
						nbcv = nbcv.Save();
					}
				}
				// The user-defined field screen takes priority. After that comes the new cert date
				// screen, which is shown only when GeneralGetNewCertDate returns true.
				if(mgr.fInitUDF)
				{
					mgr.NotUserDefined();
					mgr.SetCurrentAction(RF_USERNEXT);
				}
				else if( mgr.GeneralGetNewCertDate(mgr.Hot.SerialId, mgr.Hot.SerialStatus, true) )
				{
					mgr.SetCurrentAction(RF_ISSUENEWCERTDATE);
				}
				else
				{
					mgr.SetCurrentAction(RF_ITEMCOMPLETE);
				}
			}
			return true;
		}

		/// <summary>
		/// A *1 reply goes on to IssueAllowEmployee(false). Any other reply goes to action 8.
		/// </summary>
		private static bool IssueOverdue(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				theResult = string.Format( "*$_E14!EMPLOYEE HAS\r\nOVERDUE ITEMS\r\nCHECKED OUT\r\nF1=ISSUE F4=CANCEL");

				mgr.SetDisplay(theResult);
			}
			else
			{
				if ( mgr.RX.StartsWith( "*1" ) )
				{
					mgr.IssueAllowEmployee(false);
				}
				else
				{
					mgr.SetCurrentAction(8);
				}
			}
			return true;
		}

		/// <summary>
		/// Shows the bin whose issuing is disabled. Any reply drops the item and returns to
		/// RF_ITEM.
		/// </summary>
		private static bool IssueStop(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				theResult = string.Format( "*$_1234!ISSUE DISABLED FOR\r\n{0}\r\nPRESS ENTER KEY",
					mgr.Hot.CribBin);

				mgr.SetDisplay(theResult);
			}
			else
			{
				mgr.NotItem();
				mgr.SetCurrentAction( RF_ITEM );
			}
			return true;
		}

		/// <summary>
		/// A *1 reply sets IssueDupeOK and re-enters PreIssueTests. Any other reply returns to
		/// RF_ITEM.
		/// </summary>
		private static bool IssueDuplicate(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult = string.Format( "*$_E14!EMPLOYEE HAS {0}\r\nOF THIS ITEM\r\nCHECKED OUT\r\nF1=ISSUE F4=CANCEL",
					mgr.Hot.ItemDupeQuantity);

				mgr.SetDisplay(theResult);
			}
			else
			{
				if ( mgr.RX.StartsWith( "*1" ) )
				{
					mgr.Hot.IssueDupeOK = true;
					mgr.PreIssueTests();
				}
				else
				{
					mgr.SetCurrentAction(RF_ITEM);
				}
			}
			return true;
		}

		/// <summary>
		/// A *1 reply sets IssueRecentOK and re-enters PreIssueTests. Any other reply returns to
		/// RF_ITEM.
		/// </summary>
		private static bool IssueRecent(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				theResult = "*$_E14!SAME ITEM ISSUED\r\nRECENTLY\r\nF1=ISSUE F4=CANCEL";

				mgr.SetDisplay(theResult);
			}
			else
			{
				if ( mgr.RX.StartsWith( "*1" ) )
				{
					mgr.Hot.IssueRecentOK = true;
					mgr.PreIssueTests();
				}
				else
				{
					mgr.SetCurrentAction(RF_ITEM);
				}
			}
			return true;
		}

		/// <summary>
		/// A *1 reply sets SerialIssueIfNearCalibration and puts SerialId back into RX, so
		/// IssueItemID handles the same serial again. A *4 reply goes to action 6. Any other reply
		/// is passed to IssueItemID as a new item entry.
		/// </summary>
		private static bool IssueWarnCertify(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				mgr.SetDisplay();
			}
			else
			{
				if ( mgr.RX.StartsWith( "*1" ) )
				{
					mgr.Hot.SerialIssueIfNearCalibration = true;
					mgr.RX = mgr.Hot.SerialId;
					IssueItemID(mgr,false);
				}
				else if ( mgr.RX.StartsWith( "*4" ) )
				{
					mgr.SetCurrentAction(6);
				}
				else
				{
					IssueItemID(mgr,false);
				}
			}
			return true;
		}

		/// <summary>
		/// Any reply drops the item and returns to RF_ITEM.
		/// </summary>
		private static bool IssueAlreadyOwned(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.NotItem();
				mgr.SetCurrentAction( RF_ITEM );
			}
			return true;
		}

		private static bool IssueMayBeReIssued(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string sName = mgr.Fit(mgr.Hot.EmployeeName,20);

				string theResult = string.Format( "*$_14!ALREADY CHECKED OUT\r\nREISSUE TO\r\n{0,-20}\r\nF1=YES F4=CANCEL",
					sName);

				mgr.SetDisplay(theResult);
			}
			else
			{
				// This check accepts only a reply that is exactly "*1", unlike the StartsWith
				// checks used elsewhere, so "*1X" falls to the cancel branch.
				if ( ( mgr.RX.Length == 2 ) && ( mgr.RX[0] == '*' ) && ( mgr.RX[1] == '1' ) )
				{
					mgr.IssueReIssueItNow();
				}
				else
				{
					mgr.NotItem();
					mgr.SetCurrentAction( RF_ITEM );
				}
			}
			return true;
		}

		/// <summary>
		/// The action's pPrompt is filled with IssueErrorText, fitted to 40 characters. Any reply
		/// drops the item.
		/// </summary>
		private static bool IssueFailed(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult = string.Format( mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Fit(mgr.Hot.IssueErrorText,40) );

				mgr.SetDisplay(theResult);
			}
			else
			{
				mgr.NotItem();
				mgr.SetCurrentAction( RF_ITEM );
			}
			return true;
		}

		/// <summary>
		/// Any reply clears LotNumber and goes to action 6.
		/// </summary>
		private static bool IssueLotInactive(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				string sLine1 = mgr.Fit(mgr.Hot.LotNumber,20);

				theResult = string.Format( "*_E4!{0,-20}\r\nLOT INACTIVE\r\nF4=CANCEL", sLine1 );

				mgr.SetDisplay(theResult);
			}
			else
			{
				mgr.Hot.LotNumber = string.Empty;
				mgr.SetCurrentAction(6);
			}
			return true;
		}

		private static bool IssueLotExpired(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				string sLine1 = mgr.Fit(mgr.Hot.LotNumber,20);

				theResult = string.Format( "*_E14!{0,-20}\r\nLOT EXPIRED\r\nF1=ISSUE\r\nF4=CANCEL", sLine1 );

				mgr.SetDisplay(theResult);
			}
			else
			{
				if ( ( mgr.RX.Length == 2 ) && ( mgr.RX[0] == '*' ) && ( mgr.RX[1] == '1' ) )
				{
					// Only an active lot matching both the number and the item is accepted. The
					// saved bin is moved into RX and Hot.CribBin is cleared before IssueItemID is
					// re-entered, so the bin is passed in as the reply. If no active lot is found,
					// the flow goes to RF_ISSUEBADLOTNUMBER.
					LotNumber theLotNumber = 
						WORMapperBusinessBase<LotNumber>.GetFirst( 
						"LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", 
						String.Empty, 
						mgr.Hot.LotNumber, 
						mgr.Hot.ItemID );
					if (theLotNumber != null)
					{
						mgr.Hot.LotNumberAuto = theLotNumber.LotNo;
						mgr.RX = mgr.Hot.CribBin;
						mgr.Hot.CribBin = string.Empty;
						IssueItemID(mgr,false);
					}
					else
					{
						mgr.SetCurrentAction(RF_ISSUEBADLOTNUMBER);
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

		private static bool IssueBadLotNumber(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult;

				string sLine1 = mgr.Fit(mgr.Hot.LotNumber,20);
				theResult = string.Format( "*_E14!{0,-20}\r\nUNKNOWN LOT NUMBER\r\nF1=CREATE\r\nF4=CANCEL", sLine1 );

				mgr.SetDisplay(theResult);
			}
			else
			{
				if ( ( mgr.RX.Length == 2 ) && ( mgr.RX[0] == '*' ) && ( mgr.RX[1] == '1' ) )
				{
					// Creates a lot record for the item and the entered number. LotNumberAuto is
					// taken from the object returned by Save, and then the bin is passed to
					// IssueItemID as in the other lot screens.
					LotNumber lotNumber = 	WORMapperBusinessBase<LotNumber>.Create(  );
					lotNumber.LotItemNumber = mgr.Hot.ItemID;
					lotNumber.LotNumberMember = mgr.Hot.LotNumber;
					lotNumber = lotNumber.Save(  );
					mgr.Hot.LotNumberAuto = lotNumber.LotNo;
					mgr.RX = mgr.Hot.CribBin;
					mgr.Hot.CribBin = String.Empty;
					IssueItemID(mgr,false);
				}
				else
				{
					mgr.Hot.LotNumber = string.Empty;
					mgr.SetCurrentAction(6);
				}
			}
			return true;
		}

		private static bool IssueLotNumber(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				mgr.SetDisplay();
			}
			else
			{
				if ( ( mgr.RX.Length == 2 ) && ( mgr.RX[0] == '*' ) && ( mgr.RX[1] == '4' ) )
				{
					mgr.SetCurrentAction(6);
				}
				else
				{
					// The expired check runs before the inactive check, so a lot that is both
					// expired and inactive goes to RF_ISSUELOTEXPIRED.
					mgr.Hot.LotNumber = mgr.RX;
					if( mgr.GenericIsLotExpired( mgr.Hot.ItemID, mgr.Hot.LotNumber ) )
					{
						mgr.SetCurrentAction(RF_ISSUELOTEXPIRED);
					}
					else if ( mgr.GenericIsLotInactive( mgr.Hot.ItemID, mgr.Hot.LotNumber ) )
					{
						mgr.SetCurrentAction(RF_ISSUELOTINACTIVE);
					}
					else
					{
						LotNumber theLotNumber = 
							WORMapperBusinessBase<LotNumber>.GetFirst( 
							"LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", 
							String.Empty, 
							mgr.Hot.LotNumber, 
							mgr.Hot.ItemID );
						if (theLotNumber != null)
						{
							mgr.Hot.LotNumberAuto = theLotNumber.LotNo;
							mgr.RX = mgr.Hot.CribBin;
							mgr.Hot.CribBin = string.Empty;
							IssueItemID(mgr,false);
						}
						else
						{
							mgr.SetCurrentAction(RF_ISSUEBADLOTNUMBER);
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// A *1 reply sets IssueOverdueOK and re-enters PreIssueTests. IssueODueItemDeny, below,
		/// offers no override.
		/// </summary>
		private static bool IssueODueItemWarn(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult = string.Format( "*$_E14!EMPLOYEE HAS\r\nOVERDUE ITEMS\r\nCHECKED OUT\r\nF1=ISSUE F4=CANCEL");

				mgr.SetDisplay(theResult);
			}
			else
			{
				if ( ( mgr.RX.Length == 2 ) && ( mgr.RX[0] == '*' ) && ( mgr.RX[1] == '1' ) )
				{
					mgr.Hot.IssueOverdueOK = true;
					mgr.PreIssueTests();
				}
				else
				{
					mgr.NotItem();
					mgr.SetCurrentAction( RF_ITEM );
				}
			}
			return true;
		}

		private static bool IssueODueItemDeny(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string theResult = string.Format( "*$_1234!EMPLOYEE HAS\r\nOVERDUE ITEMS\r\nCHECKED OUT\r\nPRESS ENTER KEY");

				mgr.SetDisplay(theResult);
			}
			else
			{
				mgr.NotItem();
				mgr.SetCurrentAction( RF_ITEM );
			}
			return true;
		}

		/// <summary>
		/// A *4 or empty reply goes to action 8. Any other reply is passed to
		/// IssueReservationStart.
		/// </summary>
		private static bool IssueResNo(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				mgr.SetDisplay();
			}
			else
			{
				if ( ( mgr.RX.Length == 2 ) && ( mgr.RX[0] == '*' ) && ( mgr.RX[1] == '4' ) )
				{
					mgr.SetCurrentAction(8);
				}
				else if ( String.IsNullOrEmpty(mgr.RX) )
				{
					mgr.SetCurrentAction(8);
				}
				else
				{
					mgr.IssueReservationStart( mgr.RX );
				}
			}
			return true;
		}

		/// <summary>
		/// The prompt is chosen in this order: a nonzero Param uses the action's own prompt, then
		/// reservation mode, bulk mode, work order mode, and then action 8 when reservation numbers
		/// may be keyed. When fMustScanIssueToEmployee is set, "E" is placed in front of whichever
		/// prompt was chosen.
		/// </summary>
		private static bool IssueEmployeeID(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				string prompt;

				RFAction theAction = mgr.FindAction(mgr.CurrentAction);

				if(theAction.Param != 0)
				{
					prompt = theAction.pPrompt;
				}
				else if(mgr.fReserve)
				{
					prompt = "4!Reservation Mode\r\nEnter Employee ID\r\nF4=Cancel";
				}
				else if(mgr.IssueBulkMode)
				{
					prompt = "4!Bulk Issue Mode\r\nEnter Employee ID\r\nF4=Cancel";
				}
				else if(!String.IsNullOrEmpty(mgr.Hot.WONo))
				{
					prompt = "4!Work Order Mode\r\nEnter Employee ID\r\nF4=Cancel";
				}
				else if(theAction.Action == 8 && mgr.fAllowKeyingReservationNumber)
				{
					prompt = "14!Issue Mode\r\nEnter Employee ID\r\nF1=RES NO F4=Cancel";
				}
				else
				{
					prompt = theAction.pPrompt;
				}

				if(mgr.fMustScanIssueToEmployee)
				{
					prompt = "E" + prompt;
				}

				mgr.SetDisplay(prompt);
			}
			else
			{
				// ReservationNo is reset on every reply, before the reply is checked. An exact *4
				// goes to action 6, an exact *1 goes to RF_ISSUERESNO, and anything else is taken
				// as an employee ID.
				mgr.Hot.ReservationNo = 0;
				if ( ( mgr.RX.Length == 2 ) && ( mgr.RX[0] == '*' ) && ( mgr.RX[1] == '4' ) )
				{
					mgr.SetCurrentAction(6);
				}
				else if ( ( mgr.RX.Length == 2 ) && ( mgr.RX[0] == '*' ) && ( mgr.RX[1] == '1' ) )
				{
					mgr.SetCurrentAction(RF_ISSUERESNO);
				}
				else
				{
					mgr.IssueSetHotEmployeeID( mgr.RX );
				}
			}
			return true;
		}

		private static bool Menu(RFMgr mgr, bool fOut)
		{
			if( fOut )
			{
				mgr.MenuPrepareText();
			}
			else
			{
				mgr.MenuSetAction();
			}
			return true;
			}

		#endregion

		#region Methods
		/// <summary>
		/// Clears all login and transaction state and then shows action 1.
		/// </summary>
		public void GoLogin()
		{
			NotHot();
			SetCurrentAction(1,true);
		}

		#region lifestyles
		/// <summary>
		/// Sets CurrentAction directly, so unlike SetCurrentAction it runs no handler and draws
		/// nothing.
		/// </summary>
		public void SetDefaultAction()
		{
			CurrentAction = 6;
			CurrentMode = 0;			// no current mode menu
		}

		private void SetCurrentAction( int theaction )
		{
			SetCurrentAction(theaction,true);
		}

		/// <summary>
		/// CurrentAction is set to -1 before the lookup so that an unknown action number can be
		/// detected. An unknown number falls back to menu action 7 with the mode cleared. The fout
		/// argument is not read here: the handler always runs with true, which draws the screen.
		/// </summary>
		private void SetCurrentAction( int theaction, bool fout )
		{
			LastAction	  = CurrentAction;
			CurrentAction = -1;

			if ( theaction == 6 )
			{
				CurrentMode = 0;			// no current mode menu
			}

			RFAction pAction = FindAction( theaction );
			if ( pAction != null )
			{
				CurrentAction = pAction.Action;				// switch to a valid action
			}

			if ( CurrentAction == -1 )
			{
				CurrentMode	  = 0;			// no current mode menu
				CurrentAction = 7;			// return to menu
				pAction = FindAction( CurrentAction );	// find menu without recursion
			}

			CurrentPrompt = pAction.pPrompt;

			pAction.pProc( this, true );
		}
			
		/// <summary>
		/// List.Find returns the first action whose number matches, or null if none matches.
		/// </summary>
		private RFAction FindAction( int theaction )
		{
			return ( this._listOfActions.Find( delegate( RFAction x ) { return x.Action == theaction; } ) );
		}
		#endregion

		#region utility functions
		/// <summary>
		/// Resets the menu level, bulk mode, login fields and permissions, and also clears the
		/// employee and PO state through NotEmployee and NotPO.
		/// </summary>
		void NotHot()
		{
			MenuLevel			= 0;
			IssueBulkMode		= false;

			Hot.CancelMasterCrib = false;
			Hot.LoginID			= String.Empty;
			Hot.LoginName		= String.Empty;
			Hot.LoginHistory    = String.Empty;
			Hot.LoginPassword   = String.Empty;
			Hot.LoginPasswordExpired = false;
			Hot.LoginSupplier		 = false;
			Hot.fTracking = false;

			NotEmployee();
			NotPO();

			Perm				= new PermStruct();
		}

		void NotCribBinPrefix()
		{
			Hot.CribBinPrefix = String.Empty;
			Hot.fCribBinNewlyCreated = false;
		}

		void NotGroupTransfer()
		{
			Hot.GroupTransferID				=  0;
			Hot.SiteGroupTransferID			=  0;
			Hot.LastTransferIDProcessedInGroup = 0;
			Hot.GroupTransferStatusInit = 0;
		}

		/// <summary>
		/// Clears the transfer fields together with the PO inspection and custom-field fields.
		/// </summary>
		void NotTransfer()
		{
			Hot.TransferCribTo				= 0;
			Hot.TransferCribBinTo			= String.Empty;
			Hot.TransferID					= 0;
			Hot.GroupTransferIDPotential	= 0;
			Hot.strTransferID				= String.Empty;
			Hot.SiteTransferID				= 0;
			Hot.TransferType				= 0;
			Hot.TransferQuantity			= 0;
			Hot.TransferOverrideQuantity	= false;
			Hot.TransferItemNumber			= String.Empty;
			Hot.TransferError 				= String.Empty;
			Hot.TransferCribBinToTargets    = 0;
			Hot.TransferCribBinToCandidate  = String.Empty;
			Hot.TransferCribBinFrom         = String.Empty;
			Hot.TransferCribBinFromQuantity = 0;
			Hot.TransferCurrentCrib         = 0;
			Hot.TransferItemName            = String.Empty;
			Hot.TransferStatus				= 0;
			Hot.TransferSerialized			= false;
			Hot.TransferPODetailID      = 0;
			Hot.TransferPONotReceived = false;
			Hot.TransferDetails = 0;
			Hot.PODetailID = 0;
			if(Hot.pInspectPODetail != null)
				Hot.pInspectPODetail = null;
			Hot.InspectCustomFieldsAreProcessed = false;
			Hot.InspectColumnLabel = String.Empty;
			Hot.InspectColumnName = String.Empty;
			Hot.InspectJoinedTable = String.Empty;
			Hot.InspectDataSrcTable = String.Empty;
			Hot.InspectDataSrcField = String.Empty;
			Hot.InspectCustomValue = String.Empty;
			Hot.InspectNewValue = String.Empty;
			Hot.InspectPIDForCustomFields = 0;
			Hot.InspectReturnPONumber = 0;
		}

		void NotRFID()
		{
			Hot.RFIDTag						= String.Empty;
			Hot.RFIDDisplayTagValue			= String.Empty;
			Hot.RFIDTagsAssigned			= 0;
			Hot.RFIDTagsReassigned			= 0;
			Hot.RFIDTagsFailed				= 0;
			Hot.RFIDCountCrib				= 0;
			Hot.RFIDCountSessionNo			= 0;
		}

		/// <summary>
		/// Clears group and transfer state along with the item, lot and part of the serial fields.
		/// Unlike NotSerial, it leaves SerialHardHomeCrib, SerialStatus, Serialized, SerialUsage
		/// and the calibration and reissue fields unchanged.
		/// </summary>
		void ClearTransfer()
		{
			NotGroupTransfer();
			NotTransfer();

			Hot.ItemID						= String.Empty;
			Hot.ItemName					= String.Empty;
			Hot.Description2				= String.Empty;

			Hot.SerialId					= String.Empty;
			Hot.SerialCertDate				= String.Empty;
			Hot.SerialHomeCrib				= 0;
			Hot.SerialHomeArea				= String.Empty;
			Hot.SerialIssueIfNearCalibration = false;
			Hot.SerialReturnOption			= 0;
			Hot.SerialReturnAndTransferOK   = false;
			Hot.SerialReturnAndAssignOK		= false;
			Hot.SerialReturnAndAssignNoThanks = false;
			Hot.AltSerialId					= String.Empty;
			Hot.SerialStatusText			= String.Empty;
			Hot.SerialCheckOutEmployee		= String.Empty;
			Hot.SerialCheckOutEmployeeName 	= String.Empty;
			Hot.SerialAssemblyStatus		= String.Empty;

			Hot.LotNumber					= String.Empty;
			Hot.LotNumberAuto				= 0;
			Hot.LotExpireDay				= 0;
			Hot.LotExpireMonth				= 0;
			Hot.LotExpireYear				= 0;

			Hot.ItemTrackLot				= false;
		}

		/// <summary>
		/// SerialUsage is reset to -1 rather than 0. The loop clears ReIssueUserID entries 0
		/// through 5.
		/// </summary>
		void NotSerial()
		{
			Hot.SerialId					= String.Empty;
			Hot.SerialCertDate				= String.Empty;
			Hot.SerialHomeCrib				= 0;
			Hot.SerialHardHomeCrib			= 0;
			Hot.SerialHomeArea				= String.Empty;
			Hot.SerialIssueIfNearCalibration = false;
			Hot.SerialReturnOption			= 0;
			Hot.SerialReturnAndTransferOK   = false;
			Hot.SerialReturnAndAssignOK		= false;
			Hot.SerialReturnAndAssignNoThanks = false;
			Hot.AltSerialId					= String.Empty;
			Hot.TakeEmptySerialId			= false;
			Hot.SerialStatus				= 0;
			Hot.SerialStatusText			= String.Empty;
			Hot.SerialCheckOutEmployee		= String.Empty;
			Hot.SerialCheckOutEmployeeName 	= String.Empty;
			Hot.SerialAssemblyStatus		= String.Empty;
			Hot.SerialAssignedCribBin		= String.Empty;
			Hot.Serialized					= false;
			Hot.SerialUsage					= -1;

			Hot.CalibrateSerialId			= String.Empty;
			Hot.CalibrateSerialCertDate		= String.Empty;
			Hot.CalibrateCribBin			= String.Empty;

			Hot.ReIssueEmployeeID			= String.Empty;
			Hot.ReIssueEmployeeName			= String.Empty;
			for(int i = 0; i < 6; i++)
			{
				Hot.ReIssueUserID[i]		= String.Empty;
			}
			Hot.ReIssueCribBin				= String.Empty;
			Hot.ReIssueItemID				= String.Empty;
			Hot.RFIDTag						= String.Empty;
		}
		#endregion

		#endregion
	}
}
