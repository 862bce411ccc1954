/*
 * Holds each line of a return and the list that gathers them for ReturnManager. A bin is built
 * either from a CHECKOUT, starting at a given quantity and the checkout's lot, or from a STATION
 * with no checkout, starting as a Good return of zero into that station's bin. Both constructors
 * look the item up once to decide whether a check list is needed, then run the rules, so a new bin
 * can start out invalid. ReturnManager.Update reads ReturnsToStock and SerialStatus to decide
 * where the quantity and a serial ID go, and sets IsCommitted after posting the bin.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Validation;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// One checkout being returned: the quantity (more than none, no more than is out), what the
    /// return does with it (Action), its reason codes, lot, usage and check list.
    /// </summary>
    [Serializable]
    public class ReturnBin : BusinessBase<ReturnBin>
    {
        /// <summary>
        /// Exactly one of _checkout and _station is set, depending on the constructor; ItemNumber
        /// and the quantity rule branch on which one it is.
        /// </summary>
        private readonly CHECKOUT _checkout;
        private int _quantity;
        private ReturnCodes _action;
        private string _transReasonCode;
        private string _statusChangeReasonCode;
        private int? _lotNo;
        private int? _usage;
        private bool _requiresCheckList;
        private bool _checkListComplete;
        private TimeSpan? _checkListTimespan;
        private readonly STATION _station;
        private string _cribBin;

        public ReturnBin(CHECKOUT checkout, int quantity, ReturnCodes action)
        {
            _checkout = checkout;
            _quantity = quantity;
            _action = action;
            // The lot starts as the checkout's lot and can be replaced through LotNo.
            _lotNo = checkout.LotNo;
            INVENTRY item = INVENTRY.Get(checkout.Item);
            // A missing item, or a null UseCheckList, means no check list is required.
            _requiresCheckList = item != null && (item.UseCheckList ?? false);
            // The bin is a child of the return rather than an object saved on its own; it is
            // marked dirty so it counts as a change, and its rules run at once so that, for
            // example, a quantity above what is out shows as broken before any edit.
            MarkAsChild();
            MarkDirty();
            ValidationRules.CheckRules();
        }

        /// <summary>A return into the bin with no checkout (stock given back that was not issued).</summary>
        public ReturnBin(STATION station)
        {
            // The quantity stays 0, so the quantity rule is broken until Quantity is set above 0.
            _station = station;
            _action = ReturnCodes.Good;
            _cribBin = station.CribBin;
            INVENTRY item = INVENTRY.Get(station.Item);
            _requiresCheckList = item != null && (item.UseCheckList ?? false);
            MarkAsChild();
            MarkDirty();
            ValidationRules.CheckRules();
        }

        public CHECKOUT CurrentCheckOut { get { return _checkout; } }

        /// <summary>Set once the return has been posted by ReturnManager.Update.</summary>
        public bool IsCommitted { get; internal set; }

        /// <summary>
        /// Relies on one of the two constructor-set fields being non-null, which both constructors
        /// ensure.
        /// </summary>
        public string ItemNumber { get { return _checkout != null ? _checkout.Item : _station.Item; } }

        /// <summary>The bin the return goes into: the checkout's bin unless another is set.</summary>
        public string CribBin
        {
            // An explicit bin wins; otherwise the checkout's bin is used. For example, with
            // nothing set and a checkout in "A-1" this gives "A-1", and setting null falls back to
            // it again. A station bin always has _cribBin set by its constructor.
            get { return _cribBin ?? (_checkout == null ? null : _checkout.CribBin); }
            set { if (_cribBin != value) { _cribBin = value; PropertyHasChanged("CribBin"); } }
        }

        /// <summary>The home crib a returned serial ID takes (null: unchanged).</summary>
        public int? HomeCrib { get; set; }

        public int Quantity
        {
            get { return _quantity; }
            set { if (_quantity != value) { _quantity = value; PropertyHasChanged("Quantity"); } }
        }

        public ReturnCodes Action
        {
            get { return _action; }
            set { if (_action != value) { _action = value; PropertyHasChanged("Action"); } }
        }

        public string TransReasonCode
        {
            get { return _transReasonCode; }
            set { if (_transReasonCode != value) { _transReasonCode = value; PropertyHasChanged("TransReasonCode"); } }
        }

        public string StatusChangeReasonCode
        {
            get { return _statusChangeReasonCode; }
            set { if (_statusChangeReasonCode != value) { _statusChangeReasonCode = value; PropertyHasChanged("StatusChangeReasonCode"); } }
        }

        public int? LotNo
        {
            get { return _lotNo; }
            set { if (_lotNo != value) { _lotNo = value; PropertyHasChanged("LotNo"); } }
        }

        /// <summary>The usage (run units) reported with the return.</summary>
        public int? Usage
        {
            get { return _usage; }
            set { if (_usage != value) { _usage = value; PropertyHasChanged("Usage"); } }
        }

        /// <summary>The item's check list must be done before it goes back (INVENTRY.UseCheckList).</summary>
        public bool RequiresCheckList { get { return _requiresCheckList; } }

        public bool CheckListComplete
        {
            get { return _checkListComplete; }
            set { if (_checkListComplete != value) { _checkListComplete = value; PropertyHasChanged("CheckListComplete"); } }
        }

        public TimeSpan? CheckListTimespan
        {
            get { return _checkListTimespan; }
            // Unlike the other setters, this does not call PropertyHasChanged, so setting it
            // neither marks the bin dirty nor reruns rules.
            set { _checkListTimespan = value; }
        }

        /// <summary>The return puts the quantity back into stock.</summary>
        internal bool ReturnsToStock
        {
            get
            {
                // TraceOnly, Unusable, Not_Usable, InRepair, Scrap, Lost, Issue and NoSave leave
                // the quantity out of stock.
                switch (_action)
                {
                    case ReturnCodes.Good:
                    case ReturnCodes.TraceChange:
                    case ReturnCodes.Return_Standard:
                    case ReturnCodes.Return_Calibration:
                    case ReturnCodes.Return_Recalibrate:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>The status a returned serial ID takes.</summary>
        internal GaugeStatuses SerialStatus
        {
            get
            {
                // Any code not listed, such as Good, TraceOnly, TraceChange, Issue, NoSave or
                // Return_Standard, checks the serial back in.
                switch (_action)
                {
                    case ReturnCodes.Unusable:
                    case ReturnCodes.Not_Usable:
                        return GaugeStatuses.Unusable;
                    case ReturnCodes.InRepair:
                        return GaugeStatuses.InRepair;
                    case ReturnCodes.Scrap:
                        return GaugeStatuses.Scrapped;
                    case ReturnCodes.Lost:
                        return GaugeStatuses.Lost;
                    case ReturnCodes.Return_Calibration:
                    case ReturnCodes.Return_Recalibrate:
                        return GaugeStatuses.InCalibration;
                    default:
                        return GaugeStatuses.CheckedIn;
                }
            }
        }

        protected override void AddBusinessRules()
        {
            // Each rule is tied to a property and reruns when that property's setter calls
            // PropertyHasChanged.
            ValidationRules.AddRule<ReturnBin>(CheckReturnQuantity, "Quantity");
            ValidationRules.AddRule<ReturnBin>(CheckListRequired, "CheckListComplete");
        }

        private static bool CheckReturnQuantity(ReturnBin target, RuleArgs e)
        {
            // Without a checkout there is no upper bound; only a quantity above 0 passes.
            if (target._checkout == null)
            {
                if (target._quantity > 0)
                    return true;
                e.Description = "The return quantity must be more than 0.";
                return false;
            }
            // A checkout with a null quantity counts as 0 out, so every return quantity fails.
            // With 5 out, 1 to 5 pass, while 0 or 6 break with "must be from 1 to 5".
            int outstanding = target._checkout.Quantity ?? 0;
            if (target._quantity <= 0 || target._quantity > outstanding)
            {
                e.Description = string.Format("The return quantity must be from 1 to {0}.", outstanding);
                return false;
            }
            return true;
        }

        private static bool CheckListRequired(ReturnBin target, RuleArgs e)
        {
            // A NoSave bin writes nothing, so it is exempt from the check list.
            if (target._requiresCheckList && !target._checkListComplete && target._action != ReturnCodes.NoSave)
            {
                e.Description = string.Format("The check list of item {0} must be completed.", target.ItemNumber);
                return false;
            }
            return true;
        }
    }

    /// <summary>The checkouts of a return.</summary>
    [Serializable]
    public class ReturnBinList : List<ReturnBin>
    {
        public ReturnBin Add(CHECKOUT checkout, ReturnCodes action)
        {
            // The return starts at the whole quantity the checkout holds.
            var bin = new ReturnBin(checkout, checkout.Quantity ?? 0, action);
            Add(bin);
            return bin;
        }

        /// <summary>A return into the bin with no checkout.</summary>
        public ReturnBin Add(STATION station)
        {
            var bin = new ReturnBin(station);
            Add(bin);
            return bin;
        }
    }
}
