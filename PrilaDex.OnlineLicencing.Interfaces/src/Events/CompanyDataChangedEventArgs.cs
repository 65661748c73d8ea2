using System;

using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.Interfaces.Events
{
    /// <summary>
    /// Arguments of the CompanyDataChanged event.
    /// </summary>
    public class CompanyDataChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public CompanyDataChangedEventArgs(CompanyData originalVersion, CompanyData newVersion)
        {
            // Both references are stored as passed, not copied. Later changes to either object
            // show through, and subclasses may reassign them.
            this.NewVersion = newVersion;
            this.OriginalVersion = originalVersion;
        }

        /// <summary>
        /// New version of company data.
        /// </summary>
        public CompanyData NewVersion { get; protected set; }

        /// <summary>
        /// Original version of company data.
        /// </summary>
        public CompanyData OriginalVersion { get; protected set; }
    }
}
