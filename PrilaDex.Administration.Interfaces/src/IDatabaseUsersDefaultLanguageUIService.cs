/*
 * A single UI-service operation that fixes the default language of database users.
 */
namespace PrilaDex.Administration.Interfaces
{
    public interface IDatabaseUsersDefaultLanguageUIService
    {
        void FixDatabaseUsersDefaultLanguage();
    }
}
