/*
 * Dispatches data operations to the services registered for a data XPath, running them one after
 * another in descending execution priority and merging their results. ExecuteOperation is the
 * entry point: for operations that need validation it first runs an "OnBeforeInsert" step in some
 * cases, then a "Validation" step, then the operation itself, and for reading and editing
 * operations a follow-up "ReadExt" step. The shared service registry chooses service types, and
 * every lookup searches the data XPath itself, then the "Generic" root, then the "Custom" root.
 * Service instances are created once per type and kept, and each service's operation lists are
 * cached for five seconds after their last use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Enums;
using System.Runtime.Caching;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    using Microsoft.Extensions.Logging;
    using API.Extensions;
    using API.Metadata;
    using Filtering;
    using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;

    /// <summary>
    /// Types must be registered through RegisterDataOperationsService before any lookup can find
    /// services for their XPaths.
    /// </summary>
    public class MainDataOperationsService : IMainDataOperationsService
	{
		private readonly IServiceFactory serviceFactory;

		/// <summary>
		/// Holds one instance per service type, created on first request and reused by every later
		/// call, so services are shared across operations and threads.
		/// </summary>
		private readonly Dictionary<Type, object> servicesInstances = new Dictionary<Type, object>();

		/// <summary>
		/// The Lazy wrappers resolve their services from the factory on first use rather than in
		/// the constructor.
		/// </summary>
		private readonly Lazy<IDataMetadataObjectCreator> dataMetadataObjectCreator;

        private readonly Lazy<IDataToValuesService> dataToValuesService;

		private readonly ServiceRegistry serviceRegistry = new ServiceRegistry();
		private readonly Lazy<ILogger<MainDataOperationsService>> logger;

		/// <summary>
		/// Shared by GetServiceOperations and GetServiceOperation and also used as their lock
		/// object.
		/// </summary>
		private MemoryCache operationsCache = new MemoryCache("MainDataOperationsServiceGetServiceOperations", null);
		private CacheItemPolicy operationsCacheItemPolicy;

		public MainDataOperationsService(IServiceFactory serviceFactory)
		{
			this.serviceFactory = serviceFactory;
			this.dataMetadataObjectCreator = new Lazy<IDataMetadataObjectCreator>(() => serviceFactory.Resolve<IDataMetadataObjectCreator>());
			this.dataToValuesService = new Lazy<IDataToValuesService>(() => serviceFactory.Resolve<IDataToValuesService>());
			this.logger = new Lazy<ILogger<MainDataOperationsService>>(() => serviceFactory.Resolve<ILogger<MainDataOperationsService>>());
		}

		public OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs)
		{
            // An operation with no name counts as executable without asking any service.
            if (string.IsNullOrEmpty(operationArgs.OperationName)) return new OperationResult(operationArgs, true);

            // Operacje w trybie wsadowym mogą pracować bez kontekstu danych (null), testujemy wyłącznie poziom operacji
            if (operationArgs.Data == null && !CRUDOperations.IsCRUD(operationArgs.OperationName)) return new OperationResult(operationArgs, false);

			// Throws when no service handles the operation, unless the "Optional" parameter is
			// set.
			var servicesToExecuteOperation = this.GetPriorityServicesToExecuteOperation(operationArgs);

			OperationResult result = null;
			// Services are asked in descending priority, and the first one that accepts ends the
			// loop. If none accepts, the answer from the last service asked is returned.
			foreach (var tuple in servicesToExecuteOperation)
			{
				// The same parameter is overwritten on each pass, so each service sees its own
				// priority for this operation.
				operationArgs.AddParam("ExecutionPriority", tuple.Item2);
				result = tuple.Item1.CanExecuteOperation(operationArgs);
				if (result.CanExecute)
				{
					break;
				}
			}
			return result;
        }

		public OperationResult ExecuteOperation(ExecuteOperationArgs operationArgs)
		{
			// The scope is disposed on every return path, including the early returns inside the
			// validation branch.
			using(new PerformanceMeterMAScope(nameof(MainDataOperationsService) + "." + nameof(ExecuteOperation), operationArgs.OperationName, operationArgs.DataXPath))
			{
				this.LogIfForeignSession(operationArgs);
				
                OperationResult result;
                if (CommonOperations.RequiredValidationOperations.Contains(operationArgs.OperationName))
				{
					object dontValidate;
					bool validate = !operationArgs.OperationParams.TryGetValue("DontValidate", out dontValidate) || !Convert.ToBoolean(dontValidate);
                    // The "OnBeforeInsert" step runs only for the operation at index 1 of
                    // RequiredValidationOperations, on a copy of the arguments at priority 10000.
                    // If it reports an error or a break, the main operation never runs.
                    if (validate && string.Compare(operationArgs.OperationName, CommonOperations.RequiredValidationOperations.ElementAt(1)) == 0)
                    {
                        ExecuteOperationArgs executeOperationArgs = operationArgs.Clone();
                        executeOperationArgs.OperationName = "OnBeforeInsert";
                        executeOperationArgs.AddParam("ExecutionPriority", 10000);
						result = this.DoExecuteOperation(executeOperationArgs);
						if (result != null && (result.IsError || result.BreakOperationsSequence))
						{
							return result;
						}
					}

                    // Validation runs on a copy of the arguments, so changing its name or data
                    // does not change the arguments passed to the main operation.
                    var executeValidation = operationArgs.Clone();
                    executeValidation.OperationName = "Validation";
					
					object dataForValidate;
					// A "DataForValidate" parameter lets the validation step check data other than
					// the data being saved.
					if (operationArgs.OperationParams.TryGetValue("DataForValidate", out dataForValidate) && dataForValidate != null)
					{
						executeValidation.Data = dataForValidate;
					}
					OperationResult errorResult = null;
					// AreAnyServicesToExecuteOperation does not throw, so a data type with no
					// validation services skips this step instead of failing.
					if (validate && this.AreAnyServicesToExecuteOperation(executeValidation))
					{
						errorResult = this.DoExecuteOperation(executeValidation);
						if (errorResult != null)
						{
							bool stopProcess =
								(errorResult.BreakOperationsSequence || errorResult.IsError);
							// A warning alone stops the operation only when
							// "StopAtValidationWarning" is true. A missing or null value lets it
							// continue.
							if (!stopProcess && errorResult.IsWarning)
							{
								var val = executeValidation.GetParam<bool?>("StopAtValidationWarning");
								stopProcess = val.GetValueOrDefault();
							}

							if (stopProcess)
							{
								return errorResult;
							}
						}
					}
                    result = DoExecuteOperation(operationArgs);

                    // Validation messages are appended to the main result. For changed data the
                    // main result wins: a validation entry is added only when its key is not
                    // already present.
                    if (result != null && errorResult != null)
                    {
                        IEnumerableExtensions.Append(result.Messages, new object[] { errorResult.Messages });
                        if (result.ChangedData == null)
                        {
                            result.ChangedData = errorResult.ChangedData;
                        }
                        else if (errorResult.ChangedData != null)
                        {
                            foreach (var changed in errorResult.ChangedData)
                            {
                                if (!result.ChangedData.ContainsKey(changed.Key))
                                {
                                    result.ChangedData.Add(changed.Key, changed.Value);
                                }
                            }
                        }
                    }
				}
				else
				{
					result = this.DoExecuteOperation(operationArgs);
				}
				if (result == null)
				{
					return null;
				}
				if (result.IsError)
				{
					return result;
				}
				if (result.BreakOperationsSequence)
				{
					return result;
				}
                // After an edit or read succeeds, "ReadExt" runs on the data merged with that
                // result, but only when a service handles it and CanExecuteOperation accepts it.
                if (GetOperationsToExecuteReadExt().Contains(operationArgs.OperationName))
				{
					var readExtExecArgs = operationArgs.Clone();
					readExtExecArgs.OperationName = "ReadExt";

                    if (AreAnyServicesToExecuteOperation(readExtExecArgs))
					{
						readExtExecArgs.Data = result.GetMergedXDoc(readExtExecArgs.Data, this.dataToValuesService.Value);

                        if (readExtExecArgs.Data != null && this.CanExecuteOperation(readExtExecArgs).CanExecute)
						{
							var opResult = DoExecuteOperation(readExtExecArgs);
							// The ReadExt output is merged into the main result and not returned
							// separately.
							result = result.Merge(opResult, this.dataToValuesService.Value);
						}
					}
				}
				return result;
			}
		}

        private void LogIfForeignSession(ExecuteOperationArgs operationArgs)
        {
            // Any exception from the session check or from the logger is swallowed, so diagnostic
            // logging can never stop the operation.
            try
            {
                if (CommonSessionHelper.IsPoolThreadInForeignSession(out string session, out string defaultSession))
                    this.logger.Value?.LogWarning(
                        "Operacja danych w sesji Common innej niż domyślna: " +
                        "Operation={Operation} " +
                        "DataXPath={DataXPath} " +
                        "Session={Session} " +
                        "Default={DefaultSession} " +
                        "Thread={ThreadId}{NewLine}{StackTrace}",
                        operationArgs.OperationName,
                        operationArgs.DataXPath,
                        session,
                        defaultSession,
                        System.Threading.Thread.CurrentThread.ManagedThreadId,
                        Environment.NewLine,
                        Environment.StackTrace
                    );
            }
            catch
            {
            }
        }

		private static string[] GetOperationsToExecuteReadExt()
		{
			// Only these operation names trigger the follow-up ReadExt step in ExecuteOperation.
			return new[] { 
							"Read",
							"Update",
							"Edit",
							"Undo",
							"UpdateWithoutValidation",
							"LeaveInBuffer"
						};
		}

		/// <summary>
		/// Runs every accepting service in priority order and merges each result into the running
		/// result. Returns null when no service accepted and none gave a reason.
		/// </summary>
		protected OperationResult DoExecuteOperation(ExecuteOperationArgs operationArgs)
		{
			List<Tuple<IDataOperationsService, int>> servicesToExecuteOperation = this.GetPriorityServicesToExecuteOperation(operationArgs);
			OperationResult returnOperationResult = null;
			OperationResult lastOperationResult = null;
			CanExecuteOperationResultData resultData;
			foreach (var tuple in servicesToExecuteOperation)
			{
				operationArgs.AddParam("ExecutionPriority", tuple.Item2);
				// Before each service runs, the data is rebuilt from the results merged so far, so
				// lower-priority services see the changes made by earlier ones.
				operationArgs.Data = (returnOperationResult?.GetMergedXDoc(operationArgs.Data, this.dataToValuesService.Value) ?? operationArgs.Data);
            
				lastOperationResult = tuple.Item1.CanExecuteOperation(operationArgs);
				if (!lastOperationResult.CanExecute)
				{
					continue;
				}

				object isLongOp;
				// A service marks a long operation by returning a true bool "IsLongOperation" in
				// its CanExecute result values. The caller's "LongOperationAction" then runs
				// before the service executes.
				bool isLongOperation = (lastOperationResult.ResultValues?.TryGetValue("IsLongOperation", out isLongOp) ?? false) && isLongOp is bool && (bool)isLongOp;

				if (isLongOperation)
					operationArgs.GetParam<Action>("LongOperationAction")?.Invoke();

				// Each service receives the result accumulated from the services before it; the
				// first service receives null.
				operationArgs.AddParam("CurrentOperationResult", returnOperationResult);
				var res = tuple.Item1.ExecuteOperation(operationArgs);
				if (res.HasDataResult()) {
					operationArgs.AddParam("IsRecordUpToDate", false);
				}
				returnOperationResult = returnOperationResult == null ? res : returnOperationResult.Merge(res, this.dataToValuesService.Value);
				if (res.BreakOperationsSequence)
				{
					break;
				}
				// For "Validation", an error does not stop the loop, so all validating services
				// can add their messages. Any other operation stops at the first error.
				if (res.IsError && operationArgs.OperationName != "Validation")
				{
					break;
				}
				res.ForwardResults(operationArgs);
			}
			if (returnOperationResult == null)
			{
				// When every service refused, the reason given by the last one is turned into a
				// warning, so the caller learns why nothing happened.
				resultData = (lastOperationResult?.ResultData as CanExecuteOperationResultData);
				if (resultData != null && !string.IsNullOrEmpty(resultData.Reason))
				{
					returnOperationResult = new OperationResult(operationArgs, resultData.Reason, MessageSeverity.Warning, null);
				}
			}
			return returnOperationResult;
		}

		/// <summary>
		/// Merges operations from three sources: "Generic" operations first, then operations for
		/// the XPath itself whose names are not already present, then all "Custom" operations, with
		/// no name check. Example: Generic {Read, Update} and specific {Update, Print} give Read,
		/// Update, Print, so the Generic Update wins.
		/// </summary>
		public virtual IList<DataOperation> GetOperations(string dataXPath)
		{
            var operationErsDetailsList = new List<DataOperation>();

            operationErsDetailsList.AddRange(this.GetOperations(dataXPath, XPathExtensions.JoinWithRoot("Generic")));

            var operationNames = operationErsDetailsList.Select(o => o.OperationName).ToList();
            var operationErsDetails = this.GetOperations(dataXPath, dataXPath);
            operationErsDetailsList.AddRange(operationErsDetails.Where(o => !operationNames.Contains(o.OperationName)));

            var customOps = this.GetOperations(dataXPath, XPathExtensions.JoinWithRoot("Custom"));
            operationErsDetailsList.AddRange(customOps);

            return operationErsDetailsList;
		}

		/// <summary>
		/// Looks the name up in the merged list from GetOperations, so the same precedence applies.
		/// </summary>
		public virtual DataOperation GetOperation(string dataXPath, string operationName)
		{
			return GetOperations(dataXPath).GetOperationByName(operationName);
		}

		public void RegisterDataOperationsService<T>(IEnumerable<string> dataXPaths) where T : IDataOperationsService
		{
			serviceRegistry.Register(dataXPaths, typeof(T));
		}


		public IList<DataOperation> GetOperationsWithDescendants(string dataXPath)
		{
			var operationDetailsLst = new List<DataOperation>();
			// Collects operations for every complex node in the flattened metadata tree below the
			// given XPath. Operations are not deduplicated across nodes.
			foreach (string nestedDataXpath in dataMetadataObjectCreator.Value.GetDataMetadata(dataXPath).
				GetAsFlatList<ComplexDataMetadata>().Select(m => m.XPath))
			{
				operationDetailsLst.AddRange(this.GetOperations(nestedDataXpath));
			}
			return operationDetailsLst;
		}

		/// <summary>
		/// Does nothing unless the result carries "#LockedResources". Otherwise it runs "Unlock"
		/// with no data and passes the lock identifiers as a parameter.
		/// </summary>
		public void AbortOperation(ExecuteOperationArgs operationArgs, OperationResult result)
		{
			if (result == null)
				return;

			object lockIds = result["#LockedResources"];
			if (lockIds == null)
				return;

			var unlockArgs = new ExecuteOperationArgs(
				operationArgs?.DataXPath,
				"Unlock",
				null,
				new Dictionary<string, object>()
				{
					{"#LockedResources", lockIds}
				}
			);

			this.ExecuteOperation(unlockArgs);
		}

        public List<IDataOperationsService> GetServicesToExecuteOperation(
            ExecuteOperationArgs operationArgs)
        {
            return this.GetServicesToExecuteOperation(operationArgs, false);
        }

        /// <summary>
        /// Uses the non-throwing lookup, so an unhandled operation yields false instead of an
        /// exception.
        /// </summary>
        private bool AreAnyServicesToExecuteOperation(ExecuteOperationArgs operationArgs)
		{
			return (this.GetServicesToExecuteOperation(operationArgs, false).Count > 0);
		}

		/// <summary>
		/// Adds one entry for each operation with a matching name that a service declares, paired
		/// with that operation's priority. Distinct removes identical service-and-priority pairs,
		/// and a stable descending sort keeps registry order among equal priorities. Example: A
		/// with priority 100 and B with 10 give A, B.
		/// </summary>
		private List<Tuple<IDataOperationsService, int>> GetPriorityServicesToExecuteOperation(ExecuteOperationArgs operationArgs)
		{
			List<IDataOperationsService> servicesToExecuteOperation = this.GetServicesToExecuteOperation(operationArgs, true);
			List<Tuple<IDataOperationsService, int>> sortedServices = new List<Tuple<IDataOperationsService, int>>();
			servicesToExecuteOperation.ForEach(delegate (IDataOperationsService srv)
			{
				srv.GetOperations(operationArgs.DataXPath).GetOperationsByName(operationArgs.OperationName)
					.ToList<DataOperation>().ForEach(delegate (DataOperation oper)
					{
						sortedServices.Add(new Tuple<IDataOperationsService, int>(srv, oper.ExecutionPriority));
					});
			});
			IEnumerable<Tuple<IDataOperationsService, int>> source = sortedServices.Distinct<Tuple<IDataOperationsService, int>>();
			Func<Tuple<IDataOperationsService, int>, int> keySelector = (Tuple<IDataOperationsService, int> x) => x.Item2;
			return source.OrderByDescending(keySelector).ToList<Tuple<IDataOperationsService, int>>();
		}

		/// <summary>
		/// Searches the XPath's own registrations, then "Generic", then "Custom", and removes
		/// duplicate instances while keeping their first position.
		/// </summary>
		protected virtual List<IDataOperationsService> GetServicesToExecuteOperation(ExecuteOperationArgs operationArgs, bool throwException)
		{
			VerifyArgs(operationArgs);
			var result = this.GetServicesToExecuteOperation(operationArgs.DataXPath, operationArgs.DataXPath, operationArgs.OperationName ).ToList(); 
			result.AddRange(GetServicesToExecuteOperation(operationArgs.DataXPath, XPathExtensions.JoinWithRoot("Generic"), operationArgs.OperationName));
			result.AddRange(GetServicesToExecuteOperation(operationArgs.DataXPath, XPathExtensions.JoinWithRoot("Custom"), operationArgs.OperationName));
            // The exception is raised only for callers that need a handler: the throwing lookup is
            // used when services are about to run, and the non-throwing one when only checking.
            if (result.Count == 0 && throwException && !operationArgs.TestParam("Optional", false))
            {
                throw new Exception(string.Format("Operacja '{0}' na danych '{1}' nie jest obsługiwana.",
                    (operationArgs.OperationName ?? ""),
                    (operationArgs.DataXPath ?? "")));
            }

			return result.Distinct().ToList();
		}

		private List<IDataOperationsService> GetServicesToExecuteOperation(string dataXPath, string dataXPathToSelectService, string operationName)
		{
			List<IDataOperationsService> result = new List<IDataOperationsService>();
			serviceRegistry.Iterate(dataXPathToSelectService, 
			type =>
			{
				// A type counts only when it declares an operation with this name for this XPath;
				// registration for the XPath alone is not enough.
				if (GetServiceOperation(dataXPath, type, operationName) != null)
				{
					result.Add((IDataOperationsService)GetServiceInstance(type));
				}
			});
			return result;
		}

		private IList<DataOperation> GetOperations(string dataXPath, string dataXPathToSelectService)
		{
			var operationDetailsList = new List<DataOperation>();
    		// The registry chooses service types by the selector path, but each service is asked
    		// for operations on the actual data XPath.
    		serviceRegistry.Iterate(dataXPathToSelectService, type =>
		    {
		        var operationDetails = this.GetServiceOperations(dataXPath, type);
		        operationDetailsList.AddRange(operationDetails);
		    });
		    return operationDetailsList;
		}

		private CacheItemPolicy GetOperationsCacheItemPolicy()
		{
			if (this.operationsCacheItemPolicy == null)
			{
				this.operationsCacheItemPolicy = new CacheItemPolicy();
				// A five-second sliding expiration: an entry lives as long as it keeps being read
				// at least every five seconds.
				this.operationsCacheItemPolicy.SlidingExpiration = new TimeSpan(0, 0, 5);
			}
			return this.operationsCacheItemPolicy;
		}

		private IList<DataOperation> GetServiceOperations(string dataXPath, Type serviceType, bool getFromCacheOnly = false)
		{
			lock (this.operationsCache)
			{
				// The key joins the data XPath and the service type's full name with "_".
				string cacheKey = string.Join("_", new string[]{dataXPath, serviceType.FullName});
				var resOp = this.operationsCache.Get(cacheKey) as IList<DataOperation>;
				// With getFromCacheOnly set, a cache miss returns null instead of asking the
				// service for its whole list.
				if (resOp == null && !getFromCacheOnly)
				{
					resOp = ((IDataOperationsService)this.GetServiceInstance(serviceType)).GetOperations(dataXPath);
					this.operationsCache.Set(cacheKey, resOp, this.GetOperationsCacheItemPolicy(), null);
				}
				return resOp;
			}
		}

		private DataOperation GetServiceOperation(string dataXPath, Type serviceType, string operationName)
		{
			lock (this.operationsCache)
			{
				// The key also includes the operation name, so it is kept apart from the
				// whole-list key built by GetServiceOperations.
				string cacheKey = string.Join("_", new string[]{dataXPath, serviceType.FullName, operationName});
				// A single result is cached inside a Wrapper, so a cached null (the service lacks
				// this operation) can be told apart from a cache miss.
				Wrapper resOp = this.operationsCache.Get(cacheKey) as Wrapper;
				DataOperation result;
                if (resOp != null)
                {
                    result = resOp.Object as DataOperation;
                }
                else
                {
                    // For CRUD operation names, the whole list is only read from the cache. On a
                    // miss, the service is asked for the single operation, and that answer is
                    // cached under its own key.
                    var serviceOperations = this.GetServiceOperations(dataXPath, serviceType, CRUDOperations.IsCRUD(operationName));
                    if (serviceOperations != null)
                    {
                        result = serviceOperations.GetOperationByName(operationName);
                    }
                    else
                    {
                        result = ((IDataOperationsService)GetServiceInstance(serviceType)).GetOperation(dataXPath, operationName);
                        this.operationsCache.Set(cacheKey, new Wrapper(result), this.GetOperationsCacheItemPolicy(), null);
                    }
                }
                return result;
            }
		}

		/// <summary>
		/// Run before every service lookup, so a null argument, XPath or operation name fails
		/// before the registry is searched.
		/// </summary>
		private static void VerifyArgs(ExecuteOperationArgs operationArgs)
		{
			if (operationArgs == null)
			{
				throw new ArgumentNullException("operationArgs");
			}
			if (operationArgs.DataXPath == null)
			{
				throw new ArgumentNullException("DataXPath");
			}
			if (operationArgs.OperationName == null)
			{
				throw new ArgumentNullException("OperationName");
			}
		}

		private object GetServiceInstance(Type type)
		{
			lock (this.servicesInstances)
			{
				object value;
                // Creates the instance on first request under the lock, so concurrent callers
                // share one instance per type.
                if (!servicesInstances.TryGetValue(type, out value) || null == value)
                {
                    value = serviceFactory.ConstructService(type);
                    servicesInstances.Add(type, value);
                }
                return value;
            }
		}
		
	}

	/// <summary>
	/// Lets a null value be stored in the MemoryCache, which cannot hold null directly.
	/// </summary>
	public class Wrapper
	{
		public object Object { get; private set; }

		public Wrapper(object obj)
		{
			this.Object = obj;
		}
	}
}
