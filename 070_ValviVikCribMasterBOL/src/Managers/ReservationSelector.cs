using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Finds the reservations waiting for stock: approved or partly filled, with a line of the item
    /// still short whose crib now holds some of it.
    /// </summary>
    [Serializable]
    public class ReservationSelector : TransactionableObject<ReservationSelector>
    {
        public ReservationSelector()
        {
        }

        public int GetFillableReservationCount(string itemNumber)
        {
            return WORMapperBusinessBase<Reservation>.Count(
                "ReservationStatus IN ({0}, {1}) AND EXISTS (SELECT * FROM ReservationDetail WHERE ReservationDetail.ReservationNo = Reservation.ReservationNo"
                + " AND ReservationDetail.ReservationItemNumber = {2} AND ReservationDetail.ReservationQuantity > ReservationDetail.ReservationActualQuantity"
                + " AND (ReservationDetail.ReservationDetailStatus IS NULL OR ReservationDetail.ReservationDetailStatus < {3})"
                + " AND EXISTS (SELECT * FROM STATION WHERE STATION.Item = ReservationDetail.ReservationItemNumber AND STATION.Crib = ReservationDetail.ReservationCrib AND STATION.BinQuantity > 0))",
                (byte)ReservationStatus.Statuses.Approved, (byte)ReservationStatus.Statuses.Partial, itemNumber, (byte)ReservationDetail.Statuses.CheckedIn);
        }
    }
}
