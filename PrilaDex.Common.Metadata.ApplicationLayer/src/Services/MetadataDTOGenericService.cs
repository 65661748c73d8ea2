/*
 * Generic front for complex-type wrappers: Read creates the wrapper through the factory, keyed by
 * the type's simple name, and then reads it by id; Update and Validate call the given wrapper
 * directly.
 */
using PrilaDex.Common.Metadata.API.DTO;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class MetadataDTOGenericService : IMetadataDTOGenericService
    {
        private readonly IMetadataDTOFactory _metadataDTOFactory;

        public MetadataDTOGenericService(IMetadataDTOFactory metadataDTOFactory)
        {
            _metadataDTOFactory = metadataDTOFactory;
        }

        public OperationResult Read<T>(out T dto, int id, Dictionary<string, object> operationParams = null) where T : IComplexTypeWrapper
        {
            // dto is assigned before reading, so on a failed read the caller still gets the
            // created instance along with the result.
            dto = _metadataDTOFactory.Create<T>(typeof(T).Name, true);
            return dto.Read(id, operationParams);
        }

        public OperationResult Update<T>(T dto, Dictionary<string, object> operationParams = null, bool validate = true) where T : IComplexTypeWrapper
        {
            return dto.Update(operationParams, validate);
        }

        public OperationResult Validate<T>(T dto, Dictionary<string, object> operationParams = null) where T : IComplexTypeWrapper
        {
            return dto.DoValidate(operationParams);
        }
    }
}
