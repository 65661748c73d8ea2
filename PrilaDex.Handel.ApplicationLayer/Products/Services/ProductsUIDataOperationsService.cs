/*
 * The data operation members are implemented explicitly, and each throws NotSupportedException
 * before reading its arguments. So no UI data operation can be listed, looked up, checked or
 * executed here. DataXPaths is a zero-length array, so enumerating it yields no paths.
 */
using PrilaDex.Common.Metadata.API.DTO;
using System;
using PrilaDex.Common.Metadata.API.Services;
using System.Collections.Generic;

namespace PrilaDex.Handel.ApplicationLayer.Products.Services
{
    public class ProductsUIDataOperationsService : IDataOperationsService
    {
        /// <summary>
        /// The data paths this service is registered for; they are not in the checkout, so none.
        /// </summary>
        public static IEnumerable<string> DataXPaths { get; } = new string[0];

        /// <summary>
        /// Callable only through an IDataOperationsService reference; it throws even when
        /// operationArgs is null.
        /// </summary>
        OperationResult IDataOperationsService.CanExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            throw new NotSupportedException();
        }

        OperationResult IDataOperationsService.ExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            throw new NotSupportedException();
        }

        DataOperation IDataOperationsService.GetOperation(string dataXPath, string operationName)
        {
            throw new NotSupportedException();
        }

        IList<DataOperation> IDataOperationsService.GetOperations(string dataXPath)
        {
            throw new NotSupportedException();
        }
    }
}
