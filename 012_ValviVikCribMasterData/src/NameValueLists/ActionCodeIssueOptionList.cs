/*
 * Name-value list built over the ActionCode.IssueOptions enum, with byte given as its underlying
 * key type.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class ActionCodeIssueOptionList : Csla.WORMapper.EnumNameValueListBase<ActionCode.IssueOptions, byte, ActionCodeIssueOptionList>
    {}
}
