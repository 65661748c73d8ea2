using System.Threading.Tasks;

namespace Lorvomex.Authorization.Application.Interfaces.TokenCache
{
/// <summary>
/// Represents a token cache that can be used to store and retrieve serialized tokens.
/// </summary>
public class TokenCacheAccessArgs
{
    /// <summary>
    /// The token cache serialized in a byte array.
    /// This property will be set to null before calling the cache storage implementation.
    /// The external storage code updates this property to the latest token cache data.
    /// After the StorageFactory_AfterAccess returns, the serialized bytes are retrieved and loaded into MSAL's cache.
    /// </summary>
    public byte[] SerializedCache { get; set; }
    
    /// <summary> Indicates whether there has been a change in the cache and it needs to be persisted </summary>
    public bool HasStateChanged { get; set; }

    /// <summary>
    /// Called by external storage code to set the updated token cache data.
    /// </summary>
    /// <param name="data">
    /// The serialized token cache to be stored as an array of bytes.
    /// </param>
    public void SetSerializedCache(byte[] data)
    {
        // Replaces the whole buffer rather than merging, so the storage code must pass the
        // complete serialized cache each time.
        SerializedCache = data;
    }
}
}

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
/// Defines a storage for serialized token data.
/// </summary>
public interface ITokenCache
{
    /// <summary>
    /// Saves the serialized token data under the specified key.
    /// </summary>
    /// <param name="key">The key identifying the token data.</param>
    /// <param name="tokenData">The serialized token data.</param>
    Task SaveTokenDataAsync(string key, byte[] tokenData);

    /// <summary>
    /// Loads the serialized token data stored under the specified key.
    /// </summary>
    /// <param name="key">The key identifying the token data.</param>
    /// <returns>The serialized token data.</returns>
    Task<byte[]> LoadTokenDataAsync(string key);

    /// <summary>
    /// Removes the token data stored under the specified key.
    /// </summary>
    /// <param name="key">The key identifying the token data.</param>
    Task ClearTokenDataAsync(string key);
}
}
