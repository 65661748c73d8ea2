using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Adapters
{
    /// <summary>
    /// Sprawdza uprawnienia bieżącego użytkownika.
    /// </summary>
    public interface IPermissionsVerificationAdapter
    {
        /// <summary>
        /// Czy bieżący użytkownik ma uprawnienie o podanym identyfikatorze.
        /// </summary>
        bool VerifyAccess(Guid permissionGuid);

        /// <summary>
        /// Czy bieżący użytkownik ma uprawnienie o podanym skrócie.
        /// </summary>
        bool VerifyAccess(string permissionShortcut);
    }
}
