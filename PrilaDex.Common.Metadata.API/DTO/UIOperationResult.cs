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

        /// <summary>
        /// Takes the result of the next UI metadata service of a chain: its metadata (when it gave
        /// any) replaces this one's, its messages are added.
        /// </summary>
        public void Add(UIOperationResult other)
        {
            if (other == null)
                return;

            if (other.UIMetadata != null)
            {
                UIMetadata = other.UIMetadata;
                ResultData = other.UIMetadata;
            }

            if (other.Messages != null)
                Messages.AddRange(other.Messages);
        }
    }
}
