using System;
using ValviVik.CribMaster.BOL;
using Xunit;
using Role = ValviVik.CribMaster.BOL.ContextHelper.ApplicationRoleType;

namespace ValviVikCribMasterBOL.Tests
{
    public class ContextHelperTests
    {
        /// <summary>
        /// The login screen saves the position of the role it lists (C3 first, Requester second)
        /// and reads the number back as a role.
        /// </summary>
        [Fact]
        public void SavedLoginPositionReadsBackAsTheRoleListedThere()
        {
            Assert.True(Enum.IsDefined(typeof(Role), 0));
            Assert.Equal(Role.C3, (Role)0);
            Assert.Equal(Role.Requester, (Role)1);
        }

        /// <summary>
        /// Issue and return commands are enabled only where the program's role records crib
        /// transactions.
        /// </summary>
        [Fact]
        public void OnlyTransactionRolesAllowCribTransactions()
        {
            Role saved = ContextHelper.ApplicationRole;
            try
            {
                foreach (Role role in new[] { Role.ReadOnly, Role.Requester, Role.Supplier, Role.SupplierPortal })
                {
                    ContextHelper.ApplicationRole = role;
                    Assert.False(ContextHelper.ApplicationAllowsCribTransactions, role.ToString());
                }
                foreach (Role role in new[] { Role.CribMaster, Role.C3, Role.ATR })
                {
                    ContextHelper.ApplicationRole = role;
                    Assert.True(ContextHelper.ApplicationAllowsCribTransactions, role.ToString());
                }
            }
            finally
            {
                ContextHelper.ApplicationRole = saved;
            }
        }
    }
}
