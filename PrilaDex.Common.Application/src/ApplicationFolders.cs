using System;
using System.IO;
using PrilaDex.App.Interfaces;
using Lorvomex.Common.Resources;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Folders of the application's files: under a system folder, the producer's, the product
    /// line's and the product's folder (as FConfig lays out the Windows user's configuration).
    /// </summary>
    public class ApplicationFolders : IApplicationFolders
    {
        private readonly IApplicationInfo applicationInfo;
        private readonly IProductLineInfo productLineInfo;

        public ApplicationFolders(IApplicationInfo applicationInfo, IProductLineInfo productLineInfo)
        {
            this.applicationInfo = applicationInfo;
            this.productLineInfo = productLineInfo;
        }

        /// <summary>
        /// The application's folder in the Windows user's application data.
        /// </summary>
        public string WindowsUserApplicationDataFolder => GetCompanySpecialFolder(Environment.SpecialFolder.ApplicationData);

        /// <summary>
        /// Folder of the application's log files.
        /// </summary>
        public string ApplicationLogFolder => Path.Combine(WindowsUserApplicationDataFolder, "Logs");

        public string GetCompanySpecialFolder(Environment.SpecialFolder folder)
        {
            return Path.Combine(Environment.GetFolderPath(folder), FResources.CompanyName,
                productLineInfo.ProductLineName, applicationInfo.ProductName);
        }
    }
}
