using System;
using System.IO;
using System.Threading.Tasks;
using Lorvomex.Authorization.Infrastructure.Caching;
using Xunit;

namespace Backend.Tests.Authorization
{
	/// <summary>
	/// The sign-in token cache: what is saved is read back, a file changed on disk is refused (and removed), and
	/// the short-lived KSeF tokens are never written.
	/// </summary>
	public class SecureTokenCacheTests
	{
		[Fact]
		public async Task ATokenIsReadBackAndATamperedFileIsRefused()
		{
			SecureTokenCache cache = new SecureTokenCache();
			string key = "test-" + Guid.NewGuid();
			byte[] token = { 1, 2, 3, 4, 5, 6, 7, 8 };
			string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				"Lorvomex", "TokenCache", key + ".cache");
			try
			{
				await cache.SaveTokenDataAsync(key, token);
				Assert.NotEqual(token, File.ReadAllBytes(file));
				Assert.Equal(token, await cache.LoadTokenDataAsync(key));

				byte[] stored = File.ReadAllBytes(file);
				stored[stored.Length / 2] ^= 0xFF;
				File.WriteAllBytes(file, stored);
				await Assert.ThrowsAsync<InvalidOperationException>(() => cache.LoadTokenDataAsync(key));
				Assert.False(File.Exists(file));
				Assert.Null(await cache.LoadTokenDataAsync(key));

				await cache.SaveTokenDataAsync("ksef-" + key, token);
				Assert.Null(await cache.LoadTokenDataAsync("ksef-" + key));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
