/*
 * Name-value list built over the ReservationDetail.Statuses enum, typed with byte, with an added
 * description lookup.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    public class ReservationDetailStatusList : Csla.WORMapper.EnumNameValueListBase<ReservationDetail.Statuses, byte, ReservationDetailStatusList>
    {
        public static string GetDescription(byte key)
        {
            // The byte is used as a list position, not a key match: 2 returns the third item, so
            // this holds only while statuses run 0, 1, 2 in list order.
            int itemIndex = Convert.ToInt32(key);
            return GetList()[itemIndex].Value;
        }
    }
}
