using System;
using System.Collections.Generic;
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
