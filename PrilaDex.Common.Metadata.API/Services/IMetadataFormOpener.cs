using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Opens metadata forms from a card index: for data entry (the args name the data), or a record
    /// of a data to view or edit.
    /// </summary>
    public interface IMetadataFormOpener
    {
        void CardIndexOpenForm(OpenEditFormArgs args);
        void CardIndexViewForm(int id, string dataName, string tableName, ExecuteOperationArgs operationArgs);
        void CardIndexEditForm(int id, string dataName, string tableName, ExecuteOperationArgs operationArgs, bool forceEditMode = false);
    }
}
