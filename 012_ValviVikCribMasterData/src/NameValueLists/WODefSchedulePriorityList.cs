/*
 * Name-value list built over the WODefSchedulePriority enum, with int given as its key type.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class WODefSchedulePriorityList : Csla.WORMapper.EnumNameValueListBase<WODefSchedulePriority, int, WODefSchedulePriorityList>
    {}
}
