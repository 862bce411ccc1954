/*
 * Checkout return flow for the RF manager. It turns the scanned values held in Hot into a SQL
 * filter stored in CheckFilter. It then looks for the first field that is still ambiguous among
 * the matching checkout rows, loads those rows into pCheck, and copies the first row back into
 * Hot. Helper predicates apply the serial home-crib, transfer, reassign, usage and FOD rules. Scan
 * handlers resolve crib bins, items and employees and set the next RF action. CheckoutBuildFilter
 * must run before the count, list and pull calls, and CheckoutRework spreads the quantity over
 * whatever pCheck already holds.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.ObjectModel;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Util;
using Csla.WORMapper;
namespace ValviVik.CribMaster.Mobile
{
	public partial class RFMgr
	{
		/// <summary>
		/// Returns BinQuantity of the first STATION with this crib bin; 0 when no station matches
		/// or the quantity is null.
		/// </summary>
		private int GetCurrentQuantity(string CribBin)
		{
			int i = 0;
			STATION p = STATION.GetFirst("CribBin={0}", "", CribBin);
			if (p != null)
			{
				i = p.BinQuantity.GetValueOrDefault(0);
			}
			return i;
		}
		
		/// <summary>
		/// Clears every no-ambiguity flag (employee, crib bin, serial and all six user fields), so
		/// the next ambiguity pass considers every field again.
		/// </summary>
		private void ClearCheckoutAmbiguity()
		{
			CheckoutNoAmbig.fCribBin = false;
			CheckoutNoAmbig.fEmployee = false;
			CheckoutNoAmbig.fSerialId = false;
			for (int i = 0; i < 6; i++)
			{
				CheckoutNoAmbig.fUser[i] = false;
			}
		}
		
		
		/// <summary>
		/// Rebuilds CheckFilter from the current Hot values as parenthesized conditions. fNeedAnd
		/// puts " AND " only between conditions, never before the first one. For example,
		/// EmployeeID "E1" plus UserID[1] "X" yields (Employee=…) AND (User2=…), with the values
		/// passed as AppendFormat arguments.
		/// </summary>
		private void CheckoutBuildFilter()
		{
			bool fNeedAnd = false;
			
			SQLFilterBuilder filter = new SQLFilterBuilder();
			
			filter.Clear();
			
			if (!string.IsNullOrEmpty(Hot.EmployeeID))
			{
				if (fNeedAnd) filter.Append(" AND ");
				fNeedAnd = true;
				filter.AppendFormat("(Employee={0})", new object[] {Hot.EmployeeID});
			}
			
			if (!string.IsNullOrEmpty(Hot.ItemID))
			{
				if (fNeedAnd) filter.Append(" AND ");
				fNeedAnd = true;
				filter.AppendFormat("(Item={0})", new object[] {Hot.ItemID});
			}
			
			// Index i maps to column User{i+1}. A blank value adds nothing unless
			// TakeEmptyUserID[i] is set, which limits the match to rows where that column is NULL.
			for (int i = 0; i < 6; i++)
			{
				if (!string.IsNullOrEmpty(Hot.UserID[i]))
				{
					if (fNeedAnd) filter.Append(" AND ");
					fNeedAnd = true;
					filter.AppendFormat("(User{0}={1})", new object[] {i + 1, Hot.UserID[i]});
				}
				else if (Hot.TakeEmptyUserID[i])
				{
					if (fNeedAnd) filter.Append(" AND ");
					fNeedAnd = true;
					filter.AppendFormat("(User{0} IS NULL)", new object[] {i + 1}); 
				}
			}
			
			// The serial column is qualified with Checkout because the distinct-count query joins
			// INVENTRY. A blank serial with TakeEmptySerialId matches only NULL serials.
			if (!string.IsNullOrEmpty(Hot.SerialId))
			{
				if (fNeedAnd) filter.Append(" AND ");
				fNeedAnd = true;
				filter.AppendFormat("(Checkout.SerialId={0})", new object[] {Hot.SerialId});
			}
			else if (Hot.TakeEmptySerialId)
			{
				if (fNeedAnd) filter.Append(" AND ");
				fNeedAnd = true;
				filter.AppendFormat("(Checkout.SerialId IS NULL)", new object[] {});
			}
			
			if (!string.IsNullOrEmpty(Hot.CribBin))
			{
				if (fNeedAnd) filter.Append(" AND ");
				fNeedAnd = true;
				filter.AppendFormat("(Checkout.CribBin={0})", new object[] {Hot.CribBin});
			}
			
			// Kit rows (ItemType 4) are excluded when kits may not be returned or the VerifyKit
			// option is on. This matches cases 1 and 2 of CheckoutSelectedKitWithVerifyOption.
			if ((!fAllowKitsReturned) || GlobalSettingsCache.Get("Options", "VerifyKit", true))
			{ 
				if (fNeedAnd) filter.Append(" AND ");
				fNeedAnd = true;
				filter.AppendFormat("(ItemType<>4)", new object[] {});
			}
			
			// CheckoutCribArea is appended as raw SQL text inside parentheses, not as a format
			// argument, so it must already be a complete condition.
			if (!string.IsNullOrEmpty(Hot.CheckoutCribArea))
			{
				string newstring = "(";
				newstring += Hot.CheckoutCribArea;
				newstring += ")";
				
				if (fNeedAnd) filter.Append(" AND ");
				fNeedAnd = true;
				filter.Append(newstring);
			}
				                                          
			// CheckFilter is read by the count queries, CheckoutPullChoices and
			// CheckoutGetQuantity.
			CheckFilter = filter.ToString();
		}
		
		/// <summary>
		/// Counts matching checkout rows. In MobilePLUS mode the crib condition is appended to
		/// CheckFilter itself, so later list queries also carry it. Otherwise the scroll position
		/// is reset to the first row.
		/// </summary>
		private int CheckoutCountItems()
		{
			if (fMobilePlusFilter)
			{
				string moaFilter = CHECKOUT.GetCheckoutFilterForCrib(Hot.MasterCrib);
				
				if (!string.IsNullOrEmpty(CheckFilter))
				{
					CheckFilter += " AND ";
				}
				CheckFilter += moaFilter;
				
				return WORMapperBusinessBase<CHECKOUT>.Count(CheckFilter);
			}
			else
			{
				CheckScrollIndex = 0;
				return WORMapperBusinessBase<CHECKOUT>.Count(CheckFilter);
			}
		}
		
		/// <summary>
		/// Counts distinct values of FieldName over CHECKOUT joined to INVENTRY. It joins the
		/// MobilePLUS crib condition with WHERE or AND depending on whether CheckFilter was empty.
		/// Unlike CheckoutCountItems it leaves CheckFilter unchanged, and a null scalar becomes 0.
		/// FieldName is formatted directly into the SQL text.
		/// </summary>
		private int CheckoutCountDistinctRapidly(string FieldName)
		{
			StringBuilder sb = new StringBuilder();
			
			sb.AppendFormat("SELECT COUNT (DISTINCT {0}) FROM CHECKOUT INNER JOIN INVENTRY ON CHECKOUT.ITEM = INVENTRY.ITEMNUMBER", FieldName);
			if (!string.IsNullOrEmpty(CheckFilter))
			{
				SQLHelper.AppendWhereSQL(sb, "WHERE", CheckFilter);
			}
			
			// For MobilePLUS only:
			if (fMobilePlusFilter)
			{
				string moaFilter = CHECKOUT.GetCheckoutFilterForCrib(Hot.MasterCrib);
				
				string conditional = (string.IsNullOrEmpty(CheckFilter)) ? "WHERE" : "AND";
				SQLHelper.AppendWhereSQL(sb, conditional, moaFilter);
			}
			return SQLCommandScalarParamsEx<int>.Execute(sb.ToString()).GetValueOrDefault(0);
		}
		
		/// <summary>
		/// True when the employee, crib-bin or any user field is marked not ambiguous. The serial
		/// flag is not considered, and the loop stops at the first flag found.
		/// </summary>
		private bool CheckoutAnyNoAmbig()
		{
			bool ret = false;
			
			if (CheckoutNoAmbig.fEmployee || CheckoutNoAmbig.fCribBin)
			{
				ret = true;
			}
			
			for (int i = 0; i < 6 && !ret; i++)
			{
				if (CheckoutNoAmbig.fUser[i])
				{
					ret = true;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Finds the first blank field whose matching rows hold more than one distinct value, sets
		/// Ambig and CheckSort for it, and returns true. Fields are checked in order: employee,
		/// user 1–6 (only those in use for Hot.UserContext), serial, then crib bin. Employee and
		/// user fields are skipped in power-return mode, and fields flagged in CheckoutNoAmbig are
		/// skipped.
		/// </summary>
		private bool CheckoutNextAmbiguity()
		{
			int i;
			UserTableInfoList info = UserTableInfoList.GlobalList;
			
			CheckoutBuildFilter();

			if (!CheckoutNoAmbig.fEmployee)
			{
				if (string.IsNullOrEmpty(Hot.EmployeeID))
				{
					if (!fPowerReturn)
					{
						if (CheckoutCountDistinctRapidly("Checkout.Employee") > 1)
						{
							Ambig = AMBIG_EMPLOYEE;
							CheckSort = string.Format("Employee"); 
							return true;
						}
					}
				}
			}
			
			for (i = 0; i < 6; i++)
			{
				if (!CheckoutNoAmbig.fUser[i])
				{
					if (string.IsNullOrEmpty(Hot.UserID[i]))
					{
						if (info[i].IsUsed(Hot.UserContext))
						{
							if (!fPowerReturn)
							{
								string x = string.Format("User{0}", i + 1);
								
								if (CheckoutCountDistinctRapidly(x) > 1)
								{
									// User codes are consecutive from AMBIG_USER1; user 3 (i = 2)
									// gives AMBIG_USER1 + 2.
									Ambig = AMBIG_USER1 + i;
									CheckSort = string.Format("User{0}", i + 1); 
									return true;
								}
							}
						}
					}
				}
			}
			
			if (!CheckoutNoAmbig.fSerialId)
			{
				if (string.IsNullOrEmpty(Hot.SerialId))
				{
					if (CheckoutCountDistinctRapidly("Checkout.SerialId") > 1)
					{
						Ambig = AMBIG_SERIALID;
						// Serial and crib-bin sorts add Checkout.ID as a tiebreak so rows with
						// equal values keep a fixed order.
						CheckSort = "CheckOut.SerialId, Checkout.ID";
						return true;
					}
				}
			}
			
			if (string.IsNullOrEmpty(Hot.CribBin))
			{
				if (CheckoutCountDistinctRapidly("Checkout.CribBin") > 1)
				{
					Ambig = AMBIG_CRIBBIN;
					CheckSort = "Checkout.CribBin, Checkout.ID";
					return true;
				}
			}
			
			// Prevent repeatedly querying when field is blank
			if (CheckoutAnyNoAmbig())
			{
				// The retry recurses at most once: after clearing, CheckoutAnyNoAmbig reads only
				// cleared flags, so the second pass cannot reach this branch again.
				ClearCheckoutAmbiguity();
				return CheckoutNextAmbiguity();
			}
			
			return false;
		}
		
		/// <summary>
		/// When the serial record has a nonzero HomeCrib, stores it and its home area in Hot and
		/// returns it. Otherwise it returns 0 and leaves those Hot fields untouched.
		/// </summary>
		private int GeneralGetSerialHomeCrib(string SerialID)
		{
			int i = 0;
			ItemSerial p = ItemSerial.GetFirst("SerialID={0}", "", SerialID);
			if (p != null)
			{
				if (p.HomeCrib.GetValueOrDefault(0) != 0)
				{
					i = p.HomeCrib.GetValueOrDefault(0);
					Hot.SerialHardHomeCrib = p.HomeCrib.GetValueOrDefault(0);
					Hot.SerialHomeArea = FetchHomeArea(i, false);
				}
			}
			return i;
		}
		
		/// <summary>
		/// Copies status, status text, checkout employee and assigned crib bin from the serial
		/// record. It resets assembly status to empty before GeneralGetAssemblyStatus runs. An
		/// unknown serial changes nothing.
		/// </summary>
		private void GeneralGetSerialStatus(string TheSerial)
		{
			ItemSerial rec = ItemSerial.GetFirst("SerialID={0}", "", TheSerial);
			if (rec != null)
			{
				Hot.SerialStatus = rec.Status.GetValueOrDefault(0);
				Hot.SerialStatusText = GetSerialStatusText(rec.Status);
				FetchSerialCheckoutEmployee(rec);
				Hot.SerialAssignedCribBin = rec.CribBin;
				Hot.SerialAssemblyStatus = "";
				GeneralGetAssemblyStatus(rec);
			}
		}
		
		/// <summary>
		/// Loads the rows for CheckFilter and CheckSort into pCheck and copies the first row into
		/// Hot. Because CheckSort comes from CheckoutNextAmbiguity, that row is the first in the
		/// ambiguous field's order. Power return keeps the current employee and user IDs.
		/// </summary>
		private void CheckoutPullChoices()
		{
			CHECKOUT check = null;
			
			pCheck = GetCheckoutList(CheckFilter, CheckSort, null);
			
			if (pCheck.Count > 0)
			{
				check = pCheck[0];
			}
			
			if (check != null)
			{
				if (!fPowerReturn)
				{
					ChangeEmployee(check.Employee, check.CheckoutFODControl.GetValueOrDefault((byte) 0));
					Hot.UserID[0] = check.User1;
					Hot.UserID[1] = check.User2;
					Hot.UserID[2] = check.User3;
					Hot.UserID[3] = check.User4;
					Hot.UserID[4] = check.User5;
					Hot.UserID[5] = check.User6;
				}
				
				Hot.CribBin = check.CribBin;
				Hot.ItemID = check.Item;
				
				Hot.CheckoutFOD = check.CheckoutFODControl.GetValueOrDefault((byte)0);
				
				Hot.ItemTrackUsage = check.IsTrackUsage;
				Hot.ItemType = check.ItemType.GetValueOrDefault((short)0);
				
				GeneralIsCribBinSerialized(Hot.CribBin, "");
				Hot.Serialized = check.IsSerialized;
				
				// Serial details are filled only for serialized rows. TakeEmptySerialId is cleared
				// because a concrete serial is now known.
				if (Hot.Serialized)
				{
					Hot.SerialId = check.SerialID;
					Hot.SerialHomeCrib = GeneralGetSerialHomeCrib(Hot.SerialId);
					Hot.SerialReturnOption = GeneralDetermineSerializedReturnPolicy(Hot.SerialId);
					Hot.TakeEmptySerialId = false;
					
					GeneralGetSerialStatus(check.SerialID);
				}
				
				GetUserNames();
				
				// MOBILEPLUS
				Hot.EmployeeName = FetchEmployeeName(Hot.EmployeeID);
				Hot.ItemName = XDesc(Trunc(PickDescFromStat(check.Station)));
			}
		}
		
		/// <summary>
		/// Returns true, and records the other area in Hot.WrongArea, when the crib owning
		/// Hot.CribBin has an area that differs case-insensitively from MyArea. It returns false
		/// when MyArea or the crib bin is blank, CribOf gives 0, or the crib is not cached.
		/// </summary>
		private bool IsCheckoutWrongArea()
		{
			bool fRet = false;
			
			if (!string.IsNullOrEmpty(MyArea))
			{
				if (!string.IsNullOrEmpty(Hot.CribBin))
				{
					int TempCrib = STATION.CribOf(Hot.CribBin);
					if (TempCrib != 0)
					{
						Crib crib = Crib.GetCachedCrib(TempCrib);
						if (crib != null)
						{
							if (!MyArea.Equals(crib.CribArea, System.StringComparison.OrdinalIgnoreCase))
							{
								Hot.WrongArea = crib.CribArea;
								fRet = true;
							}
						}
					}
				}
			}
			return fRet;
		}
		
		/// <summary>
		/// Return is allowed when the serial's home crib is the current master crib, or whenever
		/// fReturnSerialIDAnywhere is set.
		/// </summary>
		private bool CheckoutGoingBackToHomeCrib()
		{
			bool ret = false;
			if (Hot.SerialHomeCrib == Hot.MasterCrib)
			{
				ret = true;
			}
			if (fReturnSerialIDAnywhere)
			{
				ret = true;
			}
			return ret;
		}
		
		/// <summary>
		/// Only the HomeCribOnly option restricts the return. Under it, home crib 0 with master
		/// crib 5 fails, while every other option passes.
		/// </summary>
		private bool CheckoutHomeOnlyCribOK()
		{
			bool fRet = false;
			
			if (Hot.SerialReturnOption == ItemSerial.ReturnOptions.HomeCribOnly)
			{
				if (Hot.MasterCrib == Hot.SerialHomeCrib)
				{
					fRet = true;
				}
			}
			else
			{
				fRet = true;
			}
			return fRet;
			
		}
		
		private bool CheckoutReturnToSameArea()
		{
			// A blank home area never matches. Otherwise the comparison with MasterArea ignores
			// case.
			return (!string.IsNullOrEmpty(Hot.SerialHomeArea) && (Hot.SerialHomeArea.Equals(Hot.MasterArea, System.StringComparison.OrdinalIgnoreCase)));
		}
		
		/// <summary>
		/// Under TransferIfNeeded, or after the user declined assignment, the return passes only if
		/// the transfer was accepted; every other case passes.
		/// </summary>
		private bool CheckoutHomeTransferOK()
		{
			bool fRet = false;
			
			if ((Hot.SerialReturnOption == ItemSerial.ReturnOptions.TransferIfNeeded) ||
			    (Hot.SerialReturnAndAssignNoThanks))
			{
			    if (Hot.SerialReturnAndTransferOK)
			    {
					fRet = true;
			    }
			}
			else
			{
				fRet = true;
			}
			return fRet;
		}
		
		/// <summary>
		/// Under AssignIfNeeded with assignment not declined, the return passes if the user
		/// accepted, or if the home crib is nonzero and equals the master crib. Any other option
		/// passes.
		/// </summary>
		private bool CheckoutHomeReassignOK()
		{
			bool fRet = false;
			
			if ((Hot.SerialReturnOption == ItemSerial.ReturnOptions.AssignIfNeeded) &&
			    (!Hot.SerialReturnAndAssignNoThanks))
			{
			    if (Hot.SerialReturnAndAssignOK)
			    {
					fRet = true;
			    }
			    else if ((Hot.SerialHomeCrib != 0) && (Hot.MasterCrib == Hot.SerialHomeCrib))
			    {
			        fRet = true;
			    }
			}
			else
			{
				fRet = true;
			}
			return fRet;
		}
		
		/// <summary>
		/// Usage is required only when both a Gauge for the serial and an InventryGauge for the
		/// item exist. Within that, either the item tracks usage or its certification interval is
		/// usage-based and positive. ItemTrackUsage alone is not enough without both records.
		/// </summary>
		private bool GeneralSerialRequiresUsage()
		{
			bool ret = false;
			
			if (Hot.Serialized)
			{
				int? CertificationIntervalCheckout;
				int? WarningCheckout;
				
				CertificationIntervalCheckout = 0;
				WarningCheckout = 0;
				
				Gauge g = Gauge.GetFirst("SerialID={0}", "", Hot.SerialId);
				if (g != null)
				{
					InventryGauge ig = InventryGauge.GetFirst("ItemNumber={0}", "", Hot.ItemID);
					if (ig != null)
					{
						if (Hot.ItemTrackUsage || ((Gauge.GetCertifyIntervalType(g, ig, out CertificationIntervalCheckout, out WarningCheckout) == (int)CertIntervalTypeOptions.Usage) && (CertificationIntervalCheckout.GetValueOrDefault(0) > 0)))
						{
							ret = true;
						}
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// FOD handling applies only when the checkout carries an FOD control and the employee ID
		/// was not scanned.
		/// </summary>
		private bool CheckoutIsFOD()
		{
			if (Hot.CheckoutFOD != 0)
			{
				if (!Hot.EmployeeIDScanned)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Counts the filled selections: employee, each nonblank user field and crib bin, giving 0
		/// to 8. Item and serial are not counted.
		/// </summary>
		private int CheckoutCountChoices()
		{
			int icnt = 0;
			
			if (!string.IsNullOrEmpty(Hot.EmployeeID))
			{
				icnt += 1;
			}
			
			for (int iUser = 0; iUser < 6; iUser++)
			{
				if (!string.IsNullOrEmpty(Hot.UserID[iUser]))
				{
					icnt += 1;
				}
			}
			
			if (!string.IsNullOrEmpty(Hot.CribBin))
			{
				icnt += 1;
			}
			
			return icnt;
		}
		
		/// <summary>
		/// Returns 0 for a blank, unknown or non-kit item. It returns 1 when kits may not be
		/// returned, and 2 when they may but VerifyKit is on.
		/// </summary>
		private int CheckoutSelectedKitWithVerifyOption()
		{
			int iCheckKitOption = 0;
			
			if (!string.IsNullOrEmpty(Hot.ItemID))
			{
				INVENTRY p = INVENTRY.GetFirst("ItemNumber={0}", "", Hot.ItemID);
				if (p != null)
				{
					if (p.ItemType == 4)
					{
						if (!fAllowKitsReturned)
						{
							iCheckKitOption = 1;
						}
						else if (GlobalSettingsCache.Get("Options", "VerifyKit", true))
						{
							iCheckKitOption = 2;
						}
					}
				}
			}
			return iCheckKitOption;
		}
		
		/// <summary>
		/// For an active employee, calls AlmostNotEmployee, switches to the employee, copies FOD
		/// and name, fills each in-use user field from the employee record, then refreshes user
		/// names. An unknown or inactive employee returns false without touching Hot.
		/// </summary>
		private bool RetNewIsValidEmployee(string SomeEmployee)
		{
			bool ret = false;
			EMPLOYEE pEmployee = null;
			
			EMPLOYEE.ResolveEmployee(out pEmployee, SomeEmployee);
			if (pEmployee != null)
			{
				if (pEmployee.EmployeeInactive.GetValueOrDefault(0) == 0)
				{
					ret = true;
					
					AlmostNotEmployee();
					
					ChangeEmployee(pEmployee.Id, pEmployee.EmployeeFODControl.GetValueOrDefault((byte) 0));
					Hot.EmployeeFOD = pEmployee.EmployeeFODControl.GetValueOrDefault((byte) 0);
					Hot.EmployeeName = pEmployee.Name;
					
					UserTableInfoList info = UserTableInfoList.GlobalList;
					if (info[0].IsUsed(Hot.UserContext))
					{
						Hot.UserID[0] = pEmployee.User1;
					}
					if (info[1].IsUsed(Hot.UserContext))
					{
						Hot.UserID[1] = pEmployee.User2;
					}
					if (info[2].IsUsed(Hot.UserContext))
					{
						Hot.UserID[2] = pEmployee.User3;
					}
					if (info[3].IsUsed(Hot.UserContext))
					{
						Hot.UserID[3] = pEmployee.User4;
					}
					if (info[4].IsUsed(Hot.UserContext))
					{
						Hot.UserID[4] = pEmployee.User5;
					}
					if (info[5].IsUsed(Hot.UserContext))
					{
						Hot.UserID[5] = pEmployee.User6;
					}
					GetUserNames();
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Chooses the next return-new prompt: item scan when there is no crib bin, employee when
		/// there is no employee, then the first in-use user field not marked take-empty. With
		/// fReturnNewReviewAllUDF every such field is prompted, otherwise only blank ones. After
		/// that comes lot number if a tracked lot is blank, else quantity.
		/// </summary>
		private void RetNewNextStop()
		{
			UserTableInfoList info = UserTableInfoList.GlobalList;
			
			if (string.IsNullOrEmpty(Hot.CribBin))
			{
				this.SetCurrentAction(RF_RETNEWSCANITEM);
			}
			else if (string.IsNullOrEmpty(Hot.EmployeeID))
			{
				this.SetCurrentAction(RF_RETNEWEMPLOYEE);
			}
			else
			{
				int i;
				bool ret = false;
				
				for (i = 0; i < 6; i++)
				{
					if (fReturnNewReviewAllUDF)
					{
						if (info[i].IsUsed(Hot.UserContext) && (!Hot.TakeEmptyUserID[i]))
						{
							ret = true;
							Hot.CurrentUserTable = i;
							break;
						}
					}
					else
					{
						if (info[i].IsUsed(Hot.UserContext) && (!Hot.TakeEmptyUserID[i]) && string.IsNullOrEmpty(Hot.UserID[i]))
						{
							ret = true;
							Hot.CurrentUserTable = i;
							break;
						}
					}
				}
				
				if (ret)
				{
					this.SetCurrentAction(RF_RETNEWGETUSERVALUE);
				}
				else
				{
					if (Hot.ItemTrackLot && string.IsNullOrEmpty(Hot.LotNumber))
					{
						this.SetCurrentAction(RF_RETNEWLOTNUMBER);
					}
					else
					{
						this.SetCurrentAction(RF_RETNEWQUANTITY);
					}
				}
			}
		}

		/// <summary>
		/// Unknown bins go to the bad-bin action and bins failing SecurityOK go to the denied
		/// action. This method never sets Expendable false, so a true value from earlier state
		/// carries through. Non-FOD expendables enter mode 12 and the return-new steps; everything
		/// else goes to the checkout menu.
		/// </summary>
		private void CheckoutCribBinID()
		{
			STATION rec = STATION.GetFirst("CribBin={0}", "", RX);
			
			if (rec != null)
			{
				if (!SecurityOK(rec.CribBin))
				{
					this.SetCurrentAction(RF_CHECKCRIBBINDENIED);
				}
				else
				{
					Hot.CribBin  = RX;
					
					Hot.ItemID   = (rec.Item);
					
					if (rec.InventoryItem != null)
					{
						Hot.ItemFOD = rec.InventoryItem.ItemFODControl.GetValueOrDefault((byte) 0);
						Hot.ItemTrackUsage = rec.InventoryItem.TrackUsage.GetValueOrDefault(false);
					}
					
					Hot.ItemName = Trunc(XDesc(this.PickDescFromStat(rec)));
					
					if ((rec.ItemType == 0) || (rec.ItemType == 4 && rec.Serialized.GetValueOrDefault(0) == 0))
					{
						Hot.Expendable = true;
					}
					
					if (Hot.Expendable)
					{
						if (Hot.ItemFOD == 0)
						{
							if (!string.IsNullOrEmpty(Hot.EmployeeID))
							{
								// The result is ignored; the call reloads the employee-derived
								// fields and user values for the new item.
								RetNewIsValidEmployee(Hot.EmployeeID);
							}
							
							this.CurrentMode = 12;
							RetNewNextStop();
						}
						else
						{
							this.SetCurrentAction(RF_CHECKMENU1);
						}
					}
					else
					{
						this.SetCurrentAction(RF_CHECKMENU1);
					}
				}
			}
			else
			{
				this.SetCurrentAction(RF_CHECKCRIBBINBAD);
			}
		}
		
		/// <summary>
		/// True only for a resolvable, active employee; Hot is not changed.
		/// </summary>
		private bool GenericNoSlashEmployee(string ID)
		{
			bool ret = false;
			
			EMPLOYEE p = null;
			EMPLOYEE.ResolveEmployee(out p, ID);
			if (p != null)
			{
				if (p.EmployeeInactive.GetValueOrDefault(0) == 0)
				{
					ret = true;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Every path ends at the checkout menu, so an unknown or inactive ID just leaves the
		/// current employee unchanged.
		/// </summary>
		private void CheckoutEmployeeID()
		{
			EMPLOYEE emp = null;
			EMPLOYEE.ResolveEmployee(out emp, RX);
			if (emp != null)
			{
				if (emp.EmployeeInactive.GetValueOrDefault(0) == 0)
				{
					ChangeEmployee(emp.Id, emp.EmployeeFODControl.GetValueOrDefault((byte) 0));
					Hot.EmployeeFOD = emp.EmployeeFODControl.GetValueOrDefault((byte) 0);
					Hot.EmployeeName = emp.Name;
					Hot.EmployeeAccessCode = emp.AccessCodeEx;
				}
			}
			this.SetCurrentAction(RF_CHECKMENU1);
		}
		
		private bool GenericNoSlashCribBin(string ID)
		{
			bool ret = false;
			STATION pStat = STATION.GetFirst("CribBin={0}", "", ID);
			if (pStat != null)
			{
				ret = true;
			}
			return ret;
		}

		private bool GenericNoSlashInventry(string ID)
		{
			bool ret = false;
			INVENTRY p = INVENTRY.GetFirst("ItemNumber={0}", "", ID);
			if (p != null)
			{
				ret = true;
			}
			return ret;
		}
		
		/// <summary>
		/// Same branching as CheckoutCribBinID, but it looks up the first station by item. It
		/// neither sets Hot.CribBin nor runs a security check.
		/// </summary>
		private void CheckoutItemID()
		{
			STATION p = STATION.GetFirst("Item={0}", "", RX);
			
			if (p != null)
			{
				Hot.ItemID = (p.Item);
				Hot.ItemFOD = p.InventoryItem.ItemFODControl.GetValueOrDefault((byte) 0);
				Hot.ItemTrackUsage = p.InventoryItem.TrackUsage.GetValueOrDefault(false);
				
				Hot.ItemName = Trunc(XDesc(this.PickDescFromStat(p)));
				
				if ((p.ItemType == 0) || (p.ItemType == 4 && p.Serialized.GetValueOrDefault(0) == 0))
				{
					Hot.Expendable = true;
				}
				
				if (Hot.Expendable)
				{
					if (Hot.ItemFOD == 0)
					{
						if (!string.IsNullOrEmpty(Hot.EmployeeID))
						{
							RetNewIsValidEmployee(Hot.EmployeeID);
						}
						
						this.CurrentMode = 12;
						RetNewNextStop();
					}
					else
					{
						this.SetCurrentAction(RF_CHECKMENU1);
					}
				}
				else
				{
					this.SetCurrentAction(RF_CHECKMENU1);
				}
			}
			else
			{
				this.SetCurrentAction(RF_CHECKCRIBBINBAD);
			}
		}
		
		private int CheckoutGetQuantity()
		{
			// Query before each use since the underlying collection may have changed
			pCheck = GetCheckoutList(CheckFilter, CheckSort);
			
			// Null quantities count as 0; an empty list gives 0.
			return pCheck.Sum(p => p.Quantity.GetValueOrDefault(0));
		}
		
		/// <summary>
		/// With fOut, shows the current action's prompt formatted with Hot.ItemQuantity; otherwise
		/// it moves to the second checkout menu. Always returns true.
		/// </summary>
		private static bool CheckoutBadQty(RFMgr mgr, bool fOut)
		{
			if (fOut)
			{
				string fmt = string.Format(mgr.FindAction(mgr.CurrentAction).pPrompt, mgr.Hot.ItemQuantity);
				mgr.SetDisplay(fmt);
			}
			else
			{
				mgr.SetCurrentAction(RF_CHECKMENU2);
			}
			return true;
		}
		
		/// <summary>
		/// Returns "OK" only when exactly one station in the crib holds the item with BinType other
		/// than 1. Zero or two such bins give an empty string.
		/// </summary>
		private string RFMGRGetReworkBin(int Crib, string ReworkItemNumber)
		{
			string RetBinName = "";
         	SQLFilterBuilder filter = new SQLFilterBuilder();
         	
			filter.AppendFormat("Crib = {0} AND Item = {1} and (BinType IS NULL OR BinType <> 1) ",
			                    Crib, ReworkItemNumber);
			if (STATION.Count(filter.GetFilterString(), filter.Parameters) == 1)
			{
				RetBinName = "OK";
			}
			return RetBinName;
		}
		
		/// <summary>
		/// Uses the item's ReworkedItemNumber and falls back to ItemID itself when it is blank or
		/// the item is unknown.
		/// </summary>
		private string CheckoutGetReworkBin(string CribBin, string ItemID)
		{
			string result = "";
			string ReworkItem = "";
			
			INVENTRY pRework = INVENTRY.GetFirst("ItemNumber={0}", "", ItemID);
			if (pRework != null)
			{
				ReworkItem = pRework.ReworkedItemNumber;
			}
			
			if (string.IsNullOrEmpty(ReworkItem))
			{
				ReworkItem = ItemID;
			}
			
			if (!string.IsNullOrEmpty(ReworkItem))
			{
				int cribNum = STATION.CribOf(CribBin);
				result = RFMGRGetReworkBin(cribNum, ReworkItem);
			}
			
			return result;
		}
		
		private void CheckoutPostProcessing()
		{
			if (GeneralGetNewCertDate(Hot.SerialId, Hot.SerialStatus, false))
			{
				this.SetCurrentAction(RF_CHECKOUTNEWCERTDATE);
			}
			else
			{
				this.SetCurrentAction(RF_CHECKCOMPLETE);
			}
		}
		
		/// <summary>
		/// Removes the station only when this flow created it and its bin quantity is still 0.
		/// Delete marks the object, and Save persists the deletion.
		/// </summary>
		private void GeneralRemoveNewlyCreatedButUselessCribBin(string TheCribBin)
		{
			if (Hot.fCribBinNewlyCreated)
			{
				STATION p = STATION.GetFirst("CribBin={0}", "", TheCribBin);
				if (p != null)
				{
					if (p.BinQuantity.GetValueOrDefault(0) == 0)
					{
						p.Delete();
						p.Save();
					}
				}
			}
		}
		
		/// <summary>
		/// Spreads Hot.ItemQuantity over the rows already in pCheck, each rework taking the smaller
		/// of the remaining amount and the row's quantity. For example, quantity 5 over rows of 3
		/// and 4 gives reworks of 3 and 2. It stops once nothing remains or after the first logged
		/// exception, and returns true on error.
		/// </summary>
		private bool CheckoutRework()
		{
			int j;
			int qtyRework;
			
			bool fError = false;
			
			AddToTheList("REWORK", Hot.CribBin, Hot.ItemID, Hot.SerialId, Hot.ItemName, Hot.ItemQuantity);
			
			qtyRework = Hot.ItemQuantity;
			
			foreach (CHECKOUT it in pCheck)
			{
				if (qtyRework >= it.Quantity.GetValueOrDefault(0))
				{
					j = it.Quantity.GetValueOrDefault(0);
				}
				else
				{
					j = qtyRework;
				}
				
				qtyRework -= j;
				
				try
				{
					var rework = Rework.ItemToRework.Create(it.CribBin, j, "7", "RTOPN", it.Id);

					// If the station's item is itself a reworked item, the source bin is kept as
					// the rework bin. Otherwise a default rework bin is assigned only when none is
					// set.
					if ((rework.StationObject != null) && rework.StationObject.InventoryItem.IsReworkedItem())
					{
					    rework.ReworkCribBin = rework.CribBin;
					}
					else if (string.IsNullOrEmpty(rework.ReworkCribBin))
					{
					    rework.InitializeDefaultReworkBin();
    				}
					rework.Save();
				}
				catch (Exception ex)
				{
					StaticLogger<Debug>.LogErrorException("Error processing action (ItemToRework): #" + CurrentAction, ex);
					fError = true;
				}
				
				if (fError)
				{
					break;
				}
				
				if (qtyRework == 0)
				{
					break;
				}
			}
			return fError;
		}
		
		/// <summary>
		/// Matches by bare Bin, ordered by CribBin, and returns the first station's CribBin;
		/// otherwise it returns false with an empty string.
		/// </summary>
		private bool GenericNoSlashBin(string ID, out string TheCribBin)
		{
			bool ret = false;
			TheCribBin = "";
			
			STATION pStat = STATION.GetFirst("Bin={0}", "CribBin", ID);
			
			if (pStat != null)
			{
				TheCribBin = pStat.CribBin;
				ret = true;
			}
			return ret;
		}
		
		/// <summary>
		/// Prefixes a raw scan by what it matches, tested in this order: serial (/S), crib bin
		/// (/B), bare bin converted to its crib bin (/B), item (/I). A value matching both a serial
		/// and a crib bin gets /S. "ABC" matching only an item becomes "/IABC", and unmatched input
		/// is returned unchanged.
		/// </summary>
		private string GenericItemIDDetective(string ID)
		{
			string digested;
			string result = ID;
			
			if (GenericNoSlashSerial(ID, out digested))
			{
				result = "/S" + ID;
			}
			else if (GenericNoSlashCribBin(ID))
			{
				result = "/B" + ID;
			}
			else if (GenericNoSlashBin(ID, out digested))
			{
				result = "/B" + digested;
			}
			else if (GenericNoSlashInventry(ID))
			{
				result = "/I" + ID;
			}
			
			return result;
		}
	}
}
