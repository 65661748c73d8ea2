using System;

namespace PrilaDex.Administration.Interfaces.Services
{
    /// <summary>
    /// Interface is an UI Service responsible for opening Backup windows
    /// </summary>
    public interface ICompanyBackupUIService
    {		
		//Dictionary config
		IBackupData BackUpDataSet { get; set; }

		///Open windows
		Nullable<Boolean> OpenBackupSettingsWindow();

		/// <summary>
		/// Returns null when the window is closed without a choice.
		/// </summary>
		Nullable<Boolean> OpenOnlineBackupSettingsWindow();

        /// <summary>
        /// Obsolete, use overloaded methods instead - issue with parameterless lined to command.
        /// warrning: no ability to check if integrated authentication is enabled, will always take Sql (auth false)
        /// </summary>
        Nullable<Boolean> OpenBackupWindow(String shortCompanyName, String dbServer, String dbLogin, String dbPass, String dbName,
            String currentUser, String backupDirectory);

        /// <summary>
        /// The callback runs after a local backup succeeds.
        /// </summary>
        Nullable<Boolean> OpenBackupWindow(String shortCompanyName, String dbServer, String dbLogin, String dbPass, String dbName,
            String currentUser, String backupDirectory, Action runOnBackupSucceded);

        /// <summary>
        /// Has a separate callback for an online backup that succeeds.
        /// </summary>
        Nullable<Boolean> OpenBackupWindow(String shortCompanyName, String dbServer, String dbLogin, String dbPass, String dbName,
            String currentUser, String backupDirectory, Action runOnBackupSucceded, Action runOnBackupOnlineSucceded);		
		/// <summary>
		/// Uses the data already set in BackUpDataSet.
		/// </summary>
		Nullable<Boolean> OpenBackupWindow();

        Nullable<Boolean> OpenBackupWindow(string backupDirectory, Action runOnBackupSucceded);

        /// <summary>
        /// allowWonlineBackup turns the online backup option on or off.
        /// </summary>
        Nullable<Boolean> OpenBackupWindow(string backupDirectory, Action runOnBackupSucceded, bool allowWonlineBackup);

		Nullable<Boolean> OpenRestoreWindow();

        /// <summary>
        /// Restores with the admin credentials given and the last backup location.
        /// </summary>
        Nullable<Boolean> OpenRestoreWindow(IDBAdministrator dbAdmin, String shortCompanyName,
            String companyNIP, String lastSaveLocation, String lastBackupName);

        /// <summary>
        /// Tells whether the database server runs on another machine.
        /// </summary>
        bool IsDbServerExternal();

        /// <summary>
        /// Miesieczne okno przypomnienia o backup'ie
        /// </summary>
        Nullable<Boolean> GetCloudBackupMessageWindowRestore();
	}
}
