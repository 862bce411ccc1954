/*
 * Byte-keyed, string-valued lookup list mapped from AttributeType records.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class AttributeTypeList : Csla.WORMapper.WORMapperNameValueListBase<byte, string, AttributeType, AttributeTypeList>
    {
        /// <summary>
        /// DatabaseKey selects the object space the list is read from, as SystemValueList's fetch
        /// shows, so these rows come from CNS.
        /// </summary>
        protected override string DatabaseKey { get { return "CNS"; } }
    }
}
