using System.Linq;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// The setup screens change an employee's security groups (primary and non-primary
    /// cribs), crib access and craft codes on the EMPLOYEE; saving the employee writes them.
    /// </summary>
    public class EmployeeAccessTests
    {
        public EmployeeAccessTests()
        {
            TestDatabase.EnsureCreated();
        }

        [Fact]
        public void GroupsCribsAndCraftsChangedOnTheEmployeeAreWrittenWithIt()
        {
            var function = FunctionNames.GetList("FunctionGrpName = {0} AND FunctionName = {1}", "FunctionId", "Misc", "Security")[0]; // the schema's row
            var admins = Group("J017 admins", function.FunctionId);
            var clerks = Group("J017 clerks", null);

            var emp = WORMapperBusinessBase<EMPLOYEE>.Create();
            emp.ID = "J017";
            emp.Name = "Setup, Sam";
            emp = emp.Save();
            emp = EMPLOYEE.Get("J017");

            emp.AddSecurityGroup(admins, SecurityScope.Secondary);
            emp.AddSecurityGroup(clerks, SecurityScope.Primary);
            emp.AddSecurityGroup(clerks, SecurityScope.Primary);
            emp.AddCrib(Crib(3));
            emp.AddCrib(Crib(4));
            emp.AddCraftCode(Craft("WELD"));
            emp = emp.Save();

            emp = EMPLOYEE.Get("J017");
            Assert.Equal(new[] { clerks.SecurityGrpId }, emp.PrimarySecurityGroupList.Select(g => g.SecurityGrpId));
            Assert.NotNull(emp.FindSecurityGroup(admins.SecurityGrpId, SecurityScope.Secondary));
            Assert.Null(emp.FindSecurityGroup(admins.SecurityGrpId, SecurityScope.Primary));
            // the group's grant counts in its scope only
            Assert.True(emp.HasPermission("Misc:Security", SecurityScope.Secondary));
            Assert.False(emp.HasPermission("Misc:Security", SecurityScope.Primary));
            Assert.Equal(new[] { 3, 4 }, emp.EmployeeCribList.Select(c => c.Crib).OrderBy(c => c));
            Assert.Equal(new[] { "WELD" }, emp.EmployeeCraftList.Select(c => c.CraftCode));

            // removals are deferred to the save; adding back a crib marked for delete keeps it
            emp.RemoveAllSecurityGroups(SecurityScope.Secondary);
            emp.RemoveCrib(Crib(3));
            emp.RemoveCrib(Crib(4));
            emp.AddCrib(Crib(4));
            emp.RemoveCraftCode(Craft("WELD"));
            emp = emp.Save();

            emp = EMPLOYEE.Get("J017");
            Assert.Empty(emp.SecondarySecurityGroupList);
            Assert.Single(emp.PrimarySecurityGroupList);
            Assert.Equal(new[] { 4 }, emp.EmployeeCribList.Select(c => c.Crib));
            Assert.Empty(emp.EmployeeCraftList);
        }

        [Fact]
        public void AConfirmedPasswordChangeIsWrittenWithTheEmployee()
        {
            var emp = WORMapperBusinessBase<EMPLOYEE>.Create();
            emp.ID = "J017P";
            emp.Name = "Setup, Pat";
            emp.EmployeePassword = "old";
            emp = emp.Save();
            emp = EMPLOYEE.Get("J017P");

            object changed = null;
            EMPLOYEE.PasswordChangedEventHandler handler = (sender, e) => changed = sender;
            EMPLOYEE.PasswordChanged += handler;
            try
            {
                emp.Password = "old";
                Assert.Null(changed);
                emp.Password = "new1";
                Assert.Same(emp, changed);
            }
            finally
            {
                EMPLOYEE.PasswordChanged -= handler;
            }

            var changer = ValviVik.CribMaster.BOL.WxUser.PasswordChanger.Create();
            changer.Credential = ValviVik.CribMaster.BOL.WxUser.WxCredential.Create(emp, false);
            changer.NewPasswd = "old";
            changer.VerificationPasswd = "old";
            Assert.False(changer.IsValid);      // the new password must differ from the old
            changer.NewPasswd = emp.Password;
            Assert.False(changer.IsValid);      // and be confirmed
            changer.VerificationPasswd = "new1";
            Assert.True(changer.IsValid);
            changer.ExpirePasswordImmediately = true;

            emp.PasswordChanger = changer;
            emp.Name = "Setup, Patricia";
            emp = emp.Save();

            emp = EMPLOYEE.Get("J017P");
            Assert.Equal("new1", emp.EmployeePassword);
            Assert.Equal("Setup, Patricia", emp.Name);
            Assert.NotNull(emp.PasswordExpiration);
        }

        private static SecurityGrp Group(string name, int? functionId)
        {
            var grp = WORMapperBusinessBase<SecurityGrp>.Create();
            grp.SecurityGrpName = name;
            grp = grp.Save();
            if (functionId.HasValue)
            {
                var access = WORMapperBusinessBase<SecurityGrpAccess>.Create();
                access.SecurityGrpId = grp.SecurityGrpId;
                access.FunctionID = functionId;
                access.Save();
            }
            return grp;
        }

        private static Crib Crib(short number)
        {
            var crib = WORMapperBusinessBase<Crib>.Create();
            crib.CribMember = number;
            return crib;
        }

        private static CraftCode Craft(string code)
        {
            var craft = WORMapperBusinessBase<CraftCode>.Create();
            craft.CraftCodeMember = code;
            return craft;
        }
    }
}
