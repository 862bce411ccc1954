/*
 * Int-keyed, string-valued list filled from SystemValue rows whose SVType equals the
 * ASNResponseStatus code.
 */
using System;

namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class ASNResponseStatusList : SystemValueList<ASNResponseStatusList>
    {
        protected override int SVType { get { return (int)SystemValue.SVTypes.ASNResponseStatus; } }
    }
}
