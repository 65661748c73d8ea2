/*
 * Wraps another IDataOperationsDefinitionService and keeps its results in a distributed cache as
 * XML. Entries are keyed by the normalised data name and the DataOperations kind. They are removed
 * when a "WorkParameter" data notification reports changed data XPaths, which requires the
 * matching plugins to be registered with the notifications service before this wrapper is built.
 * Flags on the cache helper can bypass caching entirely.
 */
using Microsoft.Extensions.Caching.Distributed;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class DataOperationsDefinitionServiceCache : IDataOperationsDefinitionService
    {
        private readonly IDataOperationsDefinitionService dataOperationsDefinitionService;
        private readonly IDistributedCache distributedCache;
        private readonly DistributedCacheHelper cacheHelper;
        private readonly IDataNotificationsService notificationsService;
        /// <summary>
        /// Serialises the read-then-fill sequence so concurrent callers of this instance do not
        /// rebuild the same entry at once.
        /// </summary>
        private object lockObject = new object();

        public DataOperationsDefinitionServiceCache(
            IDataOperationsDefinitionService dataOperationsDefinitionService,
            IDistributedCache distributedCache,
            DistributedCacheHelper cacheKeyHelper,
            IDataNotificationsService notificationsService)
        {
            this.dataOperationsDefinitionService = dataOperationsDefinitionService;
            this.distributedCache = distributedCache;
            cacheHelper = cacheKeyHelper;
            this.notificationsService = notificationsService;

            // Subscribing in the constructor ties invalidation to the wrapper's lifetime; the
            // notifications service also attaches the handler to the "Generic" plugins.
            this.notificationsService.RegisterForDataNotifications(new List<string>() { "WorkParameter" },
                OnDataChangeNotification);
        }

        public DataOperationsDefinition GetDataOperationsDefinition(string dataXPath)
        {
            if (string.IsNullOrEmpty(dataXPath))
                return null;

            string dataName = DataNameHelper.GetValidDataName(dataXPath);
            DataOperationsDefinition dataOperationsDefinition = null;
            if (cacheHelper.DisableCache || cacheHelper.DisableOperationsCache)
            {
                // The inner service receives the normalised name rather than the raw XPath, in
                // both the bypass and the cached path.
                dataOperationsDefinition = dataOperationsDefinitionService.GetDataOperationsDefinition(dataName);
            }
            else
            {
                var cacheKey = cacheHelper.GetCacheKey(dataName, nameof(DataMetadataDefinitionRep.DataOperations));
                lock (lockObject)
                {
                    // A missing entry reads as null and triggers a rebuild. The inner service
                    // returns an empty definition rather than null when no XML exists, so such
                    // results are cached too until they are removed or expire.
                    dataOperationsDefinition = distributedCache.GetFromXml<DataOperationsDefinition>(cacheKey);
                    if (dataOperationsDefinition == null)
                    {
                        dataOperationsDefinition = dataOperationsDefinitionService.GetDataOperationsDefinition(dataName);
                        distributedCache.SetAsXml<DataOperationsDefinition>(cacheKey, dataOperationsDefinition, cacheHelper.EntryOptionsLong);
                    }
                }
            }

            return dataOperationsDefinition;
        }

        private void OnDataChangeNotification(DataNotificationEventArgs e)
        {
            // Only notifications whose related data is a sequence of XPath strings invalidate
            // entries; any other payload is ignored.
            if (e.RelatedDataName.Equals("DataXPath"))
            {
                var dataXPaths = e.RelatedData as IEnumerable<string>;
                if (dataXPaths != null)
                {
                    foreach (var dataXPath in dataXPaths)
                    {
                        // The key is built from the normalised name, matching the key used for reads.
                        distributedCache.Remove(cacheHelper.GetCacheKey(DataNameHelper.GetValidDataName(dataXPath), nameof(DataMetadataDefinitionRep.DataOperations)));
                    }
                }
            }
        }
    }
}
