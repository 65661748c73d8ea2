/*
 * Exposes the repair of the database users' default language by passing the single call straight
 * to the injected UI service, which opens the dialog. This class holds only that reference.
 */
using PrilaDex.Administration.Interfaces;
using Lorvomex.Common.DAL;

namespace PrilaDex.Administration.SQL.Module.Providers
{
    public class DatabaseUsersDefaultLanguageSettingsCMN : IDatabaseUsersDefaultLanguageSettingsCMN
    {
        public DatabaseUsersDefaultLanguageSettingsCMN(IDatabaseUsersDefaultLanguageUIService databaseUsersDefaultLanguageUIService)
        {
            this.databaseUsersDefaultLanguageUIService = databaseUsersDefaultLanguageUIService;
        }

        /// <summary>
        /// Set once in the constructor and never replaced, since it is readonly.
        /// </summary>
        private readonly IDatabaseUsersDefaultLanguageUIService databaseUsersDefaultLanguageUIService;

        /// <summary>
        /// Metoda obsługi RPjD - Naprawa domyślnego języka użytkowników bazy danych
        /// </summary>
        public void FixDatabaseUsersDefaultLanguage()
        {
            databaseUsersDefaultLanguageUIService.FixDatabaseUsersDefaultLanguage();
        }
    }
}
