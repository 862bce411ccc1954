/*
 * Byte-keyed, string-valued lookup list mapped from ReservationStatus records.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class ReservationStatusList : Csla.WORMapper.WORMapperNameValueListBase<byte, string, ReservationStatus, ReservationStatusList>
    {}
}
