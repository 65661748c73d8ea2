/*
 * Exception type whose constructors pass a message, an inner exception or serialized state
 * unchanged to the EVRIVIKException base.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Essets
{
    /// <summary>
    /// Błąd zbiorów (definicje zbiorów, zbiory, kryteria).
    /// </summary>
    [Serializable()]
    public class EssetsException : EVRIVIKException
    {
        protected EssetsException()
        {
        }

        public EssetsException(string message) : base(message)
        {
        }

        public EssetsException(Exception inner, string message) : base(inner, message)
        {
        }

        /// <summary>
        /// Lets the [Serializable] exception be rebuilt from serialized data; it adds no fields of
        /// its own.
        /// </summary>
        protected EssetsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
