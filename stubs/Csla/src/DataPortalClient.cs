// Stand-in for the CSLA .NET framework (not served by any registry): the web-service data portal
// client and its SOAP portal class. The suite's data portal runs in process (see DataPortal.cs);
// these give the client's portal object, pointed at appSettings "CslaDataPortalUrl".
using System;
using System.Web.Services.Protocols;

namespace Csla.WebServiceHost
{
    /// <summary>SOAP client of a remote data portal web service.</summary>
    public class WebServicePortal : SoapHttpClientProtocol
    {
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
            var portal = new Csla.WebServiceHost.WebServicePortal();
            var url = ApplicationContext.DataPortalUrl;
            if (url != null) portal.Url = url.ToString();
            return portal;
        }

        public bool IsServerRemote { get { return true; } }
    }
}
