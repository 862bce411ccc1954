using ValviVik.CribMaster.BOL.WxUser;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class WxPrincipalTests
    {
        /// <summary>
        /// A kiosk or hand-held login makes the employee the business objects' current user (the
        /// data layer records the ID), with the employee's level; logging out leaves a guest.
        /// </summary>
        [Fact]
        public void LoginMakesTheEmployeeTheCurrentUserAndLogoutLeavesAGuest()
        {
            var saved = Csla.ApplicationContext.User;
            try
            {
                WxPrincipal.Login(WxIdentity.GetATRIdentity("JD42", "Jane Doe"));
                var user = Csla.ApplicationContext.User;
                Assert.True(user.Identity.IsAuthenticated);
                Assert.Equal("JD42", user.Identity.Name);
                Assert.Equal("Jane Doe", ((WxIdentity)user.Identity).Name);
                Assert.True(user.IsInRole("SystemUser"));
                Assert.False(user.IsInRole("SuperUser"));

                WxPrincipal.Logout();
                user = Csla.ApplicationContext.User;
                Assert.False(user.Identity.IsAuthenticated);
                Assert.Equal(string.Empty, user.Identity.Name);
                Assert.True(user.IsInRole("Guest"));
                Assert.False(user.IsInRole("SystemUser"));
            }
            finally
            {
                Csla.ApplicationContext.User = saved;
            }
        }
    }
}
