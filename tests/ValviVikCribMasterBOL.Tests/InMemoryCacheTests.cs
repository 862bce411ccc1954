using System;
using System.Threading;
using ValviVik.CribMaster.BOL.Util;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class InMemoryCacheTests
    {
        /// <summary>
        /// The API server reads a licence count or an employee once and reuses it until the entry
        /// expires; a null answer is asked for again.
        /// </summary>
        [Fact]
        public void GetOrSetReusesTheValueUntilItExpiresAndNeverKeepsNull()
        {
            var cache = new InMemoryCache(TimeSpan.FromMilliseconds(300));
            int calls = 0;
            Func<object> count = () => { calls++; return 5; };

            Assert.Equal(5, cache.GetOrSet("devices", count));
            Assert.Equal(5, cache.GetOrSet("devices", count));
            Assert.Equal(1, calls);

            Thread.Sleep(600);
            Assert.Null(cache.Get<object>("devices"));
            Assert.Equal(5, cache.GetOrSet("devices", count));
            Assert.Equal(2, calls);

            int nullCalls = 0;
            Func<string> none = () => { nullCalls++; return null; };
            Assert.Null(cache.GetOrSet("employee", none));
            Assert.Null(cache.GetOrSet("employee", none));
            Assert.Equal(2, nullCalls);
        }
    }
}
