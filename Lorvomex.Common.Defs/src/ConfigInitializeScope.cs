/*
 * Guards and holds the server's initialization configuration in the current session under five
 * fixed keys. Constructing a scope throws once all five keys hold non-null values.
 * SetConfigurationData fetches the values for the current client id from the server and writes
 * them. The static properties read them back, and Dispose resets them to null so that a later
 * scope can be created again. Every access locks on the type object, so these checks, writes,
 * reads and resets on the keys run one at a time within the process.
 */
using System;

namespace Lorvomex.Common.Defs
{
    public sealed class ConfigInitializeScope : IDisposable
    {
        /// <summary>
        /// These are the session keys for the five pieces of init data. The constructor check,
        /// SetConfigurationData, the getters and Dispose must all use the same five keys.
        /// </summary>
        private const string globalConfigKey = "{07A30F19-A358-416B-92EC-7A72E20930EC}";
        private const string globalClientDependentConfigKey = "{3018B2BE-8A2C-4C3F-8EE4-740C72E7C6D2}";
        private const string windowsUserConfigKey = "{F585CD7E-ED74-4EFC-870E-AD348375CA1A}";
        private const string serverVersionKey = "{41931C30-6C34-41BF-A3D3-82841E57E95C}";
        private const string serverBusinessLineKey = "{210899D6-EF3D-4A9A-8911-3828E9CB8B30}";

        /// <summary>
        /// Set once by Dispose(bool), so a repeated Dispose call, or a finalizer run after Dispose,
        /// does nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Throws only when every one of the five keys exists with a non-null value. If any key is
        /// missing or null, construction succeeds. For example, a session with version and business
        /// line stored but a null global config passes.
        /// </summary>
        public ConfigInitializeScope()
        {
            lock (typeof(ConfigInitializeScope))
            {
                if ((FCommonServer.CurrentSession.ContainsKey(serverVersionKey) && FCommonServer.CurrentSession[serverVersionKey] != null)
                    && (FCommonServer.CurrentSession.ContainsKey(serverBusinessLineKey) && FCommonServer.CurrentSession[serverBusinessLineKey] != null)
                    && (FCommonServer.CurrentSession.ContainsKey(globalConfigKey) && FCommonServer.CurrentSession[globalConfigKey] != null)
                    && (FCommonServer.CurrentSession.ContainsKey(globalClientDependentConfigKey) && FCommonServer.CurrentSession[globalClientDependentConfigKey] != null)
                    && (FCommonServer.CurrentSession.ContainsKey(windowsUserConfigKey) && FCommonServer.CurrentSession[windowsUserConfigKey] != null))
                    throw new EVRIVIKCriticalException("Dane inicjalizacyjne zostały już wybrane");
            }
        }

        /// <summary>
        /// Metoda pobierająca dane inicjalizacyjne konfiguracji z serwera i zapisująca je w bieżącej sesji
        /// </summary>
        internal static void SetConfigurationData()
        {
            // This is the same type-wide lock the getters take, so no getter can read while these
            // five writes are in progress.
            lock (typeof(ConfigInitializeScope))
            {
                IResult rslt = FConfig.Server.GetInitConfiguration(FEnvironment.Commons.ClientId, out Version version, out string businessLine, out byte[] globalConfig, out byte[] globalClientDependentConfig, out byte[] windowsUserConfiguration);

                // All five outputs are written before the error check. When the server reports an
                // error, the session still holds whatever values came back before the exception is
                // thrown.
                FCommonServer.CurrentSession[ConfigInitializeScope.serverVersionKey] = version;
                FCommonServer.CurrentSession[ConfigInitializeScope.serverBusinessLineKey] = businessLine;
                FCommonServer.CurrentSession[ConfigInitializeScope.globalConfigKey] = globalConfig;
                FCommonServer.CurrentSession[ConfigInitializeScope.globalClientDependentConfigKey] = globalClientDependentConfig;
                FCommonServer.CurrentSession[ConfigInitializeScope.windowsUserConfigKey] = windowsUserConfiguration;

                if (rslt.Error)
                    throw new EVRIVIKCriticalException(rslt.ToStringShort());
            }
        }

        public static Version ServerVersionConfiguration
        {
            get
            {
                lock (typeof(ConfigInitializeScope))
                {
                    // Yields null when the key is absent, when the stored value is null, or when
                    // the stored object is not a Version, because of the as cast. The other four
                    // getters follow the same rule for their own types.
                    return FCommonServer.CurrentSession.ContainsKey(ConfigInitializeScope.serverVersionKey) ? FCommonServer.CurrentSession[ConfigInitializeScope.serverVersionKey] as Version : null;
                }
            }
        }
        public static string ServerBusinessLineConfiguration
        {
            get
            {
                lock (typeof(ConfigInitializeScope))
                {
                    return FCommonServer.CurrentSession.ContainsKey(ConfigInitializeScope.serverBusinessLineKey) ? FCommonServer.CurrentSession[ConfigInitializeScope.serverBusinessLineKey] as string : null;
                }
            }
        }
        public static byte[] GlobalConfiguration
        {
            get
            {
                lock (typeof(ConfigInitializeScope))
                {
                    return FCommonServer.CurrentSession.ContainsKey(ConfigInitializeScope.globalConfigKey) ? FCommonServer.CurrentSession[ConfigInitializeScope.globalConfigKey] as byte[] : null;
                }
            }
        }
        public static byte[] GlobalClientDependentConfiguration
        {
            get
            {
                lock (typeof(ConfigInitializeScope))
                {
                    return FCommonServer.CurrentSession.ContainsKey(ConfigInitializeScope.globalClientDependentConfigKey) ? FCommonServer.CurrentSession[ConfigInitializeScope.globalClientDependentConfigKey] as byte[] : null;
                }
            }
        }
        public static byte[] WindowsUserConfiguration
        {
            get
            {
                lock (typeof(ConfigInitializeScope))
                {
                    return FCommonServer.CurrentSession.ContainsKey(ConfigInitializeScope.windowsUserConfigKey) ? FCommonServer.CurrentSession[ConfigInitializeScope.windowsUserConfigKey] as byte[] : null;
                }
            }
        }
        /// <summary>
        /// Runs only if Dispose was never called, and only marks the instance disposed.
        /// </summary>
        ~ConfigInitializeScope()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the keys are already reset, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Clearing leaves the keys present with null values, which is enough for the
            // constructor check to pass again. Only an explicit Dispose clears them: the finalizer
            // thread cannot reach the session that owns this scope.
            if (!disposed)
            {
                lock (typeof(ConfigInitializeScope))
                {
                    try
                    {
                        // Returning here still runs the finally block, so disposed becomes true
                        // without touching the session.
                        if (!disposing)
                        {
                            return;
                        }
                        FCommonServer.CurrentSession[serverVersionKey] = null;
                        FCommonServer.CurrentSession[serverBusinessLineKey] = null;
                        FCommonServer.CurrentSession[globalConfigKey] = null;
                        FCommonServer.CurrentSession[globalClientDependentConfigKey] = null;
                        FCommonServer.CurrentSession[windowsUserConfigKey] = null;
                    }
                    finally
                    {
                        // Placed in finally so that disposed is set even if clearing a key throws;
                        // a second Dispose then does not retry the clearing.
                        disposed = true;
                    }
                }
            }
        }
    }
}
