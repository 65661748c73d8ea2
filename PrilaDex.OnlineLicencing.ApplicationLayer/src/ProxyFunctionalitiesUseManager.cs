/*
 * Presents one functionality-use manager over a local one and an external one. Each per-module
 * call is routed by the configured initial licence source: Database goes to the external manager,
 * and anything else goes to the local one. Registration is the exception and goes to both
 * managers. The constructor subscribes to both inner managers' events and re-raises them through
 * the proxy's own events, so callers subscribe in one place.
 */
using System;
using PrilaDex.OnlineLicencing.Interfaces;
using Entities = PrilaDex.OnlineLicencing.Interfaces.Entities;
using Enums = PrilaDex.OnlineLicencing.Interfaces.Enums;
using Events = PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class ProxyFunctionalitiesUseManager : IFunctionalitiesUseManager
    {
        private IFunctionalitiesUseManager externalFunctionalitiesUseManager;
        private Interfaces.IExternalLicenceConfiguration externalLicenceConfiguration;
        private IFunctionalitiesUseManager localFunctionalitiesUseManager;

        /// <summary>
        /// These subscriptions keep events from either inner manager flowing to the proxy; this
        /// class never removes them.
        /// </summary>
        public ProxyFunctionalitiesUseManager(IFunctionalitiesUseManager localFunctionalitiesUseManager, IFunctionalitiesUseManager externalFunctionalitiesUseManager, Interfaces.IExternalLicenceConfiguration externalLicenceConfiguration)
        {
            this.localFunctionalitiesUseManager = localFunctionalitiesUseManager;
            this.externalFunctionalitiesUseManager = externalFunctionalitiesUseManager;
            this.externalLicenceConfiguration = externalLicenceConfiguration;

            this.localFunctionalitiesUseManager.FunctionalitiesUseExpiringSoon += this.LocalFunctionalitiesUseManager_FunctionalitiesUseExpiringSoon;
            this.externalFunctionalitiesUseManager.FunctionalitiesUseExpiringSoon += this.ExternalFunctionalitiesUseManager_FunctionalitiesUseExpiringSoon;
            this.localFunctionalitiesUseManager.FunctionalitiesUseStateChanged += this.LocalFunctionalitiesUseManager_FunctionalitiesUseStateChanged;
            this.externalFunctionalitiesUseManager.FunctionalitiesUseStateChanged += this.ExternalFunctionalitiesUseManager_FunctionalitiesUseStateChanged;
        }

        /// <summary>
        /// Raised for expiring-soon notices from either inner manager, with its sender and
        /// arguments passed through unchanged.
        /// </summary>
        public event EventHandler<Events.FunctionalitiesUseEventArgs> FunctionalitiesUseExpiringSoon;

        public event EventHandler<Events.FunctionalitiesUseEventArgs> FunctionalitiesUseStateChanged;

        /// <summary>
        /// Queries never fall back: if the chosen manager does not know the functionality, the
        /// other manager is not asked.
        /// </summary>
        public Entities.FunctionalityUseState GetFunctionalityUseState(string moduleCode, string functionalityCode) =>
            this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database
            ? this.externalFunctionalitiesUseManager.GetFunctionalityUseState(moduleCode, functionalityCode)
            : this.localFunctionalitiesUseManager.GetFunctionalityUseState(moduleCode, functionalityCode);

        public string GetModuleFunctionalityUseStatusMessage(string moduleCode, string functionalityCode) =>
            this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database
            ? this.externalFunctionalitiesUseManager.GetModuleFunctionalityUseStatusMessage(moduleCode, functionalityCode)
            : this.localFunctionalitiesUseManager.GetModuleFunctionalityUseStatusMessage(moduleCode, functionalityCode);

        public bool IsModuleFunctionalityInUse(string moduleCode, string functionalityCode) =>
            this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database
            ? this.externalFunctionalitiesUseManager.IsModuleFunctionalityInUse(moduleCode, functionalityCode)
            : this.localFunctionalitiesUseManager.IsModuleFunctionalityInUse(moduleCode, functionalityCode);

        public bool IsModuleFunctionalityRegistered(string moduleCode, string functionalityCode) =>
            this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database
            ? this.externalFunctionalitiesUseManager.IsModuleFunctionalityRegistered(moduleCode, functionalityCode)
            : this.localFunctionalitiesUseManager.IsModuleFunctionalityRegistered(moduleCode, functionalityCode);

        /// <summary>
        /// Registration goes to both managers whatever the source, external first, so if the
        /// external call throws, the local manager is not registered. Unregistering and use below
        /// go only to the manager chosen by source, so the other manager never hears of the
        /// unregistration.
        /// </summary>
        public void RegisterModuleFunctionalityUse(string moduleCode, string functionalityCode)
        {
            this.externalFunctionalitiesUseManager.RegisterModuleFunctionalityUse(moduleCode, functionalityCode);
            this.localFunctionalitiesUseManager.RegisterModuleFunctionalityUse(moduleCode, functionalityCode);
        }

        public void UnregisterModuleFunctionalityUse(string moduleCode, string functionalityCode)
        {
            if (this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database)
            {
                this.externalFunctionalitiesUseManager.UnregisterModuleFunctionalityUse(moduleCode, functionalityCode);
            }
            else
            {
                this.localFunctionalitiesUseManager.UnregisterModuleFunctionalityUse(moduleCode, functionalityCode);
            }
        }

        /// <summary>
        /// Only the manager selected by the module's source receives the use call.
        /// </summary>
        public void UseModuleFunctionality(string moduleCode, string functionalityCode)
        {
            if (this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database)
            {
                this.externalFunctionalitiesUseManager.UseModuleFunctionality(moduleCode, functionalityCode);
            }
            else
            {
                this.localFunctionalitiesUseManager.UseModuleFunctionality(moduleCode, functionalityCode);
            }
        }

        /// <summary>
        /// The inner sender is forwarded rather than this proxy, so subscribers see which inner
        /// manager raised the event; with no subscribers, the null-conditional call does nothing.
        /// </summary>
        private void ExternalFunctionalitiesUseManager_FunctionalitiesUseExpiringSoon(object sender, Events.FunctionalitiesUseEventArgs e) => this.FunctionalitiesUseExpiringSoon?.Invoke(sender, e);

        private void ExternalFunctionalitiesUseManager_FunctionalitiesUseStateChanged(object sender, Events.FunctionalitiesUseEventArgs e) => this.FunctionalitiesUseStateChanged?.Invoke(sender, e);

        private void LocalFunctionalitiesUseManager_FunctionalitiesUseExpiringSoon(object sender, Events.FunctionalitiesUseEventArgs e) => this.FunctionalitiesUseExpiringSoon?.Invoke(sender, e);

        private void LocalFunctionalitiesUseManager_FunctionalitiesUseStateChanged(object sender, Events.FunctionalitiesUseEventArgs e) => this.FunctionalitiesUseStateChanged?.Invoke(sender, e);
    }
}
