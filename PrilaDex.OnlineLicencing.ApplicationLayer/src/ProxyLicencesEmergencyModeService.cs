/*
 * Presents one emergency-mode service over two others: one for local licences and one for external
 * licences. Per-licence calls are routed by the module's initial licence source from
 * IExternalLicenceConfiguration. Aggregate queries combine both services, and entries that come
 * from the external service get their External flag set. The overall state counts as enabled when
 * either service is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class ProxyLicencesEmergencyModeService : ILicencesEmergencyModeService
    {
        private ILicencesEmergencyModeService localLicencesEmergencyModeService;
        private ILicencesEmergencyModeService externalLicencesEmergencyModeService;
        private IExternalLicenceConfiguration externalLicenceConfiguration;

        public ProxyLicencesEmergencyModeService(ILicencesEmergencyModeService localLicencesEmergencyModeService, ILicencesEmergencyModeService externalLicencesEmergencyModeService, IExternalLicenceConfiguration externalLicenceConfiguration)
        {
            this.localLicencesEmergencyModeService = localLicencesEmergencyModeService;
            this.externalLicencesEmergencyModeService = externalLicencesEmergencyModeService;
            this.externalLicenceConfiguration = externalLicenceConfiguration;
        }

        public int EmergencyDaysLeft
        {
            get
            {
                // Returns 0 when neither service is enabled. Otherwise the external count is used
                // only if that service is enabled and lower. For example, local 10 and external 4
                // gives 4, and local 10 with external disabled gives 10. Local's count is also
                // returned when only external is enabled with a higher count.
                return !IsEmergencyModeEnabled() ? 0 : (externalLicencesEmergencyModeService.IsEmergencyModeEnabled()
                        && externalLicencesEmergencyModeService.EmergencyDaysLeft < localLicencesEmergencyModeService.EmergencyDaysLeft
                    ? externalLicencesEmergencyModeService.EmergencyDaysLeft : localLicencesEmergencyModeService.EmergencyDaysLeft);
            }
            
        }

        public bool EnableEmergencyMode(string licenceCode, Version moduleVersion)
        {
            // The initial source is used, not the current one, so routing follows the
            // configuration as first loaded.
            return (externalLicenceConfiguration.GetInitialLicenceSource(licenceCode) == LicenceSource.External
                ? externalLicencesEmergencyModeService
                : (ILicencesEmergencyModeService)localLicencesEmergencyModeService).EnableEmergencyMode(licenceCode, moduleVersion);
        }

        public void DisableEmergencyMode(string licenceCode)
        {
            if (externalLicenceConfiguration.GetInitialLicenceSource(licenceCode) == LicenceSource.External)
            {
                externalLicencesEmergencyModeService.DisableEmergencyMode(licenceCode);
            }
            else
            {
                localLicencesEmergencyModeService.DisableEmergencyMode(licenceCode);
            }
        }

        public List<LicenceEmergencyModeInfo> GetEmergencyModeEnabledLicencesInfos()
        {
            // Local entries are kept only if their licence is still initially Local, so a licence
            // that has moved to External is not listed twice.
            var returnLicencesInfo = localLicencesEmergencyModeService.GetEmergencyModeEnabledLicencesInfos()
                .Where(el => externalLicenceConfiguration.GetInitialLicenceSource(el.LicenceCode) == LicenceSource.Local)
                .ToList();

            var externalLicences = externalLicencesEmergencyModeService.GetEmergencyModeEnabledLicencesInfos();
            // The flag is set on every external entry before filtering, which changes the objects
            // the external service returned.
            externalLicences.ForEach(i => i.External = true);
            returnLicencesInfo.AddRange(externalLicences.Where(el => externalLicenceConfiguration.GetInitialLicenceSource(el.LicenceCode) == LicenceSource.External));

            return returnLicencesInfo;
        }

        public List<LicenceEmergencyModeInfo> GetEmergencyModeLicencesInfos()
        {
            // Unlike the enabled list, this combines both lists without filtering by licence
            // source.
            var localLicences = localLicencesEmergencyModeService.GetEmergencyModeLicencesInfos();
            var externalLicences = externalLicencesEmergencyModeService.GetEmergencyModeLicencesInfos();

            externalLicences.ForEach(i => i.External = true);

            var returnLicences = localLicences.ToList();
            returnLicences.AddRange(externalLicences);

            return returnLicences;
        }

        public bool IsEmergencyModeEnabled(string licenceCode)
        {
            return externalLicenceConfiguration.GetInitialLicenceSource(licenceCode) == LicenceSource.External
                ? externalLicencesEmergencyModeService.IsEmergencyModeEnabled(licenceCode)
                : localLicencesEmergencyModeService.IsEmergencyModeEnabled(licenceCode);
        }

        public bool IsEmergencyModeEnabled()
        {
            // This parameterless overload backs the enabled check in EmergencyDaysLeft.
            return localLicencesEmergencyModeService.IsEmergencyModeEnabled() || externalLicencesEmergencyModeService.IsEmergencyModeEnabled();
        }

        public List<LicencingEmergencyModeException> ReadExceptions
        {
            get
            {
                // Each exception is tagged in its Data with the source it came from. The tag is
                // written onto the service's own exception objects, so repeated reads overwrite
                // the same entry.
                var readExceptions = new List<LicencingEmergencyModeException>();

                if (localLicencesEmergencyModeService.ReadExceptions != null)
                {
                    localLicencesEmergencyModeService.ReadExceptions.ForEach(e => e.Data["LicenceSource"] = "Local");
                    readExceptions.AddRange(localLicencesEmergencyModeService.ReadExceptions);
                }

                if (externalLicencesEmergencyModeService.ReadExceptions != null)
                {
                    externalLicencesEmergencyModeService.ReadExceptions.ForEach(e => e.Data["LicenceSource"] = "External");
                    readExceptions.AddRange(externalLicencesEmergencyModeService.ReadExceptions);
                }

                return readExceptions;
            }
        }
    }
}
