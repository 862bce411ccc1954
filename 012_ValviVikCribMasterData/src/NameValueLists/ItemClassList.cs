using System;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// Pick list of the item classes, keyed by class name.
    /// </summary>
    [Serializable]
    public class ItemClassList : Csla.WORMapper.WORMapperNameValueListBase<string, ITEMCLASS, ITEMCLASS, ItemClassList>
    {
    }
}
