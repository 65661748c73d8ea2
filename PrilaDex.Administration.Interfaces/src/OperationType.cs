/*
 * Kinds of add-company operation, with the same members in the same order as ServerDataType.
 */
namespace PrilaDex.Administration.Interfaces
{
    public enum OperationType
    {
        New,
        Add,
        Restore,
        Demo,
    }
}
