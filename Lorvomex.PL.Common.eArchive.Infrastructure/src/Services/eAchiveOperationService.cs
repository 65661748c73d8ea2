/*
 * Routes named eArchive operations to the handler types registered for them, and runs those
 * handlers in registration order. RegisterOperation records types per name. Each execute call
 * turns those types into instances through GetServiceInstance, which builds each type once via the
 * service factory and reuses it for all later calls and operations. ExecuteOperation calls the
 * synchronous interface on every handler. ExecuteOperationAsync awaits, one after another, only
 * the handlers that implement the matching async generic interface. Both throw
 * NotImplementedException when nothing ran.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Services
{
    public class eAchiveOperationService : IeArchiveOperationService
    {
        private readonly IeArchiveServiceFactory serviceFactory;
        /// <summary>
        /// Holds one instance per handler type, shared across operation names; GetServiceInstance
        /// reads and fills it under a lock.
        /// </summary>
        private Dictionary<Type, object> servicesInstances = new Dictionary<Type, object>();
        /// <summary>
        /// Maps each operation name to its handler types; unlike servicesInstances it is read and
        /// written without a lock.
        /// </summary>
        private Dictionary<string, List<Type>> operationsServicesTypes = new Dictionary<string, List<Type>>();

        public eAchiveOperationService(IeArchiveServiceFactory serviceFactory)
        {
            this.serviceFactory = serviceFactory;
        }

        public void RegisterOperation<T>(string operationName) where T : IeArchiveOperation
        {
            if (!operationsServicesTypes.TryGetValue(operationName, out var serviceTypes) || serviceTypes == null)
            {
                serviceTypes = new List<Type>();
                operationsServicesTypes.Add(operationName, serviceTypes);
            }

            // Registering one type twice for a name adds it twice, so it runs twice, with both
            // entries sharing the cached instance.
            serviceTypes.Add(typeof(T));
        }

        public ExecuteOperationResult[] ExecuteOperation(string operationName, ExecuteEArchiveOperationArgs operationArgs)
        {
            var servicesToExecuteOperation = this.GetServicesToExecuteOperation(operationName);
            List<ExecuteOperationResult> result = new List<ExecuteOperationResult>();

            // An unregistered name throws NotImplementedException carrying the operation name.
            if(servicesToExecuteOperation.Count == 0)
            {
                throw new NotImplementedException(operationName);
            }

            foreach (var service in servicesToExecuteOperation)
            {
                // Every handler receives the same args object, so a change one handler makes to it
                // is seen by the handlers after it.
                result.Add(service.ExecuteOperation(operationArgs));
            }

            return result.ToArray();
        }

        private List<IeArchiveOperation> GetServicesToExecuteOperation(string operationName)
        {
            List<IeArchiveOperation> result = new List<IeArchiveOperation>();

            if(this.operationsServicesTypes.TryGetValue(operationName, out List<Type> serviceTypes) && serviceTypes != null)
            {
                foreach(var serviceType in serviceTypes)
                {
                    result.Add((IeArchiveOperation)this.GetServiceInstance(serviceType));
                }
            }

            return result;
        }

        private object GetServiceInstance(Type type)
        {
            // The factory call sits inside the lock, so concurrent requests for one type build it
            // only once; building different types is serialised as well.
            lock (servicesInstances)
            {
                if (!servicesInstances.TryGetValue(type, out var serviceInstance) || serviceInstance == null)
                {
                    serviceInstance = this.serviceFactory.ConstructService(type);
                    servicesInstances.Add(type, serviceInstance);
                }

                return serviceInstance;
            }
        }

        public async Task<TResult[]> ExecuteOperationAsync<TResult, TArgs>(string operationName, TArgs operationArgs)
            where TArgs : ExecuteEArchiveOperationArgs
        {
            var servicesToExecuteOperation = this.GetServicesToExecuteOperation(operationName);
            List<TResult> result = new List<TResult>();

            foreach (var service in servicesToExecuteOperation)
            {
                // Handlers registered for the name but implementing another TResult/TArgs pair are
                // skipped. With two handlers of which only one implements
                // IeArchiveOperationAsync<bool, TArgs>, the returned array holds one result.
                var executeOperationService = service as IeArchiveOperationAsync<TResult, TArgs>;
                if (executeOperationService != null)
                {
                    result.Add(await executeOperationService.ExecuteOperationAsync(operationArgs));
                }
            }

            // The check comes after the loop, so it covers both an unknown name and a name whose
            // handlers all lack the async interface.
            if (result.Count == 0)
            {
                throw new NotImplementedException(operationName);
            }

            return result.ToArray();
        }
    }
}
