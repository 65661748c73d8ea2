/*
 * Wraps an IOperationsPermissionsService with a distributed cache that holds one XML-serialized
 * PermissionData entry per permission id. Keys embed a timestamp, which is renewed whenever the
 * permissions manager raises its change event. Earlier entries therefore stop being found rather
 * than being deleted. A request is served from cache only when every requested id is found;
 * otherwise the whole list is reloaded from the wrapped service and each returned entry is written
 * back.
 */
using Microsoft.Extensions.Caching.Distributed;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	public class OperationsPermissionsServiceCache: IOperationsPermissionsService
	{
		private readonly IOperationsPermissionsService permissionsService;
		private readonly IDistributedCache distributedCache;
		private readonly DistributedCacheHelper cacheHelper;
		private object lockObject = new object();
		private DateTime _cacheStartedAt = DateTime.Now;

		public OperationsPermissionsServiceCache(IOperationsPermissionsService permissionsService, IDistributedCache distributedCache, DistributedCacheHelper cacheHelper, IPermissionsManager permissionsManager)
		{
			this.permissionsService = permissionsService;
			this.distributedCache = distributedCache;
			this.cacheHelper = cacheHelper;

			// A permission change only renews the key timestamp; no cached entries are removed.
			permissionsManager.PermissionsChangedEvent += (s, e) => { ResetCache(); };
		}

		private string GetCacheKey(string permissionId)
		{
			// The timestamp's string form is part of the key, so keys change only when ResetCache
			// runs.
			string permKey = cacheHelper.GetCacheKey(permissionId, "PermissionData", _cacheStartedAt.ToString());
			return cacheHelper.GetCacheKey("PermissionData", permKey);
		}

		public List<PermissionData> GetPermissionsData(IList<string> permissionsIds)
		{
			List<PermissionData> permissions = null;

			if (cacheHelper.DisableCache || cacheHelper.DisablePermissionsCache)
			{
				permissions = permissionsService.GetPermissionsData(permissionsIds);
			}
			else
			{
				lock (lockObject)
				{
					permissions = new List<PermissionData>();

					foreach (string id in permissionsIds)
					{
						var permission = distributedCache.GetFromXml<PermissionData>(GetCacheKey(id));
						if (permission != null)
							permissions.Add(permission);
					}

					// Comparing counts means a single missing id discards all hits and reloads the
					// full list; duplicate ids in the request each count separately.
					if (permissions.Count == permissionsIds.Count)
						return permissions;

					permissions = permissionsService.GetPermissionsData(permissionsIds);
					foreach(var permission in permissions)
					{
						distributedCache.SetAsXml(GetCacheKey(permission.Id), permission, cacheHelper.EntryOptionsLong);
					}
				}
			}
			return permissions;
		}

		private void ResetCache()
		{
			lock(lockObject)
			{
				// Using the same lock as GetPermissionsData keeps a reset from changing the key
				// between the reads and writes of one request.
				_cacheStartedAt = DateTime.Now;
			}
		}
	}
}
