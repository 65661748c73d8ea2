/*
 * Wraps an IImageResourceService with a distributed cache, storing each image set's element as XML
 * text under a key built from the set name and "ImageMappings". Only the global DisableCache
 * switch bypasses it. Otherwise reads and fills happen under a per-instance lock, and entries use
 * the helper's long entry options.
 */
using Microsoft.Extensions.Caching.Distributed;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System.Xml.Linq;
using System.Text;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	public class ImageResourceServiceCache : IImageResourceService
	{
		private readonly IImageResourceService imageResourceService;
		private readonly IDistributedCache distributedCache;
		private readonly DistributedCacheHelper cacheHelper;
		private object lockObject = new object();

		public ImageResourceServiceCache(IImageResourceService imageResourceService, IDistributedCache distributedCache, DistributedCacheHelper cacheKeyHelper)
		{
			this.imageResourceService = imageResourceService;
			this.distributedCache = distributedCache;
			this.cacheHelper = cacheKeyHelper;
		}

		public XElement GetImageResource(string imageSetName)
		{
			XElement xElem = null;
			//Cache Key
			if (cacheHelper.DisableCache)
			{
				xElem = imageResourceService.GetImageResource(imageSetName);
			}
			else
			{
				// The set name is used here as given, without normalization, when the key is
				// built.
				string cacheKey = cacheHelper.GetCacheKey(imageSetName, "ImageMappings");
				lock (lockObject)
				{
					string cachedValue = distributedCache.GetString(cacheKey);
					if (string.IsNullOrEmpty(cachedValue))
					{
						// An exception from the inner service propagates out of the lock, and
						// nothing is cached.
						xElem = imageResourceService.GetImageResource(imageSetName);

						//Add To Cache
						distributedCache.SetString(cacheKey, xElem.ToString(), cacheHelper.EntryOptionsLong);
					}
					else
					{
						// Each hit parses the stored text into a new XElement, so changes a caller
						// makes to the result do not reach the cached text.
						xElem = XElement.Parse(cachedValue);
					}
				}
			}

			return xElem;
		}

	}
}
