using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// The UI metadata (XML text) a UI metadata service built or changed for a form.
    /// </summary>
    public class UIOperationResult : OperationResult
    {
        public UIOperationResult(ExecuteOperationArgs operationArgs, string uiMetadata, XPath focusedUiItemXPath = null)
            : base(operationArgs, (object)uiMetadata)
        {
            UIMetadata = uiMetadata;
            FocusedUiItemXPath = focusedUiItemXPath;
        }

        /// <summary>
        /// The UI item the form should focus after applying the metadata, if any.
        /// </summary>
        public XPath FocusedUiItemXPath { get; set; }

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

            if (!XPath.IsNullOrEmpty(other.FocusedUiItemXPath))
                FocusedUiItemXPath = other.FocusedUiItemXPath;

            if (other.Messages != null)
                Messages.AddRange(other.Messages);
        }
    }
}
