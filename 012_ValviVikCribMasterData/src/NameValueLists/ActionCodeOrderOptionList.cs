/*
 * Name-value list over the ActionCode.OrderOptions enum, typed with byte; the Obsolete attribute
 * makes the compiler warn wherever the class is used.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    [Obsolete]
    public class ActionCodeOrderOptionList : Csla.WORMapper.EnumNameValueListBase<ActionCode.OrderOptions, byte, ActionCodeOrderOptionList>
    {}
}
