/*
 * Signals that a serialized call exceeds the 10 MB frame limit; SecuredNetworkClient throws it
 * before sending and when reading an oversized length prefix.
 */
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs.Server;

/// <summary>
///     Dane przekazywane pomiędzy komputerami przekraczają maksymalny dozwolony rozmiar w sieci.
/// </summary>
public class TransmissionTooLongException : EVRIVIKException
{
    internal TransmissionTooLongException()
        : base("Dane do transmisji przekraczają maksymalny dozwolony rozmiar")
    {
    }

    /// <summary>
    /// This type adds no fields, so only base data is restored.
    /// </summary>
    protected TransmissionTooLongException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
        base.GetObjectData(info, ctxt);
    }
}
