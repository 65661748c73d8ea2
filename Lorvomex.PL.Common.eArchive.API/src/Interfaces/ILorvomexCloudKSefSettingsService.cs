/*
 * Returns the KSeF FA3 start date as an optional DateTime.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface ILorvomexCloudKSefSettingsService
    {
        DateTime? GetKsefFA3StartDate();
    }
}
