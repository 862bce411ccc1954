/*
 * Supplies the primary key, ordering and by-name field access that the Wilson ORMapper uses to
 * read and write a STATION record. Both key methods point at _cribBin, and CompareTo orders by
 * that same field, so identity and sort order agree. The explicit IObjectHelper indexer maps
 * member-name strings to private fields: its getter boxes the field's value, and its setter
 * unboxes into the field, skipping nulls while IsLoading is set. The names must match the field
 * names exactly, because a name with no case throws in either direction.
 */
using System;

namespace ValviVik.CribMaster.Data
{
    public partial class STATION
    {
        #region Primary Key Member

        /// <summary>
        /// Returns the key as a boxed object, so callers get the _cribBin string itself, or null if
        /// it was never set.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _cribBin;
        }

        /// <summary>
        /// The mapper gets the key member name as a string rather than a field reference, so this
        /// text must match the "_cribBin" case in both the get and set switches below; renaming the
        /// field without updating all three makes key access throw.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_cribBin";
        }

        #endregion

        #region IObjectHelper

        /// <summary>
        /// The mapper reads and writes the mapped fields by member name, bypassing the property setters.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            // A field whose type is a nullable value type and has no value boxes to a null
            // reference, so the mapper sees null rather than an empty Nullable; a _binQuantity of
            // 12 comes back as a boxed int 12.
            get
            {
                // Matching is ordinal and case-sensitive on the exact field name with its leading
                // underscore, so "_cribbin" or "cribBin" falls to the default case.
                switch (memberName)
                {
                    case "_approximateQuantity": return _approximateQuantity;
                    case "_autoDelete": return _autoDelete;
                    case "_avgBinQuantity": return _avgBinQuantity;
                    case "_avgLeadTime": return _avgLeadTime;
                    case "_bin": return _bin;
                    case "_binCapacity": return _binCapacity;
                    case "_binQuantity": return _binQuantity;
                    case "_binType": return _binType;
                    case "_burnQuantity": return _burnQuantity;
                    case "_comments": return _comments;
                    case "_consignedPrice": return _consignedPrice;
                    case "_consignedQuantity": return _consignedQuantity;
                    case "_consignment": return _consignment;
                    case "_consignmentOption": return _consignmentOption;
                    case "_countType": return _countType;
                    // _crib is returned as a boxed short and, unlike most members here, is cast as
                    // a non-nullable short in the setter.
                    case "_crib": return _crib;
                    // This is the same field that GetPrimaryKeyValue and CompareTo use.
                    case "_cribBin": return _cribBin;
                    case "_cribSpaceId": return _cribSpaceId;
                    case "_criticalPoint": return _criticalPoint;
                    case "_dateLastCount": return _dateLastCount;
                    case "_dateLastIssue": return _dateLastIssue;
                    case "_dateLastRecalculated": return _dateLastRecalculated;
                    case "_dateLastReceipt": return _dateLastReceipt;
                    case "_delayedIssueInterval": return _delayedIssueInterval;
                    case "_excessFloor": return _excessFloor;
                    case "_excessQuantity": return _excessQuantity;
                    case "_fIFOTrackingOption": return _fIFOTrackingOption;
                    case "_forceOrder": return _forceOrder;
                    case "_isSurplus": return _isSurplus;
                    case "_item": return _item;
                    case "_maxLeadTime": return _maxLeadTime;
                    case "_maximum": return _maximum;
                    case "_minOrder": return _minOrder;
                    case "_monthlyUsage": return _monthlyUsage;
                    case "_onOrder": return _onOrder;
                    case "_orderNowQuantity": return _orderNowQuantity;
                    case "_orderPoint": return _orderPoint;
                    case "_orderQuantity": return _orderQuantity;
                    case "_overrideAvgLeadTime": return _overrideAvgLeadTime;
                    case "_overrideDefaultQty": return _overrideDefaultQty;
                    case "_overrideExcessFloor": return _overrideExcessFloor;
                    case "_overrideIssuePrice": return _overrideIssuePrice;
                    case "_overrideMaxLeadTime": return _overrideMaxLeadTime;
                    case "_overrideMonthlyUsage": return _overrideMonthlyUsage;
                    case "_overrideOrderPoint": return _overrideOrderPoint;
                    case "_overrideOrderQuantity": return _overrideOrderQuantity;
                    case "_overrideSafetyStock": return _overrideSafetyStock;
                    case "_ovrAltVendorNo": return _ovrAltVendorNo;
                    case "_ovrCycleCountClassNo": return _ovrCycleCountClassNo;
                    case "_pendingRework": return _pendingRework;
                    case "_priceType": return _priceType;
                    case "_primaryCribBin": return _primaryCribBin;
                    case "_quantity": return _quantity;
                    case "_reservationAddQty": return _reservationAddQty;
                    case "_reservationMinQty": return _reservationMinQty;
                    case "_safetyStock": return _safetyStock;
                    case "_stationAdddate": return _stationAdddate;
                    case "_stationAdduid": return _stationAdduid;
                    case "_stationAutoPurchase": return _stationAutoPurchase;
                    case "_stationCheckOutTimeLimit": return _stationCheckOutTimeLimit;
                    case "_stationLotNo": return _stationLotNo;
                    case "_stationUpdatedate": return _stationUpdatedate;
                    case "_stationUpdateuid": return _stationUpdateuid;
                    case "_stockFromCribBin": return _stockFromCribBin;
                    case "_stopIssue": return _stopIssue;
                    case "_stopOrdering": return _stopOrdering;
                    case "_storageSpace": return _storageSpace;
                    case "_totalPrice": return _totalPrice;
                    case "_totalValue": return _totalValue;
                    case "_transfersIn": return _transfersIn;
                    case "_transfersOut": return _transfersOut;
                    case "_unitWeight": return _unitWeight;
                    case "_usageThisMonth": return _usageThisMonth;
                    case "_description1": return _description1;
                    case "_description2": return _description2;
                    case "_mfrNumber": return _mfrNumber;
                    case "_serialized": return _serialized;
                    case "_manufacturer": return _manufacturer;
                    case "_defaultQty": return _defaultQty;
                    case "_reworkedItemNumber": return _reworkedItemNumber;
                    case "_itemType": return _itemType;
                    case "_itemClass": return _itemClass;
                    case "_invComments": return _invComments;
                    case "_inactiveItem": return _inactiveItem;
                    case "_issueUnitOfMeasure": return _issueUnitOfMeasure;
                    case "_cINo": return _cINo;
                    case "_cINumber": return _cINumber;
                    // Reaching here means a member the mapper knows has no case here; a new mapped
                    // field therefore needs a case added in both this getter and the setter, with
                    // the same spelling.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            // Each cast below is an unboxing conversion, so the boxed value must have exactly the
            // field's underlying type: a boxed int sent for a byte? or short? member throws
            // InvalidCastException even when the number would fit.
            set
            {
                // While IsLoading is true, a null value returns early and leaves the field as it
                // already was, so a null column keeps whatever value the object held before
                // loading. Outside loading, null is passed on to the cast, where nullable and
                // string members simply become null.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // A boxed int 7 stores 7, and null stores an empty int?; the same pattern
                    // holds for every int? case below.
                    case "_approximateQuantity": _approximateQuantity = (int?)value; break;
                    case "_autoDelete": _autoDelete = (bool?)value; break;
                    case "_avgBinQuantity": _avgBinQuantity = (decimal?)value; break;
                    case "_avgLeadTime": _avgLeadTime = (int?)value; break;
                    // Casting to string accepts null and any string, and any other boxed type
                    // throws InvalidCastException.
                    case "_bin": _bin = (string)value; break;
                    case "_binCapacity": _binCapacity = (int?)value; break;
                    case "_binQuantity": _binQuantity = (int?)value; break;
                    // _binType holds a byte, so the mapper has to supply a boxed byte, for example
                    // (byte)1; the BinTypes enum in this class is byte-backed, so a value cast
                    // from it fits this field.
                    case "_binType": _binType = (byte?)value; break;
                    case "_burnQuantity": _burnQuantity = (int?)value; break;
                    case "_comments": _comments = (string)value; break;
                    case "_consignedPrice": _consignedPrice = (decimal?)value; break;
                    case "_consignedQuantity": _consignedQuantity = (int?)value; break;
                    case "_consignment": _consignment = (int?)value; break;
                    case "_consignmentOption": _consignmentOption = (byte?)value; break;
                    case "_countType": _countType = (int?)value; break;
                    // _crib is a non-nullable short, so the value must be a boxed short; a null is
                    // only absorbed by the early return while loading.
                    case "_crib": _crib = (short)value; break;
                    case "_cribBin": _cribBin = (string)value; break;
                    case "_cribSpaceId": _cribSpaceId = (int?)value; break;
                    case "_criticalPoint": _criticalPoint = (int?)value; break;
                    // The date members take a boxed DateTime or null; a DateTime stored as a
                    // string will not convert here.
                    case "_dateLastCount": _dateLastCount = (DateTime?)value; break;
                    case "_dateLastIssue": _dateLastIssue = (DateTime?)value; break;
                    case "_dateLastRecalculated": _dateLastRecalculated = (DateTime?)value; break;
                    case "_dateLastReceipt": _dateLastReceipt = (DateTime?)value; break;
                    case "_delayedIssueInterval": _delayedIssueInterval = (int?)value; break;
                    case "_excessFloor": _excessFloor = (int?)value; break;
                    case "_excessQuantity": _excessQuantity = (int?)value; break;
                    case "_fIFOTrackingOption": _fIFOTrackingOption = (byte?)value; break;
                    case "_forceOrder": _forceOrder = (int?)value; break;
                    case "_isSurplus": _isSurplus = (bool?)value; break;
                    case "_item": _item = (string)value; break;
                    case "_maxLeadTime": _maxLeadTime = (int?)value; break;
                    case "_maximum": _maximum = (int?)value; break;
                    case "_minOrder": _minOrder = (int?)value; break;
                    case "_monthlyUsage": _monthlyUsage = (int?)value; break;
                    case "_onOrder": _onOrder = (int?)value; break;
                    case "_orderNowQuantity": _orderNowQuantity = (int?)value; break;
                    case "_orderPoint": _orderPoint = (int?)value; break;
                    case "_orderQuantity": _orderQuantity = (int?)value; break;
                    case "_overrideAvgLeadTime": _overrideAvgLeadTime = (int?)value; break;
                    case "_overrideDefaultQty": _overrideDefaultQty = (int?)value; break;
                    case "_overrideExcessFloor": _overrideExcessFloor = (int?)value; break;
                    case "_overrideIssuePrice": _overrideIssuePrice = (decimal?)value; break;
                    case "_overrideMaxLeadTime": _overrideMaxLeadTime = (int?)value; break;
                    case "_overrideMonthlyUsage": _overrideMonthlyUsage = (int?)value; break;
                    case "_overrideOrderPoint": _overrideOrderPoint = (int?)value; break;
                    case "_overrideOrderQuantity": _overrideOrderQuantity = (int?)value; break;
                    case "_overrideSafetyStock": _overrideSafetyStock = (int?)value; break;
                    case "_ovrAltVendorNo": _ovrAltVendorNo = (int?)value; break;
                    case "_ovrCycleCountClassNo": _ovrCycleCountClassNo = (int?)value; break;
                    case "_pendingRework": _pendingRework = (int?)value; break;
                    // _priceType is short?, so the same exact-type rule needs a boxed short rather
                    // than an int.
                    case "_priceType": _priceType = (short?)value; break;
                    case "_primaryCribBin": _primaryCribBin = (string)value; break;
                    case "_quantity": _quantity = (int?)value; break;
                    case "_reservationAddQty": _reservationAddQty = (int?)value; break;
                    case "_reservationMinQty": _reservationMinQty = (int?)value; break;
                    case "_safetyStock": _safetyStock = (int?)value; break;
                    case "_stationAdddate": _stationAdddate = (DateTime?)value; break;
                    case "_stationAdduid": _stationAdduid = (string)value; break;
                    case "_stationAutoPurchase": _stationAutoPurchase = (bool?)value; break;
                    case "_stationCheckOutTimeLimit": _stationCheckOutTimeLimit = (short?)value; break;
                    case "_stationLotNo": _stationLotNo = (int?)value; break;
                    case "_stationUpdatedate": _stationUpdatedate = (DateTime?)value; break;
                    case "_stationUpdateuid": _stationUpdateuid = (string)value; break;
                    case "_stockFromCribBin": _stockFromCribBin = (string)value; break;
                    case "_stopIssue": _stopIssue = (bool?)value; break;
                    // This member is cast to non-nullable bool, unlike the bool? flags around it,
                    // so it needs a boxed true or false; null is only tolerated through the
                    // loading check.
                    case "_stopOrdering": _stopOrdering = (bool)value; break;
                    case "_storageSpace": _storageSpace = (short?)value; break;
                    case "_totalPrice": _totalPrice = (decimal?)value; break;
                    case "_totalValue": _totalValue = (decimal?)value; break;
                    case "_transfersIn": _transfersIn = (int?)value; break;
                    case "_transfersOut": _transfersOut = (int?)value; break;
                    case "_unitWeight": _unitWeight = (decimal?)value; break;
                    case "_usageThisMonth": _usageThisMonth = (int?)value; break;
                    case "_description1": _description1 = (string)value; break;
                    case "_description2": _description2 = (string)value; break;
                    case "_mfrNumber": _mfrNumber = (string)value; break;
                    case "_serialized": _serialized = (int?)value; break;
                    case "_manufacturer": _manufacturer = (string)value; break;
                    case "_defaultQty": _defaultQty = (int?)value; break;
                    case "_reworkedItemNumber": _reworkedItemNumber = (string)value; break;
                    // _itemType is short?, so it needs a boxed short, just as _priceType,
                    // _storageSpace and _stationCheckOutTimeLimit do.
                    case "_itemType": _itemType = (short?)value; break;
                    case "_itemClass": _itemClass = (string)value; break;
                    case "_invComments": _invComments = (string)value; break;
                    case "_inactiveItem": _inactiveItem = (bool?)value; break;
                    case "_issueUnitOfMeasure": _issueUnitOfMeasure = (string)value; break;
                    case "_cINo": _cINo = (int?)value; break;
                    case "_cINumber": _cINumber = (string)value; break;
                    // The message differs from the getter's by the word Set, which shows which
                    // direction of the mapping lacks the case.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion

        /// <summary>
        /// Orders stations by the same _cribBin key the mapper uses, so sorting a list of STATION
        /// objects follows key order; other must not be null, since its field is read directly.
        /// </summary>
        public int CompareTo(STATION other)
        {
            // CompareOrdinal compares UTF-16 code units rather than culture rules, so "B10" sorts
            // before "B2" because '1' is less than '2', and "A" (65) sorts before "a" (97). A null
            // _cribBin sorts before any non-null value, and two nulls compare equal.
            return string.CompareOrdinal(_cribBin, other._cribBin);
        }
    }
}
