// Stand-in for the CSLA .NET framework (not served by any registry): the data portal - it creates or
// takes the business object and calls its DataPortal_XYZ methods, with the portal events, the
// configured server-side authorizer and the context switches; in this process, or on a remote portal
// server through the proxy that appSettings "CslaDataPortalProxy" names (DataPortalClient.cs).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Csla.Server;

namespace Csla
{
    public enum DataPortalOperations { Create, Fetch, Update, Delete, Execute, DeferredUpdate }

    /// <summary>Arguments of the data portal events.</summary>
    public class DataPortalEventArgs : EventArgs
    {
        public DataPortalEventArgs(DataPortalContext dataPortalContext, Type objectType, DataPortalOperations operation)
        {
            DataPortalContext = dataPortalContext;
            ObjectType = objectType;
            Operation = operation;
        }

        public DataPortalEventArgs(DataPortalContext dataPortalContext, Type objectType, DataPortalOperations operation, Exception exception)
            : this(dataPortalContext, objectType, operation)
        {
            Exception = exception;
        }

        public DataPortalContext DataPortalContext { get; private set; }
        public Type ObjectType { get; private set; }
        public DataPortalOperations Operation { get; private set; }
        public Exception Exception { get; private set; }
    }

    /// <summary>Raised when a data portal call fails; carries the object and the business exception.</summary>
    [Serializable]
    public class DataPortalException : Exception
    {
        private readonly object _businessObject;

        public DataPortalException(string message, object businessObject) : base(message) { _businessObject = businessObject; }
        public DataPortalException(string message, Exception ex, object businessObject) : base(message, ex) { _businessObject = businessObject; }
        protected DataPortalException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            _businessObject = info.GetValue("_businessObject", typeof(object));
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_businessObject", _businessObject);
        }

        public object BusinessObject { get { return _businessObject; } }

        /// <summary>The exception the business code threw.</summary>
        public Exception BusinessException
        {
            get
            {
                Exception ex = InnerException;
                while (ex != null && (ex is TargetInvocationException || ex is Reflection.CallMethodException || ex is DataPortalException) && ex.InnerException != null)
                    ex = ex.InnerException;
                return ex;
            }
        }

        public override string StackTrace
        {
            get { return InnerException == null ? base.StackTrace : InnerException.StackTrace + Environment.NewLine + base.StackTrace; }
        }
    }

    /// <summary>The client side of the data portal: each call runs here or on the remote portal.</summary>
    public static class DataPortal
    {
        public delegate void GetDataPortalProxyEventHandler(object sender, GetDataPortalProxyEventArgs e);

        /// <summary>Asks the handlers whether a type must run locally.</summary>
        public class GetDataPortalProxyEventArgs : EventArgs
        {
            public GetDataPortalProxyEventArgs(Type objectType) { ObjectType = objectType; }
            public Type ObjectType { get; private set; }
            public bool ForceLocal { get; set; }
        }

        public static event GetDataPortalProxyEventHandler OnGetDataPortalEvent;
        public static event Action<DataPortalEventArgs> DataPortalInvoke;
        public static event Action<DataPortalEventArgs> DataPortalInvokeComplete;

        /// <summary>
        /// The proxy of the remote portal (appSettings "CslaDataPortalProxy"), or null where the call
        /// runs here: in a portal server, with the proxy "Local", for a type a handler forces local,
        /// or for a method marked RunLocal.
        /// </summary>
        private static DataPortalClient.WebServicesProxy GetProxy(Type objectType, string method)
        {
            var e = new GetDataPortalProxyEventArgs(objectType);
            OnGetDataPortalEvent?.Invoke(null, e);
            if (_proxyName == null)
                _proxyName = ApplicationContext.DataPortalProxy;
            if (e.ForceLocal || ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server ||
                string.Equals(_proxyName, "Local", StringComparison.OrdinalIgnoreCase) || IsRunLocal(objectType, method))
                return null;
            return (DataPortalClient.WebServicesProxy)Activator.CreateInstance(Type.GetType(_proxyName, true));
        }

        // Read once: under Mono, once System.Web.Services starts in a domain whose configuration
        // file is not the program's (a test host's), the appSettings are no longer the domain's.
        private static string _proxyName;

        private static bool IsRunLocal(Type type, string method)
        {
            for (; type != null; type = type.BaseType)
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method)
                        return m.IsDefined(typeof(RunLocalAttribute), false);
            return false;
        }

        private static T Run<T>(Type objectType, object requestObject, DataPortalOperations operation, string method, bool hasCriteria, Func<object> serverCall)
        {
            var proxy = GetProxy(objectType, method);
            var context = new DataPortalContext(ApplicationContext.User, proxy != null);
            DataPortalInvoke?.Invoke(new DataPortalEventArgs(context, objectType, operation));
            object result;
            try
            {
                if (proxy != null)
                    result = proxy.Call(new Server.PortalRequest(objectType, requestObject, operation, hasCriteria));
                else
                    result = ServerPortal.Run(objectType, requestObject, operation, serverCall);
            }
            catch (Exception ex)
            {
                DataPortalInvokeComplete?.Invoke(new DataPortalEventArgs(context, objectType, operation, ex));
                throw;
            }
            DataPortalInvokeComplete?.Invoke(new DataPortalEventArgs(context, objectType, operation));
            return (T)result;
        }

        public static T Create<T>() { return Create<T>(null, false); }
        public static T Create<T>(object criteria) { return Create<T>(criteria, true); }

        private static T Create<T>(object criteria, bool hasCriteria)
        {
            return Run<T>(typeof(T), criteria, DataPortalOperations.Create, "DataPortal_Create", hasCriteria, () => ServerPortal.Create(typeof(T), criteria, hasCriteria));
        }

        public static T Fetch<T>() { return Fetch<T>(null, false); }
        public static T Fetch<T>(object criteria) { return Fetch<T>(criteria, true); }

        private static T Fetch<T>(object criteria, bool hasCriteria)
        {
            return Run<T>(typeof(T), criteria, DataPortalOperations.Fetch, "DataPortal_Fetch", hasCriteria, () => ServerPortal.Fetch(typeof(T), criteria, hasCriteria));
        }

        public static T Update<T>(T obj)
        {
            object target = obj;
            if (ApplicationContext.AutoCloneOnUpdate && target is System.ICloneable cloneable)
                target = cloneable.Clone();
            var operation = target is CommandBase ? DataPortalOperations.Execute : DataPortalOperations.Update;
            var bo = target as Core.BusinessBase;
            string method = target is CommandBase ? "DataPortal_Execute" : bo == null ? "DataPortal_Update" :
                bo.IsDeleted ? "DataPortal_DeleteSelf" : bo.IsNew ? "DataPortal_Insert" : "DataPortal_Update";
            return Run<T>(obj.GetType(), target, operation, method, true, () => ServerPortal.Update(target));
        }

        public static T Execute<T>(T command) where T : CommandBase { return Update<T>(command); }

        public static void Delete<T>(object criteria)
        {
            Run<object>(typeof(T), criteria, DataPortalOperations.Delete, "DataPortal_Delete", true, () => { ServerPortal.Delete(typeof(T), criteria); return null; });
        }

        #region Child objects (no portal round trip)

        public static T CreateChild<T>(params object[] parameters)
        {
            return (T)ServerPortal.Child(typeof(T), null, "Child_Create", parameters, DataPortalOperations.Create);
        }

        public static void UpdateChild(object child, params object[] parameters)
        {
            ServerPortal.UpdateChild(child, parameters);
        }

        #endregion
    }

    /// <summary>The information a server-side call gets from the client.</summary>
    [Serializable]
    public class DataPortalContext
    {
        public DataPortalContext(System.Security.Principal.IPrincipal principal, bool isRemotePortal)
        {
            Principal = principal;
            IsRemotePortal = isRemotePortal;
        }

        public System.Security.Principal.IPrincipal Principal { get; private set; }
        public bool IsRemotePortal { get; private set; }
    }
}

namespace Csla.Server
{
    /// <summary>Lets the application change an exception the data portal returns.</summary>
    public interface IDataPortalExceptionInspector
    {
        void InspectException(Type objectType, object businessObject, object criteria, string methodName, Exception ex);
    }

    /// <summary>The framework methods the data portal calls on a business object.</summary>
    public interface IDataPortalTarget
    {
        void MarkAsChild();
        void MarkNew();
        void MarkOld();
        void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e);
        void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e);
        void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex);
        void Child_OnDataPortalInvoke(DataPortalEventArgs e);
        void Child_OnDataPortalInvokeComplete(DataPortalEventArgs e);
        void Child_OnDataPortalException(DataPortalEventArgs e, Exception ex);
    }

    /// <summary>Checks each data portal request on the server side.</summary>
    public interface IAuthorizeDataPortal
    {
        void Authorize(AuthorizeRequest clientRequest);
    }

    /// <summary>What the authorizer is asked about.</summary>
    public class AuthorizeRequest
    {
        public AuthorizeRequest(Type objectType, object requestObject, DataPortalOperations operation)
        {
            ObjectType = objectType;
            RequestObject = requestObject;
            Operation = operation;
        }

        public Type ObjectType { get; private set; }
        public object RequestObject { get; private set; }
        public DataPortalOperations Operation { get; private set; }
    }

    /// <summary>One call a client sends to the remote portal, with its user and contexts.</summary>
    [Serializable]
    public class PortalRequest
    {
        public PortalRequest(Type objectType, object target, DataPortalOperations operation, bool hasCriteria)
        {
            ObjectType = objectType;
            Target = target;
            Operation = operation;
            HasCriteria = hasCriteria;
            Principal = ApplicationContext.User;
            ClientContext = ApplicationContext.ClientContext;
            GlobalContext = ApplicationContext.GlobalContext;
        }

        public Type ObjectType { get; private set; }
        public object Target { get; private set; }
        public DataPortalOperations Operation { get; private set; }
        public bool HasCriteria { get; private set; }
        public System.Security.Principal.IPrincipal Principal { get; private set; }
        public System.Collections.Specialized.HybridDictionary ClientContext { get; private set; }
        public System.Collections.Specialized.HybridDictionary GlobalContext { get; private set; }
    }

    /// <summary>The remote portal's answer: the result or the exception, and the global context.</summary>
    [Serializable]
    public class PortalResponse
    {
        public object Result { get; set; }
        public Exception Error { get; set; }
        public System.Collections.Specialized.HybridDictionary GlobalContext { get; set; }
    }

    /// <summary>Lets every request through (used when no authorizer is configured).</summary>
    internal class NullAuthorizer : IAuthorizeDataPortal
    {
        public void Authorize(AuthorizeRequest clientRequest) { }
    }

    /// <summary>The server side of the data portal, called in this process.</summary>
    internal static class ServerPortal
    {
        private static IAuthorizeDataPortal _authorizer;

        private static IAuthorizeDataPortal Authorizer
        {
            get
            {
                if (_authorizer == null)
                {
                    // appSettings "CslaAuthorizationProvider": assembly-qualified name of the authorizer
                    string typeName = ConfigurationManager.AppSettings["CslaAuthorizationProvider"];
                    if (string.IsNullOrEmpty(typeName)) _authorizer = new NullAuthorizer();
                    else _authorizer = (IAuthorizeDataPortal)Activator.CreateInstance(Type.GetType(typeName, true, true));
                }
                return _authorizer;
            }
        }

        internal static object Run(Type objectType, object requestObject, DataPortalOperations operation, Func<object> call)
        {
            var oldLocation = ApplicationContext.LogicalExecutionLocation;
            ApplicationContext.SetLogicalExecutionLocation(ApplicationContext.LogicalExecutionLocations.Server);
            try
            {
                Authorizer.Authorize(new AuthorizeRequest(objectType, requestObject, operation));
                return call();
            }
            finally
            {
                ApplicationContext.SetLogicalExecutionLocation(oldLocation);
            }
        }

        /// <summary>
        /// Runs a client's request on this portal server (the process becomes the server): its user
        /// and contexts, the authorizer, then the operation; the answer carries the result or error.
        /// </summary>
        internal static byte[] Remote(byte[] requestData)
        {
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            var request = (PortalRequest)formatter.Deserialize(new System.IO.MemoryStream(requestData));
            ApplicationContext.SetExecutionLocation(ApplicationContext.ExecutionLocations.Server);
            ApplicationContext.User = request.Principal;
            foreach (System.Collections.DictionaryEntry entry in request.ClientContext)
                ApplicationContext.ClientContext[entry.Key] = entry.Value;
            foreach (System.Collections.DictionaryEntry entry in request.GlobalContext)
                ApplicationContext.GlobalContext[entry.Key] = entry.Value;
            var response = new PortalResponse();
            try
            {
                object target = request.Target;
                response.Result = Run(request.ObjectType, target, request.Operation, () =>
                {
                    switch (request.Operation)
                    {
                        case DataPortalOperations.Create: return Create(request.ObjectType, target, request.HasCriteria);
                        case DataPortalOperations.Fetch: return Fetch(request.ObjectType, target, request.HasCriteria);
                        case DataPortalOperations.Delete: Delete(request.ObjectType, target); return null;
                        default: return Update(target);
                    }
                });
            }
            catch (Exception ex)
            {
                response.Error = ex;
            }
            response.GlobalContext = ApplicationContext.GlobalContext;
            var output = new System.IO.MemoryStream();
            try
            {
                formatter.Serialize(output, response);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                output.SetLength(0);
                formatter.Serialize(output, new PortalResponse { Error = new DataPortalException((response.Error ?? ex).Message, null) });
            }
            return output.ToArray();
        }

        internal static object NewObject(Type objectType)
        {
            return Activator.CreateInstance(objectType, true);
        }

        private static object Call(object target, DataPortalOperations operation, string method, bool hasCriteria, object criteria)
        {
            var e = new DataPortalEventArgs(new DataPortalContext(ApplicationContext.User, false), target.GetType(), operation);
            var portalTarget = target as IDataPortalTarget;
            try
            {
                portalTarget?.DataPortal_OnDataPortalInvoke(e);
                if (hasCriteria) Reflection.MethodCaller.CallMethod(target, method, criteria);
                else Reflection.MethodCaller.CallMethod(target, method);
                portalTarget?.DataPortal_OnDataPortalInvokeComplete(e);
                return target;
            }
            catch (Exception ex)
            {
                try { portalTarget?.DataPortal_OnDataPortalException(e, ex); }
                catch { }
                throw new DataPortalException("DataPortal." + operation + " failed (" + ex.Message + ")", ex, target);
            }
        }

        internal static object Create(Type objectType, object criteria, bool hasCriteria)
        {
            object obj = NewObject(objectType);
            (obj as IDataPortalTarget)?.MarkNew();
            return Call(obj, DataPortalOperations.Create, "DataPortal_Create", hasCriteria && criteria != null, criteria);
        }

        internal static object Fetch(Type objectType, object criteria, bool hasCriteria)
        {
            object obj = NewObject(objectType);
            (obj as IDataPortalTarget)?.MarkOld();
            return Call(obj, DataPortalOperations.Fetch, "DataPortal_Fetch", hasCriteria && criteria != null, criteria);
        }

        internal static object Update(object obj)
        {
            if (obj is Core.BusinessBase bo)
            {
                var target = (IDataPortalTarget)bo;
                if (bo.IsDeleted)
                {
                    if (!bo.IsNew) Call(obj, DataPortalOperations.Delete, "DataPortal_DeleteSelf", false, null);
                    target.MarkNew();
                }
                else
                {
                    Call(obj, DataPortalOperations.Update, bo.IsNew ? "DataPortal_Insert" : "DataPortal_Update", false, null);
                    target.MarkOld();
                }
                return obj;
            }
            if (obj is CommandBase)
                return Call(obj, DataPortalOperations.Execute, "DataPortal_Execute", false, null);
            return Call(obj, DataPortalOperations.Update, "DataPortal_Update", false, null);
        }

        internal static void Delete(Type objectType, object criteria)
        {
            object obj = NewObject(objectType);
            Call(obj, DataPortalOperations.Delete, "DataPortal_Delete", true, criteria);
        }

        internal static object Child(Type objectType, object obj, string method, object[] parameters, DataPortalOperations operation)
        {
            if (obj == null) obj = NewObject(objectType);
            var target = obj as IDataPortalTarget;
            var e = new DataPortalEventArgs(new DataPortalContext(ApplicationContext.User, false), obj.GetType(), operation);
            try
            {
                if (target != null)
                {
                    target.MarkAsChild();
                    if (operation == DataPortalOperations.Create) target.MarkNew();
                    else if (operation == DataPortalOperations.Fetch) target.MarkOld();
                    target.Child_OnDataPortalInvoke(e);
                }
                Reflection.MethodCaller.CallMethodIfImplemented(obj, method, parameters ?? new object[0]);
                target?.Child_OnDataPortalInvokeComplete(e);
                return obj;
            }
            catch (Exception ex)
            {
                try { target?.Child_OnDataPortalException(e, ex); }
                catch { }
                throw new DataPortalException("ChildDataPortal." + operation + " failed (" + ex.Message + ")", ex, obj);
            }
        }

        internal static void UpdateChild(object child, object[] parameters)
        {
            if (child == null) return;
            if (child is Core.BusinessBase bo)
            {
                if (!bo.IsDirty) return;
                var target = (IDataPortalTarget)bo;
                if (bo.IsDeleted)
                {
                    if (!bo.IsNew) Child(null, child, "Child_DeleteSelf", parameters, DataPortalOperations.Delete);
                    target.MarkNew();
                }
                else
                {
                    Child(null, child, bo.IsNew ? "Child_Insert" : "Child_Update", parameters, DataPortalOperations.Update);
                    target.MarkOld();
                }
            }
            else
                Child(null, child, "Child_Update", parameters, DataPortalOperations.Update);
        }
    }
}
