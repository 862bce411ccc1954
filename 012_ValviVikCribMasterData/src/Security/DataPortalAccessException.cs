/*
 * Exception that carries only a message and can be serialized.
 */
using System;
using System.Runtime.Serialization;

namespace ValviVik.CribMaster.Data.Security
{
    [Serializable()]
    public class DataPortalAccessException : Exception
    {
        public DataPortalAccessException(string message)
            : base(message)
        { }

        /// <summary>
        /// Serialization constructor, used when the exception is deserialized.
        /// </summary>
        protected DataPortalAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
