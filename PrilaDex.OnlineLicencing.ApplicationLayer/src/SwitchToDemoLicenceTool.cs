using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    /// <summary>
    /// Moves the database onto the predefined Demo licence: the licence for the Demo TargetId is
    /// fetched from the licencing service and its signature checked before anything is changed;
    /// then the registration data (bound to the old TargetId) is deleted, the Demo TargetId set,
    /// the licence stored and the manager refreshed.
    /// </summary>
    public class SwitchToDemoLicenceTool : ISwitchToDemoLicenceTool
    {
        private const string demoLicenceKind = "Demo";

        private readonly ILicenceActivationService licenceActivationService;
        private readonly ILicenceDecoder licenceDecoder;
        private readonly ILicenceRepository licenceRepository;
        private readonly IRegistrationDataRepository2 registrationDataRepository;
        private readonly ITargetInfoProvider targetInfoProvider;
        private readonly IPredefinedLicenceSelector predefinedLicenceSelector;
        private readonly ILicencingManager licencingManager;

        public SwitchToDemoLicenceTool(
            ILicenceActivationService licenceActivationService,
            ILicenceDecoder licenceDecoder,
            ILicenceRepository licenceRepository,
            IRegistrationDataRepository2 registrationDataRepository,
            ITargetInfoProvider targetInfoProvider,
            IPredefinedLicenceSelector predefinedLicenceSelector,
            ILicencingManager licencingManager)
        {
            this.licenceActivationService = licenceActivationService;
            this.licenceDecoder = licenceDecoder;
            this.licenceRepository = licenceRepository;
            this.registrationDataRepository = registrationDataRepository;
            this.targetInfoProvider = targetInfoProvider;
            this.predefinedLicenceSelector = predefinedLicenceSelector;
            this.licencingManager = licencingManager;
        }

        public void SwitchToDemoLicence()
        {
            string demoTargetId = predefinedLicenceSelector.GetLicenceTargetId(demoLicenceKind);

            string licenceXml = licenceActivationService.GetLicenceXml(demoTargetId);
            if (string.IsNullOrEmpty(licenceXml))
            {
                throw new LicencingException("Nie znaleziono licencji Demo.", "LICENCE_NOT_FOUND");
            }

            // Throws InvalidLicenceSignException when the signature does not verify.
            licenceDecoder.Decode(licenceXml);

            registrationDataRepository.DeleteRegistrationData();
            registrationDataRepository.DeleteRegistrationDataTemp();

            TargetInfo targetInfo = targetInfoProvider.GetTargetInfo() ?? new TargetInfo { TargetType = TargetType.ExternalTarget };
            targetInfo.TargetId = demoTargetId;
            targetInfoProvider.SetTargetInfo(targetInfo);

            licenceRepository.SaveLicence(licenceXml);
            licencingManager.RefreshLicence();
        }
    }
}
