// Stand-in for the CSLA .NET framework (not served by any registry): the web-service data portal -
// the client's proxy and its SOAP portal client, pointed at appSettings "CslaDataPortalUrl", and the
// server's portal web service (a site serves it as WebServicePortal.asmx). Requests and answers travel
// as BinaryFormatter bytes (Csla.Server.PortalRequest / PortalResponse).
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Csla.Server;

namespace Csla.WebServiceHost
{
    /// <summary>SOAP client of a remote data portal web service.</summary>
    [WebServiceBinding(Name = "WebServicePortalSoap", Namespace = Namespace)]
    public class WebServicePortal : SoapHttpClientProtocol
    {
        internal const string Namespace = "http://csla.stand-in/WebServicePortal";

        [SoapDocumentMethod(Namespace + "/Create", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] Create(byte[] requestData) { return (byte[])Invoke("Create", new object[] { requestData })[0]; }

        [SoapDocumentMethod(Namespace + "/Fetch", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] Fetch(byte[] requestData) { return (byte[])Invoke("Fetch", new object[] { requestData })[0]; }

        [SoapDocumentMethod(Namespace + "/Update", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] Update(byte[] requestData) { return (byte[])Invoke("Update", new object[] { requestData })[0]; }

        [SoapDocumentMethod(Namespace + "/Delete", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] Delete(byte[] requestData) { return (byte[])Invoke("Delete", new object[] { requestData })[0]; }
    }
}

namespace Csla.DataPortalClient
{
    /// <summary>Data portal proxy that talks to a remote portal over SOAP web services.</summary>
    public class WebServicesProxy
    {
        /// <summary>The SOAP client, pointed at the configured portal address.</summary>
        protected virtual Csla.WebServiceHost.WebServicePortal GetPortal()
        {
            // Read before the first SOAP client starts (see DataPortal's proxy name).
            if (_url == null)
                _url = ApplicationContext.DataPortalUrl;
            var portal = new Csla.WebServiceHost.WebServicePortal();
            if (_url != null) portal.Url = _url.ToString();
            return portal;
        }

        private static Uri _url;

        public bool IsServerRemote { get { return true; } }

        /// <summary>Sends one call to the portal: its result, or the exception the server met.</summary>
        internal object Call(PortalRequest request)
        {
            var formatter = new BinaryFormatter();
            var data = new MemoryStream();
            formatter.Serialize(data, request);
            byte[] answer;
            using (var portal = GetPortal())
            {
                switch (request.Operation)
                {
                    case DataPortalOperations.Create: answer = portal.Create(data.ToArray()); break;
                    case DataPortalOperations.Fetch: answer = portal.Fetch(data.ToArray()); break;
                    case DataPortalOperations.Delete: answer = portal.Delete(data.ToArray()); break;
                    default: answer = portal.Update(data.ToArray()); break;
                }
            }
            var response = (PortalResponse)formatter.Deserialize(new MemoryStream(answer));
            if (response.GlobalContext != null)
                foreach (System.Collections.DictionaryEntry entry in response.GlobalContext)
                    ApplicationContext.GlobalContext[entry.Key] = entry.Value;
            if (response.Error != null)
                throw response.Error;
            return response.Result;
        }
    }
}

namespace Csla.Server.Hosts
{
    /// <summary>The portal server's web service: each method runs one client call here.</summary>
    [WebService(Namespace = Csla.WebServiceHost.WebServicePortal.Namespace)]
    public class WebServicePortal : WebService
    {
        [WebMethod]
        [SoapDocumentMethod(Csla.WebServiceHost.WebServicePortal.Namespace + "/Create")]
        public byte[] Create(byte[] requestData) { return ServerPortal.Remote(requestData); }

        [WebMethod]
        [SoapDocumentMethod(Csla.WebServiceHost.WebServicePortal.Namespace + "/Fetch")]
        public byte[] Fetch(byte[] requestData) { return ServerPortal.Remote(requestData); }

        [WebMethod]
        [SoapDocumentMethod(Csla.WebServiceHost.WebServicePortal.Namespace + "/Update")]
        public byte[] Update(byte[] requestData) { return ServerPortal.Remote(requestData); }

        [WebMethod]
        [SoapDocumentMethod(Csla.WebServiceHost.WebServicePortal.Namespace + "/Delete")]
        public byte[] Delete(byte[] requestData) { return ServerPortal.Remote(requestData); }
    }
}
