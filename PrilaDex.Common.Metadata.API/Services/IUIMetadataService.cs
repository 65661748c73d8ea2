using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IUIMetadataService
    {
        /// <summary>
        /// All UI metadata requests go through this one method and its args object.
        /// </summary>
        UIOperationResult GetUIMetadata(ExecuteUIOperationArgs args);
    }
}
