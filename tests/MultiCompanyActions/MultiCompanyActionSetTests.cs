/*
 * Runs bulk operations across companies from end to end. Run wraps company sets in a
 * MultiCompanyActionset, Company builds a CompanyActionSet from the shared company login and a
 * test database, and Action makes a LoggingAction that writes to the shared log. Each test calls
 * ExecuteSet, forces it with ToList or Single, then compares the log order and the reports. The
 * scope factory's StartFailures queue, the dialog's Credentials and the chosen BulkStrategy decide
 * how login errors play out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.MultiCompanyActions.Application.ActionSets;
using Lorvomex.MultiCompanyActions.Business.Actions.Database;
using Lorvomex.MultiCompanyActions.Business.Models.LoginDetails;
using Lorvomex.MultiCompanyActions.Business.StaticStrings;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Actions;
using Lorvomex.Common.SecureStringExtensions;
using PrilaDex.CommonDocuments.Loader;
using Xunit;

namespace Backend.Tests.MultiCompanyActions
{
	/// <summary>
	/// A bulk run across companies (MultiCompanyActionset over CompanyActionSets) with test-local actions on the
	/// real CompanyActionBase; the company and session scopes are fakes that log what the run asks of them.
	/// </summary>
	public class MultiCompanyActionSetTests
	{
		/// <summary>
		/// xUnit creates a new class instance for each test, so this log and the fakes start empty
		/// every time. Actions, scopes, session and modules all append to it, which makes the
		/// asserted sequence the true order of calls.
		/// </summary>
		private readonly List<string> _log = new List<string>();
		/// <summary>
		/// Kept as a field so tests can queue Start failures on it before the run.
		/// </summary>
		private readonly FakeCompanyScopeFactory _scopes;
		private readonly FakeDialogService _dialog = new FakeDialogService();
		/// <summary>
		/// Every company set shares this one login object. The credentials test checks that a
		/// prompt answer overwrites its Login.
		/// </summary>
		private readonly TestCompanyLogin _companyLogin = new TestCompanyLogin { Login = "jan".StringToSecureString() };

		public MultiCompanyActionSetTests()
		{
			_scopes = new FakeCompanyScopeFactory(_log);
		}

		/// <summary>
		/// Each run gets its own session and modules fakes, both logging into _log.
		/// </summary>
		private MultiCompanyActionset Run(params ICompanyActionSet[] companies)
		{
			var run = new MultiCompanyActionset(new FakeSessionScopeFactory(_log), new FakeModulesFactory(_log));
			run.AddCompanyActionSetRange(companies);
			return run;
		}

		/// <summary>
		/// Configured through the fluent chain: company login first, then the database, then the
		/// actions in the order given.
		/// </summary>
		private CompanyActionSet Company(string companyName, string databaseName, params ICompanyActionBase[] actions)
		{
			var set = new CompanyActionSet(_scopes, _dialog);
			set.SetCompanyLoginDetails(_companyLogin)
				.SetDatabaseLoginDetails(new TestDatabaseLogin(companyName, databaseName))
				.AddActionRange(actions);
			return set;
		}

		/// <summary>
		/// Every test action uses the UserBlock name. Only the label differs, and it becomes both
		/// the log entry prefix and the report description.
		/// </summary>
		private LoggingAction Action(string label) => new LoggingAction(ActionNames.UserBlock, label, _log);

		[Fact]
		public void An_action_set_runs_its_actions_in_order_over_the_companies_it_is_given()
		{
			var run = Run(
				Company("Firma A", "DB_A", Action("first"), Action("second")),
				Company("Firma B", "DB_B", Action("first"), Action("second")));

			var reports = run.ExecuteSet();
			// Nothing is logged yet, not even the session opening, so the work is deferred until
			// the reports are enumerated.
			Assert.Empty(_log); // nothing runs before the reports are read

			var list = reports.ToList();

			// Trace: the session opens once. For each company the scope starts, the actions run in
			// the order added, and the scope is disposed. Then the session closes.
			Assert.Equal(new[]
			{
				"open session",
				"start DB_A", "first@DB_A", "second@DB_A", "dispose scope",
				"start DB_B", "first@DB_B", "second@DB_B", "dispose scope",
				"close session",
			}, _log);
			Assert.Equal(new[] { "Firma A", "Firma B" }, list.Select(r => r.CompanyName));
			Assert.Equal(new[] { "DB_A", "DB_B" }, list.Select(r => r.DatabaseName));
			Assert.All(list, r => Assert.Equal(CompanyActionStatus.Success, r.Status));
			Assert.All(list, r => Assert.Equal(new[] { "first", "second" }, r.ActionReport.Select(a => a.Description)));
			// GetBulkReport must return the same reports, element by element, as the enumeration
			// produced.
			Assert.Equal(list, run.GetBulkReport());
		}

		[Fact]
		public void With_no_companies_the_run_gives_one_error_report()
		{
			// With no company sets, the run still yields exactly one report.
			var list = Run().ExecuteSet().ToList();

			var report = Assert.Single(list);
			Assert.Equal(CompanyActionStatus.Error, report.Status);
			// That report carries a fixed message in the company name field. With nothing to do
			// the log stays empty, so not even a session is opened.
			Assert.Equal("Pominięto wszystkie firmy", report.CompanyName);
			Assert.Empty(_log);
		}

		[Fact]
		public void An_action_that_fails_validation_does_not_run_and_marks_its_company_as_error()
		{
			var unset = Action("unset");
			unset.FailValidation = true;

			var list = Run(
				Company("Firma A", "DB_A", unset, Action("next")),
				Company("Firma B", "DB_B", Action("other"))).ExecuteSet().ToList();

			// A failed validation keeps only that action from running. The next action in the same
			// company and the actions of other companies still run.
			Assert.DoesNotContain("unset@DB_A", _log);
			Assert.Contains("next@DB_A", _log);
			Assert.Contains("other@DB_B", _log);
			// The failed action's report holds its one validation error and an Error status. That
			// single failure marks company A as Error, while company B stays Success.
			var failed = list[0].ActionReport.First();
			Assert.Equal(CompanyActionStatus.Error, failed.Status);
			Assert.Equal("unset not set up", Assert.Single(failed.ValidationErrors).Message);
			Assert.Equal(CompanyActionStatus.Error, list[0].Status);
			Assert.Equal(CompanyActionStatus.Success, list[1].Status);
		}

		[Fact]
		public void Skip_faulty_asks_for_company_credentials_after_a_failed_login_and_runs_the_company_again()
		{
			// The first Start throws. The queue is then empty, so the retried Start succeeds.
			_scopes.StartFailures.Enqueue(new Exception("Błąd logowania do firmy"));
			// This is the answer the prompt gives back.
			_dialog.Credentials = new LoginDetailsModel { Login = "anna".StringToSecureString() };
			var run = Run(Company("Firma A", "DB_A", Action("first")));
			run.SetStrategy(BulkStrategy.SkipFaulty);

			var report = run.ExecuteSet().Single();

			Assert.Equal(new[] { "company Firma A" }, _dialog.Asked);
			// DB_A is started twice, once for the failed login and once for the retry. The scope
			// is disposed only once, and the action runs only after the second start.
			Assert.Equal(new[] { "open session", "start DB_A", "start DB_A", "first@DB_A", "dispose scope", "close session" }, _log);
			// The prompt's login is written into the company login object that the set shares.
			Assert.Equal("anna", _companyLogin.Login.SecureStringToString());
			Assert.Equal(CompanyActionStatus.Success, report.Status);
		}

		[Fact]
		public void Skip_faulty_asks_for_database_credentials_when_the_server_refuses_the_named_user()
		{
			// With this form of message, the run asks for database credentials rather than company
			// ones, as the "db" prefix in Asked shows.
			_scopes.StartFailures.Enqueue(new Exception("Login failed for user 'sa'."));
			_dialog.Credentials = new LoginDetailsModel { Login = "sa".StringToSecureString() };
			var run = Run(Company("Firma A", "DB_A", Action("first")));
			run.SetStrategy(BulkStrategy.SkipFaulty);

			var report = run.ExecuteSet().Single();

			Assert.Equal(new[] { "db DB_A" }, _dialog.Asked);
			Assert.Contains("first@DB_A", _log);
			Assert.Equal(CompanyActionStatus.Success, report.Status);
		}

		[Fact]
		public void Skip_faulty_skips_the_company_when_the_credentials_prompt_is_cancelled_and_goes_on()
		{
			// No strategy is set in this test. Credentials is null, which stands for a cancelled
			// prompt.
			_scopes.StartFailures.Enqueue(new Exception("Wprowadzono nieprawidłowy login lub hasło."));
			_dialog.Credentials = null;

			var list = Run(
				Company("Firma A", "DB_A", Action("first")),
				Company("Firma B", "DB_B", Action("first"))).ExecuteSet().ToList();

			// The cancelled company gets SkipedByUser with no company errors and its action never
			// runs. The next company runs normally.
			Assert.Equal(CompanyActionStatus.SkipedByUser, list[0].Status);
			Assert.Empty(list[0].CompanyErrors);
			Assert.DoesNotContain("first@DB_A", _log);
			Assert.Contains("first@DB_B", _log);
			Assert.Equal(CompanyActionStatus.Success, list[1].Status);
		}

		[Fact]
		public void All_companies_records_a_failed_login_as_the_companys_error_without_asking()
		{
			// The same failed login under AllCompanies is recorded without any prompt.
			_scopes.StartFailures.Enqueue(new Exception("Błąd logowania do firmy"));
			var run = Run(Company("Firma A", "DB_A", Action("first")));
			run.SetStrategy(BulkStrategy.AllCompanies);

			var report = run.ExecuteSet().Single();

			Assert.Empty(_dialog.Asked);
			// The exception's message becomes the company's single error, and the company's action
			// does not run.
			Assert.Equal("Błąd logowania do firmy", Assert.Single(report.CompanyErrors).Message);
			Assert.Equal(CompanyActionStatus.Error, report.Status);
			Assert.DoesNotContain("first@DB_A", _log);
		}

		[Fact]
		public void A_retry_after_a_database_login_failure_runs_only_the_actions_not_yet_done()
		{
			var second = Action("second");
			// The second action throws on its first run only, because ThrowOnce clears itself.
			second.ThrowOnce = new Exception("Login failed for user");
			_dialog.Credentials = new LoginDetailsModel { Login = "sa".StringToSecureString() };

			var report = Run(Company("Firma A", "DB_A", Action("first"), second)).ExecuteSet().Single();

			Assert.Equal(new[] { "db DB_A" }, _dialog.Asked);
			// Trace: first runs, then second throws and the scope is started again. Only second
			// runs after the restart, so first is not repeated, and the scope is disposed once.
			Assert.Equal(new[] { "open session", "start DB_A", "first@DB_A", "start DB_A", "second@DB_A", "dispose scope", "close session" }, _log);
			// Each action appears once in the report, even though second ran on a retry.
			Assert.Equal(new[] { "first", "second" }, report.ActionReport.Select(a => a.Description));
			Assert.Equal(CompanyActionStatus.Success, report.Status);
		}

		[Fact]
		public void A_conversion_is_preceded_by_a_backup_of_the_unconverted_database()
		{
			// The real conversion action, paired with a logging action that carries the backup
			// name.
			var conversion = new DatabaseConversionAction(new FixedClock());
			var backup = new LoggingAction(ActionNames.DatabaseMakeBackup, "backup", _log);

			var report = Run(Company("Firma A", "DB_A", conversion, backup)).ExecuteSet().Single();

			// Trace: modules are read before the session opens and registered after it. Upgrade is
			// turned off for the backup start and on again after it, the database is closed, and
			// DB_A then starts again with the conversion flag. The backup runs first even though
			// it was added after the conversion.
			Assert.Equal(new[]
			{
				"read modules", "open session", "register modules",
				"allow upgrade False", "start DB_A", "backup@DB_A", "allow upgrade True", "close",
				"start DB_A conversion", "dispose scope", "close session",
			}, _log);
			// After the run, LoaderService.Plugin is expected to be non-null.
			Assert.NotNull(LoaderService.Plugin);
			Assert.Equal(new[] { "backup", ActionDescriptions.DatabaseConversion }, report.ActionReport.Select(a => a.Description));
			// The scope did not upgrade the database, so the conversion counts as skipped by the system.
			Assert.Equal(CompanyActionStatus.SkipedBySystem, report.ActionReport.Last().Status);
			// The company still counts as Success even though its conversion was skipped.
			Assert.Equal(CompanyActionStatus.Success, report.Status);
		}

		[Fact]
		public void A_failed_backup_stops_the_conversion_of_that_company()
		{
			var conversion = new DatabaseConversionAction(new FixedClock());
			// ReportError makes the backup run and log normally but add an error to its report.
			var backup = new LoggingAction(ActionNames.DatabaseMakeBackup, "backup", _log) { ReportError = true };

			var report = Run(Company("Firma A", "DB_A", conversion, backup)).ExecuteSet().Single();

			// After a failed backup the database is still closed, but the conversion start never
			// happens. The company gets one error whose message contains the stop text.
			Assert.DoesNotContain("start DB_A conversion", _log);
			Assert.Contains("close", _log);
			Assert.Contains("Konwersja została wstrzymana", Assert.Single(report.CompanyErrors).Message);
			Assert.Equal(CompanyActionStatus.Error, report.Status);
		}
	}
}
