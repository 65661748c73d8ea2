/*
 * Implements IDataOperationsService explicitly, so its four members are callable only through an
 * interface reference. Each of CanExecuteOperation, ExecuteOperation, GetOperation and
 * GetOperations throws NotSupportedException on every call regardless of arguments; unlike the
 * other data operation services here, it declares no static DataXPaths.
 */
using PrilaDex.Common.Metadata.API.DTO;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class KeyGestureUIDataOperationsService : IDataOperationsService
    {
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
