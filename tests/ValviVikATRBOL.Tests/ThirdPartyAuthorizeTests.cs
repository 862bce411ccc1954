using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using Xunit;

namespace ValviVikATRBOL.Tests
{
    /// <summary>
    /// Third-party ("CEPA") authorization of an issue. The stand-in service knows one API key
    /// and one employee; it answers 200 for that employee, a "detail" reason for an unknown one and
    /// a "fault" for a wrong key, as the service the code talks to does.
    /// </summary>
    public class ThirdPartyAuthorizeTests
    {
        private const string Key = "k-123";

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static Task<string> ServeOnce(HttpListener listener)
        {
            return Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                string query = ctx.Request.Url.PathAndQuery;
                int status;
                string body;
                if (ctx.Request.Headers["apiKey"] != Key)
                {
                    status = 401;
                    body = "{\"fault\":{\"faultstring\":\"Invalid ApiKey\",\"detail\":{\"errorcode\":\"oauth.v2.InvalidApiKey\"}}}";
                }
                else if (ctx.Request.QueryString["personnelNumber"] == "1001" && ctx.Request.Url.AbsolutePath == "/buy")
                {
                    status = 200;
                    body = "{}";
                }
                else
                {
                    status = 400;
                    body = "{\"detail\":\"Requester not found\"}";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
                return query;
            });
        }

        private static bool Validate(string employee, string token, out string message, out string query)
        {
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                Settings.Default.ThirdPartyAuthorization = ThirdPartyAuthorize.ThirdParty.CEPA.ToString();
                Settings.Default.ThirdPartyUrl = "http://127.0.0.1:" + port;
                Settings.Default.ThirdPartyToken = token;
                Task<string> served = ServeOnce(listener);
                bool ok = ThirdPartyAuthorize.Global.Validate(employee, "GLOVE-L", 1, 3, out message);
                Assert.True(served.Wait(5000));
                query = served.Result;
                return ok;
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void Validate_KnownEmployee_IsAllowedAndAsksForItemAndMachine()
        {
            string message, query;
            Assert.True(Validate("1001", Key, out message, out query));
            Assert.Equal(string.Empty, message);
            Assert.Equal("/buy?personnelNumber=1001&kindTypeSize=GLOVE-L&vendingMachineId=3", query);
        }

        [Fact]
        public void Validate_Refusals_CarryTheServiceReason()
        {
            string message, query;
            Assert.False(Validate("2002", Key, out message, out query));
            Assert.Equal("Requester not found", message);

            Assert.False(Validate("1001", "wrong", out message, out query));
            Assert.Equal("Invalid ApiKey", message);
        }

        [Fact]
        public void Validate_NoThirdPartyConfigured_AllowsWithoutAsking()
        {
            Settings.Default.ThirdPartyAuthorization = ThirdPartyAuthorize.ThirdParty.None.ToString();
            string message;
            Assert.True(ThirdPartyAuthorize.Global.Validate("1001", "GLOVE-L", 1, 3, out message));
        }
    }
}
