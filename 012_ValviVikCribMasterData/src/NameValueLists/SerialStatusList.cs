using System;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    /// <summary>
    /// Pick list of the serial statuses, keyed by status number.
    /// </summary>
    [Serializable]
    public class SerialStatusList : Csla.WORMapper.WORMapperNameValueListBase<int, string, SerialStatus, SerialStatusList>
    {
    }
}
