/*
 * Checks the real action factory and company-set factory, wired with the fakes from
 * MultiCompanyFakes. Each known action name must produce its own action class, and that action
 * must report the same name back. An unknown name must throw NotImplementedException whose message
 * is the name. The set factory must build one company set per database in the parameters and run
 * them all inside one session. The shared log pins the order of scope and session calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using Lorvomex.Common.Defs.Interfaces;
using Lorvomex.MultiCompanyActions.Application.Actions.User;
using Lorvomex.MultiCompanyActions.Application.Factories;
using Lorvomex.MultiCompanyActions.Business.Actions.Database;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Enums;
using Lorvomex.MultiCompanyActions.Interfaces.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.MultiCompanyService;
using Lorvomex.MultiCompanyActions.Interfaces.Permissions;
using Lorvomex.MultiCompanyActions.References.Backup;
using Lorvomex.MultiCompanyActions.References.LoginService;
using Lorvomex.MultiCompanyActions.References.Users;
using Xunit;

namespace Backend.Tests.MultiCompanyActions
{
	/// <summary>
	/// The real factories: an action per name, and a company set per database holding the actions asked for.
	/// </summary>
	public class ActionFactoryTests
	{
		/// <summary>
		/// Parameter bag handed to the factories. The collection properties default to empty
		/// arrays, so a test that sets one list need not fill the others; the remaining properties
		/// stay null.
		/// </summary>
		private sealed class Params : IGeneralMultiCompanyParams
		{
			public IEnumerable<IDatabaseLoginDetails> DatabaseLoginDetailList { get; set; } = new IDatabaseLoginDetails[0];
			public ICompanyLoginDetails CompanyLoginDetails { get; set; } = new TestCompanyLogin();
			public IEnumerable<IActionNames> ActionNames { get; set; } = new IActionNames[0];
			public IEnumerable<AssemblyName> AssemblyNames { get; set; }
			public ILoginDetails NewUserLoginDetails { get; set; }
			public SecureString TargetUserLogin { get; set; }
			public SecureString NewPassword { get; set; }
			public IPermissionFullCompareDataSet SourcePermissionFullCompareData { get; set; }
			public IEnumerable<ISTEffPerm> SourceUserPermissions { get; set; } = new ISTEffPerm[0];
		}

		/// <summary>
		/// Passed to ActionFactory only because its constructor takes a permissions service.
		/// CopyPermissions throws, so a test that reached it would fail.
		/// </summary>
		private sealed class NoPermissions : IMultiCompanyPermissionsService
		{
			public bool CopyPermissions(int targetUserId, int loggedInUserId, bool didUserExists, IEnumerable<ISTEffPerm> sourcePermissionRange,
				ICollection<ISTEffPerm> sourceRemovedPermissions, IPermissionFullCompareDataSet sourcePermissionFullCompareData) => throw new NotImplementedException();
		}

		/// <summary>
		/// An action name the factory is expected to refuse. Name and ToString return the same
		/// text, so the test can compare it with the exception message.
		/// </summary>
		private sealed class UnknownName : IActionNames
		{
			public string Name => "DatabaseRestore";
			public override string ToString() => Name;
		}

		/// <summary>
		/// Builds a fresh ActionFactory on each call from the reference factories and the fakes.
		/// FixedClock keeps any time stamps the actions take fixed.
		/// </summary>
		private static ActionFactory Factory() => new ActionFactory(new DBAdministratorFactory(), new FUsersFactory(), new NoPermissions(),
			new FLoginServiceFactory(), new FakeDialogService(), new FixedClock());

		[Fact]
		public void Each_action_name_gives_its_action()
		{
			var factory = Factory();
			// Every action in the test is built against this one database, which carries a backup
			// path as well as its names.
			var database = new TestDatabaseLogin("Firma A", "DB_A") { BackupLocationPath = "C:\\Kopie" };
			var names = new IActionNames[]
			{
				ActionNames.DatabaseMakeBackup, ActionNames.DatabaseConversion, ActionNames.UserCopy, ActionNames.UserChangePassword,
				ActionNames.UserCopyPermissions, ActionNames.UserDelete, ActionNames.UserBlock,
			};

			// Each name gets its own empty Params. ToList forces all creations before the asserts
			// run.
			var actions = names.Select(n => factory.CreateAction(n, new Params(), database)).ToList();

			// The expected types line up index by index with the names array, so a wrong mapping
			// for any one name fails the test.
			Assert.Equal(new[]
			{
				typeof(DatabaseBackupAction), typeof(DatabaseConversionAction), typeof(UserCopyAction), typeof(UserChangePasswordAction),
				typeof(UserCopyPermissionsAction), typeof(UserDeleteAction), typeof(UserBlockAction),
			}, actions.Select(a => a.GetType()));
			// Each action must hand back the exact name object it was created from.
			Assert.Equal(names, actions.Select(a => a.ActionName));
		}

		[Fact]
		public void An_unknown_action_name_is_refused()
		{
			// The expected message is the text that UnknownName.Name returns.
			var e = Assert.Throws<NotImplementedException>(() => Factory().CreateAction(new UnknownName(), new Params(), new TestDatabaseLogin("A", "DB_A")));
			Assert.Equal("DatabaseRestore", e.Message);
		}

		[Fact]
		public void The_set_factory_gives_one_company_set_per_database_with_the_actions_asked_for()
		{
			var log = new List<string>();
			// The scope, session and modules fakes all write to one list, so their calls appear in
			// a single order.
			var setFactory = new MultiCompanyActionsSetFactory(Factory(), new FakeCompanyScopeFactory(log), new FakeSessionScopeFactory(log),
				new FakeModulesFactory(log), new FakeDialogService());
			var parameters = new Params
			{
				DatabaseLoginDetailList = new[] { new TestDatabaseLogin("Firma A", "DB_A"), new TestDatabaseLogin("Firma B", "DB_B") },
				// Blocking with no target login fails validation in each company, before any user is looked up.
				ActionNames = new IActionNames[] { ActionNames.UserBlock },
			};

			// The companies run only when the result of ExecuteSet is enumerated by ToList.
			var reports = setFactory.CreateMultiCompanyActionSet(parameters).ExecuteSet().ToList();

			Assert.Equal(new[] { "DB_A", "DB_B" }, reports.Select(r => r.DatabaseName));
			// One session wraps both companies, and each company's scope is started and disposed
			// in database order. The log holds no module entries for this run.
			Assert.Equal(new[] { "open session", "start DB_A", "dispose scope", "start DB_B", "dispose scope", "close session" }, log);
			// Every company report must hold exactly one action report, for UserBlock, with a
			// single validation error, and the company's status must be Error.
			Assert.All(reports, r =>
			{
				var report = Assert.Single(r.ActionReport);
				Assert.Equal(ActionNames.UserBlock, report.ActionName);
				Assert.Equal("Nie odnaleziono podanego użytkownika", Assert.Single(report.ValidationErrors).Message);
				Assert.Equal(CompanyActionStatus.Error, r.Status);
			});
		}
	}
}
