/*
 * Abstract serializable base for session scope exceptions; its constructors pass a message with
 * arguments, or serialization data, to EVRIVIKException.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Resources;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Base class of the session scope exceptions
    /// </summary>
    [Serializable]
    public abstract class SessionScopeGeneralException : EVRIVIKException
    {
        #region Constructors
        protected SessionScopeGeneralException() { }
        /// <summary>
        /// CommonDataSessionAlreadyOpenedException passes only a resource string, so p arrives as
        /// an empty array.
        /// </summary>
        protected SessionScopeGeneralException(string message, params object[] p) : base(message, p) { }
        /// <summary>
        /// Though public, it is reachable only through derived serialization constructors, since
        /// the class is abstract.
        /// </summary>
        public SessionScopeGeneralException(SerializationInfo information, StreamingContext context) : base(information, context) { }
        #endregion
    }
}
