/*
 * Storage contract for Operation records, read in full or filtered by group or by module, and
 * changed one at a time by OperationId, except additions, which come as a batch.
 */
using PrilaDex.Users.Interfaces.DTO;
using System.Collections.Generic;

namespace PrilaDex.Users.Interfaces.Repositories
{
    public interface IOperationsRepository
    {
        List<Operation> GetAllOperations();

        List<Operation> GetGroupOperations(string group);

        List<Operation> GetModuleOperations(string module);

        Operation GetOperation(OperationId id);

        void RemoveOperation(OperationId id);

        void AddOperations(List<Operation> operations);

        void ModifyOperation(Operation operation);
    }
}
