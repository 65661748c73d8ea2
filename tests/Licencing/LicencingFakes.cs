/*
 * In-memory fakes of the licencing interfaces, shared by the licencing tests. Their state sits in
 * public fields, and the interface methods return those fields. Tests therefore arrange a case by
 * plain assignment of dates, target id, module version, emergency data or held licences. Members
 * no test drives return fixed values or do nothing, and in HeldLicences they throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using PrilaDex.OnlineLicencing.ApplicationLayer;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using PrilaDex.OnlineLicencing.Interfaces.Providers;

namespace Backend.Tests.Licencing
{
	/// <summary>The dates the licencing rules read from the date log, held in memory.</summary>
	internal class FakeDateLog : ILicenceDateLogService
	{
		/// <summary>
		/// Null means the date was never logged. Each Get returns its field and each Set overwrites
		/// it, so a value written by the code under test can be asserted afterwards.
		/// </summary>
		public DateTime? TrialStartDate;
		public DateTime? CompanyDataChangedDate;
		public DateTime? LicenceEmergencyDate;

		/// <summary>
		/// Declared for the interface; nothing here raises it.
		/// </summary>
		public event EventHandler<InvalidDateEventArgs> InvalidDate;

		/// <summary>
		/// The date log always passes its check.
		/// </summary>
		public bool CheckDateLog() => true;
		public DateTime? GetCompanyDataChangedDate() => CompanyDataChangedDate;
		/// <summary>
		/// Install, refresh and use dates always read as DateTime.MinValue, and SetInstallDate and
		/// SetRefreshDate discard their argument.
		/// </summary>
		public DateTime GetInstallDate() => DateTime.MinValue;
		public DateTime? GetLicenceEmergencyDate() => LicenceEmergencyDate;
		public DateTime GetRefreshDate() => DateTime.MinValue;
		public DateTime? GetTrialStartDate() => TrialStartDate;
		public DateTime GetUseDate() => DateTime.MinValue;
		public void SetCompanyDataChangedDate(DateTime? companyDataChangedDate) => CompanyDataChangedDate = companyDataChangedDate;
		public void SetInstallDate(DateTime installDate) { }
		public void SetLicenceEmergencyDate(DateTime emergencyDate) => LicenceEmergencyDate = emergencyDate;
		public void SetRefreshDate(DateTime refreshDate) { }
		public void SetTrialStartDate(DateTime trialStartDate) => TrialStartDate = trialStartDate;
	}

	internal class FakeTargetInfoProvider : ITargetInfoProvider
	{
		/// <summary>
		/// Public and replaceable; tests compare saved emergency data against its TargetId.
		/// </summary>
		public TargetInfo TargetInfo = new TargetInfo { TargetId = "11111111-2222-3333-4444-555555555555" };

		public event EventHandler<TargetIdChangedEventArgs> TargetIdChanged;

		public ITargetInfoProvider Self => this;
		public TargetInfo GetTargetInfo() => TargetInfo;
		public void SetTargetInfo(TargetInfo targetInfo) => TargetInfo = targetInfo;
	}

	internal class OpenDatabase : IDatabaseStateProvider
	{
		public event EventHandler DatabaseClosed;
		public event EventHandler DatabaseOpened;
		/// <summary>
		/// The database always reads as open and idle.
		/// </summary>
		public bool IsDatabaseOpened => true;
		public bool DatabaseProcessing => false;
	}

	internal class InMemoryEmergencyModeRepository : ILicencesEmergencyModeRepository
	{
		/// <summary>
		/// Null until the first Save; Read hands back the very instance that was last saved or
		/// assigned.
		/// </summary>
		public LicencesEmergencyModeData Data;

		public LicencesEmergencyModeData Read() => Data;
		public void Save(LicencesEmergencyModeData data) => Data = data;
	}

	/// <summary>One registered module, "KD" 2.0, whose licences carry the module code "KD".</summary>
	internal class OneRegisteredModule : IRegisteredModulesProvider, IRegisteredModuleToLicenceRelationProvider
	{
		/// <summary>
		/// Public so that tests can move the registered version, for example to 4.0, above a
		/// licence's 3.0 maximum.
		/// </summary>
		public RegisteredModuleInfo Module = new RegisteredModuleInfo("KD", "Kadry", new Version(2, 0));

		/// <summary>
		/// An exact, case-sensitive match: "KD" gives the module, while "kd" or "XX" gives null.
		/// </summary>
		public RegisteredModuleInfo GetRegisteredModuleInfo(string moduleCode) => moduleCode == Module.Code ? Module : null;
		/// <summary>
		/// Licence code "KD" maps to module "KD", and every other code maps to null.
		/// </summary>
		public string GetModuleCodeForLicenceCode(string licenceCode) => licenceCode == Module.Code ? Module.Code : null;
	}

	internal class FixedPowerToysValidator : IPowerToysValidator
	{
		/// <summary>
		/// IsValid returns whatever a test stores here.
		/// </summary>
		public bool Valid;
		public bool IsValid() => Valid;
	}

	internal class DictionaryConfiguration : IConfigurationService
	{
		public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public IEnumerable<string> GetConfigurationKeys() => Values.Keys;
		/// <summary>
		/// A missing key gives default(T), for example null for string. A stored value is cast to
		/// T, so reading it as another type throws InvalidCastException.
		/// </summary>
		public T GetConfigurationValue<T>(string key) => Values.TryGetValue(key, out object value) ? (T)value : default(T);
		public void ClearConfigurationValue(string key) => Values.Remove(key);
		public T GetInitialConfigurationValue<T>(string key) => default(T);
		/// <summary>
		/// Setting a key again replaces its value.
		/// </summary>
		public void SetConfigurationValue<T>(string key, T value) => Values[key] = value;
	}

	/// <summary>
	/// The licences a licencing manager holds, from the licence file and from the database; a
	/// functionality is valid to its own ValidTo date. The screens read no more than this.
	/// </summary>
	internal class HeldLicences : ILicencingManager
	{
		/// <summary>
		/// File starts as an empty LicenceData and Database as null, until a test assigns them.
		/// </summary>
		public LicenceData File = new LicenceData();
		public LicenceData Database;
		public Licence ModuleLicence;
		public int Refreshes;

		public event EventHandler<LicenceChangedEventArgs> LicenceChanged;
		public event EventHandler<MissingModuleLicenceEventArgs> ModuleLicenceMissing;
		public event EventHandler RegistrationDataMissing;

		/// <summary>
		/// File and Database map to their fields, and any other source gives null.
		/// </summary>
		public LicenceData GetLicenceData(LicenceSource licenceSource) => licenceSource == LicenceSource.File ? File : licenceSource == LicenceSource.Database ? Database : null;
		/// <summary>
		/// Returns ModuleLicence only when its Module equals the code asked for: with Module "KD",
		/// asking for "KD" returns it and asking for "XX" returns null.
		/// </summary>
		public Licence GetModuleLicence(string moduleCode) => ModuleLicence != null && ModuleLicence.Module == moduleCode ? ModuleLicence : null;
		/// <summary>
		/// The first functionality whose Code equals funcName decides; if none is found, the result
		/// is null.
		/// </summary>
		public DateTime? GetCalculatedLicenceFunctionalityValidToDate(Licence lic, string funcName) => lic.Functionalities.Find(f => f.Code == funcName)?.ValidTo;
		public void RefreshLicence() => Refreshes++;

		/// <summary>
		/// From here on every member throws NotSupportedException, so a screen that reaches past
		/// the held licences fails at once.
		/// </summary>
		public RegistrationData CurrentRegistrationData => throw new NotSupportedException();
		public IEnumerable<ValidationError> LicenceValidationResult => throw new NotSupportedException();
		public RegistrationData TempRegistrationData { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
		public Licence[] GetAvailableLicences() => throw new NotSupportedException();
		public Licence[] GetAvailableLicences(LicenceSource licenceSource) => throw new NotSupportedException();
		public Licence[] GetAvailableLicences(LicenceSource licenceSource, bool validate) => throw new NotSupportedException();
		public DateTime? GetCalculatedLicenceFunctionalityValidToDate(string moduleCode, string funcName) => throw new NotSupportedException();
		public Licence GetModuleLicence(string moduleCode, bool validate) => throw new NotSupportedException();
		public Dictionary<string, List<ValidationError>> GetValidationErrorsForRequiredModuleLicences() => throw new NotSupportedException();
		public bool IsSendingRegistrationAllowed() => throw new NotSupportedException();
		public bool IsSendingRegistrationAllowed(out string reason) => throw new NotSupportedException();
		public void SendRegistration(RegistrationData registrationData) => throw new NotSupportedException();
		public void SendRegistration() => throw new NotSupportedException();
		public void SetRequiredModuleLicencesAndFunctionalitiesCodes(IDictionary<string, IList<string>> modulesAndFunctionalitiesCodes) => throw new NotSupportedException();
	}
}
