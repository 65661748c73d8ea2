/*
 * Carries a message through the EVRIVIKException base; the protected constructor rebuilds an
 * instance from serialized data, as a [Serializable] exception needs.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Wires
{
    /// <summary>
    /// Błąd połączenia bezpośredniego (FWires).
    /// </summary>
    [Serializable]
    public class WireException : EVRIVIKException
    {
        public WireException(string message) : base(message) { }

        protected WireException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
