/*
 * Typed read and write helpers for IDistributedCache, with a byte-array format
 * (ToByteArray/FromByteArray) and an XML-text format (ToXml/FromXml), each in sync and async
 * forms. Setters reject a null value before serializing, and getters turn a missing entry into
 * null. A key must be read with the same format pair that wrote it, since each getter decodes with
 * only its own format's deserializer.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Distributed;
using PrilaDex.Common.Tools;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Extensions
{
    public static class DistributedCacheExtensions
    {
        public static async Task SetAsync<T>(this IDistributedCache distributedCache, string key, T value, DistributedCacheEntryOptions options, CancellationToken token = default(CancellationToken))
        {
            // The check runs before serialization, so a null value throws here and never reaches
            // the cache or ToByteArray.
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            await distributedCache.SetAsync(key, value.ToByteArray(), options, token);
        }

        public static async Task<T> GetAsync<T>(this IDistributedCache distributedCache, string key, CancellationToken token = default(CancellationToken)) where T : class
        {
            byte[] byteArray = await distributedCache.GetAsync(key, token);
            // A missing key gives a null array, which becomes default(T); the class constraint
            // makes that null. Set<T> has no such constraint, so value types can be written but
            // not read back through Get<T>.
            return byteArray == null ? default(T) : byteArray.FromByteArray<T>();
        }

        public static void Set<T>(this IDistributedCache distributedCache, string key, T value, DistributedCacheEntryOptions options)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            distributedCache.Set(key, value.ToByteArray(), options);
        }

        public static T Get<T>(this IDistributedCache distributedCache, string key) where T : class
        {
            byte[] byteArray = distributedCache.Get(key);
            return byteArray == null ? default(T) : byteArray.FromByteArray<T>();
        }

        public static async Task SetAsXmlAsync<T>(this IDistributedCache distributedCache, string key, T value, DistributedCacheEntryOptions options, CancellationToken token = default(CancellationToken)) where T : class
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            await distributedCache.SetStringAsync(key, value.ToXml(), options, token);
        }

        public static async Task<T> GetFromXmlAsync<T>(this IDistributedCache distributedCache, string key, CancellationToken token = default(CancellationToken)) where T : class
        {
            string xml = await distributedCache.GetStringAsync(key, token);
            // Both a null result (missing key) and an empty string count as absent, so an entry
            // holding empty XML also reads back as null.
            return string.IsNullOrEmpty(xml) ? default(T) : xml.FromXml<T>();
        }

        public static void SetAsXml<T>(this IDistributedCache distributedCache, string key, T value, DistributedCacheEntryOptions options) where T : class
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            distributedCache.SetString(key, value.ToXml(), options);
        }

        public static T GetFromXml<T>(this IDistributedCache distributedCache, string key) where T : class
        {
            string xml = distributedCache.GetString(key);
            // Same rule as the async reader: null or empty text yields null instead of calling
            // FromXml.
            return string.IsNullOrEmpty(xml) ? default(T) : xml.FromXml<T>();
        }
    }
}
