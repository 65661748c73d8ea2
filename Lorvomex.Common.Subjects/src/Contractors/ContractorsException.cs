/*
 * Base error type of the contractor subsystem. It adds no state and only forwards a message, a
 * message with format arguments, or serialization data to EVRIVIKException.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Contractors
{
    /// <summary>
    /// Błąd podsystemu kontrahentów.
    /// </summary>
    [Serializable]
    public class ContractorsException : EVRIVIKException
    {
        protected ContractorsException() { }

        public ContractorsException(string message) : base(message) { }

        public ContractorsException(string message, params object[] p) : base(message, p) { }

        protected ContractorsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
