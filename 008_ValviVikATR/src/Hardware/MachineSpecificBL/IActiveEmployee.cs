/*
 * Describes an employee record with an identifier, a name and an entry time.
 */
using System;

namespace ValviVik.ATR.Hardware.MachineSpecificBL
{
    public interface IActiveEmployee
    {
        string Id { get; set; }
        string Name { get; set; }
        System.DateTime TimeEntered { get; set;}
    }
}
