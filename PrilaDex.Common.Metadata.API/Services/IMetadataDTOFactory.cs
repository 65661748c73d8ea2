/*
 * Wrappers are made from operation or UI operation arguments, a data name, raw data, metadata XML,
 * or another wrapper. GetResult and GetFullDataResult turn a wrapper back into an OperationResult
 * for the operation, and the UI overload turns it into a UIOperationResult. The Empty overloads
 * give blank wrappers.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Builds typed wrappers (DTOs) over metadata-described data and turns them back into results.
    /// </summary>
    public interface IMetadataDTOFactory
    {
        T Create<T>(ExecuteOperationArgs args, bool createRootObject = true) where T : IComplexTypeWrapper;
        T Create<T>(string dataName, bool createRootObject = true) where T : IComplexTypeWrapper;
        T CreateFromData<T>(object data) where T : IComplexTypeWrapper;
        T CreateFromMetadata<T>(string metadataXml) where T : IComplexTypeWrapper;
        /// <summary>
        /// Clone builds a wrapper of type T from an existing wrapper of any type.
        /// </summary>
        T Clone<T>(IComplexTypeWrapper source) where T : IComplexTypeWrapper;
        T Create<T>(ExecuteUIOperationArgs args, bool createRootObject = true) where T : IComplexTypeWrapper;
        OperationResult GetResult(IComplexTypeWrapper dto, ExecuteOperationArgs args, Dictionary<string, object> resultValues = null);
        OperationResult GetFullDataResult(IComplexTypeWrapper dto, ExecuteOperationArgs args, Dictionary<string, object> resultValues = null);
        UIOperationResult GetResult(IComplexTypeWrapper dto, ExecuteUIOperationArgs args);
        T Empty<T>() where T : IComplexTypeWrapper;
        /// <summary>
        /// Takes a data name and, optionally, the wrapper type to use; the parameterless overload
        /// takes neither.
        /// </summary>
        IComplexTypeWrapper Empty(string dataName, Type type = null);
        IComplexTypeWrapper Empty();
    }
}
