/*
 * Combines a set of extra data-operation services with the main service for paths that the popup
 * predicate accepts. For those paths the extra services come first. An operation name or service
 * type already found keeps its place, and the main service's matching entries are dropped. For
 * other paths only the main service's results are returned. The main service is resolved lazily
 * through the factory on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class MergedDataOperationsService : MainDataOperationsService
    {
        private readonly Lazy<IMainDataOperationsService> _mainDataOperationsService;
        /// <summary>
        /// Holds only the non-null services, in the order they were passed.
        /// </summary>
        private readonly List<IDataOperationsService> _dataOperationsServices;
        private readonly Func<string, bool> _isPopupDataXPath;

        public MergedDataOperationsService(IServiceFactory serviceFactory, Func<string, bool> isPopupDataXPath, params IDataOperationsService[] services) :
            base(serviceFactory)
        {
            // Check to prevent circular dependency on IMainDataOperationsService
            _mainDataOperationsService = new Lazy<IMainDataOperationsService>(() =>
                serviceFactory.Resolve<IMainDataOperationsService>());
            _dataOperationsServices = new List<IDataOperationsService>();
            _isPopupDataXPath = isPopupDataXPath;

            if (services != null)
            {
                foreach (var serv in services)
                {
                    if (serv != null)
                    {
                        _dataOperationsServices.Add(serv);
                    }
                }
            }
        }

        /// <summary>
        /// An extra service qualifies only if it returns an operation whose DataXPath equals the
        /// requested path exactly; main services are then appended unless one of the same runtime
        /// type is already listed.
        /// </summary>
        protected override List<IDataOperationsService> GetServicesToExecuteOperation(ExecuteOperationArgs operationArgs, bool throwException)
        {
            List<IDataOperationsService> services = new List<IDataOperationsService>();

            if (_isPopupDataXPath(operationArgs.DataXPath))
            {
                foreach (var serv in _dataOperationsServices)
                {
                    var operation = serv.GetOperation(operationArgs.DataXPath, operationArgs.OperationName);

                    if (operation != null && operation.DataXPath == operationArgs.DataXPath)
                        services.Add(serv);
                }
            }

            foreach (var serv in _mainDataOperationsService.Value.GetServicesToExecuteOperation(operationArgs))
            {
                if (!services.Any(x => x.GetType() == serv.GetType()))
                    services.Add(serv);
            }

            return services;
        }

        /// <summary>
        /// The extra services are merged first, so on a name clash the first service's operation
        /// wins over later ones and over the main service.
        /// </summary>
        public override IList<DataOperation> GetOperations(string dataXPath)
        {
            List<DataOperation> operations = new List<DataOperation>();

            if (_isPopupDataXPath(dataXPath))
            {
                foreach (var serv in _dataOperationsServices)
                {
                    MergeOperations(operations, serv.GetOperations(dataXPath));
                }
            }

            return MergeOperations(operations, _mainDataOperationsService.Value.GetOperations(dataXPath));
        }

        /// <summary>
        /// Mutates and returns lt1. Example: lt1 {Save} and lt2 {Save, Delete} give {Save from lt1,
        /// Delete}. Names compare case-sensitively, and duplicates inside lt2 are dropped too
        /// because lt1 grows as it goes.
        /// </summary>
        private static IList<DataOperation> MergeOperations(IList<DataOperation> lt1, IList<DataOperation> lt2)
        {
            if (lt2 != null)
            {
                foreach (var op in lt2)
                {
                    if (!lt1.Any(x => x.OperationName.Equals(op.OperationName))) lt1.Add(op);
                }
            }

            return lt1;
        }
    }
}
