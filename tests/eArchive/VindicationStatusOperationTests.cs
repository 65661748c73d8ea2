/*
 * Two tests build a plain Unity container with Start and run the vindication status operation by
 * name through its operation service. The REST client sends to an HttpListener on a free loopback
 * port, and a background task answers each request. Start registers the services as singletons and
 * adds the session and document recorders the tests inspect. It registers the operation under its
 * name last, so a test calls Start before ExecuteOperation. Each test starts its listener before
 * any request goes out and stops it in finally, so the port is freed even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.DTOs;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Infrastructure.Configuration;
using Lorvomex.Common.Resources;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.API.Vindication.Models;
using Lorvomex.PL.Common.eArchive.Infrastructure.Config;
using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.Managers;
using Lorvomex.PL.Common.eArchive.Infrastructure.Operations;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi;
using Lorvomex.PL.Common.eArchive.Infrastructure.Services;
using Lorvomex.PL.Common.eArchive.Module;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Services;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// The vindication status operation, registered in the operation service under its name as the
	/// eArchive module registers it, run by name: the cloud configuration leads the REST client to a
	/// local eBiuro endpoint the test starts (PUT .../v2/company/{company environment}/vindication/{document}/status
	/// with the bearer token), and the status it answers is written to the document.
	/// </summary>
	public class VindicationStatusOperationTests
	{
		[Fact]
		public void StatusOfTheDocumentIsFetchedFromTheCloudAndStored()
		{
			// The prefix gets a trailing slash because HttpListener needs one, while eBiuro itself
			// goes into the configuration without it; the asserted path shows the client appending
			// "/v2/company/..." to it.
			int port = FreePort();
			string eBiuro = "http://127.0.0.1:" + port + "/ebiuro";
			var listener = new HttpListener();
			listener.Prefixes.Add(eBiuro + "/");
			listener.Start();
			try
			{
				var companyEnvironment = Guid.NewGuid();
				var document = Guid.NewGuid();
				var documents = new DocumentStatuses();
				var operationService = Start(eBiuro, companyEnvironment, new SignedInSession("token-7"), documents).Resolve<IeArchiveOperationService>();

				string method = null, path = null, authorization = null;
				// ExecuteOperation is synchronous and blocks until the answer arrives, so the
				// server must already be waiting in another task; this task serves exactly one
				// request and keeps what it saw in the locals asserted below.
				Task serve = Task.Run(async () =>
				{
					HttpListenerContext context = await listener.GetContextAsync();
					method = context.Request.HttpMethod;
					path = context.Request.Url.AbsolutePath;
					authorization = context.Request.Headers["Authorization"];
					// The parsed sentAt can only reach SentAt through the four-argument
					// UpdateDocumentsStatusByDocumentGuid, so the SentAt assertion also shows
					// which overload the operation called.
					byte[] answer = Encoding.UTF8.GetBytes("{\"status\":\"SENT\",\"rejectionReason\":\"\",\"sentAt\":\"2026-03-04T05:06:07\"}");
					context.Response.ContentType = "application/json";
					await context.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
					context.Response.Close();
				});

				var args = new VindicationGetStatusOperationArgs(document.ToString());
				ExecuteOperationResult[] results = operationService.ExecuteOperation(EArchiveOperationNames.GetVindicationStatus, args);
				// The Wait result is ignored: if no request arrives within ten seconds, method
				// stays null and the first assertion fails instead of the test hanging.
				serve.Wait(TimeSpan.FromSeconds(10));

				Assert.Equal("PUT", method);
				// The company environment in the path is the middle part of the archive key that
				// Start builds as "org-1;{environment};5260001246".
				Assert.Equal("/ebiuro/v2/company/" + companyEnvironment + "/vindication/" + document + "/status", path);
				Assert.Equal("Bearer token-7", authorization);
				Assert.NotEmpty(results);
				Assert.Equal(document.ToString(), documents.Guid);
				Assert.Equal("SENT", documents.Status);
				Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), documents.SentAt);
			}
			finally
			{
				listener.Stop();
			}
		}

		/// <summary>
		/// A status query or a send to vindication that the service fails for another reason than the
		/// sign-in (the document not found, a server error) keeps the user signed in; one refused
		/// with 401 signs the session out.
		/// </summary>
		[Fact]
		public async Task OnlyAnAnswerRefusingTheSignInLogsTheSessionOut()
		{
			int port = FreePort();
			string eBiuro = "http://127.0.0.1:" + port + "/ebiuro";
			var listener = new HttpListener();
			listener.Prefixes.Add(eBiuro + "/");
			listener.Start();
			try
			{
				var session = new SignedInSession("token-7");
				var container = Start(eBiuro, Guid.NewGuid(), session, new DocumentStatuses());
				var operationService = container.Resolve<IeArchiveOperationService>();
				var args = new VindicationGetStatusOperationArgs(Guid.NewGuid().ToString());

				// Each Answer task serves a single request, so every call gets a fresh Answer
				// started before it; a 404 must leave Logouts at 0 and the following 401 must
				// raise it to 1.
				Task serve = Answer(listener, HttpStatusCode.NotFound);
				Assert.ThrowsAny<Exception>(() => operationService.ExecuteOperation(EArchiveOperationNames.GetVindicationStatus, args));
				// Awaiting the server before the next Answer keeps two tasks from waiting on the
				// listener at once, which would leave open which of them takes the next request.
				await serve;
				Assert.Equal(0, session.Logouts);

				serve = Answer(listener, HttpStatusCode.Unauthorized);
				Assert.ThrowsAny<Exception>(() => operationService.ExecuteOperation(EArchiveOperationNames.GetVindicationStatus, args));
				await serve;
				Assert.Equal(1, session.Logouts);

				var documents = new List<VindicationDocument> { new VindicationDocument { uuid = Guid.NewGuid().ToString(), invoiceNumber = "FV/7/2026", grossAmount = 123m, netAmount = 100m } };
				var contractor = new VindicationContractor { uuid = Guid.NewGuid().ToString(), taxNumber = "5260001246", companyName = "Nabywca" };
				// The client is resolved from the same container, so it shares the SignedInSession
				// and its Logouts count with the operation service. Unlike ExecuteOperation, it
				// reports a failing answer as an error result rather than throwing.
				var client = container.Resolve<IeBiuroCloudClient>();

				// A 500 answer must leave the count at 1, and only the next 401 may move it to 2.
				serve = Answer(listener, HttpStatusCode.InternalServerError);
				Assert.True((await client.SendInvoicesToVindication(documents, contractor)).IsError());
				await serve;
				Assert.Equal(1, session.Logouts);

				serve = Answer(listener, HttpStatusCode.Unauthorized);
				Assert.True((await client.SendInvoicesToVindication(documents, contractor)).IsError());
				await serve;
				Assert.Equal(2, session.Logouts);
			}
			finally
			{
				listener.Stop();
			}
		}

		/// <summary>Answers the next request with the status and its reason as a plain-text body.</summary>
		private static Task Answer(HttpListener listener, HttpStatusCode status) => Task.Run(async () =>
		{
			HttpListenerContext context = await listener.GetContextAsync();
			// The body is the enum name, for example "NotFound" for 404 or "Unauthorized" for 401.
			byte[] answer = Encoding.UTF8.GetBytes(status.ToString());
			context.Response.StatusCode = (int)status;
			context.Response.ContentType = "text/plain";
			await context.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
			context.Response.Close();
		});

		/// <summary>
		/// The container as the eArchive module fills it for the vindication operations, with the
		/// cloud configuration leading the REST client to the local eBiuro endpoint.
		/// </summary>
		private static UnityContainer Start(string eBiuro, Guid companyEnvironment, IAuthSessionManager session, IVindicationDocumentService documents)
		{
			var container = new UnityContainer();
			// The container registers itself as IUnityContainer, so constructors that take one
			// receive this same container.
			container.RegisterInstance<IUnityContainer>(container);
			container.RegisterType<IeArchiveServiceFactory, ServiceFactory>(new ContainerControlledLifetimeManager());
			container.RegisterType<IeArchiveOperationService, eAchiveOperationService>(new ContainerControlledLifetimeManager());
			// Only the Domain of the "eBiuro" application leads to the listener; the tests read
			// back none of the other settings.
			container.RegisterInstance<IAzureB2CConfiguration>(new AzureB2CConfiguration(new AuthorizationB2CConfigurationDto
			{
				AuthDomain = "127.0.0.1",
				TenantName = "local",
				PolicySignUpSignIn = "B2C_1_signin",
				ClientId = "client",
				ApiDomain = "127.0.0.1",
				Applications = new Dictionary<string, ApplicationConfigurationDto>
				{
					{ "eBiuro", new ApplicationConfigurationDto { Domain = eBiuro, Scope = "ebiuro.api" } },
					{ "Ksef", new ApplicationConfigurationDto { Domain = "127.0.0.1", Scope = "ksef.api" } }
				},
				CloudFunctions = new Dictionary<string, CloudFunctionDataDto> { { "Opa", new CloudFunctionDataDto() } }
			}));
			// The archive key is organization;company environment;NIP, and its middle part must
			// equal companyEnvironment for the path assertion to hold.
			container.RegisterInstance<ICompanyDataService>(new CompanyDataSource("org-1;" + companyEnvironment + ";5260001246"));
			container.RegisterInstance<IApplicationInfo>(new ApplicationInfo());
			container.RegisterType<IClientConfig, CloudClientConfig>(new ContainerControlledLifetimeManager());
			container.RegisterType<IeArchiveSettingsValidator, SettingsValidator>(new ContainerControlledLifetimeManager());
			container.RegisterType<IHttpRequestManager, HttpRequestCoreManager>(new ContainerControlledLifetimeManager());
			container.RegisterType<IRestApiClient, SimpleRestApiClient>(new ContainerControlledLifetimeManager());
			container.RegisterType<IeBiuroCloudClient, eBiuroCloudClient>(new ContainerControlledLifetimeManager());
			container.RegisterInstance<IAuthSessionManager>(session);
			container.RegisterInstance<IVindicationDocumentService>(documents);

			// The operation is registered on the singleton operation service after every
			// dependency is in place; the tests resolve that same instance, so they see the
			// registration.
			container.Resolve<IeArchiveOperationService>().RegisterOperation<VindicationGetStatusOperation>(EArchiveOperationNames.GetVindicationStatus);
			return container;
		}

		/// <summary>
		/// Binding to port 0 lets the system choose a free port. The probe is stopped at once so
		/// the HttpListener can bind that port afterwards.
		/// </summary>
		private static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>The signed-in user's session: hands out its token and counts its logouts.</summary>
		private sealed class SignedInSession : IAuthSessionManager
		{
			private readonly string _token;

			public SignedInSession(string token)
			{
				_token = token;
			}

			public Task<string> GetTokenAsync(bool withLogin = false) => Task.FromResult(_token);

			public Task<string> GetTokenAsync(string scope, bool login = true) => Task.FromResult(_token);

			public Task<bool> IsLoggedAsync() => Task.FromResult(true);

			/// <summary>
			/// LogoutAsync increments this count on every call, silent or not, and the second test
			/// reads it after each answer.
			/// </summary>
			public int Logouts;

			public Task<bool> LogoutAsync(bool silent = false)
			{
				Logouts++;
				return Task.FromResult(true);
			}

			public Task ClearCachedSessionAsync() => Task.FromResult(0);

			public Task<string> GetCurrentUserNameAsync() => Task.FromResult("user");

			public (string, bool) GetDesktopUser(string cloudEmail) => (cloudEmail, true);
		}

		/// <summary>Keeps the status written to the document.</summary>
		private sealed class DocumentStatuses : IVindicationDocumentService
		{
			/// <summary>
			/// These fields keep only the last call's values. GetDocumentStatus returns the last
			/// Status whatever guid it is given.
			/// </summary>
			public string Guid, Status;
			public DateTime SentAt;

			public void UpdateDocumentsStatusByDocumentGuid(string documentGuid, string status)
			{
				Guid = documentGuid;
				Status = status;
			}

			/// <summary>
			/// This is the only overload that sets SentAt; it drops rejectionReason.
			/// </summary>
			public void UpdateDocumentsStatusByDocumentGuid(string documentGuid, string status, string rejectionReason, DateTime sentData)
			{
				Guid = documentGuid;
				Status = status;
				SentAt = sentData;
			}

			public string GetDocumentStatus(string documentGuid) => Status;
		}

		/// <summary>The company, connected with the cloud under its archive key (organization;company environment;NIP).</summary>
		private sealed class CompanyDataSource : ICompanyDataService
		{
			private readonly CompanyData _data;

			/// <summary>
			/// The company's name and NIP are fixed here; only the archive key comes from the
			/// caller.
			/// </summary>
			public CompanyDataSource(string archCompanyId)
			{
				_data = new CompanyData { Name = "Firma", Nip = "5260001246", ArchCompanyId = archCompanyId };
			}

			public CompanyData GetCompanyData() => _data;

			public void ModifyCompanyData(CompanyData companyData)
			{
			}
		}

		/// <summary>
		/// Every product-name property and ModuleCode return "HM", and the enum properties return
		/// their default values.
		/// </summary>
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
