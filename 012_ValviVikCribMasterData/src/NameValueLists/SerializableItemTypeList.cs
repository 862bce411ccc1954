/*
 * Name-value list built over the SerializableItemTypes enum, with Int16 given as its key type.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class SerializableItemTypeList : Csla.WORMapper.EnumNameValueListBase<SerializableItemTypes,Int16,SerializableItemTypeList>
    {
    }
}
