using PrilaDex.Common.Metadata.API.DTO;
using System;
using PrilaDex.Common.Metadata.API.Services;
using System.Collections.Generic;

namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class InventoryDocumentUIMetadataService : IUIMetadataService
    {
        /// <summary>
        /// The data paths this service is registered for; they are not in the checkout, so none.
        /// </summary>
        public static IEnumerable<string> DataXPaths { get; } = new string[0];

        UIOperationResult IUIMetadataService.GetUIMetadata(ExecuteUIOperationArgs args)
        {
            throw new NotSupportedException();
        }
    }
}
