/*
 * Severity of an operation status: success, warning or error.
 */
namespace PrilaDex.App.Interfaces.Enums
{
    public enum StatusCategory
    {
        Success,
        Warning,
        Error,
    }
}
