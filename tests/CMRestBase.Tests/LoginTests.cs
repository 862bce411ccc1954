using System;
using System.Linq;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using Xunit;

namespace CMRestBase.Tests
{
    /// <summary>
    /// An employee logs in from a hand-held through LoginInfo, which checks the password,
    /// registers the device and starts an API session through ApiSessionManager; the session is
    /// only kept while its licence holds, and the licence stand-in finds no key.
    /// </summary>
    public class LoginTests
    {
        private const string TokenKey = "TOKEN_KEY_PLACEHOLDER";

        private static void Employee(string id, string password, string expiration = null)
        {
            TestDatabase.Execute(string.Format(
                "INSERT INTO EMPLOYEE (ID, Name, EmployeePassword, PasswordExpiration) VALUES ('{0}', 'Employee {0}', '{1}', {2})",
                id, password, expiration == null ? "NULL" : "'" + expiration + "'"));
            TestDatabase.Execute(string.Format(
                "INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID) SELECT '{0}', FunctionId FROM FunctionNames WHERE FunctionGrpName = 'Transaction' AND FunctionName = 'Issue Items'", id));
        }

        static LoginTests()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO FunctionNames (FunctionGrpName, FunctionName) VALUES ('Transaction', 'Issue Items')");
            // The API host starts the session manager first; it sets the permissions a device registration needs.
            Assert.NotNull(ApiSessionManager.Global);
        }

        [Fact]
        public void ScannerLoginRegistersTheDeviceButNoSessionIsKeptWithoutALicence()
        {
            Employee("LG1", "secret");

            LoginInfo info = LoginInfo.Login("LG1", "SECRET", "scan-01", null, "app", null, 5);

            Assert.Equal("LG1", info.UserId);
            DeviceRouting routing = DeviceRouting.Get("RDC:scan-01");
            Assert.Equal((byte)DeviceRouting.DeviceTypes.CmScanner, routing.DeviceType);
            Assert.False(routing.DeviceInactive.GetValueOrDefault(true));

            // The return token seals the session token, which seals user, device, app and type.
            string sessionToken = XmlDataObject.DecryptStringAES(info.Token, TokenKey).Split(':')[0];
            Assert.Equal(new[] { "LG1", "SCAN-01", "app", "Temporary" }, XmlDataObject.DecryptStringAES(sessionToken, TokenKey).Split(':'));

            Assert.Null(ApiSessionManager.Global.CheckSession(info.Token, false));
            Assert.Empty(BinaryImage.GetList("IMAGESOURCETYPE = {0} AND EMPLOYEEID = {1}", "", BinaryImage.ImageSourceTypes.ApiSession, "LG1"));
        }

        [Fact]
        public void LoginRefusesABadPasswordAnExpiredOneAndAnUnknownEmployee()
        {
            Employee("LG2", "secret");
            Employee("LG3", "secret", "2001-01-01 00:00:00");

            Assert.Equal("Invalid employee ID or password.",
                Assert.Throws<LoginException>(() => LoginInfo.Login("LG2", "wrong", "scan-02", null, "app", null, 5)).Message);
            Assert.Null(DeviceRouting.Get("RDC:scan-02"));
            Assert.Throws<LoginException>(() => LoginInfo.Login("LG3", "secret", "scan-03", null, "app", null, 5));
            Assert.Null(DeviceRouting.Get("RDC:scan-03"));
            Assert.Throws<LoginException>(() => LoginInfo.Login("NOBODY", "secret", "scan-04", null, "app", null, 5));
        }

        [Fact]
        public void ANewRadioIsNotRegisteredWithoutMobileServiceSeats()
        {
            Employee("LG4", "secret");

            Assert.Throws<LoginException>(() => LoginInfo.Login("LG4", "secret", "radio-01", null, "app", null, 2));
            Assert.Null(DeviceRouting.Get("RDC:radio-01"));
        }

        [Fact]
        public void AMachineRegisteredForACribLogsInToThatCribOfItsSite()
        {
            Employee("LG5", "secret");
            TestDatabase.Execute("INSERT INTO SiteProfile (SiteID, SiteDescription) VALUES ('S85', 'Plant')");
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name, SiteID) VALUES (851, 'Front', 'S85')");
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name, SiteID) VALUES (852, 'Back', 'S85')");
            TestDatabase.Execute("INSERT INTO DeviceRouting (DeviceID, DeviceInactive, DeviceCrib, DeviceType) VALUES ('RDC:vend-85', 0, 851, 2)");

            LoginInfo info = LoginInfo.RegisterMachine("LG5", "secret", "vend-85", "S85", "app", 852);

            Assert.Equal(852, info.Crib);
            Assert.Equal("S85", info.SiteId);
        }

        [Fact]
        public void ATamperedOrForeignTokenFindsNoSession()
        {
            TestDatabase.EnsureCreated();
            string token = XmlDataObject.EncryptStringAES("LG1:SCAN-01:app:Temporary", TokenKey);
            char[] chars = token.ToCharArray();
            chars[chars.Length / 2] = chars[chars.Length / 2] == 'A' ? 'B' : 'A';

            Assert.Null(ApiSessionManager.Global.CheckSession(new string(chars), true));
            Assert.Null(ApiSessionManager.Global.CheckSession(XmlDataObject.EncryptStringAES("LG1:SCAN-01:app", "another key"), true));
            Assert.Null(ApiSessionManager.Global.CheckSession("not a token", true));
        }
    }
}
