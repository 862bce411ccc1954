/*
 * Name-value list built over the BatchStatusCode enum, with int given as its key type.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class BatchStatusCodeList : Csla.WORMapper.EnumNameValueListBase<BatchStatusCode, int, BatchStatusCodeList>
    {
    }
}
