using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    /// <summary>
    /// Registered by MetadataModule for IDropDownOperationsService; nothing in the program resolves it or
    /// calls a member of it, so it has none.
    /// </summary>
    public class DropDownUIDataOperationsService : IDropDownOperationsService
    {
    }
}
