using System.IO;
using System.Text;
using System.Xml.Serialization;
using Lorvomex.Common.Defs;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.API.Extensions
{
    /// <summary>
    /// The settings a view keeps per user (its window size, the state of its controls), read and saved where the
    /// data operations are served: in the common user settings of the application (ICommonUserSettingsRepository
    /// of the application's container), under the module code, the view's settings key and the setting's name,
    /// for the user logged on, serialized as XML.
    /// </summary>
    public static class UserSettingsExtensions
    {
        /// <summary>
        /// The setting saved; default(T) when the user has none.
        /// </summary>
        public static T ReadUserSettings<T>(this IDataOperationsService dataOperationsService, string moduleCode, string settingsKey, string settingsName)
        {
            var setting = Repository.ReadSetting(CurrentUserId, moduleCode, settingsKey, settingsName);
            if (string.IsNullOrEmpty(setting?.Value))
                return default(T);

            using (var reader = new StringReader(setting.Value))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static void UpdateUserSettings<T>(this IDataOperationsService dataOperationsService, string moduleCode, string settingsKey, string settingsName, T settings)
        {
            var sb = new StringBuilder();
            using (var writer = new StringWriter(sb))
            {
                new XmlSerializer(settings.GetType()).Serialize(writer, settings);
            }

            Repository.SaveSetting(new CommonUserSetting
            {
                UserId = CurrentUserId,
                App = moduleCode,
                SettingKey = settingsKey,
                SettingName = settingsName,
                LastUsed = false,
                Irremovable = false,
                Value = sb.ToString()
            });
        }

        private static ICommonUserSettingsRepository Repository
        {
            get { return (ICommonUserSettingsRepository)FServiceLocator.GetInstance(typeof(ICommonUserSettingsRepository)); }
        }

        private static int? CurrentUserId
        {
            get { return ((ILoginService)FServiceLocator.GetInstance(typeof(ILoginService)))?.CurrentUser?.Id; }
        }
    }
}
