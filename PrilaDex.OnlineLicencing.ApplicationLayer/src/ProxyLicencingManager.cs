/*
 * Presents a local and an external licencing manager as a single ILicencingManager, using the
 * external licence configuration to decide which manager answers. Collection queries merge both
 * managers' results and keep from each side only the modules whose configured source matches that
 * side. Per-module queries go to exactly one manager. External results are used only when the
 * configuration reports an initial external licence. Events from both inner managers are re-raised
 * with their original sender, and the constructor subscribes at once, so all three constructor
 * arguments must be non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
	public class ProxyLicencingManager : ILicencingManager
	{
		#region Fields

		/// <summary>
		/// Reports which source (Local or External) owns a module and whether an initial external
		/// licence exists; nearly every routing decision below reads it.
		/// </summary>
		private IExternalLicenceConfiguration externalLicenceConfiguration;
		private ILicencingManager externalLicencingManager;
		private ILicencingManager localLicencingManager;

		#endregion

		#region Construction

		public ProxyLicencingManager(ILicencingManager localLicencingManager, ILicencingManager externalLicencingManager, IExternalLicenceConfiguration externalLicenceConfiguration)
		{
			this.localLicencingManager = localLicencingManager;
			this.externalLicencingManager = externalLicencingManager;
			this.externalLicenceConfiguration = externalLicenceConfiguration;

			// From here on, any event raised by either inner manager reaches this proxy's
			// subscribers.
			localLicencingManager.LicenceChanged += LocalLicencingManager_LicenceChanged;
			externalLicencingManager.LicenceChanged += ExternalLicencingManager_LicenceChanged;
			localLicencingManager.ModuleLicenceMissing += LocalLicencingManager_ModuleLicenceMissing;
			externalLicencingManager.ModuleLicenceMissing += ExternalLicencingManager_ModuleLicenceMissing;
			localLicencingManager.RegistrationDataMissing += LocalLicencingManager_RegistrationDataMissing; ;
			externalLicencingManager.RegistrationDataMissing += ExternalLicencingManager_RegistrationDataMissing; ;
		}

		#endregion

		#region Events

		public event EventHandler<LicenceChangedEventArgs>? LicenceChanged;
		public event EventHandler<MissingModuleLicenceEventArgs>? ModuleLicenceMissing;
		public event EventHandler? RegistrationDataMissing;

		#endregion

		public RegistrationData CurrentRegistrationData => localLicencingManager.CurrentRegistrationData;

		public IEnumerable<ValidationError> LicenceValidationResult
		{
			get
			{
				// External errors count only when an initial external licence exists; otherwise an
				// empty list keeps the Concat uniform. ToArray takes a snapshot of the merged
				// sequence.
				var externalLicenceValidationResult = externalLicenceConfiguration.IsInitialExternalLicence
					? externalLicencingManager.LicenceValidationResult
					: new List<ValidationError>();
				return localLicencingManager.LicenceValidationResult.Concat(externalLicenceValidationResult).ToArray();
			}
		}

		public RegistrationData TempRegistrationData
		{
			get => localLicencingManager.TempRegistrationData;
			set => localLicencingManager.TempRegistrationData = value;
		}

		public Licence[] GetAvailableLicences()
		{
			// Each side is filtered by the module's configured source, so a module licensed by
			// both managers is taken only from the side configured for it. For example, if module
			// "A" is External, the local manager's licence for "A" is dropped and the external one
			// is kept.
			var result = externalLicenceConfiguration.IsInitialExternalLicence
				? (IEnumerable<Licence>)externalLicencingManager.GetAvailableLicences().Where(i => externalLicenceConfiguration.GetLicenceSource(i.Module) == LicenceSource.External)
				: new Licence[0];

			return localLicencingManager.GetAvailableLicences()
				.Where(i => externalLicenceConfiguration.GetLicenceSource(i.Module) == LicenceSource.Local)
				.Concat(result)
				.ToArray();
		}

		public Licence[] GetAvailableLicences(LicenceSource licenceSource)
		{
			return GetAvailableLicences(licenceSource, true);
		}

		public Licence[] GetAvailableLicences(LicenceSource licenceSource, bool validate)
		{
			// Unlike the parameterless overload, there is no per-module filtering here: both
			// managers are asked for the same source and their results are concatenated, with the
			// external result included only when an initial external licence exists.
			var result = externalLicenceConfiguration.IsInitialExternalLicence
				? externalLicencingManager.GetAvailableLicences(licenceSource, validate)
				: new Licence[0];

			return localLicencingManager.GetAvailableLicences(licenceSource, validate)
				.Concat(result)
				.ToArray();
		}

		public DateTime? GetCalculatedLicenceFunctionalityValidToDate(string moduleCode, string funcName)
		{
			// Routes by GetLicenceSource for the module code, whereas the Licence overload below
			// routes by licence number.
			return externalLicenceConfiguration.GetLicenceSource(moduleCode) == LicenceSource.External
				? externalLicencingManager.GetCalculatedLicenceFunctionalityValidToDate(moduleCode, funcName)
				: localLicencingManager.GetCalculatedLicenceFunctionalityValidToDate(moduleCode, funcName);
		}

		public DateTime? GetCalculatedLicenceFunctionalityValidToDate(Licence lic, string funcName)
		{
			// The external manager answers only if its External licence data holds an item whose
			// number matches case-insensitively under the invariant culture; otherwise the local
			// manager answers. Because && short-circuits, the external data is not fetched when no
			// initial external licence exists.
			return externalLicenceConfiguration.IsInitialExternalLicence && externalLicencingManager.GetLicenceData(LicenceSource.External).Licences.Items.Any(i => string.Equals(i.LicenceNumber, lic.LicenceNumber, StringComparison.InvariantCultureIgnoreCase))
				? externalLicencingManager.GetCalculatedLicenceFunctionalityValidToDate(lic, funcName)
				: localLicencingManager.GetCalculatedLicenceFunctionalityValidToDate(lic, funcName);
		}

		public LicenceData? GetLicenceData(LicenceSource licenceSource)
		{
			// For External, returns null without asking the external manager when no initial
			// external licence exists; any other source goes to the local manager.
			return licenceSource == LicenceSource.External
				? externalLicenceConfiguration.IsInitialExternalLicence ? externalLicencingManager.GetLicenceData(licenceSource) : null
				: localLicencingManager.GetLicenceData(licenceSource);
		}

		public Licence GetModuleLicence(string moduleCode)
		{
			return GetModuleLicence(moduleCode, true);
		}

		public Licence GetModuleLicence(string moduleCode, bool validate)
		{
			// Routes by the module's initial licence source rather than by GetLicenceSource.
			return externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == LicenceSource.External
				? externalLicencingManager.GetModuleLicence(moduleCode, validate)
				: localLicencingManager.GetModuleLicence(moduleCode, validate);
		}

		public Dictionary<string, List<ValidationError>> GetValidationErrorsForRequiredModuleLicences()
		{
			// Splits results the same way as GetAvailableLicences, but uses
			// GetInitialLicenceSource. A key passes at most one of the two filters for a given
			// source value, which keeps ToDictionary from meeting the same key from both sides.
			var externalErrors = externalLicenceConfiguration.IsInitialExternalLicence
				? externalLicencingManager.GetValidationErrorsForRequiredModuleLicences().Where(i => externalLicenceConfiguration.GetInitialLicenceSource(i.Key) == LicenceSource.External)
				: new Dictionary<string, List<ValidationError>>();

			return localLicencingManager.GetValidationErrorsForRequiredModuleLicences()
				.Where(i => externalLicenceConfiguration.GetInitialLicenceSource(i.Key) == LicenceSource.Local)
				.Concat(externalErrors)
				.ToDictionary(i => i.Key, i => i.Value);
		}

		public void RefreshLicence()
		{
			// The local refresh always runs first; the external refresh follows only when an
			// initial external licence exists.
			localLicencingManager.RefreshLicence();

			if (externalLicenceConfiguration.IsInitialExternalLicence)
			{
				externalLicencingManager.RefreshLicence();
			}
		}

		public void SendRegistration(RegistrationData registrationData)
		{
			// Registration with explicit data goes to the local manager only.
			localLicencingManager.SendRegistration(registrationData);
		}

		public void SendRegistration()
		{
			// Unlike most calls here, both managers send, and the initial-external check is not
			// applied.
			localLicencingManager.SendRegistration();
			externalLicencingManager.SendRegistration();
		}

		public void SetRequiredModuleLicencesAndFunctionalitiesCodes(IDictionary<string, IList<string>> modulesAndFunctionalitiesCodes)
		{
			// Both managers receive the same required-module map regardless of configuration, so
			// either one can report missing licences.
			localLicencingManager.SetRequiredModuleLicencesAndFunctionalitiesCodes(modulesAndFunctionalitiesCodes);
			externalLicencingManager.SetRequiredModuleLicencesAndFunctionalitiesCodes(modulesAndFunctionalitiesCodes);
		}

		#region Private methods

		private void ExternalLicencingManager_LicenceChanged(object? sender, LicenceChangedEventArgs e)
		{
			// The sender passed on is the inner manager, not this proxy.
			LicenceChanged?.Invoke(sender, e);
		}

		private void ExternalLicencingManager_ModuleLicenceMissing(object? sender, MissingModuleLicenceEventArgs e)
		{
			ModuleLicenceMissing?.Invoke(sender, e);
		}

		private void ExternalLicencingManager_RegistrationDataMissing(object? sender, EventArgs e)
		{
			RegistrationDataMissing?.Invoke(sender, e);
		}

		private void LocalLicencingManager_LicenceChanged(object? sender, LicenceChangedEventArgs e)
		{
			LicenceChanged?.Invoke(sender, e);
		}

		private void LocalLicencingManager_ModuleLicenceMissing(object? sender, MissingModuleLicenceEventArgs e)
		{
			ModuleLicenceMissing?.Invoke(sender, e);
		}

		private void LocalLicencingManager_RegistrationDataMissing(object? sender, EventArgs e)
		{
			RegistrationDataMissing?.Invoke(sender, e);
		}

		#endregion
		public bool IsSendingRegistrationAllowed()
		{
			// Decided by the local manager alone; the external manager is not consulted.
			return localLicencingManager.IsSendingRegistrationAllowed();
		}
		
		public bool IsSendingRegistrationAllowed(out string reason)
		{
			return localLicencingManager.IsSendingRegistrationAllowed(out reason);
		}
	}
}
