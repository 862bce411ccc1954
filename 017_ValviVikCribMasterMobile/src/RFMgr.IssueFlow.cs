using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Csla;
using Csla.Validation;
using Csla.Data;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using static ValviVik.CribMaster.BOL.Managers.TransferManager;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
#if MOBILE
using P = ValviVik.CribMaster.Data.Util.Mobile.g_UtilsMobile;
#else
#endif

namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{
		#region Issue Flow Control
		private static bool IssueItemID(RFMgr mgr, bool fOut)
		{
			// must go through all used tables, taking defaults and checking for F1=Enter
			if (fOut)
			{
				UserTableInfoList userTableInfoList = UserTableInfoList.GlobalList;
				bool fUDF = false;
				for (int i = 0; i < 6; ++i)
				{
					if (string.IsNullOrEmpty(mgr.Hot.UserID[i]) && userTableInfoList[i].IsRequired(mgr.Hot.UserContext))
					{
						fUDF = true;
						mgr.SetCurrentAction(12 + i);
						break;
					}
					else if (mgr.fAlwaysPromptForUserValues && string.IsNullOrEmpty(mgr.Hot.UserID[i]) && userTableInfoList[i].IsUsed(mgr.Hot.UserContext) && !mgr.Hot.TakeEmptyUserID[i])
					{
						fUDF = true;
						mgr.SetCurrentAction(12 + i);
						break;
					}
				}
				if (!fUDF)
				{
					// not going into a UDF prompt
					RFAction cRFAction = mgr.FindAction(mgr.CurrentAction);
					if (mgr.CurrentAction == RF_ISSUEGETSERIAL)
					{
						string strPrompt = string.Format("4!{0}\r\nScan Serial ID", mgr.Hot.ItemName);
						mgr.SetDisplay(strPrompt);
					}
					else if (cRFAction.Action == RF_ITEM && mgr.IssueBulkMode)
					{
						string strPrompt = string.Format("14!{0,-20}\r\nF1=Review Defaults\r\nScan WaterMark Bin", mgr.Fit(mgr.Hot.EmployeeName, 20));
						mgr.SetDisplay(strPrompt);
					}
					else
					{
						mgr.NotItem();
						string strPrompt = string.Format(cRFAction.pPrompt, mgr.Fit(mgr.Hot.EmployeeName, 20));
						mgr.SetDisplay(strPrompt);
					}
				}
			}
			else if (string.IsNullOrEmpty(mgr.RX))
			{
				mgr.SetCurrentAction(RF_ITEM);
			}
			else if (mgr.RX.Length == 2 && mgr.RX[0] == '*' && mgr.RX[1] == '4')
			{
				// employee cancel
				mgr.SetCurrentAction(6);
			}
			else if (mgr.RX.Length == 2 && mgr.RX[0] == '*' && mgr.RX[1] == '1')
			{
				mgr.SetCurrentAction(12);
			}
			else
			{
				if (mgr.fKeyed)
					mgr.RX = mgr.IssueSerialDetector(mgr.RX);

				mgr.GeneralIsCribBinSerialized(mgr.RX, string.Empty);
				String strCribBin = mgr.Hot.CribBin;

				if ((mgr.Hot.ItemType != 0) && mgr.IssueBulkMode)
				{
					mgr.SetCurrentAction(RF_ITEMNOTWATERMARK);
				}
				else if (!string.IsNullOrEmpty(mgr.Hot.SerialId) && (mgr.Hot.SerialStatus != 1)			// if we have a serial for this bin and it is cal/ready, don't prompt to calibrate
							&& ((mgr.Hot.SerialStatus != 3) || (!mgr.m_bIssueInactiveGauge)))						// OR the serial is inactive and we do not want to issue inactive gauges
				{
					// Now REISSUE
					mgr.IssueConsiderReIssue();
				}
				else if (!String.IsNullOrEmpty(mgr.Hot.SerialId) && mgr.Hot.ItemType == 3
					&& mgr.MyIsDueForCalibration(mgr.Hot.SerialId) == ValviVik.CribMaster.Data.Gauge.CalibrationReason.Recurring
					&& !mgr.Hot.SerialIssueIfNearCalibration)
				{
					mgr.SetCurrentAction(RF_ISSUEWARNCERTIFY);
				}
				else if (!String.IsNullOrEmpty(mgr.Hot.SerialId) && mgr.Hot.ItemType == 3
					&& mgr.GeneralGaugeNeedsCalibration(mgr.Hot.SerialId) && !mgr.Hot.SerialIssueIfNearCalibration)
				{
					mgr.SetCurrentAction(RF_ISSUECERTIFY);
				}
				else if (!String.IsNullOrEmpty(mgr.Hot.SerialId) && !mgr.GeneralSerialHome(mgr.RX, mgr.Hot.SerialHomeCrib, mgr.Hot.SerialReturnOption))
				{
					mgr.SetCurrentAction(RF_ISSUESERIALNOTHOME);
				}
				else if (!mgr.Hot.Serialized && !string.IsNullOrEmpty(strCribBin) && strCribBin.Equals(mgr.RX, StringComparison.OrdinalIgnoreCase)
					&& !mgr.IssueBulkMode && mgr.Hot.ItemDefaultQuantity != 0)
				{
					// just go ahead and issue default qty
					if (mgr.Hot.IssueReservationNo == 0)
						mgr.Hot.ItemQuantity += mgr.Hot.ItemDefaultQuantity;
					mgr.SetCurrentAction(RF_QUANTITY);
				}
				else
				{
					int errorNumber = 0;
					STATION binStation = STATION.GetFirst("CribBin={0}", string.Empty, mgr.RX);
					if (binStation != null)
					{
						if (mgr.Hot.Serialized && String.IsNullOrEmpty(mgr.Hot.SerialId) && LocalSettingsCache.Get("Options", "AutoSelectSerialID", true))
						{
							mgr.Hot.SerialId = mgr.GeneralAutoSelectSerialID(binStation.CribBin);
						}

						if (!mgr.SecurityOK(binStation.CribBin))
						{
							errorNumber = 3;
							mgr.Hot.ItemName = mgr.Trunc(mgr.XDesc(mgr.PickDescFromStat(binStation)));
						}
						else if (string.IsNullOrEmpty(binStation.Item))
						{
							errorNumber = 3;
						}
						else
						{
							if ((binStation.InventoryItem != null)
								&& (binStation.InventoryItem.Serialized.GetValueOrDefault(0) != 0)
								&& (string.IsNullOrEmpty(mgr.Hot.SerialId)))
							{
								errorNumber = 5;
								mgr.Hot.ItemName = mgr.Trunc(mgr.XDesc(mgr.PickDescFromStat(binStation)));
							}
							else if (mgr.fHonorCribAreaOption && (mgr.Hot.MasterCrib != 0) && (STATION.CribOf(binStation.CribBin) != mgr.Hot.MasterCrib) && mgr.IssueDifferentAreas(binStation.CribBin)
								&& !GlobalSettingsCache.Get("Options", "IssueOtherCribs", true))
							{
								errorNumber = 6;
								mgr.Hot.ItemName = mgr.Trunc(mgr.XDesc(mgr.PickDescFromStat(binStation)));
							}
							else
							{
								String strCode = (GlobalSettingsCache.UseExtendedItemAccessCodes)
													? binStation.InventoryItem.AccessCodeEx
													: binStation.InventoryItem.AccessCode;
								if (((binStation.InventoryItem != null) && ((string.IsNullOrEmpty(strCode))
									|| ((!string.IsNullOrEmpty(strCode))
										&& (mgr.IsABCDAccessOK(strCode))
								))))
								{
									UserTableInfoList tableInfoList = UserTableInfoList.GlobalList;
									for (int i = 0; i < 6; ++i)
									{
										if (tableInfoList[i].IsUsed(mgr.Hot.UserContext))
										{
											if (tableInfoList[i].IsRestrictedItem)
											{
												if (!mgr.IsItemIncluded(mgr.Hot.UserID[i], binStation.Item, i))
												{
													if (mgr.IsItemRestricted(binStation.Item))
													{
														errorNumber = 1;
														goto continueOn;
													}
													if (mgr.Hot.UserExcludeUnrestricted[i] || tableInfoList[i].ExcludeUnrestricted)
													{
														errorNumber = 2;
														goto continueOn;
													}
												}
											}
										}
									}
								}
								else
								{
									errorNumber = 3;
								}
							}
						}
					}
					else
					{
						errorNumber = 4;
					}
				continueOn:
					if (errorNumber == 0)
					{
						mgr.Hot.CribBin = mgr.RX;
						mgr.Hot.CribBinSpaceID = (binStation.CribSpaceId.HasValue ? (binStation.CribSpaceId.Value) : 0);
						mgr.Hot.ItemID = binStation.Item;
						mgr.Hot.ItemClass = binStation.ItemClass;
						if (binStation.InventoryItem != null)
							mgr.Hot.ItemFOD = binStation.InventoryItem.ItemFODControl.GetValueOrDefault((byte)0);
						mgr.Hot.CribBinStopIssue = binStation.StopIssue.GetValueOrDefault(false);

						if (mgr.fAssumeLotNumber && !mgr.fReserve && mgr.Hot.ItemTrackLot && string.IsNullOrEmpty(mgr.Hot.LotNumber))
						{
							LotNumberManager m = LotNumberManager.Create();
							if (m.GetSingletonLotNo(mgr.Hot.ItemID) != 0) // valid single unexpired lot exists
							{
								mgr.Hot.LotNumberAuto = m.GetCurrentLotNo();
								mgr.Hot.LotNumber = m.GetCurrentLotNumber();
							}
						}

						if (!mgr.fReserve && mgr.Hot.ItemTrackLot && string.IsNullOrEmpty(mgr.Hot.LotNumber))
						{
							mgr.SetCurrentAction(RF_ISSUELOTNUMBER);
						}
						else
						{
							mgr.Hot.IssueCheckoutTimeLimit = mgr.DefaultCheckOutTimeLimit(binStation);

							if (binStation.InventoryItem != null)
							{
								mgr.Hot.IssueAllowOvrTimeLimit = binStation.InventoryItem.AllowOvrTimeLimit.GetValueOrDefault((byte)0);
							}
							if (!string.IsNullOrEmpty(mgr.UDFColumn))
							{
								foreach (var field in binStation.FieldList)
								{
#pragma warning disable CA1310 // Specify StringComparison for correctness
									if (mgr.UDFColumn.Equals(field.Name, StringComparison.OrdinalIgnoreCase))
#pragma warning restore CA1310 // Specify StringComparison for correctness
									{
										mgr.Hot.AltUDFDescription = field.Value;
										break;
									}
								}
							}

							mgr.Hot.ItemName = mgr.Trunc(mgr.XDesc(mgr.PickDescFromStat(binStation)));
							if (mgr.Hot.Serialized)
							{
								// Bug 4125 - When we're scanning S/N barcodes, use a
								// quantity of 1 and move onto the final confirmation
								// screen
								mgr.Hot.ItemQuantity = 1;
								mgr.Hot.ItemDefaultQuantity = 1;
								mgr.SetCurrentAction(RF_ISSUESERIALCONFIRM);
							}
							else
							{
								mgr.Hot.ItemQuantity = mgr.RealDefaultQty(binStation);
								mgr.Hot.ItemDefaultQuantity = mgr.RealDefaultQty(binStation);
								bool fCanSatisfyRequest, fAvailableNotZero, fReserveStatusOK;
								mgr.Hot.IssueReservationDetailNo = 0;
								int nResQty;
								mgr.Hot.IssueReservationDetailNo = mgr.IssuePullReservationQuantity(binStation, out nResQty, out fCanSatisfyRequest, out fAvailableNotZero, out fReserveStatusOK);
								if (nResQty > 0)
									mgr.Hot.ItemQuantity = nResQty;

								// watermark calculations---------take maximum//
								mgr.Hot.ItemFillToMax = (binStation.Maximum.GetValueOrDefault(0));
								{
									//binStation.OrderPoint or binStation.OverrideOrderPoint can lightup if
									//there's no item record and/or there's no group record attached.  In that case
									//OrderPoint = OverrideOrderPoint = 0
									if (!(binStation.OverrideOrderPoint.HasValue)) {
										if (!binStation.OrderPoint.HasValue) {
											mgr.Hot.ItemOrderPoint = 0;
										} else {
											mgr.Hot.ItemOrderPoint = binStation.OrderPoint.Value;
										}
									} else {
										mgr.Hot.ItemOrderPoint = binStation.OverrideOrderPoint.Value;
									}
								}
								mgr.Hot.ItemOnOrder = (binStation.OnOrder.GetValueOrDefault(0));
								mgr.Hot.ItemWaterMarkQuantity = 0;
								int nCurr = mgr.GetCurrentQuantity(mgr.Hot.CribBin);
								if (nCurr > mgr.Hot.ItemOrderPoint)
									mgr.Hot.ItemWaterMarkQuantity = nCurr - mgr.Hot.ItemOrderPoint;

								if (mgr.Hot.IssueReservationNo != 0 && !fReserveStatusOK)
								{
									// Reservation status is bad, no sense trying to continue
									mgr.SetCurrentAction(RF_ISSUERESERVEBADSTATUS);
								}
								else if (mgr.Hot.IssueReservationNo != 0 && !fCanSatisfyRequest)
								{
									// No savin' (TM) this issue, reservation says nope
									mgr.SetCurrentAction(RF_ISSUERESERVENOGO);
								}
								else if (mgr.Hot.IssueReservationNo != 0 && !fAvailableNotZero)
								{
									// No savin' (TM) this issue, reservation and ZERO requests are totally incompatible
									mgr.SetCurrentAction(RF_ISSUERESERVEZERO);
								}
								else
								{
									mgr.SetCurrentAction(RF_QUANTITY);
								}
							}
						}
					}
					else
					{
						if (errorNumber == 5)
							mgr.SetCurrentAction(RF_ISSUEGETSERIAL);
						if (errorNumber == 4)
							mgr.SetCurrentAction(RF_ITEMBAD);
						if (errorNumber == 3)
							mgr.SetCurrentAction(RF_ITEMABCDBAD);
						if (errorNumber == 6)
							mgr.SetCurrentAction(RF_ISSUEWRONGCRIB);
						if (errorNumber == 2 || errorNumber == 1)
							mgr.SetCurrentAction(RF_ITEM + 2);
					}
				}
			}
			return true;
		}

		private bool IssueReservationStart(string strReservationNo)
		{
			int reservationNo = atol(strReservationNo);

			Reservation res = Reservation.GetFirst("ReservationNo={0}", string.Empty, reservationNo);
#pragma warning disable CA1508 // Avoid dead conditional code
			if (res != null)
#pragma warning restore CA1508 // Avoid dead conditional code
			{
				if (res.IsReservationStatus(ValviVik.CribMaster.Data.ReservationStatus.Statuses.Tentative) ||
					res.IsReservationStatus(ValviVik.CribMaster.Data.ReservationStatus.Statuses.Reserved))
				{
					if (!string.IsNullOrEmpty(res.ReservedForEmployee))
					{
						// GOOD(TM) Reservation
						Hot.IssueReservationNo = reservationNo;
						Hot.IssueReservationStatus = res.ReservationStatus;
						Hot.IssueReservationStatusDesc = ValviVik.CribMaster.Data.NameValueLists.ReservationStatusList.GetDescription(res.ReservationStatus);
						Hot.TentativeEmployeeID = res.ReservedForEmployee;
						Hot.UserID[0] = res.ReservationUser1;
						Hot.UserID[1] = res.ReservationUser2;
						Hot.UserID[2] = res.ReservationUser3;
						Hot.UserID[3] = res.ReservationUser4;
						Hot.UserID[4] = res.ReservationUser5;
						Hot.UserID[5] = res.ReservationUser6;
						IssueAllowEmployee(true);
					}
					else
					{
						SetCurrentAction(RF_ISSUERESERVENOEMPLOYEE);
					}
				}
				else
				{
					SetCurrentAction(RF_ISSUERESERVEBADSTATUS);
				}
			}
			else
			{
				SetCurrentAction(RF_ISSUERESERVENOTEXIST);
			}

			return false;
		}

		private bool ValidateUserID(int TableNumber, string ID, bool fDepends)
		{
			bool r = false;
			if (string.IsNullOrEmpty(ID))
			{
				if (!string.IsNullOrEmpty(Hot.UserID[TableNumber])
					|| !UserTableInfoList.GlobalList[TableNumber].IsRequired(Hot.UserContext))
					r = true;
			}
			else
			{
				UserTableInfoList tableInfoList = UserTableInfoList.GlobalList;
				if (string.IsNullOrEmpty(tableInfoList[TableNumber].Table))
				{
					// custom table
					Hot.UserID[TableNumber] = ID;
					Hot.TakeEmptyUserID[TableNumber] = false;
					Hot.UserName[TableNumber] = string.Empty;
					r = true;
				}
				else if (tableInfoList[TableNumber].Table.Equals("Employee", StringComparison.OrdinalIgnoreCase))
				{
					EMPLOYEE emp = ValviVik.CribMaster.Data.EMPLOYEE.GetFirst("ID={0} AND (EMPLOYEEINACTIVE IS NULL OR EMPLOYEEINACTIVE=0)", string.Empty, ID);
					if (emp != null)
					{
						Hot.UserID[TableNumber] = ID;
						Hot.TakeEmptyUserID[TableNumber] = false;
						Hot.UserName[TableNumber] = emp.Name;
						Hot.UserExcludeUnrestricted[TableNumber] = false;
						r = true;
					}
					else
					{
						Hot.UserID[TableNumber] = string.Empty;
						Hot.TakeEmptyUserID[TableNumber] = false;
					}
				}
				else
				{
					ValviVik.CribMaster.Data.Util.IUserTableData udf = UserTableInfoList.GlobalList[TableNumber].GetFirst("ID={0} AND (USERINACTIVE IS NULL OR USERINACTIVE=0)", string.Empty, ID) as ValviVik.CribMaster.Data.Util.IUserTableData;
					if (udf != null)
					{
						Hot.UserID[TableNumber] = ID;
						Hot.TakeEmptyUserID[TableNumber] = false;
						Hot.UserName[TableNumber] = udf.Name;
						Hot.UserExcludeUnrestricted[TableNumber] = ((udf.ExcludeUnrestricted.GetValueOrDefault((short)0) != 0));
						r = true;
						if (fDepends)
						{
							IssueUserTableDependencies();
							if (string.IsNullOrEmpty(Hot.UserID[TableNumber]))
								r = false;
						}
					}
				}
			}
			return r;
		}

		private static bool IssueUserID(RFMgr mgr, bool fOut)
		{
			RFAction cRFAction = mgr.FindAction(mgr.CurrentAction);

			int TableNumber = cRFAction.Param;
			if (fOut)
			{
				UserTableInfoList userTableInfoList = UserTableInfoList.GlobalList;
				if (userTableInfoList[TableNumber].IsUsed(mgr.Hot.UserContext))
				{
					string strValue = cRFAction.pPrompt;
					string strDefault = string.Empty;
					string strName = string.Empty;

					if (!string.IsNullOrEmpty(mgr.Hot.UserID[TableNumber]))
					{
						string strXID = mgr.Fit(mgr.Hot.UserID[TableNumber], 12);
						string strXDesc = mgr.Fit(mgr.Hot.UserID[TableNumber], 20);
						strDefault = string.Format("Default:{0}\r\n{1}", strXID, strXDesc);
					}
					strName = mgr.Fit(userTableInfoList[TableNumber].Name, 10);
					string strPrompt = string.Format(strValue, strName, strDefault);
					mgr.SetDisplay(strPrompt);
				}
				else
				{
					if ((TableNumber + 1) < 6)
						mgr.SetCurrentAction(12 + TableNumber + 1);
					else
						mgr.SetCurrentAction(RF_ITEM);
				}
			}
			else
			{
				mgr.NotItem();
				if (mgr.fAlwaysPromptForUserValues && string.IsNullOrEmpty(mgr.RX))
				{
					mgr.Hot.TakeEmptyUserID[TableNumber] = true;
				}
				if (string.IsNullOrEmpty(mgr.RX) || mgr.RX.StartsWith("*1"))
				{
					mgr.RX = string.Empty;
					if (!mgr.ValidateUserID(TableNumber, mgr.RX, true))
					{
						mgr.SetCurrentAction(RF_USER1BAD + TableNumber);
					}
					else if ((TableNumber + 1) < 6)
					{
						mgr.SetCurrentAction(12 + TableNumber + 1);
					}
					else
					{
						mgr.SetCurrentAction(RF_ITEM);
					}
				}
				else if (mgr.RX.StartsWith("*4"))
				{
					//employee cancel
					mgr.SetCurrentAction(RF_ITEM - 24);
				}
				else if (!mgr.ValidateUserID(TableNumber, mgr.RX, true))
				{
					mgr.SetCurrentAction(RF_USER1BAD + TableNumber);
				}
				else if (!string.IsNullOrEmpty(mgr.Hot.UserName[TableNumber]) && !mgr.fSkipUserTableConfirmation)
				{
					mgr.SetCurrentAction(12 + TableNumber);
				}
				else
				{
					// process next table, if any
					UserTableInfoList userTableInfoList = UserTableInfoList.GlobalList;
					if (mgr.fSkipDefaultedNonRequiredUDF)
					{
						int iNext;
						for (iNext = 0; iNext < 6; iNext++)
						{
							if (userTableInfoList[iNext].IsUsed(mgr.Hot.UserContext) && userTableInfoList[iNext].IsRequired(mgr.Hot.UserContext)
									&& string.IsNullOrEmpty(mgr.Hot.UserID[iNext]))
								break;
						}
						if (iNext < 6)
						{
							mgr.SetCurrentAction(12 + iNext);
						}
						else
						{
							mgr.SetCurrentAction(RF_ITEM);
						}
					}
					else if ((TableNumber + 1) < 6)
					{
						mgr.SetCurrentAction(12 + TableNumber + 1);
					}
					else
					{
						mgr.SetCurrentAction(RF_ITEM);
					}
				}
			}
			return true;
		}

		private static bool IssueNotAssignedToWO(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.NotWO();
				mgr.SetDisplay();
			}
			else if (mgr.RX.Length == 2 && mgr.RX[0] == '*' && mgr.RX[1] == '3')
			{
				mgr.IssueSetHotEmployeeID(mgr.Hot.TentativeEmployeeID);
			}
			else
			{
				mgr.SetCurrentAction(6);
			}
			return true;
		}

		private bool GenericIsLotExpired(string Item, string Lot)
		{
			bool rv = false;
			LotNumber ln = LotNumber.GetFirst("LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", string.Empty, Lot, Item);
			if (ln != null)
			{
				DateTime now = Csla.WORMapper.Util.DateTimeHelper.Now;
				if (ln.LotExpirationDate != null && ln.LotExpirationDate < now)
				{
					rv = true;
				}
			}
			return rv;
		}

		private bool GenericIsLotInactive(string Item, string Lot)
		{
			var rv = false;
			LotNumber ln = LotNumber.GetFirst("LotNumber={0} AND LotItemNumber = {1} AND (LOTINACTIVE IS NULL OR LOTINACTIVE = 0)", string.Empty, Lot, Item);
			if ((ln != null) && ln.LotInactive)
			{
				rv = true;
			}
			return rv;
		}

		private static bool CheckoutDBException(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.SetCurrentAction(RF_CHECKMENU1);
			}
			return true;
		}

		private static bool CountReIssueDBException(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else
			{
				mgr.NotItem();
				mgr.SetCurrentAction(RF_COUNTCRIBBIN);
			}
			return true;
		}

		private static bool IssueDBException(RFMgr mgr, bool fOut)
		{
			if (fOut)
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

		private void IssueReIssueItNow()
		{
			IssueManager mgr = IssueManager.Create();
			IssueBin newBin = mgr.BinList.AddNew();

			if (mgr != null && newBin != null)
			{
				bool completed = false;
				// Fill mgr with data that we need for all REISSUE's
				mgr.EmployeeID = Hot.EmployeeID;
				mgr.User1 = Hot.UserID[0];
				mgr.User2 = Hot.UserID[1];
				mgr.User3 = Hot.UserID[2];
				mgr.User4 = Hot.UserID[3];
				mgr.User5 = Hot.UserID[4];
				mgr.User6 = Hot.UserID[5];
				newBin.Initialize(STATION.Get(Hot.ReIssueCribBin), 1, 0, Actions.ReIssue);
				newBin.SerialID = Hot.SerialId;

				bool fException = false;
				try
				{
					mgr = mgr.IssueSingleBin(newBin);
					if (mgr.SingleBin.IsCommitted)
						completed = true;
				}
				catch (Exception ex)
				{
					fException = true;
					Debug.LogErrorException(
						"Error processing action (IssueReIssueItNow): #" + CurrentAction.ToString(),
						ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostException(ex));
					string strError = ValviVik.CribMaster.Util.WxException.GetErrorMessageWithSource(ex);
					Hot.ErrorMessage = strError;
				}
				// "Completed" means just the bin was ostensibly committed - not transaction was committed, since
				// tran mgr is batched
				if (completed && !fException)
				{
					AddToTheList("REISSUE", Hot.ReIssueCribBin, Hot.ReIssueItemID,
						Hot.SerialId, Hot.ItemName, 1);
					SetCurrentAction(RF_ITEMCOMPLETE);
				}
				else
				{
					if (fException)
					{
						SetCurrentAction(RF_ISSUEDBEXCEPTION);
					}
					else
					{
						Hot.IssueErrorText = "Issue Failed";
						SetCurrentAction(RF_ISSUEFAILED);
					}
				}
			}
		}

		private string GenericScrollPrompt()
		{
			int i, j;
			string r = string.Empty;
			// there better be a valid list
			if (Scroll.pSList != null)
			{
				j = Scroll.pSList.Count;

				for (i = 0; i < 2; ++i)
				{
					Scroll.CribBin[i] = string.Empty;
					if (Scroll.CurrentIndex >= j)
						Scroll.CurrentIndex = 0;
					STATION stat = Scroll.pSList[Scroll.CurrentIndex];
					if (stat != null)
					{
						// Got a valid station, transfer its CribBin to the scroll
						Scroll.CribBin[i] = stat.CribBin;
						++Scroll.CurrentIndex;
					}
				}
				if (Scroll.cTotalItems == 0)
					r = "*_E4!No Available\r\nCribBins\r\nF4=Cancel";
				else if (Scroll.cTotalItems == 1)
					r = string.Format("E_14!F1={0}\r\nF4=Cancel", Scroll.CribBin[0]);
				else if (Scroll.cTotalItems == 2)
					r = string.Format("E_124!F1={0}\r\nF2={1}\r\nF4=Cancel", Scroll.CribBin[0], Scroll.CribBin[1]);
				else
					r = string.Format("E_1234!F1={0}\r\nF2={1}\r\nF3=MORE\r\nF4=Cancel", Scroll.CribBin[0], Scroll.CribBin[1]);
			}
			return r;
		}

		private bool IssueLimitOverridingEmployee(string EmployeeCandidate)
		{
			bool result = false;
			// examine EmployeeCandidate for encoded info
			//	IFF the first two characters are "/E" then we have data
			//	else ignore and fall through
			if ((EmployeeCandidate.Length > 2)
				&& (EmployeeCandidate[0] == '/') && (EmployeeCandidate[1] == 'E'))
			{
				// set up
				//	IssueOverrideLimitsEmployee
				//	make "Eeeeee" be the EmployeeCandidate value
				EmployeeCandidate = EmployeeCandidate.Substring(2);

				// In the mobile world, we can never be quite at the mercy of parsing strings being sent in from the Intermec.
				// Therefore, we need to at least provide the intial meaningfulness right up front.
				EMPLOYEE emp = null;
				EMPLOYEE.ResolveEmployee(out emp, EmployeeCandidate);

				// check that OVERRIDE is ok
				//	IF yes then it works and return TRUE
				//	ELSE it fails and drops through to return FALSE
				if (emp != null && SomethingPermittedWithEmployeeRecord("Transaction", "Override Limits", emp))
				{
					Hot.IssueOverrideLimitsEmployee = emp.Id;
					result = true;
				}
			}
			return result;
		}

		private bool CheckListAdvanceEx()
		{
			if (!fEnforceCheckLists)
				return false;
			if (ScrollCL.pCLList != null)
			{
				ScrollCL.CurrentIndex++;
				if (ScrollCL.CurrentIndex < ScrollCL.cTotalItems)
				{
					ScrollCL.pCL = ScrollCL.pCLList[ScrollCL.CurrentIndex];
					return true;
				}
				ScrollCL.pCL = null;
				return false;
			}
			return false;
		}

		private static bool IssueReserveNoGo(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else if (mgr.RX.StartsWith("*1"))
			{
				// User wants to go for it anyway
				mgr.SetCurrentAction(RF_QUANTITY);
			}
			else
			{
				mgr.NotItem();
				mgr.SetCurrentAction(RF_ITEM);
			}
			return true;
		}

		private static bool IssueReserveProblem(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else if (!string.IsNullOrEmpty(mgr.Hot.EmployeeID))
			{
				mgr.SetCurrentAction(RF_ITEM);
			}
			else
			{
				mgr.SetCurrentAction(8);
			}
			return true;
		}

		private static bool IssueReserveTooBig(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				mgr.SetDisplay();
			}
			else if (mgr.RX.StartsWith("*1"))
			{
				// User wants to go for partial issue
				mgr.IssueItNow();
			}
			else
			{
				mgr.NotItem();
				mgr.SetCurrentAction(RF_ITEM);
			}
			return true;
		}

		#endregion // Issue Flow Control
	}
}
