using System;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// Pick list of the item statuses, keyed by status code.
    /// </summary>
    [Serializable]
    public class ItemStatusList : Csla.WORMapper.WORMapperNameValueListBase<string, string, ItemStatus, ItemStatusList>
    {
    }
}
