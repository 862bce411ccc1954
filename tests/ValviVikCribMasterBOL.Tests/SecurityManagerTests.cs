using Csla.WORMapper;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class SecurityManagerTests
    {
        /// <summary>
        /// The screens and the data layer ask whether the signed-in employee holds a permission,
        /// in a crib or anywhere, alone or in ',' / '+' lists; a group grant holds all its
        /// functions, a crib grant only its crib (per-crib security), a site the employee has no
        /// access to shuts its cribs (site filtering); a crib query keeps only the cribs allowed.
        /// </summary>
        [Fact]
        public void PermissionsHoldWhereTheyAreGranted()
        {
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name, SiteID) VALUES (71, 'A', 'S1'), (72, 'B', 'S1'), (73, 'C', 'S2')");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name, EmployeeSiteID) VALUES ('SM1', 'Sam', 'S1'), ('SM2', 'Nobody', 'S1')");
            TestDatabase.Execute("INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID, Crib, SiteID) SELECT 'SM1', FunctionId, CASE WHEN FunctionName IS NULL THEN NULL ELSE 72 END, NULL FROM FunctionNames WHERE (FunctionGrpName = 'Crib/Bin' AND FunctionName IS NULL) OR (FunctionGrpName = 'Purchasing' AND FunctionName = 'Receive Inventory')");
            GlobalSettingsCache.Write("Options", "CribSecurity", true);
            GlobalSettingsCache.Write("Options", "EnableSiteFiltering", true);

            var saved = Csla.ApplicationContext.User;
            var savedProxy = SecurityMgrProxy.SecurityMgr;
            try
            {
                SecurityManager security = SecurityManager.Global;
                SecurityMgrProxy.SecurityMgr = security;
                WxPrincipal.Login(WxIdentity.GetATRIdentity("SM1", "Sam"));

                Assert.Equal("Sam", security.CurrentEmployee.Name);
                Assert.True(security.CurrentUserHasAccessTo("Crib/Bin:Order Information", 71));
                Assert.True(security.CurrentUserHasAccessTo("Purchasing:Receive Inventory", 72));
                Assert.False(security.CurrentUserHasAccessTo("Purchasing:Receive Inventory", 71));
                Assert.True(security.CurrentUserHasAccessTo("Purchasing:Receive Inventory"));
                Assert.False(security.CurrentUserHasAccessTo("Crib/Bin:Order Information", 73));
                Assert.False(security.CurrentUserHasAccessToCrib("73-0001"));
                Assert.False(security.CurrentUserHasAccessTo("Purchasing:Approve Requests"));
                Assert.True(security.UserHasPermissions("Purchasing:Receive Inventory,Crib/Bin:Edit Crib/Bin", 71));
                Assert.False(security.UserHasPermissions("Purchasing:Receive Inventory+Crib/Bin:Edit Crib/Bin", 71));
                Assert.True(security.UserHasPermissions("Purchasing:Receive Inventory+Crib/Bin:Edit Crib/Bin", "72-0003"));
                Assert.True(EMPLOYEE.Get("SM1").HasAllPermissions("Crib/Bin", 71));
                Assert.False(EMPLOYEE.Get("SM2").HasPermission("Crib/Bin:Order Information"));

                var filter = new SQLFilterBuilder("Crib >= {0}", 71);
                security.AppendCribAccessFilterEx(filter, "CRIB", "Purchasing:Receive Inventory");
                Assert.Equal(1, WORMapperBusinessBase<Crib>.Count(filter.GetFilterString(), filter.Parameters));

                WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
                Assert.Null(security.CurrentEmployee);
                Assert.True(security.CurrentUserHasAccessTo("Purchasing:Approve Requests", 73));
            }
            finally
            {
                Csla.ApplicationContext.User = saved;
                SecurityMgrProxy.SecurityMgr = savedProxy;
                GlobalSettingsCache.Write("Options", "CribSecurity", false);
                GlobalSettingsCache.Write("Options", "EnableSiteFiltering", false);
            }
        }
    }
}
