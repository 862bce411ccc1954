/*
 * Name-value list built over the valueGenTypes enum, typed with byte.
 */
using System;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable()]
    public class AttributeGenValueList : Csla.WORMapper.EnumNameValueListBase<valueGenTypes,byte,AttributeGenValueList>
    {}
}
