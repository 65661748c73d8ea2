using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Enums;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Application.Interfaces.TokenCache;
using Lorvomex.Authorization.Infrastructure.Configuration;
using Lorvomex.Common.Resources;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.Module;
using Microsoft.Practices.Prism.Logging;
using Newtonsoft.Json.Linq;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Interfaces;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Services;
using Prism.Modularity;
using Prism.Unity;
using Unity;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// The eArchive module registers its services and operations in a Unity container the way the
	/// host's module manager drives it (constructor, RegisterTypes, OnInitialized, PostInitialize);
	/// the test gives only what the host registers (logger, company data, application info, the
	/// modules container) and, in place of the MSAL token provider (a B2C sign-in in a web view), a
	/// signed-in one. The cloud API address of the sign-in settings (ApiDomain of appsettings.sso.json)
	/// points at a local endpoint the test starts. The current-user operation then runs by name through
	/// the operation service: DrasaBex POSTs its GraphQL query with the bearer token and the e-mail of
	/// the answer comes back as the operation's result.
	/// </summary>
	public class EArchiveModuleOperationTests
	{
		[Fact]
		public async Task CurrentUserOperationRunsThroughTheModulesOperationServiceAgainstTheCloud()
		{
			int port = FreePort();
			string apiDomain = "http://127.0.0.1:" + port + "/graphql/";
			var listener = new HttpListener();
			listener.Prefixes.Add(apiDomain);
			listener.Start();
			try
			{
				var unity = new UnityContainer();
				var prism = new UnityContainerExtension(unity);
				unity.RegisterInstance<ILoggerFacade>(new NoLogger());
				unity.RegisterInstance<ICompanyDataService>(new CompanyDataSource());
				unity.RegisterInstance<IApplicationInfo>(new ApplicationInfo());
				var modules = new HostModules();

				var module = new eArchiveModule(unity, modules);
				module.RegisterTypes(prism);
				Exception lastStep = Record.Exception(() => module.OnInitialized(prism));
				// Mono has no WPF: OnInitialized's last step (the cell templates' ResourceDictionary
				// loaded by pack URI) cannot load PresentationFramework; the registrations before it stand.
				Assert.True(lastStep == null || IsWpfMissing(lastStep), lastStep?.ToString());

				var settings = new JsonConfigurationReader().ReadConfiguration();
				settings.ApiDomain = apiDomain;
				unity.RegisterInstance<IAzureB2CConfiguration>(new AzureB2CConfiguration(settings));
				unity.RegisterInstance<ITokenProvider>(new SignedInTokenProvider("token-9"));

				Assert.Contains(module, modules.ResolveAll<IPostInitializableModule>());
				module.PostInitialize();

				JObject posted = null;
				string method = null, authorization = null;
				Task serve = Task.Run(async () =>
				{
					HttpListenerContext context = await listener.GetContextAsync();
					method = context.Request.HttpMethod;
					authorization = context.Request.Headers["Authorization"];
					using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
						posted = JObject.Parse(await reader.ReadToEndAsync());
					byte[] answer = Encoding.UTF8.GetBytes("{\"data\":{\"CurrentUser\":{\"Email\":\"ksiegowa@firma.pl\"}}}");
					context.Response.ContentType = "application/json";
					await context.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
					context.Response.Close();
				});

				var operationService = unity.Resolve<IeArchiveOperationService>();
				CurrentUserResult[] results = await operationService.ExecuteOperationAsync<CurrentUserResult, ExecuteEArchiveOperationArgs>(
					EArchiveOperationNames.GetCurrentUser, new ExecuteEArchiveOperationArgs());
				await serve;

				Assert.Equal("POST", method);
				Assert.Equal("Bearer token-9", authorization);
				Assert.Equal("query { CurrentUser { Email } }", (string)posted["query"]);
				Assert.Equal("ksiegowa@firma.pl", Assert.Single(results).Email);
			}
			finally
			{
				listener.Stop();
			}
		}

		private static bool IsWpfMissing(Exception e)
		{
			for (; e != null; e = e.InnerException)
			{
				if (e is FileNotFoundException || e is TypeLoadException)
					return e.Message.Contains("PresentationFramework") || e.Message.Contains("PresentationCore")
						|| e.Message.Contains("System.Xaml") || e.Message.Contains("ResourceDictionary");
			}
			return false;
		}

		private static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>The host's modules container, which the module casts to the shared objects container.</summary>
		private sealed class HostModules : IModulesContainer, IObjectsContainer
		{
			private readonly List<object> _items = new List<object>();

			public void Register(IModule module) => _items.Add(module);

			public void Register(object obj) => _items.Add(obj);

			public IEnumerable<T> ResolveAll<T>()
			{
				foreach (var item in _items)
					if (item is T found)
						yield return found;
			}
		}

		/// <summary>A user already signed in to the cloud: hands out its token for any scopes.</summary>
		private sealed class SignedInTokenProvider : ITokenProvider
		{
			private readonly string _token;

			public SignedInTokenProvider(string token)
			{
				_token = token;
			}

			public string[] ApiScopes => new string[0];

			public Task<string> GetTokenAsync(IEnumerable<string> scopes) => Task.FromResult(_token);

			public Task<string> GetAccessTokenForScopesAsync(string[] scopes) => Task.FromResult(_token);

			public Task<bool> IsUserSignedInAsync() => Task.FromResult(true);

			public Task<string> GetCurrentAccoutNameAsync() => Task.FromResult("ksiegowa@firma.pl");

			public Task SignOutAsync() => Task.FromResult(0);

			public void SetTokenCacheHandlers(Func<TokenCacheAccessArgs, Task> beforeAccessAsync, Func<TokenCacheAccessArgs, Task> afterAccessAsync)
			{
			}

			public void SetAuthMode(AuthMode mode)
			{
			}

			public void SetOpaService(IOpaService opaService)
			{
			}

			public void Dispose()
			{
			}
		}

		private sealed class NoLogger : ILoggerFacade
		{
			public void Log(string message, Category category, Priority priority)
			{
			}
		}

		private sealed class CompanyDataSource : ICompanyDataService
		{
			public CompanyData GetCompanyData() => new CompanyData { Name = "Firma", Nip = "5260001246" };

			public void ModifyCompanyData(CompanyData companyData)
			{
			}
		}

		private sealed class ApplicationInfo : IApplicationInfo
		{
			public string ProductName => "HM";
			public string ProductNameWithLine => "HM";
			public string ProductNameWithLineAndCompany => "HM";
			public string ProductNameWithLineAndCompanyAndVersion => "HM";
			public Version ProductVersion => new Version(1, 0);
			public string ModuleCode => "HM";
			public string Copyright => "";
			public List<string> OuterCopyrights => new List<string>();
			public AppDistribution Distribution => default(AppDistribution);
			public SageProductLine ProductLine => default(SageProductLine);
			public string ProductLineName => "";
		}
	}
}
