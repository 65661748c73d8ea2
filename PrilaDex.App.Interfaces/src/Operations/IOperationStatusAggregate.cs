/*
 * Collects operation statuses into a read-only list, with counts of all statuses, of errors and of
 * warnings.
 */
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Operations
{
    public interface IOperationStatusAggregate
    {
        void Add(IOperationStatus status);
        IReadOnlyList<IOperationStatus> Status { get; }
        int Count { get; }
        int Errors { get; }
        int Warnings { get; }
    }
}
