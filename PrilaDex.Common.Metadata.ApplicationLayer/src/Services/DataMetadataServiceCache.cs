/*
 * Wraps another IDataMetadataService with a distributed cache of metadata documents, keyed by the
 * normalized data name. Lookups go straight to the wrapped service when caching is switched off
 * globally or for metadata. Otherwise they check the cache under a per-instance lock and fill it
 * from the wrapped service on a miss. Documents are stored as XML text and parsed back on each
 * hit.
 */
using Microsoft.Extensions.Caching.Distributed;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	public class DataMetadataServiceCache : IDataMetadataService
	{
		private readonly IDataMetadataService dataMetadataService;
		private readonly IDistributedCache distributedCache;
		private readonly DistributedCacheHelper cacheHelper;
		private object lockObject = new object();

		public DataMetadataServiceCache(IDataMetadataService dataMetadataService, IDistributedCache distributedCache, DistributedCacheHelper cacheKeyHelper)
		{
			this.dataMetadataService = dataMetadataService;
			this.distributedCache = distributedCache;
			this.cacheHelper = cacheKeyHelper;
		}

		public string GetDataMetadataXml(string dataName)
		{
			var xdoc = GetDataMetadataXDoc(dataName);
			return xdoc?.ToString();
		}

		public XDocument GetDataMetadataXDoc(string dataName)
		{
			if (string.IsNullOrEmpty(dataName))
				return null;
			// Normalizing before the key is built makes name variants share one cache entry, and
			// the inner service receives the same name.
			dataName = DataNameHelper.GetValidDataName(dataName);

			XDocument xDoc = null;
			//Cache Key
			if (cacheHelper.DisableCache || cacheHelper.DisableMetadataCache)
			{
				xDoc = dataMetadataService.GetDataMetadataXDoc(dataName);
			}
			else
			{
				string cacheKey = cacheHelper.GetCacheKey(dataName, "DataMetadata");
				// The lock serializes callers on this instance only, so two threads here do not
				// both load and write the same key.
				lock (lockObject)
				{
					string cachedValue = distributedCache.GetString(cacheKey);
					if (string.IsNullOrEmpty(cachedValue))
					{
						xDoc = dataMetadataService.GetDataMetadataXDoc(dataName);

						//Add To Cache
						if (xDoc != null)
							distributedCache.SetString(cacheKey, xDoc.ToString(), cacheHelper.EntryOptionsLong);
					}
					else
					{
						xDoc = XDocument.Parse(cachedValue);
					}
				}
			}

			return xDoc;
		}

		/// <summary>
		/// Provider-based lookups never touch the cache.
		/// </summary>
		public XDocument GetDataMetadataXDoc(Func<string> dataMetadataProvider)
		{
			return dataMetadataService.GetDataMetadataXDoc(dataMetadataProvider);
		}
	}
}
