/*
 * One operation outcome: a numeric code, a StatusCategory severity, a message and an untyped
 * context object.
 */
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces.Operations
{
    public interface IOperationStatus
    {
        int Code { get; }
        StatusCategory Category { get; }
        string Message { get; }
        object Context { get; }
    }
}
