using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace CMRestBase.Tests
{
    /// <summary>The REST controllers and the log-in over HTTP: the REST example (073) self-hosted on OWIN, as its README calls it.</summary>
    public class RestExampleTests
    {
        [Fact]
        public void ExampleAnswersACreateAListWithCriteriaAndStopsALogInAtTheLicence()
        {
            TestDatabase.EnsureCreated();
            const string url = "http://127.0.0.1:47950/";
            using (CMRestExample.Program.Start(url))
            using (var client = new HttpClient { BaseAddress = new System.Uri(url) })
            {
                var created = client.PostAsync("api/employees", Json("{\"Id\":\"RX1\",\"Name\":\"Example, One\"}")).Result;
                Assert.Equal(HttpStatusCode.OK, created.StatusCode);

                string list = client.GetStringAsync("api/employees?criteria=" + WebUtility.UrlEncode("{\"filter\":[{\"field\":\"ID\",\"op\":\"like\",\"value\":\"RX%\"}]}")).Result;
                Assert.Equal("[{\"Id\":\"RX1\",\"Name\":\"Example, One\",\"BadgeNumber\":null}]", list);

                var login = client.PostAsync("api/login", Json("{\"UserId\":\"RX1\",\"Password\":\"\",\"DeviceId\":\"radio-rx\",\"AppId\":\"example\"}")).Result;
                Assert.Equal(HttpStatusCode.Unauthorized, login.StatusCode);
                Assert.Contains("no licence", login.Content.ReadAsStringAsync().Result);
            }
        }

        private static StringContent Json(string text)
        {
            return new StringContent(text, Encoding.UTF8, "application/json");
        }
    }
}
