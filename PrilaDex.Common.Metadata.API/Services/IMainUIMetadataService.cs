/*
 * Extends IUIMetadataService with registering services per data XPath, plus an overload whose
 * extra XPath picks which registered service answers.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IMainUIMetadataService : IUIMetadataService
    {
        UIOperationResult GetUIMetadata(string dataXPathToSelectService, ExecuteUIOperationArgs args);
        void RegisterUIMetadataService<T>(IEnumerable<string> dataXPaths) where T : IUIMetadataService;
    }
}
