/*
 * Mirrors OperationType member for member, so casting between the two maps New to New, Add to Add,
 * and so on.
 */
namespace PrilaDex.Administration.Interfaces
{
    public enum ServerDataType
    {
        New,
        Add,
        Restore,
        Demo,
    }
}
