/*
 * Defines an exception type for the TData namespace, with the usual message, inner-exception and
 * serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace TData
{
    [Serializable()]
    public class TDataBaseException : Exception
    {
        public TDataBaseException() { }
        public TDataBaseException(string message) : base(message) { }
        public TDataBaseException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Lets the exception be rebuilt during deserialization by passing the stored state to the
        /// base Exception.
        /// </summary>
        protected TDataBaseException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }
}
