/*
 * Defines invoice status values whose EnumMember attributes set the text each value takes when a
 * serializer that honours those attributes writes or reads it.
 */
using System.Runtime.Serialization;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Enums
{
    public enum KSeFStatusEnumType
    {
        [EnumMember(Value = "NOT_SENT")]
        NotSent,

        [EnumMember(Value = "SENDING")]
        Sending,

        [EnumMember(Value = "PANDING")]
        Pending,

        [EnumMember(Value = "APPROVED")]
        Approved,

        [EnumMember(Value = "REJECTED")]
        Rejected,

        [EnumMember(Value = "ERROR")]
        Error
    }
}
