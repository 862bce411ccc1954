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
    [Serializable]
    public class SerializableItemTypeList : Csla.WORMapper.EnumNameValueListBase<SerializableItemTypes,Int16,SerializableItemTypeList>
    {
    }
}
