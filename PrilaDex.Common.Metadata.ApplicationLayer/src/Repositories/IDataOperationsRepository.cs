/*
 * Returns the operations for a named data set as a string.
 */
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories
{
    public interface IDataOperationsRepository
    {
        string GetOperations(string dataName);
    }
}
