/*
 * Drives LicencesEmergencyModeService over an in-memory repository and FakeDateLog. Each test
 * either saves prepared data with Saved or calls Enable and Disable. It then checks whether
 * EnableEmergencyMode grants a period, returns false, or throws LicencingEmergencyModeException
 * with an error code. The service weighs the saved target id, timestamp and start date against the
 * target provider and the date log.
 */
using System;
using System.Collections.Generic;
using PrilaDex.OnlineLicencing.ApplicationLayer;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using Xunit;

namespace Backend.Tests.Licencing
{
	/// <summary>
	/// The emergency period (14 days of work on a module version outside its licence) and the checks
	/// on its saved data.
	/// </summary>
	public class LicencesEmergencyModeTests
	{
		private readonly FakeDateLog dateLog = new FakeDateLog();
		private readonly FakeTargetInfoProvider target = new FakeTargetInfoProvider();
		private readonly InMemoryEmergencyModeRepository repository = new InMemoryEmergencyModeRepository();
		private static readonly Version version = new Version(4, 0);

		/// <summary>
		/// Each call builds a new service; the state lives in the repository and dateLog fields the
		/// test shares.
		/// </summary>
		private LicencesEmergencyModeService Service() => new LicencesEmergencyModeService(repository, new OpenDatabase(), target, dateLog);

		private void Saved(string targetId, int startedDaysAgo, DateTime savedAt, DateTime? loggedAt)
		{
			repository.Data = new LicencesEmergencyModeData(targetId,
				new List<LicenceEmergencyModeData> { new LicenceEmergencyModeData("KD", version, DateTime.Now.AddDays(-startedDaysAgo)) }, savedAt);
			dateLog.LicenceEmergencyDate = loggedAt;
		}

		[Fact]
		public void EnteringStartsFourteenDaysSavedForThisTarget()
		{
			LicencesEmergencyModeService service = Service();

			Assert.True(service.EnableEmergencyMode("KD", version));
			Assert.Equal(14, service.EmergencyDaysLeft);
			Assert.Equal(target.TargetInfo.TargetId, repository.Data.TargetId);
			// Entering stamps the data with the current target id and writes the same timestamp to
			// the date log.
			Assert.Equal(repository.Data.TimeStamp, dateLog.LicenceEmergencyDate);
		}

		[Theory]
		[InlineData(13, true)]
		[InlineData(14, false)]
		public void PeriodEndsAfterFourteenDays(int startedDaysAgo, bool enabled)
		{
			// The data is saved a minute ago, with the log at the same moment, so only the start
			// date decides.
			DateTime savedAt = DateTime.Now.AddMinutes(-1);
			Saved(target.TargetInfo.TargetId, startedDaysAgo, savedAt, savedAt);

			// On day 13 the period still counts; day 14 ends it.
			Assert.Equal(enabled, Service().EnableEmergencyMode("KD", version));
		}

		[Fact]
		public void NewerModuleVersionStartsANewPeriod()
		{
			DateTime savedAt = DateTime.Now.AddMinutes(-1);
			Saved(target.TargetInfo.TargetId, 20, savedAt, savedAt);

			// The 4.0 period began 20 days ago, yet version 4.1 gets a period of its own.
			Assert.True(Service().EnableEmergencyMode("KD", new Version(4, 1)));
		}

		[Fact]
		public void LeftPeriodIsNotReenteredForTheSameVersion()
		{
			LicencesEmergencyModeService service = Service();
			service.EnableEmergencyMode("KD", version);

			service.DisableEmergencyMode("KD");

			// After DisableEmergencyMode, entering again for 4.0 is refused without an exception.
			Assert.False(service.EnableEmergencyMode("KD", version));
		}

		[Fact]
		public void DataOfAnotherTargetIsRefusedAndStaysRefused()
		{
			DateTime savedAt = DateTime.Now.AddMinutes(-1);
			Saved("99999999-2222-3333-4444-555555555555", 1, savedAt, savedAt);
			LicencesEmergencyModeService service = Service();

			var refusal = Assert.Throws<LicencingEmergencyModeException>(() => service.EnableEmergencyMode("KD", version));
			Assert.Equal("EMERGENCY_MODE_DATA_TARGET_ID_MISMATCH", refusal.ErrorCode);
			// Once it has refused, the same service answers false instead of throwing again.
			Assert.False(service.EnableEmergencyMode("KD", version));
		}

		[Fact]
		public void DataOlderThanTheLoggedDateIsRefused()
		{
			// Data restored from a backup: saved a day before the date log's last emergency write.
			Saved(target.TargetInfo.TargetId, 1, DateTime.Now.AddDays(-1), DateTime.Now.AddMinutes(-1));

			var refusal = Assert.Throws<LicencingEmergencyModeException>(() => Service().EnableEmergencyMode("KD", version));
			Assert.Equal("EMERGENCY_MODE_DATA_INCORRECT_DATE", refusal.ErrorCode);
		}

		[Fact]
		public void LoggedPeriodWithoutItsDataIsRefused()
		{
			// The log holds an emergency date while the repository data is still null.
			dateLog.LicenceEmergencyDate = DateTime.Now.AddMinutes(-1);

			var refusal = Assert.Throws<LicencingEmergencyModeException>(() => Service().EnableEmergencyMode("KD", version));
			Assert.Equal("EMERGENCY_MODE_DATA_MISSING", refusal.ErrorCode);
		}
	}
}
