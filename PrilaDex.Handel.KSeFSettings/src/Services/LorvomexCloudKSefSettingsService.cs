/*
 * Implements ILorvomexCloudKSefSettingsService explicitly, and every call for the FA3 start date
 * throws NotSupportedException instead of returning a date.
 */
using System;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Handel.KSeFSettings.Services
{
    public class LorvomexCloudKSefSettingsService : ILorvomexCloudKSefSettingsService
    {
        DateTime? ILorvomexCloudKSefSettingsService.GetKsefFA3StartDate()
        {
            throw new NotSupportedException();
        }
    }
}
