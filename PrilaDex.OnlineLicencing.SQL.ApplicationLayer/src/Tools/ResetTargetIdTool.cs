/*
 * Replaces the database's TargetId with a newly generated one. The reset is refused when the
 * current TargetId equals the predefined Demo licence's TargetId. Otherwise the tool deletes
 * stored and temporary registration data, writes the new TargetId through the concrete target info
 * provider and asks the licencing manager to refresh the licence. Any failure after the Demo check
 * is rethrown as a LicencingException whose message carries the original exception text.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Tools
{
    using System;
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
    using PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers;

    /// <summary>
    /// ToolResetTargetId
    /// </summary>
    public class ResetTargetIdTool : IResetTargetIdTool
    {
        private ITargetInfoProvider targetInfoProvider;
        private ITargetIdGenerator targetIdGenerator;
        private ILicenceDateLogService licenceDateLogService;
        private ILicencingManager licencingManager;
        private IRegistrationDataRepository2 registrationDataRepository;
        private IPredefinedLicenceSelector predefinedLicenceSelector;

        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="ResetTargetIdTool" />.
        /// </summary>
        /// <param name="targetInfoProvider">ITargetInfoProvider Asystent pozyskiwania TargetInfo</param>
        /// <param name="targetIdGenerator">ITargetIdGenerator Asystent generowania TargetInfo</param>
        /// <param name="licenceDateLogService">License log service</param>
        /// <param name="licencingManager">Manager licencji</param>
        /// <param name="registrationDataRepository">Repozytorium rejestracji</param>
        /// <param name="predefinedLicenceSelector">Manager predefiniowanych licencji</param>
        public ResetTargetIdTool(
            ITargetInfoProvider targetInfoProvider,
            ITargetIdGenerator targetIdGenerator,
            ILicenceDateLogService licenceDateLogService,
            ILicencingManager licencingManager,
            IRegistrationDataRepository2 registrationDataRepository,
            IPredefinedLicenceSelector predefinedLicenceSelector)
        {
            this.targetInfoProvider = targetInfoProvider;
            this.targetIdGenerator = targetIdGenerator;
            this.licenceDateLogService = licenceDateLogService;
            this.licencingManager = licencingManager;
            this.registrationDataRepository = registrationDataRepository;
            this.predefinedLicenceSelector = predefinedLicenceSelector;
        }

        /// <summary>
        /// Metoda resetująca TargetId
        /// </summary>
        public void ResetTargetId()
        {
            // string.Equals on two strings compares ordinally, so a TargetId that differs from the
            // Demo one only in letter case is not treated as Demo.
            if (string.Equals(this.targetInfoProvider.GetTargetInfo().TargetId, this.predefinedLicenceSelector.GetLicenceTargetId("Demo")))
            {
                throw new LicencingException("Baza danych pracuje na licencji Demo. Reset TargetId nie jest możliwy.", "TARGET_INFO_ALREADY_SET", null);
            }

            try
            {
                // SetTargetInfo is called on the concrete TargetInfoProvider, so it is reached
                // through the provider's Self object cast to that type rather than through the
                // interface.
                var targetInfoProvider = this.targetInfoProvider.Self as TargetInfoProvider;

                // Both the stored and the temporary registration data are removed before the new
                // TargetId is written.
                this.registrationDataRepository.DeleteRegistrationData();
                this.registrationDataRepository.DeleteRegistrationDataTemp();

                PrilaDex.OnlineLicencing.Interfaces.Entities.TargetInfo targetInfo = this.targetInfoProvider.GetTargetInfo();
                // The TargetInfo read here is changed in place; only its TargetId differs when it
                // is saved.
                targetInfo.TargetId = this.targetIdGenerator.GetNewTargetId();

                targetInfoProvider.SetTargetInfo(targetInfo, true);

                // The refresh runs only after the new TargetId has been saved.
                this.licencingManager.RefreshLicence();
            }
            catch (Exception ex)
            {
                // The inner exception argument is null, so only the ex.ToString() text in the
                // message keeps the original failure.
                throw new LicencingException(string.Format("Reset TargetId nie jest możliwy. Błąd wewnętrzny. \n {0}", ex), "TARGET_INFO_ALREADY_SET", null);
            }
        }
    }
}
