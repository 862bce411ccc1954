/*
 * Holds a group of STATION's bindable properties: quantity and price overrides, consignment and
 * totals figures, bin options, and add/update stamps, each wrapping a private backing field. Every
 * setter takes the same path. It compares the incoming value with the field and, only when they
 * differ, calls OnPropertyChanging with the property name, the old value and the field name. It
 * then stores the value and calls OnPropertyChanged, so assigning an unchanged value raises
 * nothing. Properties with internal setters can be assigned only from this assembly. The date
 * setters also pass the stored field to Utilities.StripMilliseconds, and CribSpaceId runs an extra
 * OnCribSpaceIdChanged step.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper.Validation;
using Wilson.ORMapper;
using ValviVik.CribMaster;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Validation;
using DevExpress.Data.Printing;

namespace ValviVik.CribMaster.Data
{
	public partial class STATION : PersistBase<STATION>, ISupportCustomFields, ICribContext, IPrimaryDescription, IObjectSetKey, IAcceptRfidAssignment, ICheckDeleteConstraint, IActiveRecord, ISiteIDContext, ILinkedFiles
	{
		#region Business Methods
		/// <summary>
		/// The change test uses lifted Nullable equality. With the field null, assigning null
		/// compares equal and raises nothing. With the field null, assigning 5 compares unequal and
		/// both notifications fire. With the field at 5, assigning 5 again raises nothing.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Def. Issue Qty (Override)")]
		public System.Nullable<int> OverrideDefaultQty
		{
			get { return _overrideDefaultQty; }
			set
			{
				if (!(_overrideDefaultQty == value))
				{
					// This runs before the field is overwritten, so it is the only notification
					// that receives the previous value, for example 5 when 5 becomes 8. The third
					// argument is a string literal naming the backing field, and the compiler does
					// not tie it to the field, so renaming the field means editing this literal
					// too.
					OnPropertyChanging("OverrideDefaultQty", _overrideDefaultQty, "_overrideDefaultQty");
					_overrideDefaultQty = value;
					// This runs after the store, so a listener that reads OverrideDefaultQty back
					// gets the new value.
					OnPropertyChanged("OverrideDefaultQty");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Consignment")]
		public System.Nullable<int> Consignment
		{
			get { return _consignment; }
			set
			{
				if (!(_consignment == value))
				{
					OnPropertyChanging("Consignment", _consignment, "_consignment");
					_consignment = value;
					OnPropertyChanged("Consignment");
				}
			}
		}
		/// <summary>
		/// Decimal equality ignores scale. When the field holds 1.0 and 1.00 is assigned, the
		/// values compare equal, so no notification fires and the stored 1.0 keeps its original
		/// scale.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Issue Price (Override)")]
		public System.Nullable<decimal> OverrideIssuePrice
		{
			get { return _overrideIssuePrice; }
			set
			{
				if (!(_overrideIssuePrice == value))
				{
					OnPropertyChanging("OverrideIssuePrice", _overrideIssuePrice, "_overrideIssuePrice");
					_overrideIssuePrice = value;
					OnPropertyChanged("OverrideIssuePrice");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<short> PriceType
		{
			get { return _priceType; }
			set
			{
				if (!(_priceType == value))
				{
					OnPropertyChanging("PriceType", _priceType, "_priceType");
					_priceType = value;
					OnPropertyChanged("PriceType");
				}
			}
		}
		/// <summary>
		/// ReadOnly(true) tells component-model consumers such as grids and property editors not to
		/// offer editing. The internal setter restricts assignment to code in this assembly, and
		/// such assignments still raise both notifications.
		/// </summary>
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<decimal> TotalValue
		{
			get { return _totalValue; }
			internal set
			{
				if (!(_totalValue == value))
				{
					OnPropertyChanging("TotalValue", _totalValue, "_totalValue");
					_totalValue = value;
					OnPropertyChanged("TotalValue");
				}
			}
		}

		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<decimal> TotalPrice
		{
			get { return _totalPrice; }
			internal set
			{
				if (!(_totalPrice == value))
				{
					OnPropertyChanging("TotalPrice", _totalPrice, "_totalPrice");
					_totalPrice = value;
					OnPropertyChanged("TotalPrice");
				}
			}
		}
		/// <summary>
		/// A nullable bool has three states. Going from null to false, or from false to null,
		/// counts as a change and notifies, while false to false does not.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<bool> StationAutoPurchase
		{
			get { return _stationAutoPurchase; }
			set
			{
				if (!(_stationAutoPurchase == value))
				{
					OnPropertyChanging("StationAutoPurchase", _stationAutoPurchase, "_stationAutoPurchase");
					_stationAutoPurchase = value;
					OnPropertyChanged("StationAutoPurchase");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Critical Point")]
		public System.Nullable<int> CriticalPoint
		{
			get { return _criticalPoint; }
			set
			{
				if (!(_criticalPoint == value))
				{
					OnPropertyChanging("CriticalPoint", _criticalPoint, "_criticalPoint");
					_criticalPoint = value;
					OnPropertyChanged("CriticalPoint");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<bool> IsSurplus
		{
			get { return _isSurplus; }
			set
			{
				if (!(_isSurplus == value))
				{
					OnPropertyChanging("IsSurplus", _isSurplus, "_isSurplus");
					_isSurplus = value;
					OnPropertyChanged("IsSurplus");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> ExcessFloor
		{
			get { return _excessFloor; }
			internal set
			{
				if (!(_excessFloor == value))
				{
					OnPropertyChanging("ExcessFloor", _excessFloor, "_excessFloor");
					_excessFloor = value;
					OnPropertyChanged("ExcessFloor");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> OverrideExcessFloor
		{
			get { return _overrideExcessFloor; }
			set
			{
				if (!(_overrideExcessFloor == value))
				{
					OnPropertyChanging("OverrideExcessFloor", _overrideExcessFloor, "_overrideExcessFloor");
					_overrideExcessFloor = value;
					OnPropertyChanged("OverrideExcessFloor");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> ExcessQuantity
		{
			get { return _excessQuantity; }
			internal set
			{
				if (!(_excessQuantity == value))
				{
					OnPropertyChanging("ExcessQuantity", _excessQuantity, "_excessQuantity");
					_excessQuantity = value;
					OnPropertyChanged("ExcessQuantity");
				}
			}
		}
		/// <summary>
		/// The nullable byte limits stored values to 0 through 255 or null. The same holds for
		/// FIFOTrackingOption and ConsignmentOption below.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Bin Type", 7)]
		public System.Nullable<byte> BinType
		{
			get { return _binType; }
			set
			{
				if (!(_binType == value))
				{
					OnPropertyChanging("BinType", _binType, "_binType");
					_binType = value;
					OnPropertyChanged("BinType");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<short> StationCheckOutTimeLimit
		{
			get { return _stationCheckOutTimeLimit; }
			set
			{
				if (!(_stationCheckOutTimeLimit == value))
				{
					OnPropertyChanging("StationCheckOutTimeLimit", _stationCheckOutTimeLimit, "_stationCheckOutTimeLimit");
					_stationCheckOutTimeLimit = value;
					OnPropertyChanged("StationCheckOutTimeLimit");
				}
			}
		}
		/// <summary>
		/// Here the check uses != rather than !(==), which gives the same lifted Nullable result.
		/// </summary>
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<DateTime> StationAdddate
		{
			get { return _stationAdddate; }
			internal set
			{
				if (_stationAdddate != value)
				{
					OnPropertyChanging("StationAdddate", _stationAdddate, "_stationAdddate");
					_stationAdddate = value;
					// The field is passed by reference after the plain assignment, so whatever
					// this call does to it is in place before OnPropertyChanged runs and listeners
					// see the adjusted value. The change test compared the unadjusted input with
					// the stored value. If the call alters what was stored, assigning that same
					// input again still compares unequal and re-raises both notifications.
					Utilities.StripMilliseconds(ref _stationAdddate);
					OnPropertyChanged("StationAdddate");
				}
			}
		}
		/// <summary>
		/// String != in C# compares contents ordinally and case-sensitively. Replacing "abc" with
		/// "ABC" notifies, and so does replacing null with an empty string.
		/// </summary>
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.String StationAdduid
		{
			get { return _stationAdduid; }
			internal set
			{
				if (_stationAdduid != value)
				{
					OnPropertyChanging("StationAdduid", _stationAdduid, "_stationAdduid");
					_stationAdduid = value;
					OnPropertyChanged("StationAdduid");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<DateTime> StationUpdatedate
		{
			get { return _stationUpdatedate; }
			internal set
			{
				if (_stationUpdatedate != value)
				{
					OnPropertyChanging("StationUpdatedate", _stationUpdatedate, "_stationUpdatedate");
					_stationUpdatedate = value;
					// This follows the same adjust-after-store order as StationAdddate. The
					// re-notification that case describes applies here too.
					Utilities.StripMilliseconds(ref _stationUpdatedate);
					OnPropertyChanged("StationUpdatedate");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.String StationUpdateuid
		{
			get { return _stationUpdateuid; }
			internal set
			{
				if (_stationUpdateuid != value)
				{
					OnPropertyChanging("StationUpdateuid", _stationUpdateuid, "_stationUpdateuid");
					_stationUpdateuid = value;
					OnPropertyChanged("StationUpdateuid");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Storage Space")]
		public System.Nullable<short> StorageSpace
		{
			get { return _storageSpace; }
			set
			{
				if (!(_storageSpace == value))
				{
					OnPropertyChanging("StorageSpace", _storageSpace, "_storageSpace");
					_storageSpace = value;
					OnPropertyChanged("StorageSpace");
				}
			}
		}
		/// <summary>
		/// CribSpaceId is the only property in this group whose setter runs an extra step after the
		/// standard notifications.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> CribSpaceId
		{
			get { return _cribSpaceId; }
			set
			{
				if (!(_cribSpaceId == value))
				{
					OnPropertyChanging("CribSpaceId", _cribSpaceId, "_cribSpaceId");
					_cribSpaceId = value;
					OnPropertyChanged("CribSpaceId");
					// This is called last, only when the value actually changed, so it sees the
					// new CribSpaceId and listeners have already been told of the change.
					OnCribSpaceIdChanged();
				}
			}
		}
		/// <summary>
		/// Changes are detected with ordinal string comparison, as for the audit user fields.
		/// Differences in case or whitespace therefore count as edits.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Primary CribBin", 13)]
		public System.String PrimaryCribBin
		{
			get { return _primaryCribBin; }
			set
			{
				if (_primaryCribBin != value)
				{
					OnPropertyChanging("PrimaryCribBin", _primaryCribBin, "_primaryCribBin");
					_primaryCribBin = value;
					OnPropertyChanged("PrimaryCribBin");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<bool> AutoDelete
		{
			get { return _autoDelete; }
			set
			{
				if (!(_autoDelete == value))
				{
					OnPropertyChanging("AutoDelete", _autoDelete, "_autoDelete");
					_autoDelete = value;
					OnPropertyChanged("AutoDelete");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<byte> FIFOTrackingOption
		{
			get { return _fIFOTrackingOption; }
			set
			{
				if (!(_fIFOTrackingOption == value))
				{
					OnPropertyChanging("FIFOTrackingOption", _fIFOTrackingOption, "_fIFOTrackingOption");
					_fIFOTrackingOption = value;
					OnPropertyChanged("FIFOTrackingOption");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> OvrAltVendorNo
		{
			get { return _ovrAltVendorNo; }
			set
			{
				if (!(_ovrAltVendorNo == value))
				{
					OnPropertyChanging("OvrAltVendorNo", _ovrAltVendorNo, "_ovrAltVendorNo");
					_ovrAltVendorNo = value;
					OnPropertyChanged("OvrAltVendorNo");
				}
			}
		}
		/// <summary>
		/// This shares the internal-setter pattern with TransfersOut and the two reservation
		/// quantities that follow. Outside this assembly they can only be read.
		/// </summary>
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> TransfersIn
		{
			get { return _transfersIn; }
			internal set
			{
				if (!(_transfersIn == value))
				{
					OnPropertyChanging("TransfersIn", _transfersIn, "_transfersIn");
					_transfersIn = value;
					OnPropertyChanged("TransfersIn");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> TransfersOut
		{
			get { return _transfersOut; }
			internal set
			{
				if (!(_transfersOut == value))
				{
					OnPropertyChanging("TransfersOut", _transfersOut, "_transfersOut");
					_transfersOut = value;
					OnPropertyChanged("TransfersOut");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> ReservationAddQty
		{
			get { return _reservationAddQty; }
			internal set
			{
				if (!(_reservationAddQty == value))
				{
					OnPropertyChanging("ReservationAddQty", _reservationAddQty, "_reservationAddQty");
					_reservationAddQty = value;
					OnPropertyChanged("ReservationAddQty");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> ReservationMinQty
		{
			get { return _reservationMinQty; }
			internal set
			{
				if (!(_reservationMinQty == value))
				{
					OnPropertyChanging("ReservationMinQty", _reservationMinQty, "_reservationMinQty");
					_reservationMinQty = value;
					OnPropertyChanged("ReservationMinQty");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Stop Issue", 16)]
		public System.Nullable<bool> StopIssue
		{
			get { return _stopIssue; }
			set
			{
				if (!(_stopIssue == value))
				{
					OnPropertyChanging("StopIssue", _stopIssue, "_stopIssue");
					_stopIssue = value;
					OnPropertyChanged("StopIssue");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> OvrCycleCountClassNo
		{
			get { return _ovrCycleCountClassNo; }
			set
			{
				if (!(_ovrCycleCountClassNo == value))
				{
					OnPropertyChanging("OvrCycleCountClassNo", _ovrCycleCountClassNo, "_ovrCycleCountClassNo");
					_ovrCycleCountClassNo = value;
					OnPropertyChanged("OvrCycleCountClassNo");
				}
			}
		}
		/// <summary>
		/// This is the third date property that adjusts its field in place before notifying, so a
		/// listener never observes the unadjusted value.
		/// </summary>
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
        [DisplayColumn("Last Recalc Date", 18)]
        public System.Nullable<DateTime> DateLastRecalculated
		{
			get { return _dateLastRecalculated; }
			internal set
			{
				if (_dateLastRecalculated != value)
				{
					OnPropertyChanging("DateLastRecalculated", _dateLastRecalculated, "_dateLastRecalculated");
					_dateLastRecalculated = value;
					Utilities.StripMilliseconds(ref _dateLastRecalculated);
					OnPropertyChanged("DateLastRecalculated");
				}
			}
		}
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Bin Lot #")]
		public System.Nullable<int> StationLotNo
		{
			get { return _stationLotNo; }
			set
			{
				if (!(_stationLotNo == value))
				{
					OnPropertyChanging("StationLotNo", _stationLotNo, "_stationLotNo");
					_stationLotNo = value;
					OnPropertyChanged("StationLotNo");
				}
			}
		}
		/// <summary>
		/// Like OverrideIssuePrice, this decimal compares by value regardless of scale. Assigning
		/// 2.50 over 2.5 leaves the field untouched.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<decimal> UnitWeight
		{
			get { return _unitWeight; }
			set
			{
				if (!(_unitWeight == value))
				{
					OnPropertyChanging("UnitWeight", _unitWeight, "_unitWeight");
					_unitWeight = value;
					OnPropertyChanged("UnitWeight");
				}
			}
		}
		/// <summary>
		/// ConsignedQuantity and ConsignedPrice both have internal setters. Code outside this
		/// assembly sees them as read-only even when editing the station.
		/// </summary>
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Consigned Qty")]
		public System.Nullable<int> ConsignedQuantity
		{
			get { return _consignedQuantity; }
			internal set
			{
				if (!(_consignedQuantity == value))
				{
					OnPropertyChanging("ConsignedQuantity", _consignedQuantity, "_consignedQuantity");
					_consignedQuantity = value;
					OnPropertyChanged("ConsignedQuantity");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<decimal> ConsignedPrice
		{
			get { return _consignedPrice; }
			internal set
			{
				if (!(_consignedPrice == value))
				{
					OnPropertyChanging("ConsignedPrice", _consignedPrice, "_consignedPrice");
					_consignedPrice = value;
					OnPropertyChanged("ConsignedPrice");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<int> BurnQuantity
		{
			get { return _burnQuantity; }
			internal set
			{
				if (!(_burnQuantity == value))
				{
					OnPropertyChanging("BurnQuantity", _burnQuantity, "_burnQuantity");
					_burnQuantity = value;
					OnPropertyChanged("BurnQuantity");
				}
			}
		}
		/// <summary>
		/// The change test and notification order match the other byte options.
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public System.Nullable<byte> ConsignmentOption
		{
			get { return _consignmentOption; }
			set
			{
				if (!(_consignmentOption == value))
				{
					OnPropertyChanging("ConsignmentOption", _consignmentOption, "_consignmentOption");
					_consignmentOption = value;
					OnPropertyChanged("ConsignmentOption");
				}
			}
		}
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Avg Bin Quantity")]
		public System.Nullable<decimal> AvgBinQuantity
		{
			get { return _avgBinQuantity; }
			internal set
			{
				if (!(_avgBinQuantity == value))
				{
					OnPropertyChanging("AvgBinQuantity", _avgBinQuantity, "_avgBinQuantity");
					_avgBinQuantity = value;
					OnPropertyChanged("AvgBinQuantity");
				}
			}
		}
		/// <summary>
		/// This property carries no DataMember attribute, unlike the other properties here, so a
		/// data-contract serializer that honours those attributes leaves it out.
		/// </summary>
		public System.Nullable<int> DelayedIssueInterval
		{
			get { return _delayedIssueInterval; }
			set
			{
				if (!(_delayedIssueInterval == value))
				{
					OnPropertyChanging("DelayedIssueInterval", _delayedIssueInterval, "_delayedIssueInterval");
					_delayedIssueInterval = value;
					OnPropertyChanged("DelayedIssueInterval");
				}
			}
		}
		/// <summary>
		/// ReadOnly(true) only affects component-model consumers. This setter is public, so any
		/// code can still assign ApproximateQuantity, and each real change raises both
		/// notifications.
		/// </summary>
		[ReadOnly(true)]
		[System.Runtime.Serialization.DataMember]
		[DisplayColumn("Approximate Qty")]
		public System.Nullable<int> ApproximateQuantity
		{
			get { return _approximateQuantity; }
			set
			{
				if (!(_approximateQuantity == value))
				{
					OnPropertyChanging("ApproximateQuantity", _approximateQuantity, "_approximateQuantity");
					_approximateQuantity = value;
					OnPropertyChanged("ApproximateQuantity");
				}
			}
		}
		#endregion
	}
}
