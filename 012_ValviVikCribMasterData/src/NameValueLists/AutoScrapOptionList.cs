/*
 * Name-value list of the SystemValue rows whose SVType equals the AutoScrapOption code.
 */
using System;
namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class AutoScrapOptionList : SystemValueList<AutoScrapOptionList>
    {
        protected override int SVType { get { return (int)SystemValue.SVTypes.AutoScrapOption; } }
    }
}
