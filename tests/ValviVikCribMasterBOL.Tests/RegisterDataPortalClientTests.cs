using System;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class RegisterDataPortalClientTests
    {
        private static Exception Refusal(string employeeID, string address)
        {
            return Assert.Throws<Csla.DataPortalException>(() => RegisterDataPortalClient.NewRegistration(employeeID, address).Save()).BusinessException;
        }

        /// <summary>
        /// Registering a client's address needs an employee who holds the required permissions;
        /// anyone else is refused and the address stays unregistered. A registration records the
        /// address as an active device and gives the token the server checks ("0" and the hash of
        /// "address/role").
        /// </summary>
        [Fact]
        public void OnlyAnEmployeeWithThePermissionsRegistersAClient()
        {
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('RG1', 'Admin'), ('RG2', 'Clerk')");
            TestDatabase.Execute("INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID) SELECT 'RG1', FunctionId FROM FunctionNames WHERE FunctionGrpName = 'Misc' AND FunctionName = 'Security'");
            string address = "00:1a:2b:3c:4d:70";

            Assert.IsType<DataPortalAccessException>(Refusal("RG2", address));
            Assert.IsType<DataPortalAccessException>(Refusal("NOBODY", address));
            Assert.Null(DeviceRouting.Get("RDC:00:1A:2B:3C:4D:70"));
            Assert.IsType<ArgumentException>(Refusal("RG1", "not-an-address"));

            RegisterDataPortalClient registered = RegisterDataPortalClient.NewRegistration("RG1", address).Save();
            Assert.Equal("0" + Encryption.HashAsciiString(address + "/" + (int)ContextHelper.ApplicationRole), registered.Token);
            DeviceRouting routing = DeviceRouting.Get("RDC:00:1A:2B:3C:4D:70");
            Assert.False(routing.DeviceInactive.GetValueOrDefault(true));
        }
    }
}
