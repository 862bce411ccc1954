using System;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// Pick list of the item types.
    /// </summary>
    [Serializable]
    public class ItemTypeList : Csla.WORMapper.EnumNameValueListBase<ItemTypes, short, ItemTypeList>
    {
    }
}
