/*
 * Exception type with the four standard constructors; it declares no fields, so it carries only a
 * message and an optional inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Exceptions
{
    public class BadEndpointException : Exception
    {
        public BadEndpointException()
        {
        }

        public BadEndpointException(string message) : base(message)
        {
        }

        public BadEndpointException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that restores base state only.
        /// </summary>
        protected BadEndpointException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
