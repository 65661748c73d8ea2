/*
 * Holds cache switches and expiration spans read from application settings, and builds
 * session-scoped cache keys. The constructor reads configuration first and then lets design mode
 * switch off the metadata, UI metadata and operations caches. Design mode therefore overrides
 * configured values for those three, while the global and permissions switches come from
 * configuration alone. Each entry-options property returns a new sliding-expiration object built
 * from the current spans.
 */
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Configuration;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    public class DistributedCacheHelper
    {
        private readonly IUserSessionService userSession;
        /// <summary>
        /// Defaults are 5 seconds, 1 minute and 10 minutes; they are kept when the matching
        /// settings are missing or are not integers.
        /// </summary>
        TimeSpan timeSpanS = new TimeSpan(0, 0, 5);
        TimeSpan timeSpanM = new TimeSpan(0, 1, 0);
        TimeSpan timeSpanL = new TimeSpan(0, 10, 0);

        public DistributedCacheHelper(IUserSessionService userSession, ICustomizationParamsRepository customizationParamsRepository)
        {
            this.userSession = userSession;

            ReadConfiguration();

            if (customizationParamsRepository.GetCustomizationParams()?.IsDesignModeAvailable ?? false)
            {
                DisableMetadataCache = true;
                DisableUIMetadataCache = true;
                DisableOperationsCache = true;
            }
        }

        /// <summary>
        /// Joins the key part, the remaining parts and the session id with underscores.
        /// GetCacheKey(X, A, B) gives X_A_B_ followed by the session id; with no extra parts the
        /// middle is empty, giving X__ followed by the session id.
        /// </summary>
        public string GetCacheKey(string keyPart, params string[] keyParts)
        {
            var cacheKey = string.Join("_", [
                keyPart,
                string.Join("_", keyParts),
                userSession.GetSessionId()
            ]);

            return cacheKey;
        }

        /// <summary>
        /// A switch whose setting is absent or not a valid boolean stays false.
        /// </summary>
        private void ReadConfiguration()
        {
            if (bool.TryParse(ConfigurationManager.AppSettings["Cache_Disabled"], out var disableCacheValue))
            {
                DisableCache = disableCacheValue;
            }
            if (bool.TryParse(ConfigurationManager.AppSettings["MetadataCache_Disabled"], out disableCacheValue))
            {
                DisableMetadataCache = disableCacheValue;
            }
            if (bool.TryParse(ConfigurationManager.AppSettings["UIMetadataCache_Disabled"], out disableCacheValue))
            {
                DisableUIMetadataCache = disableCacheValue;
            }
            if (bool.TryParse(ConfigurationManager.AppSettings["OperationsCache_Disabled"], out disableCacheValue))
            {
                DisableOperationsCache = disableCacheValue;
            }
            if (bool.TryParse(ConfigurationManager.AppSettings["PermissionsCache_Disabled"], out disableCacheValue))
            {
                DisablePermissionsCache = disableCacheValue;
            }

            // The general setting sets all three spans, and the specific settings then override
            // it: with a general value of 30 and an L value of 600, short and medium become 30
            // seconds and long becomes 600 seconds.
            if (int.TryParse(ConfigurationManager.AppSettings["MetadataCache_Seconds"], out int metadataCacheSeconds))
            {
                timeSpanS = timeSpanM = timeSpanL = TimeSpan.FromSeconds(metadataCacheSeconds);
            }
            if (int.TryParse(ConfigurationManager.AppSettings["MetadataCacheS_Seconds"], out int metadataCacheSseconds))
            {
                timeSpanS = TimeSpan.FromSeconds(metadataCacheSseconds);
            }
            if (int.TryParse(ConfigurationManager.AppSettings["MetadataCacheM_Seconds"], out int metadataCacheMseconds))
            {
                timeSpanM = TimeSpan.FromSeconds(metadataCacheMseconds);
            }
            if (int.TryParse(ConfigurationManager.AppSettings["MetadataCacheL_Seconds"], out int metadataCacheLseconds))
            {
                timeSpanL = TimeSpan.FromSeconds(metadataCacheLseconds);
            }
        }


        public bool DisableCache { get; private set; }
        public bool DisableMetadataCache { get; private set; }
        public bool DisableUIMetadataCache { get; private set; }
        public bool DisableOperationsCache { get; private set; }
        public bool DisablePermissionsCache { get; private set; }
        public DistributedCacheEntryOptions EntryOptionsShort => new DistributedCacheEntryOptions()
        {
            SlidingExpiration = timeSpanS,
        };

        public DistributedCacheEntryOptions EntryOptionsMedium => new DistributedCacheEntryOptions()
        {
            SlidingExpiration = timeSpanM,
        };

        public DistributedCacheEntryOptions EntryOptionsLong => new DistributedCacheEntryOptions()
        {
            SlidingExpiration = timeSpanL,
        };
    }
}
