/*
 * Exception for internal application errors. Its message constructors are internal, so only this
 * assembly raises it, while the public serialization constructor lets it be rebuilt wherever it is
 * deserialized.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace Lorvomex.Common.Application
{
    [Serializable()]
    public class FApplicationInternalException : FApplicationGeneralException
    {
        protected FApplicationInternalException() : base() { }

        public FApplicationInternalException(SerializationInfo information, StreamingContext context)
            : base(information, context) { }

        internal FApplicationInternalException(string msg, params object[] p)
            : base(msg, p) { }
        /// <summary>
        /// Formatting of msg with p happens in the base class.
        /// </summary>
        internal FApplicationInternalException(Exception ex, string msg, params object[] p)
            : base(ex, msg, p) { }
    }
}
