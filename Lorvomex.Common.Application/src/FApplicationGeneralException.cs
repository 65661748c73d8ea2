/*
 * Common base for the application exceptions here. Each constructor passes straight to
 * EVRIVIKException, so subclasses share its message and serialization handling.
 */
using System;

#region Lorvomex.Usings

using Lorvomex.Common.Defs;
using System.Runtime.Serialization;
using System.Security.Permissions;

#endregion

namespace Lorvomex.Common.Application
{
    [Serializable()]
    public class FApplicationGeneralException : EVRIVIKException
    {
        protected FApplicationGeneralException() : base() { }

        public FApplicationGeneralException(SerializationInfo information, StreamingContext context)
            : base(information, context) { }
        protected FApplicationGeneralException(string message, params object[] p) : base(message, p) { }
        /// <summary>
        /// msg is formatted with p by EVRIVIKUtility.FormatString, and the result goes to the base
        /// together with the inner exception ex.
        /// </summary>
        protected FApplicationGeneralException(Exception ex, string msg, params object[] p)
            : base(ex, EVRIVIKUtility.FormatString(msg, p)) { }
    }
}
