/*
 * Two checks on the authorization pieces. A token provider is built whose permission service
 * refuses every scope; after it signs out, a token request must fail and the sign-in window must
 * never open. A second check requires that disposing the integrity key service clears its key.
 */
using Backend.Tests.eArchive;
using System;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.DTOs;
using Lorvomex.Authorization.Application.Enums;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Infrastructure.Authentication;
using Lorvomex.Authorization.Infrastructure.Caching;
using Lorvomex.Authorization.Infrastructure.Configuration;
using Lorvomex.Authorization.Infrastructure.Services;
using Xunit;

namespace Backend.Tests.Authorization
{
	/// <summary>
	/// The cloud token provider with a window: after a sign-out the permission service still decides
	/// whether a token is asked for, and a denied scope opens no sign-in window.
	/// </summary>
	public class MsalTokenProviderTests
	{
		[Fact]
		public async Task AfterSignOutADeniedScopeOpensNoSignInWindow()
		{
			var config = new AzureB2CConfiguration(new AuthorizationB2CConfigurationDto
			{
				AuthDomain = "127.0.0.1:9", TenantName = "tenant", PolicySignUpSignIn = "B2C_1_signin", ClientId = Guid.NewGuid().ToString(),
				Applications = { ["app"] = new ApplicationConfigurationDto() }, CloudFunctions = { ["function"] = new CloudFunctionDataDto() }
			});
			var window = new EArchiveSignInTests.SignInWindow();
			// The one test window fills two constructor parameters, so its Shown count covers a
			// showing through either.
			var provider = new MsalTokenProvider(config, new SecureTokenCache(), () => IntPtr.Zero, window, window, new DenyingOpa(), AuthMode.Head,
				new IntegrityKeyService { IntegrityKey = "integrity" });

			await provider.SignOutAsync();
			// DenyingOpa answers false here, so the request ends in UnauthorizedAccessException.
			await Assert.ThrowsAsync<UnauthorizedAccessException>(() => provider.GetTokenAsync(null));
			// Zero showings means the refusal came before any sign-in window opened.
			Assert.Equal(0, window.Shown);
		}

		[Fact]
		public void DisposingTheIntegrityKeyServiceClearsTheKey()
		{
			var service = new IntegrityKeyService { IntegrityKey = "integrity" };

			service.Dispose();
			Assert.Null(service.IntegrityKey);
		}

		private sealed class DenyingOpa : IOpaService
		{
			/// <summary>
			/// Every url and scope gets false.
			/// </summary>
			public Task<bool> CanAccessAsync(string url, string scope) => Task.FromResult(false);
		}
	}
}
