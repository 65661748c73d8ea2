/*
 * Provides the collaborators the bulk-run tests inject: a fixed clock, login detail holders, a
 * loggable action built on the real CompanyActionBase, and fakes of the company scope, session
 * scope, modules factory and dialog service. Each of these that is given the shared List<string>
 * appends a short entry per call, so tests can assert the exact order across all of them.
 * FakeCompanyScopeFactory holds the state that every scope it creates reads: the log, the queue of
 * Start failures and the upgrade flag.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using Lorvomex.Common.Defs;
using Lorvomex.MultiCompanyActions.Application.Services;
using Lorvomex.MultiCompanyActions.Business.Actions;
using Lorvomex.MultiCompanyActions.Business.Models.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Enums;
using Lorvomex.MultiCompanyActions.Interfaces.Factories;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using Lorvomex.MultiCompanyActions.References.CompanyScope.Interfaces;
using Lorvomex.MultiCompanyActions.References.Interfaces;

namespace Backend.Tests.MultiCompanyActions
{
	// Stand-ins for the program side of a bulk run (no SQL Server here): every step goes into one shared log.

	internal sealed class FixedClock : IDateTimeProvider
	{
		/// <summary>
		/// Returns the same instant on every call, so start and stop times in reports repeat from
		/// run to run.
		/// </summary>
		public DateTime Now() => new DateTime(2020, 5, 1, 14, 30, 0);
	}

	/// <summary>
	/// The server name is fixed. Login, password and backup path start null, and IsIntegrated
	/// starts false, unless a test sets them.
	/// </summary>
	internal sealed class TestDatabaseLogin : IDatabaseLoginDetails
	{
		public TestDatabaseLogin(string companyName, string databaseName)
		{
			CompanyName = companyName;
			DatabaseName = databaseName;
			ServerName = "SRV";
		}

		public string CompanyName { get; }
		public string DatabaseName { get; }
		public string ServerName { get; }
		public string BackupLocationPath { get; set; }
		public SecureString Login { get; set; }
		public SecureString Password { get; set; }
		public bool IsIntegrated { get; set; }
	}

	internal sealed class TestCompanyLogin : ICompanyLoginDetails
	{
		public SecureString Login { get; set; }
		public SecureString Password { get; set; }
		public bool IsIntegrated { get; set; }
	}

	/// <summary>
	/// A test-local action on the real base: logs "name@database" when it runs; it may fail validation, or throw
	/// once on its first run.
	/// </summary>
	internal sealed class LoggingAction : CompanyActionBase
	{
		private readonly List<string> _log;
		private readonly string _label;

		/// <summary>
		/// Fills the base's protected ActionName and _description, so the label also becomes the
		/// report's description.
		/// </summary>
		public LoggingAction(IActionNames name, string label, List<string> log) : base(new FixedClock())
		{
			ActionName = name;
			_description = label;
			_label = label;
			_log = log;
		}

		public bool FailValidation { get; set; }
		public Exception ThrowOnce { get; set; }
		public bool ReportError { get; set; }

		public override IActionReport Execute()
		{
			// A non-null report from the base ends the call without running the action; only a
			// null result lets Run go ahead.
			return base.Execute() ?? Run();
		}

		private IActionReport Run()
		{
			if (ThrowOnce != null)
			{
				// ThrowOnce is cleared before the throw, so a retry of the same instance runs
				// normally.
				var e = ThrowOnce;
				ThrowOnce = null;
				throw e;
			}

			// Uses the database login set on the action, so the same label logs a different entry
			// for each company.
			_log.Add(_label + "@" + _databaseLoginDetails.DatabaseName);
			// The error is added after the log entry, so the action counts as having run while its
			// report carries an error.
			if (ReportError)
				_validationErrors.Add(new Exception(_label + " failed"));
			// The stop time comes from the fixed clock and is set before GetReport builds the
			// report.
			_actionStopTime = _dateTimeProvider.Now();
			return GetReport();
		}

		protected override bool Validate()
		{
			// The error is recorded first, and base.Validate then decides the result. The tests
			// expect that result to be a failure.
			if (FailValidation)
				_validationErrors.Add(new ArgumentException(_label + " not set up"));
			return base.Validate();
		}
	}

	internal sealed class FakeCompanyScope : ICompanyScope
	{
		private readonly FakeCompanyScopeFactory _factory;

		public FakeCompanyScope(FakeCompanyScopeFactory factory)
		{
			_factory = factory;
		}

		/// <summary>
		/// Read from the factory, so all scopes share one upgrade flag. No test here sets it, so a
		/// conversion sees no upgrade.
		/// </summary>
		public bool DidExecuteDbUpgrade => _factory.UpgradeDone;

		public void Start(IDatabaseLoginDetails databaseLoginDetails, ICompanyLoginDetails companyLoginDetails, bool isDbConversion)
		{
			// The entry is logged before any failure is thrown, so a failed start still shows in
			// the log. The " conversion" suffix marks a conversion start.
			_factory.Log.Add("start " + databaseLoginDetails.DatabaseName + (isDbConversion ? " conversion" : ""));
			// An empty queue or a null entry lets the start succeed. Each call consumes at most
			// one entry.
			if (_factory.StartFailures.Count > 0)
			{
				var e = _factory.StartFailures.Dequeue();
				if (e != null)
					throw e;
			}
		}

		public void SetAllowUpgrade(bool allowUpgrade) => _factory.Log.Add("allow upgrade " + allowUpgrade);
		public void SubscribeStopUpgradeEvents() { }
		public void UnsubscribeStopUpgradeEvents() { }
		public void CloseDatabase() => _factory.Log.Add("close");
		public bool IsSqlInSupportedVersion() => true;
		public void Dispose() => _factory.Log.Add("dispose scope");
	}

	internal sealed class FakeCompanyScopeFactory : ICompanyScopeFactory
	{
		public FakeCompanyScopeFactory(List<string> log)
		{
			Log = log;
		}

		public List<string> Log { get; }
		/// <summary>
		/// One entry per Start, in order: null lets it open, an exception makes it fail.
		/// </summary>
		public Queue<Exception> StartFailures { get; } = new Queue<Exception>();
		public bool UpgradeDone { get; set; }

		/// <summary>
		/// Each call returns a new scope tied to this factory's shared log, failure queue and
		/// upgrade flag.
		/// </summary>
		public ICompanyScope CreateCompanyScope() => new FakeCompanyScope(this);
	}

	internal sealed class FakeSessionScopeFactory : ISessionScopeFactory
	{
		private readonly List<string> _log;

		public FakeSessionScopeFactory(List<string> log)
		{
			_log = log;
		}

		public IDisposable CreateSessionScope(IEnumerable<AssemblyName> assemblyNames)
		{
			_log.Add("open session");
			// Disposing the returned object writes "close session", so a using block around the
			// run logs the close.
			return new Closing(() => _log.Add("close session"));
		}

		private sealed class Closing : IDisposable
		{
			private readonly Action _onDispose;
			public Closing(Action onDispose) { _onDispose = onDispose; }
			public void Dispose() => _onDispose();
		}
	}

	internal sealed class FakeModulesFactory : IFModulesVersionFactory
	{
		private readonly List<string> _log;

		public FakeModulesFactory(List<string> log)
		{
			_log = log;
		}

		public Dictionary<string, IRegisteredModule> GetRegisteredModules()
		{
			_log.Add("read modules");
			// The module map is always empty; the tests check only that it is read and registered.
			return new Dictionary<string, IRegisteredModule>();
		}

		public void RegisterModulesFromList(Dictionary<string, IRegisteredModule> registeredModules) => _log.Add("register modules");
	}

	internal sealed class FakeDialogService : IMultiCompanyDialogService
	{
		public List<string> Asked { get; } = new List<string>();
		/// <summary>
		/// What GetCredentials answers; null is a cancelled prompt.
		/// </summary>
		public ILoginDetails Credentials { get; set; }

		public bool DoCopyUserPolicy(string targetCompanyName) => false;
		public void GetAdminCredentials(EventHandler<EventArgsLoginChanged> companyLoginChangedHandler) { }

		/// <summary>
		/// Records which prompt was shown ("db " or "company " plus the name) and returns the same
		/// Credentials every time, including null.
		/// </summary>
		public ILoginDetails GetCredentials(string companyName, bool isDb)
		{
			Asked.Add((isDb ? "db " : "company ") + companyName);
			return Credentials;
		}
	}
}
