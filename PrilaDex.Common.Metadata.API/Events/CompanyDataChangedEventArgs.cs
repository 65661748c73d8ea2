using System;
using PrilaDex.Common.Metadata.API.DTO.Company;

namespace PrilaDex.Common.Metadata.API.Events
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
