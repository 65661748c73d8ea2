namespace PrilaDex.Administration.Interfaces
{
    /// <summary>
    /// Interface służący do przekazania pomiędzy oknami danych dotyczących backupu.
    /// </summary>
    // Dziedziczenie nie zmienia istniejacej struktury. Pozwala uniknąć tworzenia nowej nieistniejącej klasy - ICompanyInfo.
    public interface IBackupData : ICompanyInfo
    {
        string DbAdminPasswordString { get; set; }
        string DefaultSaveLocation { get; set; }
        string LastBackupName { get; set; }
        string ShortCompanyName { get; set; }

        /// <summary>
        /// Sets the company, connection and backup location fields in one call.
        /// </summary>
        void SetValues(string ShortCompanyName, string dbServer, string dbLogin, string dbPass, string dbName, string backupDirectory, string lastBackupName);
    }
}
