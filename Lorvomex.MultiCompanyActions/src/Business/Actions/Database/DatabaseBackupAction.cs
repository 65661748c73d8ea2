/*
 * Backs up a company database through a DBAdministrator and reports where the backup file ended
 * up. The backup runs only when the base Execute returns null. It checks whether the database
 * server resolves to this machine, builds a timestamped .bak name, asks the administrator to write
 * it and stores the resulting path as the return value. Errors from the administrator are
 * collected in _validationErrors instead of being thrown. For a local server, the file path is
 * built from the folder given to SetFilePath.
 */
using Lorvomex.MultiCompanyActions.Business.StaticStrings;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using Lorvomex.MultiCompanyActions.References.Backup;
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace Lorvomex.MultiCompanyActions.Business.Actions.Database
{
    public sealed class DatabaseBackupAction : CompanyActionBase
    {
        readonly DBAdministratorFactory _dBAdministratorFactory;

        string _backupPath;

        bool _isServerLocal;

        public DatabaseBackupAction(
            DBAdministratorFactory dBAdministratorFactory, IDateTimeProvider dateTimeProvider)
            : base(dateTimeProvider)
        {
            ActionName = ActionNames.DatabaseMakeBackup;
            _description = ActionDescriptions.DatabaseBackup;

            _dBAdministratorFactory = dBAdministratorFactory;
        }

        public override IActionReport Execute()
        {
            // The null-coalescing operator means any report from base.Execute short-circuits the
            // backup.
            return base.Execute() ?? BackupActionExecute();
        }

        IActionReport BackupActionExecute()
        {
            // Must run before GetFileName, because the file name depends on whether the server is
            // local.
            _isServerLocal = IsLocalIpAddress();
            string backupFilePath = GetFileName();
            string makeBackupResult = MakeBackup(backupFilePath);

            // MakeBackup returns null only after catching an exception it has already recorded, so
            // a general failure message is added alongside it.
            if (makeBackupResult == null)
            {
                _validationErrors.Add(new Exception("Nie udało się stworzyć kopii zapasowej."));
            }
            else
            {
                // A local server or an empty result keeps backupFilePath as is. Otherwise the
                // returned folder is joined with the bare file name, for example folder X and "Db
                // <timestamp>.bak" give "X\Db <timestamp>.bak".
                _returnValue = makeBackupResult == string.Empty || _isServerLocal
                    ? backupFilePath
                    : string.Format("{0}\\{1}", makeBackupResult, Path.GetFileName(backupFilePath));
            }

            _actionStopTime = DateTime.Now;

            return GetReport();
        }

        /// <summary>
        /// The finally block disposes the administrator on both success and failure. The
        /// null-conditional covers the factory throwing before assignment.
        /// </summary>
        string MakeBackup(string filePathWithName)
        {
            PrilaDex.Administration.ApplicationLayer.DBAdministrator administrator = null;

            try
            {
                administrator = _dBAdministratorFactory.GetDBAdministrator(_databaseLoginDetails);

                return administrator.BackupDbReturnPath(_databaseLoginDetails.DatabaseName, filePathWithName);
            }
            catch (Exception ex)
            {
                _validationErrors.Add(ex);
            }
            finally
            {
                administrator?.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Produces "&lt;database&gt; yyyy-MM-dd HH-mm-ss.bak", using hyphens because colons are
        /// not allowed in Windows file names. A remote server gets the bare name, while a local one
        /// gets it under _backupPath.
        /// </summary>
        string GetFileName()
        {
            string fileName = string.Format(
                "{0} {1}.bak",
                _databaseLoginDetails.DatabaseName,
                _dateTimeProvider.Now().ToString("yyyy-MM-dd HH-mm-ss"));

            if (!_isServerLocal)
            {
                return fileName;
            }

            return string.Format("{0}\\{1}", _backupPath, fileName);
        }

        /// <summary>
        /// Drops any instance part after a backslash, so "HOST\INSTANCE" resolves "HOST". A
        /// loopback address, or one that matches this machine's addresses, counts as local, and any
        /// exception yields false.
        /// </summary>
        bool IsLocalIpAddress()
        {
            try
            {
                IPAddress[] hostIPs = Dns.GetHostAddresses(_databaseLoginDetails.ServerName.Split('\\')[0]);

                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                foreach (IPAddress hostIP in hostIPs)
                {
                    if (IPAddress.IsLoopback(hostIP)) return true;

                    return localIPs.Any(x => hostIP.Equals(x));
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Adds its errors to the shared list and leaves the pass or fail decision to
        /// base.Validate.
        /// </summary>
        protected override bool Validate()
        {
            if (_databaseLoginDetails == null)
            {
                _validationErrors.Add(new ArgumentException("Dane logowania do bazy nie zostały ustawione"));
            }

            if (string.IsNullOrEmpty(_backupPath) && _isServerLocal)
            {
                _validationErrors.Add(new ArgumentException("Scieżka dla backupu nie została ustawiona"));
            }

            return base.Validate();
        }

        /// <summary>
        /// Returns this so the call can be chained after construction.
        /// </summary>
        public DatabaseBackupAction SetFilePath(string filePath)
        {
            _backupPath = filePath;

            return this;
        }
    }
}
