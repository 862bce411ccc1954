using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The state of the pick screen: which reservation lines are to pick (of the current crib
    /// unless ShowAllCribs, walk-in reservations only with ShowWalkIns), the line in focus, and
    /// the bin or tray (crib space) the operator picks from once it is retrieved.
    /// </summary>
    [Serializable]
    public class PickItemObject : TransactionableObject<PickItemObject>
    {
        /// <summary>What the pick of a line does: nothing chosen, an issue, or a return of the line to the request.</summary>
        public enum PickType
        {
            NotSet = 0,
            Issue = 1,
            Return = 2
        }

        /// <summary>Whether the issue of a reservation makes a work order (Reservation.ReservationWOCreateOption).</summary>
        public enum WorkOrderCreateOption : byte
        {
            None = 0,
            NewWO = 1
        }

        /// <summary>The pick types, for the lookup of the pick column.</summary>
        [Serializable]
        public class PickTypeList : NameValueListBase<int, string>
        {
            public static PickTypeList GetList()
            {
                var list = new PickTypeList();
                list.IsReadOnly = false;
                list.Add(new NameValuePair((int)PickType.NotSet, string.Empty));
                list.Add(new NameValuePair((int)PickType.Issue, "Issue"));
                list.Add(new NameValuePair((int)PickType.Return, "Return"));
                list.IsReadOnly = true;
                return list;
            }
        }

        [NonSerialized]
        private IList<ReservationDetail> _reservations;
        private int _cribSpaceId;

        public PickItemObject()
        {
        }

        /// <summary>The reservation line in focus.</summary>
        public ReservationDetail CurrentDetail { get; set; }

        public bool ShowAllCribs { get; set; }
        public bool ShowWalkIns { get; set; }
        public bool ShowZeroQty { get; set; }

        /// <summary>The bin picked from (empty when picking from a tray or not locked).</summary>
        public string CribBin { get; set; }

        /// <summary>The tray (crib space) picked from; 0 for none.</summary>
        public int CribSpaceId
        {
            get { return _cribSpaceId; }
            set { _cribSpaceId = value; }
        }

        public CribSpace CribSpaceObject
        {
            get { return _cribSpaceId > 0 ? WORMapperBusinessBase<CribSpace>.Get(_cribSpaceId) : null; }
        }

        /// <summary>The bin of the tray that holds the item; null when none does.</summary>
        public string GetCribBinFromTray(string itemNumber)
        {
            STATION bin = STATION.GetFirst("CribSpaceId = {0} AND Item = {1}", "CribBin", _cribSpaceId, itemNumber);
            return bin == null ? null : bin.CribBin;
        }

        /// <summary>The bins that hold the item: of the current crib unless ShowAllCribs, with stock unless ShowZeroQty.</summary>
        public SQLFilterBuilder GetBinFilter(string itemNumber)
        {
            var filter = new SQLFilterBuilder("Item = {0}", itemNumber);
            if (!ShowAllCribs)
                filter.Append(new SQLFilterBuilder(" AND Crib = {0}", ContextHelper.CurrentCrib));
            if (!ShowZeroQty)
                filter.Append(" AND COALESCE(BinQuantity, 0) > 0");
            return filter;
        }

        public string ReservationComments
        {
            get { return CurrentDetail == null || CurrentDetail.ReservationObject == null ? null : CurrentDetail.ReservationObject.ReservationComments; }
        }

        public string ReservationSpecialInstructions
        {
            get { return CurrentDetail == null || CurrentDetail.ReservationObject == null ? null : CurrentDetail.ReservationObject.ReservationSpecialInstructions; }
        }

        // The pick summary of the focused line's item: its open reservation lines, their
        // quantity still to pick and the stock on hand, in all locations and in the selected bin
        // or tray (the line's own bin while none is selected).
        public int TotalResAll { get { return OpenLines(false).Count; } }
        public int TotalResSelected { get { return OpenLines(true).Count; } }
        public int ReservedQtyAll { get { return OpenLines(false).Sum(d => d.ReservationQuantity - d.ReservationActualQuantity); } }
        public int ReservedQtySelected { get { return OpenLines(true).Sum(d => d.ReservationQuantity - d.ReservationActualQuantity); } }
        public int OnHandAll { get { return Bins(false).Sum(b => b.BinQuantity ?? 0); } }
        public int OnHandTray { get { return Bins(true).Sum(b => b.BinQuantity ?? 0); } }

        private SQLFilterBuilder SelectedBins(string column)
        {
            if (_cribSpaceId > 0)
                return new SQLFilterBuilder(" AND " + column + " IN (SELECT CribBin FROM STATION WHERE CribSpaceId = {0})", _cribSpaceId);
            return new SQLFilterBuilder(" AND " + column + " = {0}", string.IsNullOrEmpty(CribBin) ? CurrentDetail.ReservationCribBin : CribBin);
        }

        private IList<ReservationDetail> OpenLines(bool selected)
        {
            if (CurrentDetail == null)
                return new List<ReservationDetail>();
            var filter = new SQLFilterBuilder("COALESCE(ReservationDetailStatus, 0) <> {0} AND ReservationItemNumber = {1}", (int)ReservationDetail.Statuses.Complete, CurrentDetail.ReservationItemNumber);
            if (selected)
                filter.Append(SelectedBins("ReservationCribBin"));
            return WORMapperBusinessBase<ReservationDetail>.GetList(filter.GetFilterString(), "ReservationDetailNo", filter.Parameters);
        }

        private IList<STATION> Bins(bool selected)
        {
            if (CurrentDetail == null)
                return new List<STATION>();
            var filter = new SQLFilterBuilder("Item = {0}", CurrentDetail.ReservationItemNumber);
            if (selected)
                filter.Append(SelectedBins("CribBin"));
            return WORMapperBusinessBase<STATION>.GetList(filter.GetFilterString(), "CribBin", filter.Parameters);
        }

        /// <summary>Drops the lines read, so the next read of Reservations fetches them again.</summary>
        public void Invalidate()
        {
            _reservations = null;
        }

        /// <summary>
        /// The open lines (not complete) of the reservations to pick: of the current crib unless
        /// ShowAllCribs, of walk-in reservations only with ShowWalkIns, and of the retrieved bin
        /// or tray only while one is locked.
        /// </summary>
        public IList<ReservationDetail> Reservations
        {
            get
            {
                if (_reservations == null)
                {
                    var filter = new SQLFilterBuilder("COALESCE(ReservationDetailStatus, 0) <> {0}", (int)ReservationDetail.Statuses.Complete);
                    if (!ShowAllCribs)
                        filter.Append(new SQLFilterBuilder(" AND ReservationCrib = {0}", ContextHelper.CurrentCrib));
                    if (ShowWalkIns)
                        filter.Append(new SQLFilterBuilder(" AND ReservationNo IN (SELECT ReservationNo FROM Reservation WHERE ReservationType = {0})", ((int)Reservation.ReservationTypes.WalkIn).ToString()));
                    if (_cribSpaceId > 0)
                        filter.Append(new SQLFilterBuilder(" AND ReservationItemNumber IN (SELECT Item FROM STATION WHERE CribSpaceId = {0})", _cribSpaceId));
                    else if (!string.IsNullOrEmpty(CribBin))
                        filter.Append(new SQLFilterBuilder(" AND ReservationItemNumber IN (SELECT Item FROM STATION WHERE CribBin = {0})", CribBin));
                    _reservations = WORMapperBusinessBase<ReservationDetail>.GetList(filter.GetFilterString(), "ReservationNo, ReservationDetailNo", filter.Parameters);
                }
                return _reservations;
            }
        }
    }
}
