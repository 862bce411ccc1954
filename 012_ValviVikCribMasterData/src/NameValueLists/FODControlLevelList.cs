/*
 * Int-keyed, string-valued list of the SystemValue rows whose SVType equals the FODControl code.
 */
using System;
using Csla;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class FODControlLevelList : SystemValueList<FODControlLevelList>
    {
        protected override int SVType { get { return (int)SystemValue.SVTypes.FODControl; } }
    }
}
