/*
 * Int-keyed, string-valued lookup list mapped from TransferStatus records.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class TransferStatusList : Csla.WORMapper.WORMapperNameValueListBase<int, string, TransferStatus, TransferStatusList>
    {}
}
