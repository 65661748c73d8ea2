/*
 * Stores per-key byte payloads as files under the user's local application data folder, encrypted
 * with Windows DPAPI in CurrentUser scope plus entropy from machine and user names. Each key maps
 * to a sanitized "<key>.cache" file. Keys containing "ksef" in any case never touch disk: save and
 * clear return and load returns null. IO and DPAPI failures are wrapped in
 * InvalidOperationException with the inner exception kept, and the constructor creates the
 * directory, so construction can throw too.
 */
using Lorvomex.Authorization.Application.Interfaces;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Lorvomex.Authorization.Infrastructure.Caching
{
    /// <summary>
    /// Implementation of secure token caching using Windows DPAPI and encrypted file storage
    /// </summary>
    public class SecureTokenCache : ITokenCache
    {
        private readonly string _cacheDirectory;
        /// <summary>
        /// Protect and Unprotect need the same entropy; renaming the machine or running as another
        /// user makes existing files unreadable, and load then deletes them.
        /// </summary>
        private readonly byte[] _entropy;

        public SecureTokenCache()
        {
            _cacheDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Lorvomex",
                "TokenCache");

            // Use a unique entropy for additional security
            _entropy = Encoding.UTF8.GetBytes(Environment.MachineName + Environment.UserName);

            EnsureCacheDirectoryExists();
        }

        public async Task SaveTokenDataAsync(string key, byte[] tokenData)
        {
            // Null or empty keys are rejected before the ksef check, so that check never sees
            // null.
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("Key cannot be null or empty", nameof(key));
            if (tokenData == null)
                throw new ArgumentNullException(nameof(tokenData));

            // Skip caching for KSeF tokens - they're short-lived
            if (IsKsefKey(key))
            {
                await Task.CompletedTask;
                return;
            }

            // Writing overwrites any earlier file for the same sanitized key; all IO here is
            // synchronous despite the async signature.
            var filePath = GetCacheFilePath(key);

            try
            {
                // Encrypt the token data using DPAPI
                var encryptedData = ProtectedData.Protect(tokenData, _entropy, DataProtectionScope.CurrentUser);

                // Write encrypted data to file
                File.WriteAllBytes(filePath, encryptedData);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Failed to save token cache: {ex.Message}", ex);
            }
        }

        public async Task<byte[]> LoadTokenDataAsync(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("Key cannot be null or empty", nameof(key));

            // Skip caching for KSeF tokens - they're short-lived
            if (IsKsefKey(key))
            {
                return await Task.FromResult<byte[]>(null);
            }

            var filePath = GetCacheFilePath(key);

            // A missing file is a normal miss returning null, not an error.
            if (!File.Exists(filePath))
            {
                return null;
            }

            try
            {
                var encryptedData = File.ReadAllBytes(filePath);
                return ProtectedData.Unprotect(encryptedData, _entropy, DataProtectionScope.CurrentUser);
            }
            catch (Exception ex)
            {
                // If decryption fails, remove the corrupted file
                try { File.Delete(filePath); } catch { }
                // Before rethrowing, the unreadable file is deleted (delete errors ignored), so
                // the next load is a plain miss.
                throw new InvalidOperationException($"Failed to load token cache: {ex.Message}", ex);
            }
        }

        public async Task ClearTokenDataAsync(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("Key cannot be null or empty", nameof(key));

            // Skip caching for KSeF tokens - they're short-lived
            if (IsKsefKey(key))
            {
                await Task.CompletedTask;
                return;
            }

            var filePath = GetCacheFilePath(key);

            try
            {
                // Clearing a key with no file does nothing.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Failed to clear token cache: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Each invalid file-name character becomes an underscore, so "a/b" maps to "a_b.cache";
        /// distinct keys that differ only in such characters share one file.
        /// </summary>
        private string GetCacheFilePath(string key)
        {
            // Sanitize the key for use as filename
            var safeKey = string.Join("_", key.Split(Path.GetInvalidFileNameChars()));
            return Path.Combine(_cacheDirectory, $"{safeKey}.cache");
        }

        /// <summary>
        /// Case-insensitive substring match: "MyKSeFToken" counts; a null key gives false because
        /// the lifted comparison of null with 0 is false.
        /// </summary>
        private static bool IsKsefKey(string key)
        {
            // KSeF tokens should not be cached since they're short-lived
            return key?.IndexOf("ksef", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void EnsureCacheDirectoryExists()
        {
            try
            {
                if (!Directory.Exists(_cacheDirectory))
                {
                    Directory.CreateDirectory(_cacheDirectory);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Failed to create cache directory: {ex.Message}", ex);
            }
        }
    }
}
