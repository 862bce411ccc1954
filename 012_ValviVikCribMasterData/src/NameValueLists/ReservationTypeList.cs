/*
 * Name-value list of the SystemValue rows of type ReservationType, plus a helper that returns them
 * without the Special type.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class ReservationTypeList : SystemValueList<ReservationTypeList>
    {
        protected override int SVType { get { return (int)SystemValue.SVTypes.ReservationType; } }

        public static IList<Csla.NameValueListBase<int, string>.NameValuePair> GetAvailableReservationTypes()
        {
            // Copies the pairs into a new List, so removing one changes only this copy and never
            // the list from GetList.
            List<Csla.NameValueListBase<int, string>.NameValuePair> items = new List<Csla.NameValueListBase<int, string>.NameValuePair>(GetList());
            // Drops the pair whose key is the Special reservation type code and leaves the rest in
            // their original order.
            items.Remove(GetList().GetItemByKey((int)SystemValue.ResTypes.Special));
            return items;
        }
    }
}
