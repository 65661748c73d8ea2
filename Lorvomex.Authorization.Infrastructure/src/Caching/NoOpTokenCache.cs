using Lorvomex.Authorization.Application.Interfaces;
using System.Threading.Tasks;

namespace Lorvomex.Authorization.Infrastructure.Caching
{
    /// <summary>
    /// NoOp implementation of token cache that doesn't actually cache anything
    /// </summary>
    public class NoOpTokenCache : ITokenCache
    {
        /// <summary>
        /// Discards the data; LoadTokenDataAsync always returns null, so every lookup is a cache
        /// miss.
        /// </summary>
        public Task SaveTokenDataAsync(string key, byte[] tokenData)
        {
            // Do nothing
            return Task.CompletedTask;
        }

        public Task<byte[]> LoadTokenDataAsync(string key)
        {
            // Always return null
            return Task.FromResult<byte[]>(null);
        }

        public Task ClearTokenDataAsync(string key)
        {
            // Do nothing
            return Task.CompletedTask;
        }
    }
}
