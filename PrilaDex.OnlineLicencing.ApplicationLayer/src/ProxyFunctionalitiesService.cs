/*
 * Routes each functionality query for a module to one of two inner services, chosen per module
 * code by the initial licence source from the configuration: Database goes to the external
 * service, and any other source goes to the local one. The dictionary call merges both services'
 * results and keeps from each only the modules that belong to it.
 */
using System.Collections.Generic;
using System.Linq;
using PrilaDex.OnlineLicencing.Interfaces;
using Entities = PrilaDex.OnlineLicencing.Interfaces.Entities;
using Enums = PrilaDex.OnlineLicencing.Interfaces.Enums;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class ProxyFunctionalitiesService : IFunctionalitiesService
    {
        private IFunctionalitiesService externalFunctionalitiesService;
        private Interfaces.IExternalLicenceConfiguration externalLicenceConfiguration;
        private IFunctionalitiesService localFunctionalitiesService;

        public ProxyFunctionalitiesService(IFunctionalitiesService localFunctionalitiesService, IFunctionalitiesService externalFunctionalitiesService, Interfaces.IExternalLicenceConfiguration externalLicenceConfiguration)
        {
            this.localFunctionalitiesService = localFunctionalitiesService;
            this.externalFunctionalitiesService = externalFunctionalitiesService;
            this.externalLicenceConfiguration = externalLicenceConfiguration;
        }

        /// <summary>
        /// Nothing is cached here: the source is looked up again on every call, so each call
        /// follows whatever the configuration answers at that moment.
        /// </summary>
        public Entities.Functionality[] GetAvailableFunctionalities(string moduleCode) =>
            this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database
            ? this.externalFunctionalitiesService.GetAvailableFunctionalities(moduleCode)
            : this.localFunctionalitiesService.GetAvailableFunctionalities(moduleCode);

        public Dictionary<string, List<Entities.Functionality>> GetAvailableFunctionalitiesDict()
        {
            // External entries are fetched only when IsInitialExternalLicence is set. Otherwise
            // Database modules are missing from the merged dictionary, even though the
            // single-module methods still route them to the external service.
            var externalModules = this.externalLicenceConfiguration.IsInitialExternalLicence
                ? this.externalFunctionalitiesService.GetAvailableFunctionalitiesDict().Where(i => this.externalLicenceConfiguration.GetInitialLicenceSource(i.Key) == Enums.LicenceSource.Database)
                : new List<KeyValuePair<string, List<Entities.Functionality>>>();

            // Local entries are kept only for File modules, so a module reported with any other
            // source appears in neither half. ToDictionary throws on a repeated key; the two
            // filters avoid one as long as the configuration gives the same answer for a module in
            // both.
            return this.localFunctionalitiesService.GetAvailableFunctionalitiesDict().Where(i => this.externalLicenceConfiguration.GetInitialLicenceSource(i.Key) == Enums.LicenceSource.File)
                .Concat(externalModules)
                .ToDictionary(i => i.Key, i => i.Value);
        }

        public ICollection<Entities.Functionality> GetModuleFunctionalities(string moduleCode) =>
            this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database
            ? this.externalFunctionalitiesService.GetModuleFunctionalities(moduleCode)
            : this.localFunctionalitiesService.GetModuleFunctionalities(moduleCode);

        public Entities.Functionality GetModuleFunctionality(string moduleCode, string functionalityCode) =>
            this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database
            ? this.externalFunctionalitiesService.GetModuleFunctionality(moduleCode, functionalityCode)
            : this.localFunctionalitiesService.GetModuleFunctionality(moduleCode, functionalityCode);

        public bool IsModuleFunctionalityAvailable(string moduleCode, string functionalityCode) =>
            this.externalLicenceConfiguration.GetInitialLicenceSource(moduleCode) == Enums.LicenceSource.Database
            ? this.externalFunctionalitiesService.IsModuleFunctionalityAvailable(moduleCode, functionalityCode)
            : this.localFunctionalitiesService.IsModuleFunctionalityAvailable(moduleCode, functionalityCode);
    }
}
