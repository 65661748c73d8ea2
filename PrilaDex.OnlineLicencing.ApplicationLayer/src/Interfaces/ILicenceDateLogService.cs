using System;
using PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Dziennik dat licencjonowania (instalacja, odświeżenie, użycie, licencja próbna, zmiana danych firmy, tryb awaryjny).
    /// </summary>
    public interface ILicenceDateLogService
    {
        /// <summary>
        /// Zgłaszane po wykryciu nieprawidłowej daty.
        /// </summary>
        event EventHandler<InvalidDateEventArgs> InvalidDate;

        /// <summary>
        /// Sprawdza dziennik dat; przy błędzie zgłasza wyjątek.
        /// </summary>
        bool CheckDateLog();

        DateTime? GetCompanyDataChangedDate();

        DateTime GetInstallDate();

        DateTime? GetLicenceEmergencyDate();

        DateTime GetRefreshDate();

        DateTime? GetTrialStartDate();

        DateTime GetUseDate();

        void SetCompanyDataChangedDate(DateTime? companyDataChangedDate);

        void SetInstallDate(DateTime installDate);

        void SetLicenceEmergencyDate(DateTime emergencyDate);

        void SetRefreshDate(DateTime refreshDate);

        void SetTrialStartDate(DateTime trialStartDate);
    }
}
