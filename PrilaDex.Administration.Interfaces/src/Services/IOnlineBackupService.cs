namespace PrilaDex.Administration.Interfaces.Services
{
    /// <summary>
    /// Interface defines the Online Backup Service connection
    /// </summary>
    public interface IOnlineBackupService
    {
        /// <summary>
        /// returns true when user is able to use the service - configured and checked
        /// </summary>
        bool IsServiceConfigured { get; }

        /// <summary>
        /// Indicates if the onlineBackup is turned on
        /// </summary>
        bool UseOnlineBackup { get; }

        /// <summary>
        /// Turn the OnlineBackup on
        /// </summary>
        void TurnOn();

		/// <summary>
		/// Turn the OnlineBackup off
		/// </summary>
		void TurnOff();

        /// <summary>
        /// Checks if Parameters are correct, if not, returns message 
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="password">Password</param>
        /// <param name="errorMessage">Error message</param>
        /// <returns>True if connection test succeed</returns>
        bool CheckParameters(string login, string password, out string errorMessage);

        /// <summary>
        /// Performs the OnlineBackup operation
        /// </summary>
        /// <param name="companyNIP">The Company NIP beeing restored (to be appended to fileName)</param>
        /// <param name="errorMessage">the output Message</param>
        /// <returns>TRUE if no error occured, FALSE otherwise</returns>
        bool PerformBackupOperation(string companyNIP, string databaseName, string fileName, string sourcePath, out string errorMessage);
    }
}
