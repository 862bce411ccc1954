/*
 * Exception whose message may be given as a composite format string plus arguments, formatted with
 * String.Format before reaching Exception.
 */
using System;

namespace Csla.WORMapper
{
    [Serializable]
    public class FrameworkException : Exception
    {
        public FrameworkException(string formatString, params object[] parameterList)
            :this(String.Format(formatString, parameterList))
        {}

        public FrameworkException(string message)
            : base(message) {}

        
    }
}
