using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A DTO of a simple value of type T.
    /// </summary>
    public interface ISimpleTypeWrapper<T> : IMetadataDTOWrapper
    {
        T Value { get; set; }
        T GetOriginalValue();
        T GetValue();
        void SetValue(T value);
        OperationResult SetValueWithValueChanged(T newValue, ExecuteOperationArgs operationArgs, Dictionary<string, object> operationParams = null);
    }
}
