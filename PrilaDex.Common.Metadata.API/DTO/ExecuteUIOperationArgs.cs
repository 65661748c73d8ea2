using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// Args of a request for UI metadata: the data operation it is asked for, the field whose change
    /// caused it and the UI metadata the form shows now (null for a fresh build).
    /// </summary>
    public class ExecuteUIOperationArgs : ExecuteOperationArgs
    {
        public ExecuteUIOperationArgs(string dataXPath, string operationName, string changedFieldName, object data,
            string uiMetadata = null, IDictionary<string, object> operationParams = null)
            : base(dataXPath, operationName, data, operationParams)
        {
            ChangedFieldName = changedFieldName;
            UIMetadata = uiMetadata;
        }

        public string ChangedFieldName { get; set; }

        public string UIMetadata { get; set; }

        public override ExecuteOperationArgs Clone()
        {
            return new ExecuteUIOperationArgs(DataXPath, OperationName, ChangedFieldName, Data, UIMetadata, OperationParams);
        }
    }
}
