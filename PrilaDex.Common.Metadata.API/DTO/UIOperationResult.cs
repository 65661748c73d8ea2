using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// The UI metadata (XML text) a UI metadata service built or changed for a form.
    /// </summary>
    public class UIOperationResult : OperationResult
    {
        public UIOperationResult(ExecuteOperationArgs operationArgs, string uiMetadata, IDictionary<string, object> resultValues = null)
            : base(operationArgs, (object)uiMetadata, resultValues)
        {
            UIMetadata = uiMetadata;
        }

        public string UIMetadata { get; set; }
    }
}
