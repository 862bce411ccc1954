/*
 * Sets up the validation and business rules for a crib/bin station, and defines a set of them as
 * static rule methods. AddBusinessRules registers value-range checks, required and pattern checks,
 * and property-bound rules with priorities and dependent properties, so a change to one property
 * also reruns the rules of others. Each rule method takes the STATION and a RuleArgs and returns
 * true when satisfied. On failure it fills e.Description and may set e.Severity or
 * e.StopProcessing. Some rules do more than check: the sync rules write CribBin, Crib and Bin back
 * into the object, and others query the database through Count or GetFirst.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Reflection;
using System.Data.SqlTypes;
using System.Linq.Expressions;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Validation;
using System.ComponentModel;
using Assembly=System.Reflection.Assembly;
using SecurityException=System.Security.SecurityException;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;

using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data 
{
	/// <summary>
	/// Bin (crib/bin location) business object.
	/// </summary>
	public partial class STATION : PersistBase<STATION>, ISupportCustomFields, ICribContext, IPrimaryDescription, IObjectSetKey, IAcceptRfidAssignment, Csla.WORMapper.Validation.ICheckDeleteConstraint, IActiveRecord, ISiteIDContext, ILinkedFiles, ISimpleTransaction, ITrackStatus, IObjectHelper, IComparable<STATION>
	{
		#region Business Rules
		protected override void AddBusinessRules()
		{
			// The base rules are added first so the rules registered below add to them rather than
			// replace them.
			base.AddBusinessRules();

			// Lower bounds for numeric fields. Most must be at least zero, but OverrideOrderPoint
			// allows -1 (so -1 passes and -2 fails) and OverrideDefaultQty needs at least 1 (so 0
			// fails).
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("BinQuantity", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("BinCapacity", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("StationCheckOutTimeLimit", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("ForceOrder", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("MinOrder", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("OverrideOrderQuantity", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("OverrideOrderPoint", -1));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("OverrideAvgLeadTime", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("OverrideMaxLeadTime", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("OverrideMonthlyUsage", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("OverrideSafetyStock", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("OverrideExcessFloor", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("CriticalPoint", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("OverrideDefaultQty", 1));
			// Together with the max rule on the next line, this limits Consignment to the range 0
			// to 1.
			ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>, new CommonRules.IntegerMinValueRuleArgs("Consignment", 0));
			ValidationRules.AddRule(CustomRules.NullableIntegerMaxValue<int>, new CommonRules.IntegerMaxValueRuleArgs("Consignment", 1));

			ValidationRules.AddRule(CommonRules.StringRequired, "CribBin");
			ValidationRules.AddRule(CommonRules.StringRequired, "Bin");
			// CribBin must match a pattern of 2 to 5 digits, a hyphen, then 1 to 12 further
			// characters. A null CribBin fails this rule rather than passing.
			ValidationRules.AddRule<STATION, CommonRules.RegExRuleArgs>(CommonRules.RegExMatch, new CommonRules.RegExRuleArgs("CribBin", "[0-9]{2,5}\\-[\\$0-9a-zfA-Z\\-]{1,12}", CommonRules.RegExRuleArgs.NullResultOptions.ReturnFalse));
			// Crib must be at least 1, so a default of 0 is rejected.
			ValidationRules.AddRule(CommonRules.MinValue<short>, new CommonRules.MinValueRuleArgs<short>("Crib", 1));

			// The three sync rules keep CribBin, Crib and Bin consistent with each other. The
			// priority numbers after the property name set the order of the rules for that
			// property, with lower numbers running first.
			ValidationRules.AddRule<STATION>(SyncCribBinWithCribAndBin, "CribBin", 1);
			ValidationRules.AddRule<STATION>(SyncCribBinWithCrib, "Crib", 1);
			ValidationRules.AddRule<STATION>(SyncCribBinWithBin, "Bin", 1);
			ValidationRules.AddRule<STATION>(SyncStationHistoryCribBin, "CribBin", 1);
			ValidationRules.AddRule<STATION>(CheckCribBinPermission, "CribBin", 1);
			ValidationRules.AddRule<STATION>(ValidateBinEntry, "Bin", 1);

			// Item rules run in priority order: hard blocks first (quantity, on-order, in-use, bin
			// type), then the warning, then primary/secondary setup and the supplier check.
			// Several of these set StopProcessing so that later rules are skipped once an item
			// change is refused.
			ValidationRules.AddRule<STATION>(ItemNumberChangeRestriction_Quantity, "Item", 2);
			ValidationRules.AddRule<STATION>(ItemNumberChangeRestriction_OnOrder, "Item", 3);
			ValidationRules.AddRule<STATION>(ItemNumberChangeRestriction_InUse, "Item", 4);
			ValidationRules.AddRule<STATION>(ItemNumberChangeRestriction_BinType, "Item", 5);
			ValidationRules.AddRule<STATION>(ItemNumberChange_Warning, "Item", 6);
			ValidationRules.AddRule<STATION>(ItemNumberChange_InitPrimarySecondaryBin, "Item", 7);
			ValidationRules.AddRule<STATION>(AllowedItemForPreferredSupplier, "Item", 8);
			// A change to Crib also reruns the Item rules, because setting up the primary or
			// secondary bin depends on the crib.
			ValidationRules.AddDependentProperty("Crib", "Item");

			ValidationRules.AddRule<STATION>(BinQuantityChangeValid, "BinQuantity", 10);
			ValidationRules.AddRule<STATION>(BinQuantityChangePending, "BinQuantity", 20);
			// A change to BinQuantityChanger reruns the BinQuantity rules, so a pending adjustment
			// is validated and reported as soon as it is attached.
			ValidationRules.AddDependentProperty("BinQuantityChanger", "BinQuantity");
			ValidationRules.AddRule<STATION>(BinQuantityChangeValid, "AdjustableBinQuantity", 10);
			ValidationRules.AddRule<STATION>(BinQuantityChangePending, "AdjustableBinQuantity", 20);
			ValidationRules.AddDependentProperty("BinQuantityChanger", "AdjustableBinQuantity");

			// The FIFO rule is bound to both FIFOTrackingOption and PriceType, so changing either
			// one rechecks the combination.
			ValidationRules.AddRule<STATION>(FIFOTrackingRestrictions, "FIFOTrackingOption");
			ValidationRules.AddRule<STATION>(FIFOTrackingRestrictions, "PriceType");

			ValidationRules.AddRule<STATION>(CheckBinType, "BinType");
			ValidationRules.AddRule<STATION>(WarnPrimaryCribBinPromotion, "BinType");
			ValidationRules.AddDependentProperty("Crib", "BinType");

			ValidationRules.AddRule<STATION>(PrimaryCribBinNotAllowed, "PrimaryCribBin", 1);
			ValidationRules.AddRule<STATION>(PrimaryCribBinRequired, "PrimaryCribBin", 2);
			ValidationRules.AddRule<STATION>(PrimaryCribBinMustMatchItem, "PrimaryCribBin", 3);
			ValidationRules.AddRule<STATION>(UpdateConsignment, "PrimaryCribBin", 3);
			ValidationRules.AddDependentProperty("Item", "PrimaryCribBin");
			ValidationRules.AddDependentProperty("BinType", "PrimaryCribBin");

			ValidationRules.AddRule<STATION>(WarnForceOrderNotCaseSize, "ForceOrder");

			ValidationRules.AddRule<STATION>(ConsignmentChangeRestriction, "Consignment", 1);
			ValidationRules.AddRule<STATION>(WarnConsignmentChangeSecondaryBin, "Consignment", 2);
			ValidationRules.AddRule<STATION>(WarnConsignmentChange, "Consignment", 3);
			ValidationRules.AddDependentProperty("ConsignmentOption", "Consignment");
			ValidationRules.AddRule<STATION>(ConsignmentOptionChangeRestriction, "ConsignmentOption", 1);
			ValidationRules.AddRule<STATION>(ConsignmentOptionChangeNotification, "ConsignmentOption", 2);
			// The third argument makes the link two-way, so a change to Consignment also reruns
			// the ConsignmentOption rules.
			ValidationRules.AddDependentProperty("ConsignmentOption", "Consignment", true);
			ValidationRules.AddDependentProperty("PriceType", "ConsignmentOption");

			ValidationRules.AddRule<STATION>(CheckOvrAltVendor, "OvrAltVendorNo");
			ValidationRules.AddRule<STATION>(AllowedOvrVendorSiteID, "OvrAltVendorNo");
			ValidationRules.AddDependentProperty("Crib", "OvrAltVendorNo");
			ValidationRules.AddDependentProperty("BinType", "OvrAltVendorNo");
			ValidationRules.AddDependentProperty("Item", "OvrAltVendorNo");

			ValidationRules.AddRule<STATION>(StockFromCribBinNotAllowed, "StockFromCribBin", 1);
			ValidationRules.AddRule<STATION>(StockFromCribBinMustMatchItem, "StockFromCribBin", 2);
			ValidationRules.AddRule<STATION>(StockFromCribBinShouldDifferFromCribBin, "StockFromCribBin", 3);
			ValidationRules.AddDependentProperty("Item", "StockFromCribBin");

			ValidationRules.AddRule<STATION>(SetDefaultCountType, "BinType");
			ValidationRules.AddRule<STATION>(MaxCheckoutTimeLimit, "StationCheckOutTimeLimit");
			ValidationRules.AddRule<STATION>(EnforceOneLotperBin, "StationLotNo");
			ValidationRules.AddRule<STATION>(CribStopOrderingInfo, "StopOrdering");
		}

		/// <summary>
		/// Only informs the user. Returning false with Information severity shows the message when
		/// the crib has stop-ordering on; it does not add an error.
		/// </summary>
		protected static bool CribStopOrderingInfo(STATION target, RuleArgs e)
		{
			bool result = true;
			if (target.CribObject != null && target.CribObject.CribStopOrdering.GetValueOrDefault(false))
			{
				e.Description = Properties.Resource.IDS_CRIB_STOP_ORDERING_OPTION_ON;
				e.Severity = RuleSeverity.Information;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The checks are skipped when the "SKIPONELOTPERBINRULE" flag is set in the local context.
		/// Otherwise they only apply to lot-tracked stations whose lot number was just changed to a
		/// nonzero value while the bin holds stock.
		/// </summary>
		protected static bool EnforceOneLotperBin(STATION target, RuleArgs e)
		{
			bool result = true;
			if (!AutoLocalContext<bool>.GetCurrent("SKIPONELOTPERBINRULE") && target.IsTrackLotNumber
				&& target.StationLotNo.GetValueOrDefault(0) != 0 && target.BinQuantity > 0
				&& target.IsDirtyField("_stationLotNo"))
			{
				object originalLotNo;
				// Assigning a lot where none was set before gives a warning the user can confirm.
				// Example: the lot goes from 0 to 7 with BinQuantity 5, which gives a warning.
				// Going from 4 to 7 with the same quantity falls through to the error below.
				if (target.IsDirtyField("_stationLotNo", out originalLotNo) && (originalLotNo == null || (int)originalLotNo == 0))
				{
					StringBuilder message = new StringBuilder();
					string lotNumber = WORMapperBusinessBase<LotNumber>.GetField<string>("LotNumber", target.StationLotNo);
					// Looks up the newest transaction for this item that carries a lot. The extra
					// question is only added when that lot differs from the new one.
					TRANS lastTrans = WORMapperBusinessBase<TRANS>.GetFirst("ITEM={0} AND LOTNO IS NOT NULL", "TRANSDATE DESC", target.Item);
					if (lastTrans != null && lastTrans.LotNo != target.StationLotNo)
					{
						message.AppendFormat("The last transaction from this bin is associated to Lot {0}\r\nAre you sure that you want to assign Lot {1} to the items in this bin?",
							WORMapperBusinessBase<LotNumber>.GetField<string>("LotNumber", lastTrans.LotNo), lotNumber);
					}
					message.AppendFormat("\r\nWarning: Please confirm that all of the items in this bin are part of Lot {0} before clicking OK.\r\nClicking OK will now associate the entire bin quantity to Lot {0}", lotNumber);
					e.Description = message.ToString();
					e.Severity = RuleSeverity.Warning;
					return false;
				}

				// Replacing one nonzero lot with another while the bin holds stock is an error.
				e.Description = string.Format(Properties.Resource.IDS_BIN_0_CONTAINSQUANTITYNOTASSOCIATEDTOLOTNUMBER, target.CribBin);
				e.Severity = RuleSeverity.Error;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// CribBin is the source here: Crib and Bin are rebuilt from it. Each write happens only on
		/// a mismatch, so once the three values agree, the rules that rerun on Crib and Bin find
		/// nothing to change.
		/// </summary>
		protected static bool SyncCribBinWithCribAndBin(STATION target, RuleArgs e)
		{
			bool result = true;
			if (target.Crib != CribOf(target.CribBin))
			{
				target.Crib = (short)CribOf(target.CribBin);
			}
			if (string.Compare(target.Bin, BinOf(target.CribBin)) != 0)
			{
				target.Bin = BinOf(target.CribBin);
			}
			return result;
		}

		/// <summary>
		/// Rebuilds CribBin from the new Crib and the bin part of the current CribBin. This is
		/// skipped while Bin is null or empty.
		/// </summary>
		protected static bool SyncCribBinWithCrib(STATION target, RuleArgs e)
		{
			bool result = true;
			if (target.Crib != CribOf(target.CribBin) && !string.IsNullOrEmpty(target.Bin))
			{
				target.CribBin = GetCribBin(target.Crib, BinOf(target.CribBin));
			}
			return result;
		}

		/// <summary>
		/// Rebuilds CribBin from the current Crib and the new Bin whenever Bin no longer matches
		/// the bin part of CribBin.
		/// </summary>
		protected static bool SyncCribBinWithBin(STATION target, RuleArgs e)
		{
			bool result = true;
			if (string.Compare(target.Bin, BinOf(target.CribBin)) != 0)
			{
				target.CribBin = GetCribBin(target.Crib, target.Bin);
			}
			return result;
		}

		/// <summary>
		/// A leading hyphen or space is rejected. A null Bin (a new bin) is left to the StringRequired rule.
		/// </summary>
		protected static bool ValidateBinEntry(STATION target, RuleArgs e)
		{
			bool result = true;
			if (target.Bin != null && (target.Bin.StartsWith("-") || target.Bin.StartsWith(" ")))
			{
				result = false;
				e.Severity = RuleSeverity.Error;
				e.Description = Properties.Resource.IDS_BINSTARTSWITHINVALIDCHARS;
			}
			return result;
		}

		/// <summary>
		/// Copies a changed CribBin into a new history record so that it is saved under the new
		/// key. It is skipped for new stations. Checking FieldExists first means the history is
		/// only touched when that field is already present in the field manager.
		/// </summary>
		protected static bool SyncStationHistoryCribBin(STATION target, RuleArgs e)
		{
			bool result = true;
			if (!target.IsNew && target.FieldManager.FieldExists(StationHistoryObjectProperty))
			{
				StationHistory history = target.StationHistory;
				if (history != null && history.IsNew)
				{
					history.CribBin = target.CribBin;
				}
			}
			return result;
		}

		/// <summary>
		/// The permission check applies only to interactive sessions, when CribBin is set and new
		/// or changed, and only on the client or outside a running transaction for this schema
		/// category. No severity is set, so a failure counts as the default error.
		/// </summary>
		protected static bool CheckCribBinPermission(STATION target, RuleArgs e)
		{
			bool result = true;
			if (!string.IsNullOrEmpty(target.CribBin)
				&& (target.IsNew || target.IsDirtyField("_cribBin"))
				&& SecurityMgrProxy.SecurityMgr.IsInteractive
				&& (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client
					|| !TransactionContext.GetTransactionContext(_SchemaCategory.ToString()).TransactionInProgress))
			{
				// Access is checked against the crib part of the CribBin, so the permission is
				// granted per crib.
				if (!SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Crib/Bin:Add Crib/Bin", CribOf(target.CribBin)))
				{
					e.Description = string.Format(Properties.Resource.IDS_PERMISSION_0_REQUIREDFORCRIBBIN_1, "Crib/Bin:Add Crib/Bin", target.CribBin);
					result = false;
				}
			}
			return result;
		}

		protected static bool ItemNumberChangeRestriction_Quantity(STATION target, RuleArgs e)
		{
			bool result = true;
			// Both _quantity and _binQuantity must be above zero to block the change. The backing
			// fields are read directly rather than the properties. Unlike the following rules,
			// this one does not set StopProcessing.
			if (!target.IsNew && target.IsDirtyProperty("Item") && target._quantity.GetValueOrDefault(0) > 0 && target._binQuantity.GetValueOrDefault(0) > 0)
			{
				e.Description = string.Format(Properties.Resource.IDS_BIN_0_STILLCONTAINS_1_ITEMSITEMNUMBERCANNOTBECHANGED, target.CribBin, target.Quantity);
				result = false;
			}
			return result;
		}

		protected static bool ItemNumberChangeRestriction_OnOrder(STATION target, RuleArgs e)
		{
			bool result = true;
			if (!target.IsNew && target.IsDirtyProperty("Item") && target.OnOrder > 0)
			{
				e.Description = string.Format(Properties.Resource.IDS_BIN_0_STILLHAS_1_ITEMSONORDERITEMNUMBERCANNOTBECHANGED, target.CribBin, target.OnOrder);
				e.StopProcessing = true;
				result = false;
			}
			return result;
		}

		protected static bool ItemNumberChangeRestriction_InUse(STATION target, RuleArgs e)
		{
			bool result = true;
			if (!target.IsNew && target.IsDirtyProperty("Item") && !target.CanChangeItemNumber(true))
			{
				e.Description = string.Format(Properties.Resource.IDS_BIN_0_ISINACTIVEUSEITEMNUMBERCANNOTBECHANGED, target.CribBin);
				e.StopProcessing = true;
				result = false;
			}
			return result;
		}

		protected static bool ItemNumberChangeRestriction_BinType(STATION target, RuleArgs e)
		{
			bool result = true;
			// A primary bin that still has bins pointing to it through PRIMARYCRIBBIN cannot
			// change item. This is not checked when BinType is changing in the same edit, which is
			// left to CheckBinType.
			if (!target.IsNew && target.IsDirtyProperty("Item") && target.IsBinType(BinTypes.Primary) && !target.IsDirtyProperty("BinType"))
			{
				int secondaryCount = Count("PRIMARYCRIBBIN = {0}", target.CribBin);
				if (secondaryCount > 0)
				{
					e.Description = string.Format(Properties.Resource.IDS_MSG_CANNOTCHANGEPRIMARYBINTYPEORITEM, secondaryCount);
					e.StopProcessing = true;
					result = false;
				}
			}
			return result;
		}

		protected static bool ItemNumberChange_InitPrimarySecondaryBin(STATION target, RuleArgs e)
		{
			bool result = true;
			// Runs for new stations or a changed item, but not for Temporary bins or when the crib
			// object is missing. The failure text comes from InitPrimarySecondaryBin's out
			// message.
			if (target.IsNew || target.IsDirtyProperty("Item"))
			{
				string message;
				if (!target.IsBinType(BinTypes.Temporary) && target.CribObject != null && !InitPrimarySecondaryBin(target.CribObject, target, out message))
				{
					e.Description = message;
					e.StopProcessing = true;
					result = false;
				}
			}
			return result;
		}

		protected static bool ItemNumberChange_Warning(STATION target, RuleArgs e)
		{
			bool result = true;
			object originalItem;
			// The warning appears only when an existing bin had a real item that is being
			// replaced. Setting an item on a bin whose original item was null or empty gives no
			// warning.
			if (!target.IsNew && target.IsDirtyField("_item", out originalItem) && originalItem != null && !string.Empty.Equals(originalItem))
			{
				e.Description = string.Format(Properties.Resource.IDS_ITEMNUMBERFORBIN_0_HASBEENCHANGEDALLUSAGEHISTORYFORTHISBINWILLBERESET, target.CribBin);
				e.Severity = RuleSeverity.Warning;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reports the broken rules of the attached BinQuantityChanger as this station's own rules.
		/// Errors take precedence: warnings are reported only when the changer is otherwise valid.
		/// </summary>
		protected static bool BinQuantityChangeValid(STATION target, RuleArgs e)
		{
			bool result = true;
			if (target.BinQuantityChanger != null)
			{
				ITrackStatus changerStatus = (ITrackStatus)target.BinQuantityChanger;
				ICslaValidation changerValidation = (ICslaValidation)target.BinQuantityChanger;
				if (!changerStatus.IsValid || changerValidation.BrokenRulesCollection.WarningCount > 0)
				{
					if (!changerStatus.IsValid)
					{
						e.Description = changerValidation.BrokenRulesCollection.ToString(RuleSeverity.Error);
						e.Severity = RuleSeverity.Error;
					}
					else
					{
						e.Description = changerValidation.BrokenRulesCollection.ToString(RuleSeverity.Warning);
						e.Severity = RuleSeverity.Warning;
					}
					e.StopProcessing = true;
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Whenever a changer is attached, this rule returns false so the pending adjustment is
		/// always visible. For serialized items it warns that the bin quantity will not change;
		/// otherwise it shows old and new quantities as information, using 0 when BinQuantity is
		/// null.
		/// </summary>
		protected static bool BinQuantityChangePending(STATION target, RuleArgs e)
		{
			bool result = true;
			if (target.BinQuantityChanger != null)
			{
				if (target.IsSerialized)
				{
					e.Description = string.Format(Properties.Resource.IDS_DSCRPTRANSACTIONOF_0_PENDINGSERIALIZEDITEMBINQUANTITYWILLNOTBECHANGED, target.BinQuantityChanger.AdjustmentAmount);
					e.Severity = RuleSeverity.Warning;
				}
				else
				{
					e.Description = string.Format(Properties.Resource.IDS_BINQUANTITYCHANGEFROM_0_TO_1_PENDING, target.BinQuantity.GetValueOrDefault(0), target.BinQuantityChanger.NewBinQuantity);
					e.Severity = RuleSeverity.Information;
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Item changes are allowed for new records, for records with no CribBin, or when both
		/// quantities are zero. When bCheckReferences is true, CanDeleteKey(CribBin) must also
		/// succeed. Example: quantities 0 and 0 with references checked depends only on
		/// CanDeleteKey.
		/// </summary>
		public bool CanChangeItemNumber(bool bCheckReferences)
		{
			return IsNew
				|| string.IsNullOrEmpty(CribBin)
				|| (_quantity.GetValueOrDefault(0) == 0 && _binQuantity.GetValueOrDefault(0) == 0 && (!bCheckReferences || CanDeleteKey(CribBin)));
		}

		protected static bool FIFOTrackingRestrictions(STATION target, RuleArgs e)
		{
			bool result = true;
			// FIFO price type or FIFOTrackingOption 1 requires FIFO to be enabled globally and the
			// item to be non-serialized. The global setting is checked first, so only that message
			// appears when both conditions fail.
			if (target.IsPriceType(PriceTypes.FIFO) || target.FIFOTrackingOption == 1)
			{
				if (!GlobalSettingsCache.IsFIFOEnabled)
				{
					e.Description = Properties.Resource.IDS_FICOCOSTACCOUNTINGISNOTENABLEDINTHISDATABASE;
					result = false;
				}
				else if (target.IsSerialized)
				{
					e.Description = Properties.Resource.IDS_FICOTRACKINGISNOTSUPPORTEDFORSERIALIZEDITEMS;
					result = false;
				}
			}
			return result;
		}

		protected static bool CheckBinType(STATION target, RuleArgs e)
		{
			bool result = true;
			// A null BinType is checked as 0. A disallowed type stops the remaining BinType rules,
			// including the promotion warning.
			if (!ValviVik.CribMaster.Data.Crib.IsBinTypeAllowed(target.Crib, (BinTypes)target.BinType.GetValueOrDefault(0)))
			{
				e.Severity = RuleSeverity.Error;
				e.Description = string.Format(Properties.Resource.IDS_MSG_BINTYPECANNOTBEUSED,
					NameValueLists.BinTypeList.GetDescription((int)target.BinType.GetValueOrDefault(0)), target.Crib);
				e.StopProcessing = true;
				result = false;
			}
			else
			{
				object originalBinType;
				// Leaving the Primary type is refused while other bins still point to this bin
				// through PRIMARYCRIBBIN with BINTYPE 3. The original value must be a defined
				// BinTypes value to be compared.
				if (!target.IsNew && target.IsDirtyField("_binType", out originalBinType) && originalBinType != null
					&& Enum.IsDefined(typeof(BinTypes), originalBinType)
					&& (BinTypes)Enum.ToObject(typeof(BinTypes), originalBinType) == BinTypes.Primary)
				{
					int secondaryCount = Count("PRIMARYCRIBBIN = {0} AND BINTYPE={1}", target.CribBin, 3);
					if (secondaryCount > 0)
					{
						e.Severity = RuleSeverity.Error;
						e.Description = string.Format(Properties.Resource.IDS_MSG_CANNOTCHANGEPRIMARYBINTYPEORITEM, secondaryCount);
						e.StopProcessing = true;
						result = false;
					}
				}
			}
			return result;
		}

		protected static bool WarnPrimaryCribBinPromotion(STATION target, RuleArgs e)
		{
			bool result = true;
			object originalBinType;
			// When an existing bin is changed to Primary, this counts the other bins in the same
			// crib with the same item and BINTYPE 2, and warns if there are any. It does not block
			// the change.
			if (!target.IsNew && target.IsDirtyField("_binType", out originalBinType) && target.IsBinType(BinTypes.Primary))
			{
				int binCount = Count("ITEM = {0} AND BINTYPE={1} AND CRIB={2}", target.Item, 2, target.Crib);
				if (binCount > 0)
				{
					e.Severity = RuleSeverity.Warning;
					e.Description = string.Format(Properties.Resource.IDS_WARN_PRIMARYCRIBBINPROMOTION, target.CribBin, target.Crib, binCount);
					result = false;
				}
			}
			return result;
		}
		#endregion // Business Rules
	}
}
