using ValviVik.CribMaster.BOL.Util;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class ServerPingCommandTests
    {
        /// <summary>
        /// The agent, the kiosk and the gate service ask whether the database answers.
        /// </summary>
        [Fact]
        public void PingReachesTheDatabase()
        {
            TestDatabase.EnsureCreated();
            Assert.True(ServerPingCommand.Ping(true));
            Assert.True(ServerPingCommand.Ping(false));
        }
    }
}
