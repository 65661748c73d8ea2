using System;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Folders where the application keeps its files.
    /// </summary>
    public interface IApplicationFolders
    {
        /// <summary>
        /// The application's folder in the Windows user's application data.
        /// </summary>
        string WindowsUserApplicationDataFolder { get; }

        /// <summary>
        /// The application's folder for the company under the given system folder.
        /// </summary>
        string GetCompanySpecialFolder(Environment.SpecialFolder folder);
    }
}
