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
    /// <summary>
    /// Pick list built from the action code issue option enumeration, keyed by byte.
    /// </summary>
    [Serializable]
    public class ActionCodeIssueOptionList : Csla.WORMapper.EnumNameValueListBase<ActionCode.IssueOptions, byte, ActionCodeIssueOptionList>
    {}
}
