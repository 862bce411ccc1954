/*
 * Byte-keyed, string-valued lookup list mapped from BINFIFOTYPE records.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]  
    public class BinFIFOTypeList : Csla.WORMapper.WORMapperNameValueListBase<byte,string,BINFIFOTYPE, BinFIFOTypeList>
    {}
}
