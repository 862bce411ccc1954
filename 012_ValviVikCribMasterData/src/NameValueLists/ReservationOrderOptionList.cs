/*
 * Int-keyed, string-valued list of the SystemValue rows whose SVType equals the ResOrder code.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class ReservationOrderOptionList : SystemValueList<ReservationOrderOptionList>
    {
        protected override int SVType { get { return (int)SystemValue.SVTypes.ResOrder; } }
    }
}
