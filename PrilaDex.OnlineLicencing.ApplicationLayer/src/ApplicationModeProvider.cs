/*
 * Decides whether the application runs in offline licensing mode by reading the OfflineLicencing
 * app setting once, on first access. A missing, empty, unparsable or "false" value all mean not
 * offline.
 */
using System;
using System.Runtime.CompilerServices;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class ApplicationModeProvider : PrilaDex.OnlineLicencing.Interfaces.IApplicationModeProvider
    {
        public bool IsOfflineMode { get { return isOfflineMode.Value; } }

        private Lazy<bool> isOfflineMode = new Lazy<bool>(
            () =>
            {
                var configValue = System.Configuration.ConfigurationManager.AppSettings["OfflineLicencing"];
                return !string.IsNullOrEmpty(configValue)
                    && bool.TryParse(configValue, out bool result)
                    && result;
            });
    }
}
