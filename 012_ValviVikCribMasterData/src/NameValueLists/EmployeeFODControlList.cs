/*
 * Name-value list of the SystemValue rows whose SVType equals the EmployeeFODControl code.
 */
using System;
namespace ValviVik.CribMaster.Data.NameValueLists
{
    [Serializable]
    public class EmployeeFODControlList: SystemValueList<EmployeeFODControlList>
    {
        protected override int SVType { get { return (int)SystemValue.SVTypes.EmployeeFODControl; } }
    }
}
