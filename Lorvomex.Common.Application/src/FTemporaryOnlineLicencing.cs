/*
 * Gives the current session one lazily created LicencingSettings object, stored in the session
 * under a fixed key, so every reader in that session shares the same instance.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application
{
    public static class FTemporaryOnlineLicencing
    {
        private static readonly string SessionKey = "{808CCF4C-F41D-4E75-87A2-7CD2D43B852F}";
        public static LicencingSettings Settings
        {
            get
            {
                LicencingSettings obj = FCommonServer.CurrentSession.GetData<LicencingSettings>(FTemporaryOnlineLicencing.SessionKey);
                // The first read in a session creates the settings and stores them, so later reads
                // return that same object.
                if (obj == null)
                {
                    obj = new LicencingSettings();
                    FCommonServer.CurrentSession[FTemporaryOnlineLicencing.SessionKey] = obj;
                }
                return obj;
            }
        }
    }
}
