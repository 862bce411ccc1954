using System;
using Csla.Server;
using ValviVik.CribMaster.Util;

namespace Csla.WORMapper.Util
{
    /// <summary>
    /// Provides the ability to modify the data portal exception with additional information.
    /// </summary>
    public class DataPortalExceptionInspector : IDataPortalExceptionInspector
    {
        /// <summary>
        /// Ensures that only <see cref="Exception">Exception</see> classes that are 
        /// marked as Serializable are returned to the client.
        /// Original exception is preserved for locally executing objects.
        /// </summary>
        /// <param name="objectType">Type of business object being called.</param>
        /// <param name="businessObject">Business object involved in the call.</param>
        /// <param name="criteria">Criteria object or array of parameters originally provided by client.</param>
        /// <param name="methodName">Name of method being called.</param>
        /// <param name="ex">Originally thrown exception.</param>
        /// <remarks>
        /// When running on the server, an exception chain that cannot be serialized or that contains 
        /// an exception from Oracle.DataAccess is replaced by a plain Exception whose Message holds 
        /// the original message and the type of the offending exception.
        /// </remarks>
        public void InspectException(Type objectType, object businessObject,
          object criteria, string methodName, Exception ex)
        {
            Exception fail;
            // Only on the server is the exception replaced; locally the original exception reaches
            // the caller unchanged.
            if ((ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server) && 
              !this.IsSafeToSerializeException(ex, out fail))
            {
                string message;
                // Nested exceptions add the innermost message in parentheses; fail is the type of
                // the first offending exception, not always ex.
                if (ex.InnerException == null)
                {
                    message = string.Format("{0} - [Source: {1}]", ex.Message, fail.GetType().ToString());
                }
                else
                {
                    message = string.Format("{0} ({1}) - [Source: {2}]", ex.Message, ExceptionHelper.GetInnermostMessage(ex), fail.GetType().ToString());
                }
                // A plain Exception carries only text, so the stack trace and inner exceptions are
                // lost to the client.
                throw new Exception(message);
            }
        }

        /// <summary>
        /// This routine returns whether the <paramref name="ex">Exception</paramref> is safe to 
        /// serialize and transfer from the local Csla server.
        /// </summary>
        /// <param name="ex">Exception being reviewed.</param>
        /// <param name="failedException">Out parameter set to the first exception in the nest exception 
        /// that is not safe to serialize or return.</param>
        /// <returns>True if the exception chain is safe to serialize and transfer down the stack.</returns>
        private bool IsSafeToSerializeException(Exception ex, out Exception failedException)
        {
            failedException = null;
            var rslt = TypeHelper.IsSerializable(ex, out failedException);

            // Don't return certain error messages from other systems.  Even if they are 
            // marked as serializable.
            if (rslt && ApplicationContext.ExecutionLocation == ApplicationContext.ExecutionLocations.Server)
            {
                // Rejects any exception whose type name starts with "Oracle.DataAccess", even if
                // it can be serialized.
                rslt = TypeHelper.ValidateException(ex, out failedException, x => !x.GetType().FullName.StartsWith("Oracle.DataAccess"));
            }

            return rslt;
        }
    }
}
