/*
 * Keeps the current user's HTML preview settings cached in memory. The first Read loads them from
 * layout settings storage, keyed by module code, the settings type name, a fixed setting name and
 * the user's id. The cache is dropped when the user logs off, so the next Read loads the settings
 * again. Save replaces the cache and then writes the settings as XML. Storage errors are swallowed
 * in both methods: Read then falls back to default settings, and Save keeps only the in-memory
 * copy.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Business.Interfaces.HtmlPreview;
using PrilaDex.Common.Business.Interfaces.HtmlPreview.Repositories;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Tools;
using PrilaDex.Users.Interfaces.Services;

namespace PrilaDex.Common.Business.Infrastructure.HtmlPreview
{
    /// <summary>
    /// Implementacja interfejsu wyodrębnionego do projektu Interfaces <see cref="IHtmlPreviewUserSettingsRepository"/>
    /// </summary>
    public class HtmlPreviewUserSettingsRepository : IHtmlPreviewUserSettingsRepository
    {
        private readonly IApplicationInfo applicationInfo;
        private readonly ILoginService loginService;
        private readonly ICommonLayoutSettingsService commonSettingsService;

        /// <summary>
        /// Null means the settings have not been loaded yet, or the user has logged off since they
        /// were loaded.
        /// </summary>
        private HtmlPreviewUserSettings Settings;

        /// <summary>
        /// Konstruktor; po wylogowaniu użytkownika zapamiętane ustawienia są czyszczone
        /// </summary>
        /// <param name="applicationInfo">Informacje o aplikacji</param>
        /// <param name="loginService">Serwis logowania</param>
        /// <param name="commonSettingsService">Serwis ustawień użytkownika</param>
        public HtmlPreviewUserSettingsRepository(
            IApplicationInfo applicationInfo,
            ILoginService loginService,
            ICommonLayoutSettingsService commonSettingsService
        )
        {
            this.applicationInfo = applicationInfo;
            this.loginService = loginService;
            this.commonSettingsService = commonSettingsService;

            // Clearing the cache here makes the next Read after a new login load that user's
            // settings rather than return the previous user's.
            this.loginService.UserLoggedOff += (sender, e) =>
            {
                this.Settings = null; //czyszczenie opcji
            };
        }

        /// <summary>
        /// Odczyt całości ustawień
        /// </summary>
        public HtmlPreviewUserSettings Read()
        {
            if (this.Settings == null)
            {
                CommonUserSetting setting = null;
                try
                {
                    setting = this.commonSettingsService.ReadLayoutSetting(
                       this.applicationInfo.ModuleCode,
                       nameof(HtmlPreviewUserSettings),
                       "Aktualne wartości",
                       this.loginService.CurrentUser.Id
                    );
                }
                catch //połykamy bo tabela CommonUserSettings może nie istnieć
                {
                }
                // A failed read, a missing setting or an empty stored value all give a fresh
                // default instance. Any of these is cached just like loaded data.
                this.Settings = string.IsNullOrEmpty(setting?.Value) ? new HtmlPreviewUserSettings() : setting.Value.FromXml<HtmlPreviewUserSettings>();
            }
            return this.Settings;
        }

        /// <summary>
        /// Zapis całości ustawień
        /// </summary>
        public void Save(HtmlPreviewUserSettings ob)
        {
            // The cache is updated before persisting, so Read returns this object even when the
            // write below fails.
            this.Settings = ob;
            try
            {
                // These key fields match the ones Read uses, which lets a saved value be read
                // back.
                CommonUserSetting setting = new CommonUserSetting
                {
                    App = this.applicationInfo.ModuleCode,
                    UserId = this.loginService.CurrentUser.Id,
                    SettingKey = nameof(HtmlPreviewUserSettings),
                    SettingName = "Aktualne wartości",
                    Value = ob.ToXml(),
                };


                this.commonSettingsService.SaveLayoutSetting(setting);
            }
            catch //połykamy bo tabela CommonUserSettings może nie istnieć
            {
            }
        }
    }
}
