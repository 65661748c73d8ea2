/*
 * Locks and releases records through a lock service, deriving the lock resources from operation
 * arguments. The record id comes from an "Id" parameter, or else is read from the operation data.
 * An id of 0 means nothing to act on and yields a successful false result. PrepareLocks builds the
 * record's own lock. When QueryLock is true, it also runs a "QueryLock" operation through the main
 * data operations service and adds the locks that operation reports. Successful lock service calls
 * record resource ids in the result under "#LockedResources" or "#ReleasedResources".
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.LockService.Interfaces;
using PrilaDex.LockService.Interfaces.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	public class MetadataLockService : IMetadataLockService
	{
		private readonly ILockService lockService;
		private readonly IDataToValuesService dataToValuesService;
		private readonly IMainDataOperationsService mainDataOperationsService;

		public MetadataLockService(
			ILockService lockService,
			IMainDataOperationsService mainDataOperationsService,
			IDataToValuesService dataToValuesService)
		{
			this.lockService = lockService;
			this.mainDataOperationsService = mainDataOperationsService;
			this.dataToValuesService = dataToValuesService;
		}

		public OperationResult<bool> Lock(ExecuteOperationArgs operationArgs)
		{
			int id = GetDataId(operationArgs);
			if (id != 0)
				return Lock(operationArgs, id);
			else
				return Result.Ok(operationArgs, false);
		}

		public OperationResult<bool> Lock(ExecuteOperationArgs operationArgs, int id)
		{
			var (locks, lockError) = PrepareLocks(operationArgs, id);

			if (locks != null)
			{
				bool result = lockService.Lock(locks);
				var opResult = Result.Ok(operationArgs, result);
				if (result)
				{
					// Resource ids are appended only when the lock service reports success.
					opResult.AppendRange("#LockedResources", locks.Select(x => x.ResourceId));
				}
				if (!string.IsNullOrEmpty(lockError))
				{
					// An error message from the query step is passed back even though the lock
					// call went ahead.
					opResult["LockResourcesErrorMessage"] = lockError;
				}
				return opResult;
			}
			return Result.Ok(operationArgs, false);
		}

		public OperationResult<bool> Release(ExecuteOperationArgs operationArgs)
		{
			// An explicit "#ResourcesToUnlock" list or single string takes precedence over
			// rebuilding locks from the record id.
			if (operationArgs.TryGetParam("#ResourcesToUnlock", out object resourcesToRelease))
			{
				if (resourcesToRelease != null)
				{
					var locks = new List<Lock>();
					// Any other non-null type leaves the list empty, and the lock service is
					// called with no locks.
					if (resourcesToRelease is List<string> resourcesToReleaseList)
					{
						locks.AddRange(resourcesToReleaseList.Select(resourceId => new Lock(resourceId)));
					}
					else if (resourcesToRelease is string resourceId)
					{
						locks.Add(new Lock(resourceId));
					}

					bool result = lockService.Release(locks);
					var opResult = Result.Ok(operationArgs, result);
					if (result)
					{
						opResult.AppendRange("#ReleasedResources", locks.Select(x => x.ResourceId));
					}
					return opResult;
				}
			}
			// When "#ResourcesToUnlock" is absent or null, the same locks that Lock would build
			// are derived and released.
			int id = GetDataId(operationArgs);
			if (id != 0)
				return Release(operationArgs, id);
			else
				return Result.Ok(operationArgs, false);
		}

		public OperationResult<bool> Release(ExecuteOperationArgs operationArgs, int id)
		{
			var (locks, lockError) = PrepareLocks(operationArgs, id);

			if (locks != null)
			{
				bool result = lockService.Release(locks);
				var opResult = Result.Ok(operationArgs, result);
				if (result)
				{
					opResult.AppendRange("#ReleasedResources", locks.Select(x => x.ResourceId));
				}
				return opResult;
			}
			return Result.Ok(operationArgs, false);
		}

		private (List<Lock>, string) PrepareLocks(ExecuteOperationArgs operationArgs, int id)
		{
			var locks = new List<Lock>();
			// The record's own lock always comes first, ahead of any locks added from the query.
			locks.Add(CreateLock(operationArgs, id));

			string lockResourcesError = string.Empty;
			bool queryLock = operationArgs.GetParam<bool>("QueryLock", false);
			if (queryLock)
			{
				var queryResult = QueryLocks(operationArgs, id);
				if (queryResult != null)
				{
					// The message is captured before the IsError check, but an error result
					// returns null locks, so callers report false and this message is dropped.
					if (queryResult["LockResourcesErrorMessage"] is string queryLockError)
						lockResourcesError = queryLockError;

					if (queryResult.IsError)
						return (null, string.Empty);

					// Only an IList<LockDefinition> under "#LockedResources" adds locks; other
					// shapes are ignored.
					if (queryResult["#LockedResources"] is IList<LockDefinition> lockDefinition)
					{
						if (0 < lockDefinition.Count)
							locks.AddRange(lockDefinition.Select(CreateLock));
					}
				}
			}
			return (locks, lockResourcesError);
		}

		private OperationResult QueryLocks(ExecuteOperationArgs operationArgs, int id)
		{
			var queryArgs = operationArgs.Clone();
			queryArgs.OperationName = "QueryLock";
			queryArgs.AddParam("Id", id);
			return mainDataOperationsService.ExecuteOperation(queryArgs);
		}

		private Lock CreateLock(ExecuteOperationArgs operationArgs, int id)
		{
			// With the defaults (LockOwner 1, LockType 0), the lock is keyed by data XPath and
			// record id rather than by owner and type.
			var lockDefinition = new LockDefinition
			{
				LockOwner = operationArgs.GetParam<int>("LockOwner", 1),
				LockType = operationArgs.GetParam<int>("LockType", 0),
				DataXPath = operationArgs.DataXPath,
				RecordId = id
			};
			return CreateLock(lockDefinition);
		}

		private Lock CreateLock(LockDefinition lockDefinition)
		{
			if (lockDefinition == null)
				throw new ArgumentNullException("lockDefinition");
			
			Lock lockResource = null;
			// A nonzero LockType gives an owner/type/record lock. Otherwise a path/record lock is
			// made if a data XPath exists, and null is returned if not.
			if (lockDefinition.LockType != 0)
			{
				lockResource = new Lock(lockDefinition.LockOwner, lockDefinition.LockType, lockDefinition.RecordId);
			}
			else if(!string.IsNullOrEmpty(lockDefinition.DataXPath))
			{
				lockResource = new Lock(lockDefinition.DataXPath, lockDefinition.RecordId);
			}
			return lockResource;
		}

		private int GetDataId(ExecuteOperationArgs operationArgs)
		{
			if (operationArgs.TryGetParam("Id", out int id))
			{
				return id;
			}

			return GetDataId(operationArgs.DataXPath, operationArgs.Data);
		}
		private int GetDataId(string dataXPath, object data)
		{
			// An int in Data is taken as the id itself. Otherwise the value at DataXPath joined
			// with "Id" is read and converted to int.
			if (data is int)
				return (int)data;
			else
				return (int)dataToValuesService.GetValueByXPath(data, XPathExtensions.Join(new object[] { dataXPath, "Id" }), typeof(int));
		}
	}
}
