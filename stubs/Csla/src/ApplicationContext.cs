// Stand-in for the CSLA .NET framework (not served by any registry): the application context -
// user, client/local/global context dictionaries (per thread, or per web request under ASP.NET),
// execution locations and the settings the data portal reads.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Security.Principal;
using System.Threading;
using System.Web;

namespace Csla
{
    public static class ApplicationContext
    {
        public enum ExecutionLocations { Client, Server }
        public enum LogicalExecutionLocations { Client, Server }

        private const string LocalContextName = "Csla.LocalContext";
        private const string ClientContextName = "Csla.ClientContext";
        private const string GlobalContextName = "Csla.GlobalContext";
        private const string LogicalLocationName = "Csla.LogicalExecutionLocation";

        [ThreadStatic] private static HybridDictionary _localContext;
        [ThreadStatic] private static HybridDictionary _clientContext;
        [ThreadStatic] private static HybridDictionary _globalContext;
        [ThreadStatic] private static LogicalExecutionLocations _logicalLocation;

        private static HybridDictionary GetContext(string name, ref HybridDictionary threadValue)
        {
            var http = HttpContext.Current;
            if (http != null)
            {
                var dict = http.Items[name] as HybridDictionary;
                if (dict == null) http.Items[name] = dict = new HybridDictionary();
                return dict;
            }
            if (threadValue == null) threadValue = new HybridDictionary();
            return threadValue;
        }

        /// <summary>The current user.</summary>
        public static IPrincipal User
        {
            get
            {
                var http = HttpContext.Current;
                return http != null ? http.User : Thread.CurrentPrincipal;
            }
            set
            {
                var http = HttpContext.Current;
                if (http != null) http.User = value;
                Thread.CurrentPrincipal = value;
            }
        }

        /// <summary>Values that live on this side only.</summary>
        public static HybridDictionary LocalContext { get { return GetContext(LocalContextName, ref _localContext); } }

        /// <summary>Values the client sends with each data portal call.</summary>
        public static HybridDictionary ClientContext { get { return GetContext(ClientContextName, ref _clientContext); } }

        /// <summary>Values that travel both ways with each data portal call.</summary>
        public static HybridDictionary GlobalContext { get { return GetContext(GlobalContextName, ref _globalContext); } }

        private static ExecutionLocations _executionLocation = ExecutionLocations.Client;

        /// <summary>Client, or Server in a data portal server host (the host sets it once, as CSLA's server does).</summary>
        public static ExecutionLocations ExecutionLocation { get { return _executionLocation; } }

        /// <summary>A data portal server host marks its process as the server.</summary>
        public static void SetExecutionLocation(ExecutionLocations location) { _executionLocation = location; }

        /// <summary>Server while data portal code runs, Client otherwise.</summary>
        public static LogicalExecutionLocations LogicalExecutionLocation
        {
            get
            {
                var http = HttpContext.Current;
                if (http != null && http.Items[LogicalLocationName] != null)
                    return (LogicalExecutionLocations)http.Items[LogicalLocationName];
                return _logicalLocation;
            }
        }

        public static void SetLogicalExecutionLocation(LogicalExecutionLocations location)
        {
            var http = HttpContext.Current;
            if (http != null) http.Items[LogicalLocationName] = location;
            _logicalLocation = location;
        }

        /// <summary>appSettings "CslaAutoCloneOnUpdate", default true: Save works on a copy.</summary>
        public static bool AutoCloneOnUpdate
        {
            get
            {
                string value = ConfigurationManager.AppSettings["CslaAutoCloneOnUpdate"];
                return string.IsNullOrEmpty(value) || bool.Parse(value);
            }
        }

        /// <summary>appSettings "CslaDataPortalProxy", default "Local".</summary>
        public static string DataPortalProxy
        {
            get
            {
                string value = ConfigurationManager.AppSettings["CslaDataPortalProxy"];
                return string.IsNullOrEmpty(value) ? "Local" : value;
            }
        }

        /// <summary>appSettings "CslaDataPortalUrl".</summary>
        public static Uri DataPortalUrl
        {
            get
            {
                string value = ConfigurationManager.AppSettings["CslaDataPortalUrl"];
                return string.IsNullOrEmpty(value) ? null : new Uri(value);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotUndoableAttribute : Attribute { }

    /// <summary>Marks a data portal method that always runs on the client.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IndexableAttribute : Attribute
    {
        public IndexableAttribute() { }
    }

    public enum CallType { Get }
}

namespace Csla.Security
{
    public enum NoAccessBehavior { SuppressException, ThrowException }

    /// <summary>An object that answers whether a property may be read or written.</summary>
    public interface IAuthorizeReadWrite
    {
        bool CanReadProperty(string propertyName);
        bool CanWriteProperty(string propertyName);
    }
}
