/*
 * Wraps another IUIMetadataService and keeps the UI metadata string it returns in a distributed
 * cache, with one entry per data name. Requests without a DataXPath get null. Requests with
 * caching turned off, whether by the helper's flags or by a DisableUIMetadataCache parameter, go
 * straight to the wrapped service. Otherwise the cache is read and, on a miss, filled from the
 * wrapped service under an instance-wide lock.
 */
using Microsoft.Extensions.Caching.Distributed;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;

/// <summary>
/// Cache for UI metadata.
/// </summary>
public class
    GenericUIMetadataServiceCache : IUIMetadataService
{
    /// <summary>
    /// Cache for distributed cache.
    /// </summary>
    /// <param name="uiMetadataService">Service for UI metadata.</param>
    /// <param name="distributedCache">Distributed cache.</param>
    /// <param name="cacheKeyHelper">Cache key helper.</param>
    public
        GenericUIMetadataServiceCache(IUIMetadataService uiMetadataService, IDistributedCache distributedCache,
            DistributedCacheHelper cacheKeyHelper)
    {
        this.uiMetadataService = uiMetadataService;
        this.distributedCache = distributedCache;
        this.cacheHelper = cacheKeyHelper;
    }

    /// <summary>
    /// Get UI metadata.
    /// </summary>
    /// <param name="args">Arguments.</param>
    public UIOperationResult GetUIMetadata(ExecuteUIOperationArgs args)
    {
        // Checked before anything else, so the wrapped service is never called for such requests.
        if (string.IsNullOrEmpty(args.DataXPath)) return null;

        string dataName = DataNameHelper.GetValidDataName(args.DataXPath);

        UIOperationResult result = null;

        if (this.cacheHelper.DisableCache || this.cacheHelper.DisableUIMetadataCache ||
            args.GetParam<bool?>("DisableUIMetadataCache") == true)
        {
            result = this.uiMetadataService.GetUIMetadata(args);
            return result;
        }

        // Requests whose DataXPath yields the same data name share this entry.
        string cacheKeyDataView = this.cacheHelper.GetCacheKey(dataName, "UIMetadata");

        // The lock serializes lookups for all keys within this instance, so concurrent misses on
        // one key call the wrapped service once. It does nothing for other processes that share
        // the cache.
        lock (this.lockObject)
        {
            string jsonFromCache = this.distributedCache.GetString(cacheKeyDataView);

            if (!string.IsNullOrEmpty(jsonFromCache))
            {
                // A hit rebuilds the result from the cached JSON and the current args, without
                // calling the wrapped service.
                result = new UIOperationResult(args, jsonFromCache, null);
            }
            else
            {
                result = this.uiMetadataService.GetUIMetadata(args);
                // If the stored value is empty, the IsNullOrEmpty check treats it as a miss later,
                // so the wrapped service runs again.
                this.distributedCache.SetString(cacheKeyDataView, result.UIMetadata, this.cacheHelper.EntryOptionsLong);
            }
        }

        return result;
    }

    #region private field

    /// <summary>
    /// Service for UI metadata.
    /// </summary>
    private readonly IUIMetadataService uiMetadataService;

    /// <summary>
    /// Distributed cache.
    /// </summary>
    private readonly IDistributedCache distributedCache;

    /// <summary>
    /// Cache key helper.
    /// </summary>
    private readonly DistributedCacheHelper cacheHelper;

    /// <summary>
    /// Lock object.
    /// </summary>
    private readonly object lockObject = new();

    #endregion
}
