using System;
using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.Interfaces.Events
{
    /// <summary>
    /// The company data were changed from one version to another.
    /// </summary>
    public class CompanyDataChangedEventArgs : EventArgs
    {
        public CompanyDataChangedEventArgs(CompanyData originalVersion, CompanyData newVersion)
        {
            OriginalVersion = originalVersion;
            NewVersion = newVersion;
        }

        public CompanyData OriginalVersion { get; protected set; }

        public CompanyData NewVersion { get; protected set; }
    }
}
