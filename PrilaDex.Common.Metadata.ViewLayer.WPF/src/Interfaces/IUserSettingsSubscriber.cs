namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    /// <summary>
    /// Описывает подписчик на пользовательские настройки
    /// </summary>
    public interface IUserSettingsSubscriber
    {
        /// <summary>
        /// Определяет, что у носителя есть пользовательские настройки
        /// </summary>
        bool UseUserSettings { get; }
        /// <summary>
        /// Имя подписчика на пользовательские настройки
        /// </summary>
        string UserSettingsSubscriberName { get; }

        /// <summary>
        /// Получает пользовательские настройки носителя
        /// </summary>
        /// <returns>Пользовательские настройки</returns>
        System.Collections.Generic.Dictionary<string, object> GetUserSettings();
        /// <summary>
        /// Устанавливает пользовательские настройки носителю
        /// </summary>
        /// <param name="settings">пользовательские настройки</param>
        void SetUserSettings(System.Collections.Generic.Dictionary<string, object> settings);
        /// <summary>
        /// Применяет пользовательские настройки носителю
        /// </summary>
        void ApplyUserSettings();
    }
}
