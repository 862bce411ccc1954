// A short example of the REST base (018) served over HTTP: ASP.NET Web API self-hosted on OWIN,
// with one controller on BaseController<P,T> over EMPLOYEE and the log-in and log-out of 018.
// The suite database is the connection "Base" in CMRestExample.exe.config.
using System;
using System.Net;
using System.Web.Http;
using CMRestBase;
using Microsoft.Owin.Hosting;
using Owin;
using ValviVik.CribMaster.Data;

namespace CMRestExample
{
    public class Program
    {
        /// <summary>mono CMRestExample.exe [address]; Enter stops it.</summary>
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:9000/";
            using (Start(url))
            {
                Console.WriteLine("Listening on {0}; press Enter to stop.", url);
                Console.ReadLine();
            }
        }

        /// <summary>The session manager first (it sets what a device registration needs), then the host.</summary>
        public static IDisposable Start(string url)
        {
            GlobalSettings.ForceDatabaseInitialization();
            if (ApiSessionManager.Global == null)
                throw new InvalidOperationException("No API session manager");
            return WebApp.Start<Startup>(url);
        }
    }

    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            var config = new HttpConfiguration();
            config.MapHttpAttributeRoutes();
            app.UseWebApi(config);
        }
    }

    /// <summary>What a client sends and gets for an employee.</summary>
    public class EmployeeModel : ICMMapping<EmployeeModel, EMPLOYEE>
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string BadgeNumber { get; set; }

        public EmployeeModel ConvertFrom(EMPLOYEE obj)
        {
            Id = obj.Id;
            Name = obj.Name;
            BadgeNumber = obj.BadgeNumber;
            return this;
        }

        public void ConvertTo(ref EMPLOYEE obj)
        {
            if (obj == null)
                obj = EMPLOYEE.Create();
            if (obj.IsNew)
                obj.Id = Id;
            obj.Name = Name;
            obj.BadgeNumber = BadgeNumber;
        }
    }

    [RoutePrefix("api/employees")]
    public class EmployeesController : BaseController<EmployeeModel, EMPLOYEE>
    {
        [Route(""), HttpGet]
        public IHttpActionResult List(string criteria = null) { return GetList(criteria); }

        [Route("{id}"), HttpGet]
        public IHttpActionResult One(string id) { return Get(id); }

        [Route(""), HttpPost]
        public IHttpActionResult Post([FromBody] EmployeeModel model) { return Create(model); }

        [Route("{id}"), HttpPut]
        public IHttpActionResult Update(string id, [FromBody] EmployeeModel model) { return Put(id, model); }

        [Route("{id}"), HttpDelete]
        public IHttpActionResult Remove(string id) { return Delete(id); }
    }

    /// <summary>A hand-held's log-in (LoginInfo.Login: password, device registration, session) and log-out.</summary>
    public class LoginController : ApiController
    {
        public class LoginRequest
        {
            public string UserId { get; set; }
            public string Password { get; set; }
            public string DeviceId { get; set; }
            public string AppId { get; set; }
            public int? Crib { get; set; }
            public int ApplicationRole { get; set; }
        }

        [Route("api/login"), HttpPost]
        public IHttpActionResult Login([FromBody] LoginRequest request)
        {
            try
            {
                return Ok(LoginInfo.Login(request.UserId, request.Password, request.DeviceId, null, request.AppId, request.Crib, request.ApplicationRole));
            }
            catch (LoginException e)
            {
                return Content(HttpStatusCode.Unauthorized, e.Message);
            }
        }

        [Route("api/logout"), HttpPost]
        public IHttpActionResult Logout(string token)
        {
            ApiSessionManager.Global.Logout(token);
            return Ok();
        }
    }
}
