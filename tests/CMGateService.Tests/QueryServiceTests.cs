using Xunit;

namespace CMGateService.Tests
{
    /// <summary>
    /// QueryService pings the suite database (key Base, in the config); the service registers the
    /// data layer's mappings at its start, so a good database answers without any other program's start before it.
    /// </summary>
    public class QueryServiceTests : IClassFixture<ServiceRig>
    {
        readonly ServiceRig rig;

        public QueryServiceTests(ServiceRig rig) { this.rig = rig; }

        [Fact]
        public void QueryServiceReportsAGoodDatabase()
        {
            ServiceRig.UseFreePorts();
            rig.StartService();
            var answer = new ChannelClient().Ask("QueryService", "CribMaster MGate service running");

            Assert.Contains("Database connection is good.", answer[answer.Count - 1]);
        }
    }
}
