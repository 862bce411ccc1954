/*
 * Reuses every ProLockerMachine behavior under the DevLock name and overrides only the crib type
 * it reports: 30 instead of 13.
 */
using ValviVik.ATR.MachineManagement;
using Csla.WORMapper;
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using System.Windows.Forms;
using ValviVik.ATR.Hardware.MachineSpecificBL;


namespace ModuLockHardware
{
    [FriendlyName("DevLock")]
    public class DevLockerMachine : ProLockerMachine
    {
        public override int CribType
        {
            get
            {
                return 30;
            }
        }
    }
}
