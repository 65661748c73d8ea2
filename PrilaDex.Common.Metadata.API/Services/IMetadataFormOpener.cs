using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Opens the metadata form for data entry from a card index (the args name the data).
    /// </summary>
    public interface IMetadataFormOpener
    {
        void CardIndexOpenForm(OpenEditFormArgs args);
    }
}
