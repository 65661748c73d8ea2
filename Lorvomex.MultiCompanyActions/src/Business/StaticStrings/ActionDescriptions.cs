namespace Lorvomex.MultiCompanyActions.Business.StaticStrings
{
    /// <summary>
    /// Descriptions of the actions shown in their reports.
    /// </summary>
    public static class ActionDescriptions
    {
        public const string DatabaseBackup = "Wykonanie kopii zapasowej bazy danych";
        public const string DatabaseConversion = "Konwersja bazy danych";
        public const string UserCopy = "Kopiowanie użytkownika";
        public const string UserChangePassword = "Zmiana hasła użytkownika";
        public const string UserCopyPermissions = "Kopiowanie uprawnień użytkownika";
        public const string UserDelete = "Usunięcie użytkownika";
        public const string UserBlock = "Zablokowanie użytkownika";
    }
}
