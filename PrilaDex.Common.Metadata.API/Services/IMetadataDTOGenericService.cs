/*
 * Reads a DTO of type T by record id through the out parameter, and updates or validates a DTO,
 * each with optional operation parameters. Update's validate flag defaults to true.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IMetadataDTOGenericService
    {
        OperationResult Read<T>(out T dto, int id, Dictionary<string, object> operationParams = null) where T : IComplexTypeWrapper;
        OperationResult Update<T>(T dto, Dictionary<string, object> operationParams = null, bool validate = true) where T : IComplexTypeWrapper;
        OperationResult Validate<T>(T dto, Dictionary<string, object> operationParams = null) where T : IComplexTypeWrapper;
    }
}
