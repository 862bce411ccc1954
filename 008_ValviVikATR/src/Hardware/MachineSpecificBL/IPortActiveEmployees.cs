/*
 * Lists the employees currently inside a port and removes one by identifier.
 */
using System.Collections.Generic;

namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    public interface IPortActiveEmployees
    {
        IEnumerable<IActiveEmployee> GetEmployeesCurrentlyInsidePort();

        void RemoveEmployeeInsidePort(string id);
    }
}
