/*
 * Loads and saves per-user settings objects derived from Category, storing each one as XML in the
 * layout settings repository. Records are keyed by the current user id, the application's module
 * code, and the settings type's ToString name. The user id and module code are captured once in
 * the constructor. Get returns the stored settings when a record exists. Otherwise it creates a
 * default instance, saves it at once and returns it, so a later Get finds the stored record.
 */
using Newtonsoft.Json.Linq;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.UserSettings;
using Lorvomex.Common.Defs;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Unity;

namespace PrilaDex.Common.Application.Services
{
    public class UserSettingsService : IUserSettingsService
    {
        private readonly string applicationName;
        private readonly int userId;
        private readonly Type applicationRootSettingsType;
        private readonly ICommonLayoutSettingsRepository layoutSettingsRepository;

        public UserSettingsService(
            ICommonLayoutSettingsRepository layoutSettingsRepository,
            App.Interfaces.IApplicationInfo applicationInfo,
            [OptionalDependency] IApplicationRootUserSettings rootSettings)
        {
            this.layoutSettingsRepository = layoutSettingsRepository;
            this.applicationName = applicationInfo.ModuleCode;
            // If no root settings object is registered, this stays null and
            // GetApplicationUserSettings throws InvalidOperationException.
            this.applicationRootSettingsType = rootSettings?.GetType();

            // The current user id is read once here, so this service instance uses that id for
            // every read and write.
            Lorvomex.Common.Users.FLoginService.GetCurrentUserIdWithoutLogon(out IIdentifier userIdentificator);
            userId = userIdentificator.IntId;
        }

        public Category GetApplicationUserSettings()
        {
            if (applicationRootSettingsType == null)
            {
                throw new InvalidOperationException("Cannot get application user settings. Type of settings root not found. Probable cause: missing IApplicationRootUserSettings type registration.");
            }

            return Get(applicationRootSettingsType);
        }

        public Category Get(Type settingsType)
        {
            ValidateSettingsType(settingsType);

            // Only the first matching record is used if the repository returns several.
            var commonLayoutSettings = this.layoutSettingsRepository.ReadLayoutSettings(userId, applicationName, settingsType.ToString()).FirstOrDefault();
            if (commonLayoutSettings == null)
            {
                // Activator.CreateInstance needs a public parameterless constructor and throws
                // before the null check if the type lacks one.
                var defaultCategory = Activator.CreateInstance(settingsType) as Category;
                if (defaultCategory == null)
                {
                    throw new Exception($"Could not create default instance of user settings of type {settingsType}");
                }

                // A new default is initialised with an empty first argument, whereas loaded
                // settings receive the type name.
                defaultCategory.Initialise(string.Empty, string.Empty);
                Save(defaultCategory);

                return defaultCategory;
            }

            var settings = Deserialize(commonLayoutSettings.Value, settingsType);
            settings.Initialise(settingsType.ToString(), string.Empty);
            return settings;
        }

        public T Get<T>() where T : Category, new()
        {
            // The new() constraint guarantees the parameterless constructor that the default path
            // needs when no record exists.
            return (T)Get(typeof(T));
        }

        public void Save(Category settingsToSave)
        {
            // The runtime type is used, so a derived instance is stored under its own type's key
            // rather than a base type's key.
            var settingsType = settingsToSave.GetType();
            ValidateSettingsType(settingsType);

            var serializedSettings = Serialize(settingsToSave, settingsType);
            var commonUserSetting = new CommonUserSetting
            {
                App = this.applicationName,
                Irremovable = false,
                LastUsed = false,
                SettingKey = settingsType.ToString(),
                SettingName = string.Empty,
                UserId = userId,
                Value = serializedSettings
            };

            layoutSettingsRepository.SaveLayoutSetting(userId, commonUserSetting);
        }

        private string Serialize(Category settingsToSerialize, Type settingsType)
        {
            var serializer = new XmlSerializer(settingsType);
            // StringWriter reports UTF-16 encoding, so the XML declaration in the stored string
            // states utf-16.
            StringBuilder sb = new StringBuilder();
            var writer = new StringWriter(sb);
            serializer.Serialize(writer, settingsToSerialize);
            return sb.ToString();
        }

        private Category Deserialize(string settingsDataInXml, Type settingsType)
        {
            var serializer = new XmlSerializer(settingsType);
            var reader = new StringReader(settingsDataInXml);
            // The XML must match the shape XmlSerializer expects for settingsType; otherwise
            // Deserialize throws InvalidOperationException.
            return serializer.Deserialize(reader) as Category;
        }

        private void ValidateSettingsType(Type settingsType)
        {
            // IsSubclassOf is true for a derived type at any depth and false for Category itself,
            // so Category cannot be loaded or saved as settings.
            if (!settingsType.IsSubclassOf(typeof(Category)))
            {
                throw new Exception($"Invalid settings type {settingsType}. Settings type must directly inherit from {typeof(Category)} type.");
            }
        }
    }
}
