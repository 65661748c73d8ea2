using System;
using System.Linq;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Services;

namespace PrilaDex.Administration.ViewLayer.Services
{
    /// <summary>
    /// Opens the backup windows of the administration. The backup, restore, backup settings and cloud backup reminder
    /// windows are not in the repository; what the service tells itself (the backup data, whether the database server is
    /// another machine) works.
    /// </summary>
    public class CompanyBackupUIService : ICompanyBackupUIService
    {
        private readonly IDBAdministrator dbAdministrator;

        public CompanyBackupUIService(IDBAdministrator dbAdministrator)
        {
            this.dbAdministrator = dbAdministrator;
        }

        public IBackupData BackUpDataSet { get; set; }

        /// <summary>
        /// True when the administration connection's server (without its instance name) is not this machine.
        /// </summary>
        public bool IsDbServerExternal()
        {
            var server = (dbAdministrator.ServerName ?? string.Empty).Split('\\').First().Trim();
            if (server.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
                server = server.Substring(4);
            server = server.Split(',').First();

            var local = new[] { "", ".", "(local)", "localhost", "127.0.0.1", Environment.MachineName };
            return !local.Any(name => string.Equals(server, name, StringComparison.OrdinalIgnoreCase));
        }

        public Nullable<Boolean> OpenBackupSettingsWindow()
        {
            throw NotInRepository("backup settings window");
        }

        public Nullable<Boolean> OpenOnlineBackupSettingsWindow()
        {
            throw NotInRepository("online backup settings window");
        }

        public Nullable<Boolean> OpenBackupWindow(String shortCompanyName, String dbServer, String dbLogin, String dbPass, String dbName,
            String currentUser, String backupDirectory)
        {
            throw NotInRepository("backup window");
        }

        public Nullable<Boolean> OpenBackupWindow(String shortCompanyName, String dbServer, String dbLogin, String dbPass, String dbName,
            String currentUser, String backupDirectory, Action runOnBackupSucceded)
        {
            throw NotInRepository("backup window");
        }

        public Nullable<Boolean> OpenBackupWindow(String shortCompanyName, String dbServer, String dbLogin, String dbPass, String dbName,
            String currentUser, String backupDirectory, Action runOnBackupSucceded, Action runOnBackupOnlineSucceded)
        {
            throw NotInRepository("backup window");
        }

        public Nullable<Boolean> OpenBackupWindow()
        {
            throw NotInRepository("backup window");
        }

        public Nullable<Boolean> OpenBackupWindow(string backupDirectory, Action runOnBackupSucceded)
        {
            throw NotInRepository("backup window");
        }

        public Nullable<Boolean> OpenBackupWindow(string backupDirectory, Action runOnBackupSucceded, bool allowWonlineBackup)
        {
            throw NotInRepository("backup window");
        }

        public Nullable<Boolean> OpenRestoreWindow()
        {
            throw NotInRepository("restore window");
        }

        public Nullable<Boolean> OpenRestoreWindow(IDBAdministrator dbAdmin, String shortCompanyName,
            String companyNIP, String lastSaveLocation, String lastBackupName)
        {
            throw NotInRepository("restore window");
        }

        public Nullable<Boolean> GetCloudBackupMessageWindowRestore()
        {
            throw NotInRepository("cloud backup reminder window");
        }

        private static NotSupportedException NotInRepository(string window)
        {
            return new NotSupportedException("The administration's " + window + " is not in the repository.");
        }
    }
}
