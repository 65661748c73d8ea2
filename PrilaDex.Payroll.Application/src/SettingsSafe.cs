/*
 * Gives callers one type for reading and writing settings, resolving ISettings from the Unity
 * container on each call and running the call through the dispatcher. Each public method wraps its
 * operation in a lambda and passes it to one of two RunDelegate overloads, which supply a fallback
 * when no ISettings is registered. Getters that take a value fall back to that value, boolean
 * setters fall back to false, and string members fall back to null. GetStringData first reads the
 * stored edition to pick which setting type to read, then reads that type.
 */
using Unity;
using PrilaDex.Payroll.Interfaces;
using System;
using System.Windows;
using System.Windows.Threading;

namespace PrilaDex.Payroll.Application
{
    /// <summary>
    /// Runs every ISettings call on the WPF UI thread through the dispatcher, and returns the
    /// default when ISettings is not registered.
    /// </summary>
    public class SettingsSafe : ISettingsSafe
    {
        /// <summary>
        /// The container is kept instead of a resolved ISettings, and IsRegistered is checked on
        /// every call, so a registration made after construction is still found.
        /// </summary>
        private IUnityContainer container;
        /// <summary>
        /// Read only by GetStringData, for the domain check that selects the setting variants.
        /// </summary>
        private IKDApplicationInfo kDApplicationInfo;

        public SettingsSafe(IUnityContainer container, IKDApplicationInfo kDApplicationInfo)
        {
            this.container = container;
            this.kDApplicationInfo = kDApplicationInfo;
        }

        /// <summary>
        /// The captured defaultValue is also the result slot. The lambda overwrites it, so the
        /// caller gets the delegate's result when ISettings resolves, and the untouched fallback
        /// when the container is null or ISettings is not registered.
        /// </summary>
        private T RunDelegate<T>(T defaultValue, Func<ISettings, T> delegateToRun)
        {
            // Invoke blocks until the delegate finishes. Called from the UI thread itself, it runs
            // inline.
            var settings = container?.IsRegistered<ISettings>() == true ? container.Resolve<ISettings>() : null;
            if (settings != null)
                System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(() => defaultValue = delegateToRun.Invoke(settings)));

            return defaultValue;
        }

        /// <summary>
        /// T1 only lets the call sites name a default, and that default is ignored. When settings
        /// are missing the result is default(T), which is null for string.
        /// </summary>
        private T RunDelegate<T, T1>(T1 defaultValue, Func<ISettings, T> delegateToRun)
        {
            // Starts at default(T) and changes only if the delegate runs and returns a result.
            var result = default(T);
            var settings = container?.IsRegistered<ISettings>() == true ? container.Resolve<ISettings>() : null;
            if (settings != null)
                System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(() => result = delegateToRun.Invoke(settings)));

            return result;
        }

        /// <summary>
        /// value is used twice: as the fallback returned without ISettings, and as the default
        /// handed to Get_X. Example: GetValue(u, t, 5) returns 5 when ISettings is not registered.
        /// </summary>
        public int GetValue(int dwUser, SettingsType wType, int value = 0)
        {
            return RunDelegate(value, settings => settings.Get_X(dwUser, wType, value));
        }

        /// <summary>
        /// The same double use of value as GetValue, with long in place of int.
        /// </summary>
        public long GetValueL(int dwUser, SettingsType wType, long value = 0)
        {
            return RunDelegate(value, settings => settings.Get_L(dwUser, wType, value));
        }

        public bool PutValue(int dwUser, SettingsType wType, int value = 0)
        {
            // The int overload of RunDelegate returns int, and the method's bool return type does
            // not convert it implicitly.
            return RunDelegate(value, settings => settings.Put_X(dwUser, wType, value));
        }

        /// <summary>
        /// defaultValue is both the fallback and the default passed on to ISettings.Get_Data.
        /// </summary>
        public DateTime Get_Data(int dwUser, SettingsType wType, DateTime defaultValue)
        {
            return RunDelegate(defaultValue, settings => settings.Get_Data(dwUser, wType, defaultValue));
        }

        /// <summary>
        /// defaultValue is the value written by Set_X, not a fallback.
        /// </summary>
        public bool SetValue(int dwUser, SettingsType wType, int defaultValue = 1)
        {
            // Returns false when ISettings is not registered.
            return RunDelegate(false, settings => settings.Set_X(dwUser, wType, defaultValue));
        }

        public bool PutValue(int dwUser, SettingsType wType, bool defaultValue = false)
        {
            return RunDelegate(false, settings => settings.Put_X(dwUser, wType, defaultValue));
        }

        public bool Put_Data(int dwUser, SettingsType wType, DateTime value)
        {
            return RunDelegate(false, settings => settings.Put_Data(dwUser, wType, value));
        }

        public string GetStringData(int dwUser, SettingsType wType, bool withEncryption = false)
        {
            if (wType == SettingsType.USED_ABS || wType == SettingsType.MAX_ABS_TIME ||
                wType == SettingsType.M425_BASE_MODE || wType == SettingsType.NOTIFY_MODE)
            {
                // The same edition-based remapping as SettingsHelper.GetHRsysStringData, with the
                // edition read through ISettings on the UI thread.
                string datavat = RunDelegate<string, string>(null,
                    settings => settings.GetStringData(dwUser, SettingsType.MODE_SMTP, true));
                // When ISettings is not registered, datavat is null, so this branch picks the
                // Small variants, and the final read then returns null.
                if ((!kDApplicationInfo.IsDomainSage) || (string.IsNullOrEmpty(datavat)) || ((!string.IsNullOrEmpty(datavat)) && string.Compare(datavat, ((int)CommonEnums.SumlynEdition.Small).ToString()) == 0))
                {
                    switch (wType)
                    {
                        case SettingsType.USED_ABS:
                            wType = SettingsType.SML_USED_ABS;
                            break;
                        case SettingsType.MAX_ABS_TIME:
                            wType = SettingsType.SML_MAX_ABS_TIME;
                            break;
                        case SettingsType.M425_BASE_MODE:
                            wType = SettingsType.M425_BASE_MODE_NON_EVID;
                            break;
                        case SettingsType.NOTIFY_MODE:
                            wType = SettingsType.LIMIT_SML_NOTIFY_MODE;
                            break;
                    }
                }
                else if (!string.IsNullOrEmpty(datavat))
                {
                    if (string.Compare(datavat, ((int)CommonEnums.SumlynEdition.Small_Superv).ToString()) == 0)
                    {
                        switch (wType)
                        {
                            case SettingsType.USED_ABS:
                                wType = SettingsType.SML_USED_ABS_SUPERV;
                                break;
                            case SettingsType.MAX_ABS_TIME:
                                wType = SettingsType.SML_MAX_ABS_TIME_SUPERV;
                                break;
                            case SettingsType.M425_BASE_MODE:
                                wType = SettingsType.SML_M425_BASE_MODE_NON_EVID;
                                break;
                            case SettingsType.NOTIFY_MODE:
                                wType = SettingsType.SML_NOTIFY_MODE_SUPERV;
                                break;
                        }
                    }
                }
            }
            // Null, not empty, when ISettings is not registered.
            return RunDelegate<string, string>(null, settings => settings.GetStringData(dwUser, wType, withEncryption));
        }

        /// <summary>
        /// Returns false without ISettings, so a false result does not tell a failed write apart
        /// from a missing service.
        /// </summary>
        public bool SetStringData(int dwUser, SettingsType wType, string strToSave, bool withEncryption = false)
        {
            return RunDelegate(false, settings => settings.SetStringData(dwUser, wType, strToSave, withEncryption));
        }

        /// <summary>
        /// Returns null, not the input, when ISettings is not registered.
        /// </summary>
        public string EncryptString(string stringToEncrypt)
        {
            return RunDelegate<string, string>(null, settings => settings.EncryptString(stringToEncrypt));
        }

        /// <summary>
        /// Returns null, not the input, when ISettings is not registered, so callers must handle
        /// null rather than an empty string.
        /// </summary>
        public string DecryptString(string stringToDecrypt)
        {
            return RunDelegate<string, string>(null, settings => settings.DecryptString(stringToDecrypt));
        }
    }
}
