using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// Reads an employee from the server in one round trip when the employee signs in at a kiosk
    /// (CommandWithArg&lt;EMPLOYEE, FetchEmployeeOnceCommand, string&gt;.Execute(id)); null
    /// when there is no such employee.
    /// </summary>
    [Serializable]
    public class FetchEmployeeOnceCommand : CommandWithArg<EMPLOYEE, FetchEmployeeOnceCommand, string>
    {
        public FetchEmployeeOnceCommand()
        {
        }

        protected override void DataPortal_Execute()
        {
            _result = EMPLOYEE.Get(_arg);
        }
    }
}
