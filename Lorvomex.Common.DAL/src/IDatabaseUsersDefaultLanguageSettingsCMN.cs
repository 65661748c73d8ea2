namespace Lorvomex.Common.DAL { 
    /// <summary>
    /// Fixes the default language of database users.
    /// </summary>
    public interface IDatabaseUsersDefaultLanguageSettingsCMN {


        /// <summary>
        /// Poprawia standardowy język dla użytkowników.
        /// </summary>
        void FixDatabaseUsersDefaultLanguage();

        
    }
}
