using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Criteria;
using ValviVik.CribMaster.Data.Util;
using CribMaster;
using Csla.WORMapper;
using CMUtil;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// Pick list built from the RFIDTransType enumeration, keyed by int values.
    /// </summary>
    [Serializable]
    public class RFIDTransactionTypeList : Csla.WORMapper.EnumNameValueListBase<RFIDTransType, int, RFIDTransactionTypeList>
    {}
}
