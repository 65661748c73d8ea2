/*
 * Checks registrations that HandelCoreTestModule makes in a Unity container already holding a stub
 * log-in service. The document type repository resolves to one instance until the stub raises
 * UserLoggedOff, and to a new one after that. The contractor service resolves to
 * ContractorServiceWithUI.
 */
using System;
using System.ComponentModel;
using PrilaDex.Common.Application;
using PrilaDex.Cyvetro.Handel.Core.Module.Services;
using PrilaDex.Handel.Core.Module;
using PrilaDex.Handel.Dal;
using PrilaDex.Handel.Interfaces.Services.Documents;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Services;
using Prism.Ioc;
using Prism.Unity;
using Xunit;

namespace Backend.Tests.Handel
{
	public class HandelCoreTestModuleRegistrationTests
	{
		[Fact]
		public void SessionCachedRepositoryIsSharedUntilTheUserLogsOff()
		{
			// The core module's test configuration registers the document type repository with an
			// ExplicitLifetimeManager tied to the log-off reset: one instance per session.
			var container = new UnityContainerExtension();
			var loginService = new LoginServiceStub();
			// The stub is registered before RegisterTypes, so the log-in service the module's
			// registrations use is the same instance that is logged off later.
			container.RegisterInstance<ILoginService>(loginService);
			var module = new HandelCoreTestModule(container, new ModulesContainer());

			module.RegisterTypes(container);

			var first = container.Resolve<IDocumentTypeRepository>();
			Assert.Same(first, container.Resolve<IDocumentTypeRepository>());

			loginService.LogOff();

			var afterLogOff = container.Resolve<IDocumentTypeRepository>();
			// After log-off a new instance is built, and it is then cached again for every later
			// resolve.
			Assert.NotSame(first, afterLogOff);
			Assert.Same(afterLogOff, container.Resolve<IDocumentTypeRepository>());
		}

		[Fact]
		public void ContractorServiceResolvesToAnImplementation()
		{
			var container = new UnityContainerExtension();
			container.RegisterInstance<ILoginService>(new LoginServiceStub());
			var module = new HandelCoreTestModule(container, new ModulesContainer());

			module.RegisterTypes(container);

			Assert.IsType<ContractorServiceWithUI>(container.Resolve<IContractorService>());
		}

		/// <summary>
		/// Stands in for the log-in service: CurrentUser is null and the authentication calls do
		/// nothing. Only LogOff raises an event, UserLoggedOff with empty arguments, and the other
		/// events are never raised.
		/// </summary>
		internal class LoginServiceStub : ILoginService
		{
			public User CurrentUser => null;

			public bool IsIntegratedLoginPossible { get; set; }

			public event EventHandler<LoggingCancelEventArgs> UserLoggingOn;

			public event EventHandler<CancelEventArgs> UserLoggingOff;

			public event EventHandler<EventArgs> UserLoggedOn;

			public event EventHandler<EventArgs> UserLoggedOff;

			public event EventHandler<EventArgs> LoginRequired;

			public void AuthenticateUser()
			{
			}

			public void AuthenticateUser(string login, bool integrated, string password)
			{
			}

			public void ResetAuthenticatedUser()
			{
			}

			public void LogOff()
			{
				UserLoggedOff?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
