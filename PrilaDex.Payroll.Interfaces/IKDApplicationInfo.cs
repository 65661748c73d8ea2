using System;

namespace PrilaDex.Payroll.Interfaces
{
    /// <summary>
    /// What the payroll application adds to its application info (PrilaDex.Payroll.Application's ApplicationInfo): the
    /// application's version number and whether it runs in the vendor's own domain.
    /// </summary>
    public interface IKDApplicationInfo
    {
        Int32 AppVersion { get; }

        bool IsDomainSage { get; }
    }
}
