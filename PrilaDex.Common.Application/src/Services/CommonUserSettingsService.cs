/*
 * Saves and loads per-user settings objects as XML strings through the user settings repository,
 * keyed by the running module's code plus a key and name. Saving serializes with the object's
 * runtime type, and reading deserializes with the requested T, so a setting should be read back
 * with the type it was saved as. When nothing is stored, a read returns default(T).
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.UserSettings;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Unity;

namespace PrilaDex.Common.Application.Services
{
    public class CommonUserSettingsService : ICommonUserSettingsService
    {
        private readonly string applicationName;
        private readonly int currentUserId;
        private readonly ICommonUserSettingsRepository userSettingsRepository;

        public CommonUserSettingsService(ICommonUserSettingsRepository userSettingsRepository, IApplicationInfo applicationInfo, [OptionalDependency]IApplicationRootUserSettings rootSettings)
        {
            this.userSettingsRepository = userSettingsRepository;
            // Fixed at construction, so every setting this instance saves or reads is scoped to
            // this module code.
            applicationName = applicationInfo.ModuleCode;
            FLoginService.GetCurrentUserIdWithoutLogon(out var currentUserIdentifier);
            currentUserId = currentUserIdentifier.IntId;
        }

        public void SaveSettingsAsXML<T>(int? userId, T settingsData, string settingsKey, string settingsName)
        {
            // GetType is called on the value, so settingsData must not be null; for a null value
            // this line throws NullReferenceException.
            var settingsType = settingsData.GetType();
            string xml = Serialize(settingsData, settingsType);
            // Every save writes the record with Irremovable and LastUsed set to false; a null
            // userId is passed through unchanged.
            var settings = new CommonUserSetting
            {
                App = applicationName,
                Irremovable = false,
                LastUsed = false,
                SettingKey = settingsKey,
                SettingName = settingsName,
                UserId = userId,
                Value = xml
            };
            userSettingsRepository.SaveSetting(settings);
        }

        public T ReadSettingsXML<T>(int? userId, string settingsKey, string settingsName)
        {
            var settingsData = default(T);
            var setting = userSettingsRepository.ReadSetting(userId, applicationName, settingsKey, settingsName);
            // A missing record yields default(T), which is null for reference types and zero-like
            // for value types.
            if (setting != null)
            {
                settingsData = Deserialize<T>(setting.Value, typeof(T));
            }
            return settingsData;
        }

        private string Serialize<T>(T settingsToSerialize, Type settingsType)
        {
            var serializer = new XmlSerializer(settingsType);
            var sb = new StringBuilder();
            // Writing through a StringWriter gives an XML declaration naming UTF-16, which matches
            // the in-memory string that is stored.
            using (var writer = new StringWriter(sb))
            {
                serializer.Serialize(writer, settingsToSerialize);
            }
            return sb.ToString();
        }

        private T Deserialize<T>(string settingsDataInXml, Type settingsType)
        {
            var serializer = new XmlSerializer(settingsType);
            using (var reader = new StringReader(settingsDataInXml))
            {
                // Malformed or mismatched XML throws InvalidOperationException from XmlSerializer,
                // and that exception is not caught here.
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
