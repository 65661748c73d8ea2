/*
 * Declares a single-method service that publishes a row change notice for a table.
 */
namespace PrilaDex.App.Interfaces.BasUpdate
{
    public interface IBasUpdateLegacyService
    {
        void Publish(string table, int recordId, OperationType operation);
    }
}
