using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using ValviVik.CribMaster.Data;
using Xunit;

namespace CMRestBase.Tests
{
    /// <summary>The model a client sends and gets for a DeviceRouting row.</summary>
    public class DeviceModel : ICMMapping<DeviceModel, DeviceRouting>
    {
        public string DeviceID { get; set; }
        public string HostID { get; set; }
        public int? HostPortNumber { get; set; }

        public DeviceModel ConvertFrom(DeviceRouting obj)
        {
            DeviceID = obj.DeviceID;
            HostID = obj.HostID;
            HostPortNumber = obj.HostPortNumber;
            return this;
        }

        public void ConvertTo(ref DeviceRouting obj)
        {
            if (obj == null)
                obj = DeviceRouting.Create();
            if (obj.IsNew)
                obj.DeviceID = DeviceID;
            obj.HostID = HostID;
            obj.HostPortNumber = HostPortNumber;
        }
    }

    /// <summary>The small controller an API project declares over BaseController (that project is missing).</summary>
    [RoutePrefix("api/devices")]
    public class DevicesController : BaseController<DeviceModel, DeviceRouting>
    {
        [Route(""), HttpGet]
        public IHttpActionResult List(string criteria = null) { return GetList(criteria); }

        [Route("count"), HttpGet]
        public IHttpActionResult CountDevices(string criteria = null) { return GetCount(criteria); }

        [Route("{id}"), HttpGet]
        public IHttpActionResult One(string id) { return Get(id); }

        [Route(""), HttpPost]
        public IHttpActionResult Post([FromBody] DeviceModel model) { return Create(model); }

        [Route("{id}"), HttpPut]
        public IHttpActionResult Update(string id, [FromBody] DeviceModel model) { return Put(id, model); }

        [Route("{id}"), HttpDelete]
        public IHttpActionResult Remove(string id) { return Delete(id); }
    }

    /// <summary>
    /// BaseController in-process: Web API 2's own pipeline (attribute routes, binding, formatters) in an
    /// HttpServer, over the 012 entities on the SQLite stand-in.
    /// </summary>
    public class BaseControllerTests
    {
        private static HttpClient Client()
        {
            TestDatabase.EnsureCreated();
            var config = new HttpConfiguration();
            config.MapHttpAttributeRoutes();
            config.IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always;
            config.EnsureInitialized();
            return new HttpClient(new HttpServer(config)) { BaseAddress = new System.Uri("http://localhost/") };
        }

        private static HttpResponseMessage Send(HttpClient client, HttpMethod method, string uri, object body = null)
        {
            var request = new HttpRequestMessage(method, uri);
            if (body != null)
                request.Content = new ObjectContent<object>(body, new JsonMediaTypeFormatter());
            return client.SendAsync(request).Result;
        }

        private static string Criteria(string json) { return "api/devices?criteria=" + System.Uri.EscapeDataString(json); }

        [Fact]
        public void CreateListCountGetUpdateDeleteThroughTheController()
        {
            using (var client = Client())
            {
                foreach (var id in new[] { "J050-A", "J050-B", "J050-C" })
                {
                    var r = Send(client, HttpMethod.Post, "api/devices", new DeviceModel { DeviceID = id, HostID = "host-" + id, HostPortNumber = 711 });
                    Assert.True(r.StatusCode == HttpStatusCode.OK, r.Content.ReadAsStringAsync().Result);
                }

                var page = Send(client, HttpMethod.Get, Criteria("{\"filter\":[{\"field\":\"DeviceID\",\"op\":\"like\",\"value\":\"J050-%\"}],\"sort\":\"DeviceID DESC\",\"pagesize\":2,\"pageindex\":1}"));
                Assert.True(page.StatusCode == HttpStatusCode.OK, page.Content.ReadAsStringAsync().Result);
                var ids = JArray.Parse(page.Content.ReadAsStringAsync().Result).Select(d => (string)d["DeviceID"]).ToArray();
                Assert.Equal(new[] { "J050-C", "J050-B" }, ids);

                var count = Send(client, HttpMethod.Get, Criteria("{\"filter\":[{\"field\":\"DeviceID\",\"op\":\"like\",\"value\":\"J050-%\"}]}").Replace("api/devices?", "api/devices/count?"));
                Assert.Equal("3", count.Content.ReadAsStringAsync().Result);

                var one = JObject.Parse(Send(client, HttpMethod.Get, "api/devices/J050-B").Content.ReadAsStringAsync().Result);
                Assert.Equal("host-J050-B", (string)one["HostID"]);

                var put = Send(client, HttpMethod.Put, "api/devices/J050-B", new DeviceModel { HostID = "moved", HostPortNumber = 712 });
                Assert.Equal(HttpStatusCode.OK, put.StatusCode);
                Assert.Equal("moved", DeviceRouting.Get("J050-B").HostID);

                Assert.Equal(HttpStatusCode.OK, Send(client, HttpMethod.Delete, "api/devices/J050-A").StatusCode);
                Assert.Null(DeviceRouting.Get("J050-A"));
            }
        }

        [Fact]
        public void InvalidDataUnknownIdsAndBadCriteriaGetTheirOwnAnswers()
        {
            using (var client = Client())
            {
                var invalid = Send(client, HttpMethod.Post, "api/devices", new DeviceModel { DeviceID = "J050-BAD", HostID = "", HostPortNumber = 70000 });
                Assert.Equal(HttpStatusCode.BadRequest, invalid.StatusCode);
                var errors = JObject.Parse(invalid.Content.ReadAsStringAsync().Result)["errors"].Select(e => (string)e["property"]).ToArray();
                Assert.Contains("HostID", errors);
                Assert.Contains("HostPortNumber", errors);
                Assert.Null(DeviceRouting.Get("J050-BAD"));

                Assert.Equal(HttpStatusCode.NotFound, Send(client, HttpMethod.Get, "api/devices/NO-SUCH").StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, Send(client, HttpMethod.Put, "api/devices/NO-SUCH", new DeviceModel { HostID = "h", HostPortNumber = 1 }).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, Send(client, HttpMethod.Delete, "api/devices/NO-SUCH").StatusCode);

                Assert.Equal(HttpStatusCode.InternalServerError, Send(client, HttpMethod.Get, Criteria("{\"filter\":[")).StatusCode);
                Assert.Equal(HttpStatusCode.InternalServerError, Send(client, HttpMethod.Get, Criteria("{\"filter\":[{\"field\":\"DeviceID) OR (1\",\"value\":1}]}")).StatusCode);
            }
        }
    }
}
