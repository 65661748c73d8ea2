/*
 * Identifies a permission to check by the Guid of an operation.
 */
using System;

namespace PrilaDex.Database.Interfaces
{
    public interface IModuleRightToCheck
    {
        Guid OperationGuid { get; }
    }
}
