/*
 * Exposes the users module's operations repository through the metadata API's
 * IOperationsRepository, converting each operation with MetadataConvert. The wrapped repository is
 * injected once and queried on every call, so nothing is cached.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using System.Collections.Generic;

namespace PrilaDex.Common.Business.Infrastructure.Users.Repositories
{
    public class OperationsRepositoryAdapter : IOperationsRepository
    {
        private readonly PrilaDex.Users.Interfaces.Repositories.IOperationsRepository operationsRepository;

        public OperationsRepositoryAdapter(PrilaDex.Users.Interfaces.Repositories.IOperationsRepository operationsRepository)
        {
            this.operationsRepository = operationsRepository;
        }
        public List<Operation> GetAllOperations()
        {
            var operations = operationsRepository.GetAllOperations();
            var allOperations = new List<Operation>();
            // A new list is built on each call in source order; an empty source gives an empty
            // list.
            foreach (var operation in operations)
            { allOperations.Add(operation.MetadataConvert()); }
            return allOperations;
        }
    }
}
