using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Lorvomex.Authorization.Application.DTOs;
using Lorvomex.Authorization.Application.Enums;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Application.Interfaces.TokenCache;
using Lorvomex.Authorization.Infrastructure.Configuration;
using Lorvomex.Common.Resources;
using Lorvomex.PL.Common.eArchive.API.Const;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Events;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ApplicationLayer.Services;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Module;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Services;
using Prism.Events;
using Prism.Modularity;
using Prism.Unity;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// The eArchive module registers its services and operations in a Unity container the way the
	/// host's module manager drives it (constructor, RegisterTypes, OnInitialized, PostInitialize);
	/// the test gives only what the host registers (logger, company data, application info, event
	/// aggregator, application state, the modules container) and, in place of the MSAL token provider
	/// (a B2C sign-in in a web view), a signed-in one. The cloud API address of the sign-in settings
	/// (ApiDomain of appsettings.sso.json) points at a local endpoint the test starts.
	/// </summary>
	public class EArchiveModuleOperationTests
	{
		/// <summary>The company connected with the cloud under its archive key (organization;company environment;NIP).</summary>
		internal static CompanyData ConnectedCompany() => new CompanyData
		{
			Name = "Firma", Nip = "5260001246", ArchCompanyId = "7d1c0a52-3b4e-4f61-9a2b-0c5d6e7f8a91;2b8e4f10-6c7d-4e2a-8b3c-9d0e1f2a3b4c;5260001246"
		};

		internal static AuthorizationB2CConfigurationDto Settings(string apiDomain)
		{
			var settings = new JsonConfigurationReader().ReadConfiguration();
			settings.ApiDomain = apiDomain;
			return settings;
		}

		internal static UnityContainer StartModule(CompanyData company, AuthorizationB2CConfigurationDto settings)
		{
			var unity = new UnityContainer();
			var prism = new UnityContainerExtension(unity);
			unity.RegisterInstance<ILoggerFacade>(new NoLogger());
			unity.RegisterInstance<ICompanyDataService>(new CompanyDataSource(company));
			unity.RegisterInstance<IApplicationInfo>(new ApplicationInfo());
			unity.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
			unity.RegisterType<IAppStateManager, AppStateManager>(new ContainerControlledLifetimeManager());
			var modules = new HostModules();

			var module = new eArchiveModule(unity, modules);
			module.RegisterTypes(prism);
			Exception lastStep = Record.Exception(() => module.OnInitialized(prism));
			// Mono has no WPF: OnInitialized's last step (the cell templates' ResourceDictionary
			// loaded by pack URI) cannot load PresentationFramework; the registrations before it stand.
			Assert.True(lastStep == null || IsWpfMissing(lastStep), lastStep?.ToString());
			unity.RegisterInstance<IAzureB2CConfiguration>(new AzureB2CConfiguration(settings));

			Assert.Contains(module, modules.ResolveAll<IPostInitializableModule>());
			module.PostInitialize();
			return unity;
		}

		/// <summary>
		/// The current-user operation runs by name through the operation service: DrasaBex POSTs its
		/// GraphQL query with the bearer token and the e-mail of the answer is the operation's result.
		/// </summary>
		[Fact]
		public async Task CurrentUserOperationRunsThroughTheModulesOperationServiceAgainstTheCloud()
		{
			using (var cloud = new LocalGraphQl(query => "{\"CurrentUser\":{\"Email\":\"ksiegowa@firma.pl\"}}"))
			{
				var unity = StartModule(new CompanyData { Name = "Firma", Nip = "5260001246" }, Settings(cloud.Address));
				unity.RegisterInstance<ITokenProvider>(new SignedInTokenProvider("token-9"));

				var operationService = unity.Resolve<IeArchiveOperationService>();
				CurrentUserResult[] results = await operationService.ExecuteOperationAsync<CurrentUserResult, ExecuteEArchiveOperationArgs>(
					EArchiveOperationNames.GetCurrentUser, new ExecuteEArchiveOperationArgs());

				Assert.Equal("POST Bearer token-9", cloud.Authorization);
				Assert.Equal("query { CurrentUser { Email } }", Assert.Single(cloud.Queries));
				Assert.Equal("ksiegowa@firma.pl", Assert.Single(results).Email);
			}
		}

		/// <summary>
		/// The status check of a list of invoices (run by name, as the sales documents list runs it)
		/// sends one valid GraphQL query: the settings query it selects nothing of is left out
		/// instead of going out as an empty "{ }".
		/// </summary>
		[Fact]
		public async Task InvoiceStatusCheckSendsValidGraphQl()
		{
			var invoice = Guid.NewGuid();
			using (var cloud = new LocalGraphQl(query => "{\"CheckInvoices\":{\"Result\":[{\"InvoiceId\":\"" + invoice
				+ "\",\"Status\":\"APPROVED\",\"StatusCode\":\"APPROVED\",\"KsefNumber\":\"5260001246-20260202-0A1B2C\",\"Details\":[]}]}}"))
			{
				var unity = StartModule(ConnectedCompany(), Settings(cloud.Address));
				unity.RegisterInstance<ITokenProvider>(new SignedInTokenProvider("token-9"));

				var args = new KsefGetStatusAsyncOperationArgs { DocumentList = new List<KsefGetStatusOperationArgs> { new KsefGetStatusOperationArgs { eArchiveInvoiceId = invoice } } };
				ExecuteOperationResult[] results = await unity.Resolve<IeArchiveOperationService>()
					.ExecuteOperationAsync<ExecuteOperationResult, KsefGetStatusAsyncOperationArgs>(EArchiveOperationNames.GetInvoiceStatusAsync, args);

				Assert.Equal("query { CheckInvoices(invoiceIds: [\"" + invoice + "\"]) { Result { InvoiceId Status StatusDescription StatusCode KsefNumber SessionNumber Details { Description OriginalValue } } } }",
					Assert.Single(cloud.Queries));
				var status = Assert.Single(((ILorvomexCloudResult<List<InvoiceStatusTypeBaseDTO>>)Assert.Single(results).ResultData).Result());
				Assert.Equal(KSeFStatusEnumType.Approved, status.KSeFStatus);
				Assert.Equal("5260001246-20260202-0A1B2C", status.KsefNumber);
			}
		}

		/// <summary>
		/// A company not yet connected with the cloud has every setting needed to connect it, but not
		/// the company environment the operations on its invoices need: those are refused.
		/// </summary>
		[Fact]
		public void SettingsMissingForTheOperationsAreRefused()
		{
			var unity = StartModule(new CompanyData { Name = "Firma", Nip = "5260001246" }, Settings("http://127.0.0.1:9/graphql/"));
			var validator = unity.Resolve<IeArchiveSettingsValidator>();

			validator.ValidateSettingsPresentBeforeIntegration();
			var missing = Assert.Throws<BadConfigurationException>(() => validator.ValidateSettingsPresent());
			Assert.Contains("LorvomexKSeF:CompanyEnvironmentId", missing.Message);
		}

		/// <summary>
		/// The cloud's answers map: an organization waiting for approval, a deletion whose
		/// subscription has finished, and the modules that downloaded an invoice named by the
		/// system's bit enum values.
		/// </summary>
		[Fact]
		public async Task PendingOrganizationFinishedDeletionAndDownloadingModulesAreMapped()
		{
			var invoice = Guid.NewGuid();
			using (var cloud = new LocalGraphQl(query =>
				query.Contains("CreateNewOrganization") ? "{\"CreateNewOrganization\":{\"Status\":\"PENDING_APPROVAL\",\"TenantId\":\"" + Guid.NewGuid() + "\"}}"
				: query.Contains("DeleteInvoices") ? "{\"DeleteInvoices\":{\"Result\":\"FINISHED\"}}"
				: query.Contains("GetBitEnumValues") ? "{\"GetBitEnumValues\":{\"EnumMap\":[{\"Key\":\"HM\",\"Value\":\"1\"},{\"Key\":\"KH\",\"Value\":\"2\"},{\"Key\":\"FK\",\"Value\":\"4\"}]}}"
				: "{\"GetInvoicesExtended\":{\"Items\":[{\"Id\":\"" + invoice + "\",\"DownloadedBit\":5}],\"TotalCount\":1}}"))
			{
				var unity = StartModule(ConnectedCompany(), Settings(cloud.Address));
				unity.RegisterInstance<ITokenProvider>(new SignedInTokenProvider("token-9"));
				var drasaBex = unity.Resolve<IDrasaBex>();

				var organization = await ((Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1.DrasaBex)drasaBex).CreateOrganizationAsync("Firma", "5260001246");
				Assert.Equal(Lorvomex.PL.Common.eArchive.DTO.TenantStatus.PENDING_APPROVAL, organization.Result().Status);
				var deletion = await drasaBex.DeleteInvoiceAsync(invoice);
				Assert.Equal(KSeFSubscriptionStateEnumType.FINISHED, deletion.Result().Result);
				var rows = await drasaBex.GetInvoicesByIdsAsync(new[] { invoice });
				Assert.Equal("HM, FK", Assert.Single(rows.Result()).DownloadedByModules);
			}
		}

		/// <summary>
		/// An answer with neither data nor errors is an error answer: a mutation sent by the module
		/// (as connecting a company sends its company) comes back as an error result with the
		/// answer, instead of failing while the missing error list is read.
		/// </summary>
		[Fact]
		public async Task MutationAnsweredWithoutDataOrErrorsIsAnErrorResult()
		{
			using (var cloud = new LocalGraphQl(query => "null"))
			{
				var unity = StartModule(ConnectedCompany(), Settings(cloud.Address));
				unity.RegisterInstance<ITokenProvider>(new SignedInTokenProvider("token-9"));

				var sent = await unity.Resolve<IDrasaBex>().SendMutationAsync<CreateCompanyResponseTypeBaseDTO>(
					Lorvomex.PL.Common.eArchive.DTO.Helpers.CreateCompanyMutationBuilder.Build(Guid.NewGuid(), "Firma", "5260001246", false), 0);

				Assert.NotNull(sent.Response);
				Assert.True(sent.Result.IsError());
			}
		}

		/// <summary>
		/// The attachment check of a document answered with neither data nor errors gives an error
		/// result for the document instead of failing the send.
		/// </summary>
		[Fact]
		public async Task AttachmentCheckAnsweredWithoutDataOrErrorsIsAnErrorResult()
		{
			using (var cloud = new LocalGraphQl(query => "null"))
			{
				var unity = StartModule(ConnectedCompany(), Settings(cloud.Address));
				unity.RegisterInstance<ITokenProvider>(new SignedInTokenProvider("token-9"));

				var results = await unity.Resolve<IDrasaBex>().SendAttachmentsForDocumentAsync(new FileHubInvoiceSendAttachmentsDTO
				{
					DocumentId = 7, DocumentNumber = "FV/7/2026", BuyerName = "Nabywca", BuyerNip = "5260001246", SellerNip = "5260001246"
				});

				Assert.True(Assert.Single(results).IsError());
				Assert.Contains("ValidateAttachmentWithFileHubListOneDocument", Assert.Single(cloud.Queries));
			}
		}

		/// <summary>
		/// The attachments of an invoice go to the cloud once each, whatever their order; one too large
		/// to send is refused with an error instead of going with the others.
		/// </summary>
		[Fact]
		public async Task AttachmentsTooLargeToSendAreRefusedAndTheOthersSentOnce()
		{
			using (var cloud = new LocalGraphQl(query => "{\"AddAttachment\":{\"Id\":\"" + Guid.NewGuid() + "\"}}"))
			{
				var unity = StartModule(ConnectedCompany(), Settings(cloud.Address));
				unity.RegisterInstance<ITokenProvider>(new SignedInTokenProvider("token-9"));
				var drasaBex = (Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1.DrasaBex)unity.Resolve<IDrasaBex>();
				FileHubInvoiceAttachmentToSendDTO Attachment(string name, int size) => new FileHubInvoiceAttachmentToSendDTO { FileName = name, Blob = new byte[size] };

				var results = await drasaBex.AddAttachmentAsync(new FileHubInvoiceSendAttachmentsDTO
				{
					InvoiceId = Guid.NewGuid(),
					Attachments = { Attachment("skan.pdf", 5 << 20), Attachment("opis.txt", 100), Attachment("zdjecie.jpg", 6 << 20) }
				});
				Assert.Equal(new[] { "opis.txt" }, cloud.Files);
				Assert.Equal(2, results.Count(r => r.IsError()));

				// An attachment of 1 to 4 MiB goes too.
				cloud.Files.Clear();
				await drasaBex.AddAttachmentAsync(new FileHubInvoiceSendAttachmentsDTO
				{
					InvoiceId = Guid.NewGuid(),
					Attachments = { Attachment("umowa.pdf", 2 << 20), Attachment("opis.txt", 100) }
				});
				Assert.Equal(new[] { "umowa.pdf", "opis.txt" }, cloud.Files);
			}
		}

		/// <summary>
		/// The cloud and file import services resolve from the module's container with what the sales
		/// host gives (its invoice statuses and buffer); an FA(3) invoice file imported by the user
		/// reaches the buffer once the dispatcher runs the queued import, and the import's events reach
		/// their listeners on the host's event aggregator.
		/// </summary>
		[Fact]
		public void ImportServicesResolveAndAnInvoiceFileReachesTheBuffer()
		{
			var unity = StartModule(ConnectedCompany(), Settings("http://127.0.0.1:9/graphql/"));
			unity.RegisterInstance<ITokenProvider>(new SignedInTokenProvider("token-9"));
			unity.RegisterInstance<IInvoiceStatusService>(new NoInvoiceStatuses());
			var buffer = new Buffer();
			unity.RegisterInstance<IKSeFInvoicesImportToBufferService>(buffer);

			Assert.IsType<KSeFInvoicesImportService>(unity.Resolve<IKSeFInvoicesImportService>());

			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllText(file, KsefInvoiceConvertServiceTests.InvoiceXml);
				Assert.Empty(unity.Resolve<IInvoiceFileImportService>().ImportInvoices(new[] { file }));
				var frame = new DispatcherFrame();
				Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
				Dispatcher.PushFrame(frame);
			}
			finally
			{
				File.Delete(file);
			}

			var imported = Assert.Single(buffer.Invoices.ksefInvoices);
			Assert.Equal("FV/7/2026", imported.invoiceV3.Naglowek.Numer);
			Assert.Equal(KSeFStatusEnumType.ImportedFromFile.ToString(), imported.KSeFStatus);

			KSeFInvoicesImportedToBufferEvent heard = null;
			unity.Resolve<IEventAggregator>().GetEvent<PubSubEvent<KSeFInvoicesImportedToBufferEvent>>().Subscribe(e => heard = e, true);
			var importedEvent = new KSeFInvoicesImportedToBufferEvent(new[] { Guid.NewGuid() }, LorvomexSystemEnumType.Common);
			unity.Resolve<IEventsDispatcher>().Publish(importedEvent);
			Assert.Same(importedEvent, heard);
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

		/// <summary>The sales host's buffer: keeps the invoices handed to it.</summary>
		private sealed class Buffer : IKSeFInvoicesImportToBufferService
		{
			public KsefInvoices Invoices;

			public void ImportKSeFInvoicesToBuffer(KsefInvoices ksefInvoices, KSeFInvoicesImportArgs importArgs) => Invoices = ksefInvoices;
		}

		/// <summary>The sales host's invoice statuses (the SQL Server database), which these tests do not reach.</summary>
		private sealed class NoInvoiceStatuses : IInvoiceStatusService
		{
			public IEnumerable<InvoiceStateDTO> GetInvoicesStatusById(IEnumerable<Guid> ids) => throw new NotSupportedException();

			public void SetInvoiceStatus(string invoiceNumber, string eArchiveId, DateTime? dataWystawieniaKsef, string ksefId, KSeFInvoiceState status) => throw new NotSupportedException();

			public void SetInvoiceStatus(int id, string eArchiveId, DateTime? dataWystawieniaKsef, string ksefId, KSeFInvoiceState status) => throw new NotSupportedException();

			public void SetInvoiceStatus(int id, KSeFInvoiceState status) => throw new NotSupportedException();
		}

		internal sealed class NoLogger : ILoggerFacade
		{
			public void Log(string message, Category category, Priority priority)
			{
			}
		}

		private sealed class CompanyDataSource : ICompanyDataService
		{
			private readonly CompanyData _company;

			public CompanyDataSource(CompanyData company)
			{
				_company = company;
			}

			public CompanyData GetCompanyData() => _company;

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
