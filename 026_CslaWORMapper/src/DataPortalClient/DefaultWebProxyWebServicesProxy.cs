using System.Net;
using Csla.WebServiceHost;

namespace Csla.WORMapper.DataPortalClient
{
   /// <summary>
   /// Overloading of the STANDARD CSLA WebServicesProxy, Default Proxy is not included
   /// </summary>
   public class DefaultWebProxyWebServicesProxy : Csla.DataPortalClient.WebServicesProxy
   {
      protected override WebServicePortal GetPortal()
      {
         WebServicePortal portal = base.GetPortal();

         // Only overridden when a system proxy exists; otherwise the base portal settings stay.
         if (WebRequest.DefaultWebProxy != null)
         {
            portal.Proxy = WebRequest.DefaultWebProxy;
            // Sends the logged-on user's network credentials to the proxy.
            portal.Proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
         }
         return portal;
      }
   }
}
