/*
 * Exercises both LicenceValidator.Validate overloads: one over a whole LicenceData, and one over a
 * single module Licence with its required functionality codes. Each test builds a validator from
 * fakes held as fields. It first sets the date log, the module version or the emergency data, then
 * compares the returned error codes in order. Helpers build "KD" licences, and LicenceData with a
 * given target id, creation date and kinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.OnlineLicencing.ApplicationLayer;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using Xunit;

namespace Backend.Tests.Licencing
{
	/// <summary>The rules of LicenceValidator: the licence data as a whole and each module licence.</summary>
	public class LicenceValidatorTests
	{
		private readonly FakeDateLog dateLog = new FakeDateLog();
		private readonly FakeTargetInfoProvider target = new FakeTargetInfoProvider();
		private readonly OneRegisteredModule modules = new OneRegisteredModule();
		private readonly InMemoryEmergencyModeRepository emergencyRepository = new InMemoryEmergencyModeRepository();

		/// <summary>
		/// Each call creates a new emergency service over the repository field, so entries a
		/// validator saves stay readable by the test.
		/// </summary>
		private LicenceValidator Validator(LicenceSource source = LicenceSource.Local)
		{
			var emergencyMode = new LicencesEmergencyModeService(emergencyRepository, new OpenDatabase(), target, dateLog);
			return new LicenceValidator(dateLog, target, modules, modules, source, emergencyMode);
		}

		private static Licence ModuleLicence(string kind, params Functionality[] functionalities)
		{
			// KD is registered as 2.0, inside the 1.0–3.0 range, so version checks pass until a
			// test changes modules.Module.Version. ValidPeriod 30 sets the day limits tested
			// below, and MultiCompany false is what the Database source refuses.
			var licence = new Licence { Module = "KD", Kind = kind, VersionMin = "1.0", VersionMax = "3.0", ValidPeriod = 30, MultiCompany = false };
			licence.Functionalities.AddRange(functionalities);
			return licence;
		}

		private static LicenceData Data(string targetId, DateTime createDate, params string[] kinds)
		{
			var data = new LicenceData();
			data.Licences.TargetId = targetId;
			data.Licences.CreateDate = createDate;
			foreach (string kind in kinds)
				data.Licences.Items.Add(ModuleLicence(kind));
			return data;
		}

		/// <summary>
		/// Codes keep the validator's order, so the asserts check the order as well.
		/// </summary>
		private static string[] Codes(IEnumerable<ValidationError> errors) => errors.Select(e => e.Code).ToArray();

		[Fact]
		public void NoLicenceDataIsRefused()
		{
			Assert.Equal(new[] { "EMPTY_LICENCE_DATA" }, Codes(Validator().Validate(null)));
		}

		[Theory]
		[InlineData("Seryjna", "11111111-2222-3333-4444-555555555555", new string[0])]
		[InlineData("Seryjna", "99999999-2222-3333-4444-555555555555", new[] { "INVALID_TARGET_ID" })]
		[InlineData("Próbna", "99999999-2222-3333-4444-555555555555", new string[0])]
		[InlineData("Seryjna", "", new string[0])]
		public void TargetIdMustMatchUnlessOnlyTrialItems(string kind, string licenceTargetId, string[] expected)
		{
			// The licence was created yesterday, so only the target id rule can fire. The fake
			// provider's id passes; a different id is refused for "Seryjna" but not for "Próbna".
			LicenceData data = Data(licenceTargetId, DateTime.Now.AddDays(-1), kind);

			Assert.Equal(expected, Codes(Validator().Validate(data)));
		}

		[Fact]
		public void LicenceCreatedInTheFutureIsRefused()
		{
			// The target id matches, so the creation date two days ahead is the only fault.
			LicenceData data = Data(target.TargetInfo.TargetId, DateTime.Now.AddDays(2), "Seryjna");

			Assert.Equal(new[] { "INVALID_LICENCE_CREATE_DATE" }, Codes(Validator().Validate(data)));
		}

		[Theory]
		[InlineData(null, "TRIAL_LICENCE_START_DATE_NOT_SET")]
		[InlineData(31, "TRIAL_LICENCE_EXPIRED")]
		[InlineData(29, null)]
		public void TrialLastsItsValidPeriodFromTheLoggedStart(int? startedDaysAgo, string expected)
		{
			// With no logged start the validator returns one code. With ValidPeriod 30, a start 31
			// days ago has run out and a start 29 days ago has not.
			dateLog.TrialStartDate = startedDaysAgo.HasValue ? DateTime.Now.AddDays(-startedDaysAgo.Value) : null;

			// A null list asks for no functionalities.
			string[] codes = Codes(Validator().Validate(ModuleLicence("Próbna"), null));

			Assert.Equal(expected == null ? new string[0] : new[] { expected }, codes);
		}

		[Theory]
		[InlineData("Seryjna", 31, "LICENCE_VALID_PERIOD_AFTER_COMPANY_DATA_CHANGED_EXPIRED")]
		[InlineData("Proforma", 31, "LICENCE_VALID_PERIOD_AFTER_COMPANY_DATA_CHANGED_EXPIRED")]
		[InlineData("Seryjna", 29, null)]
		public void LicenceLasts30DaysAfterTaxIdChange(string kind, int changedDaysAgo, string expected)
		{
			// The same 30-day limit is counted from the logged company data change: 31 days fails
			// for both "Seryjna" and "Proforma", and 29 days passes.
			dateLog.CompanyDataChangedDate = DateTime.Now.AddDays(-changedDaysAgo);

			string[] codes = Codes(Validator().Validate(ModuleLicence(kind), null));

			Assert.Equal(expected == null ? new string[0] : new[] { expected }, codes);
		}

		[Fact]
		public void DatabaseLicenceMustAllowMultiCompanyWork()
		{
			Assert.Equal(new[] { "MULTI_COMPANY_NOT_SUPPORTED" }, Codes(Validator(LicenceSource.Database).Validate(ModuleLicence("Seryjna"), null)));
		}

		[Fact]
		public void LicenceOfUnregisteredModuleIsRefused()
		{
			Licence licence = ModuleLicence("Seryjna");
			// OneRegisteredModule knows only "KD", so "XX" finds no module.
			licence.Module = "XX";

			Assert.Equal(new[] { "MODULE_NOT_REGISTERED" }, Codes(Validator().Validate(licence, null)));
		}

		[Fact]
		public void RequiredFunctionalitiesMustBeEnabledAndInDate()
		{
			Licence licence = ModuleLicence("Seryjna",
				new Functionality { Code = "Main", Name = "Moduł", Enabled = true, ValidTo = DateTime.Now.AddDays(10) },
				new Functionality { Code = "Expired", Name = "Raporty", Enabled = true, ValidTo = DateTime.Now.AddDays(-1) },
				new Functionality { Code = "Off", Name = "Eksport", Enabled = false, ValidTo = DateTime.Now.AddDays(10) });

			// Traced code by code: Main is enabled and in date, so it gives no error. Expired
			// ended yesterday. Off is disabled and Absent is not on the licence, so both give
			// NOT_AVAILABLE. The codes follow the list's order.
			string[] codes = Codes(Validator().Validate(licence, new[] { "Main", "Expired", "Off", "Absent" }));

			Assert.Equal(new[] { "LICENCE_FUNCTIONALITY_EXPIRED", "LICENCE_FUNCTIONALITY_NOT_AVAILABLE", "LICENCE_FUNCTIONALITY_NOT_AVAILABLE" }, codes);
		}

		[Fact]
		public void ModuleVersionOutsideTheLicenceStartsTheEmergencyPeriod()
		{
			// Version 4.0 lies above the licence's VersionMax of 3.0.
			modules.Module.Version = new Version(4, 0);

			Assert.Empty(Validator().Validate(ModuleLicence("Seryjna"), null));
			// Instead of returning an error, the validator saves an emergency entry for "KD".
			Assert.Equal("KD", Assert.Single(emergencyRepository.Data.List).LicenceCode);
		}

		[Fact]
		public void ModuleVersionOutsideTheLicenceIsRefusedWhenTheEmergencyPeriodIsOver()
		{
			modules.Module.Version = new Version(4, 0);
			DateTime savedAt = DateTime.Now.AddDays(-14);
			emergencyRepository.Data = new LicencesEmergencyModeData(target.TargetInfo.TargetId,
				new List<LicenceEmergencyModeData> { new LicenceEmergencyModeData("KD", new Version(4, 0), savedAt) }, savedAt);
			// The repository timestamp and the date log agree, so the data is accepted. The period
			// started 14 days ago, though, and is over, which leaves the version error.
			dateLog.LicenceEmergencyDate = savedAt;

			Assert.Equal(new[] { "MODULE_VERSION_EXCEEDS_LICENCE_VERSION_RANGE" }, Codes(Validator().Validate(ModuleLicence("Seryjna"), null)));
		}
	}
}
