/*
 * Gives one combined state per application, pairing a subscription kind (PAID or TRIAL) with a
 * phase: waiting, initializing, active or expired. The Polish labels record which states still
 * leave the user with access. PAID_REQUIRED, NO_ACCESS and HIDDEN cover the cases without that
 * note, and ERROR is labelled as the fallback for a system error or an unknown combination.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    public enum ApplicationState
    {

        [Description("Można aktywować trial")]
        TRIAL_AVAILABLE,

        [Description("Oczekiwanie na licencję (trial) - user MA dostęp")]
        TRIAL_WAITING,

        [Description("W trakcie uruchamiania (licencja) - user MA dostęp")]
        PAID_INITIALIZING,

        [Description("W trakcie uruchamiania (trial) - user MA dostęp")]
        TRIAL_INITIALIZING,

        [Description("Gotowy do użycia (licencja) - user MA dostęp")]
        PAID_ACTIVE,

        [Description("Gotowy do użycia (trial) - user MA dostęp")]
        TRIAL_ACTIVE,

        /// <summary>
        /// Per its label, PAID_EXPIRED also covers a reached limit, and the user may still renew or
        /// upgrade.
        /// </summary>
        [Description("Licencja wygasła lub limit osiągnięty - user MA dostęp (może odnowić/upgrade)")]
        PAID_EXPIRED,

        [Description("Trial wygasł - user MA dostęp (może kupić)")]
        TRIAL_EXPIRED,

        [Description("Aplikacja wymaga płatnej subskrypcji (brak triala)")]
        PAID_REQUIRED,

        [Description("Brak dostępu (niezależnie od typu subskrypcji)")]
        NO_ACCESS,

        [Description("Niewidoczny (nie wyświetlaj w UI)")]
        HIDDEN,

        [Description("Błąd systemowy lub nieznana kombinacja - fallback")]
        ERROR
    }
}
