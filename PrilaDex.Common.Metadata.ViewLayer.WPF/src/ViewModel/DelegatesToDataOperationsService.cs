/*
 * Keeps added operations in a list of tuples and answers the service's lookups by matching each
 * entry's data XPath and operation name with ordinal comparison. Execute and can-execute both go
 * through Find, and an unmatched pair gives null rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// A data operations service whose operations are delegates added to it (e.g. the default
    /// buttons of a popup form): each runs its execute delegate; its can-execute delegate, when
    /// given, says whether it can run (without one it always can).
    /// </summary>
    public class DelegatesToDataOperationsService : IDataOperationsService
    {
        /// <summary>
        /// Entries stay in the order they were added; GetOperations returns them in that order and
        /// Find searches in it.
        /// </summary>
        private readonly List<(DataOperation Operation, Func<ExecuteOperationArgs, OperationResult> Execute, Func<ExecuteOperationArgs, OperationResult> CanExecute)> operations =
            new List<(DataOperation, Func<ExecuteOperationArgs, OperationResult>, Func<ExecuteOperationArgs, OperationResult>)>();

        public void AddOperation(DataOperation operation, Func<ExecuteOperationArgs, OperationResult> execute, Func<ExecuteOperationArgs, OperationResult> canExecute)
        {
            // An entry with the same XPath and name as an earlier one is still added, but Find
            // returns the earlier one.
            operations.Add((operation, execute, canExecute));
        }

        public OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            var entry = Find(operationArgs.DataXPath, operationArgs.OperationName);
            // Find gives the default tuple when nothing matches, and its Operation is null, so
            // this test separates a miss from a hit.
            if (entry.Operation == null)
                return null;

            // Without a can-execute delegate, a new result for these args is returned, the same as
            // for an operation that can run.
            return entry.CanExecute != null ? entry.CanExecute(operationArgs) : new OperationResult(operationArgs);
        }

        public OperationResult ExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            var entry = Find(operationArgs.DataXPath, operationArgs.OperationName);
            // The execute delegate is called only when Find matched an entry.
            return entry.Operation != null ? entry.Execute(operationArgs) : null;
        }

        public IList<DataOperation> GetOperations(string dataXPath)
        {
            // string.Equals is ordinal, so XPaths that differ only in case do not match, and a
            // null dataXPath matches entries whose XPath is null.
            return operations.Where(x => string.Equals(x.Operation.DataXPath, dataXPath)).Select(x => x.Operation).ToList();
        }

        public DataOperation GetOperation(string dataXPath, string operationName)
        {
            return Find(dataXPath, operationName).Operation;
        }

        private (DataOperation Operation, Func<ExecuteOperationArgs, OperationResult> Execute, Func<ExecuteOperationArgs, OperationResult> CanExecute) Find(string dataXPath, string operationName)
        {
            return operations.FirstOrDefault(x => string.Equals(x.Operation.DataXPath, dataXPath) && string.Equals(x.Operation.OperationName, operationName));
        }
    }
}
