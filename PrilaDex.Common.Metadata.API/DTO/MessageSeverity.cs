/*
 * Message severities. Information shares Info's value, and Error makes OperationResult.IsError
 * true.
 */
namespace PrilaDex.Common.Metadata.API.DTO
{
    public enum MessageSeverity
    {
        None,
        Success,
        Info,
        Information = Info,
        Warning,
        Error,
    }
}
