<%@ WebService Language="C#" Class="Csla.Server.Hosts.WebServicePortal, Csla" %>
