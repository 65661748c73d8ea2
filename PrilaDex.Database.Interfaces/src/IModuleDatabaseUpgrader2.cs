/*
 * Upgrade hook taking explicit Version bounds rather than a packed integer.
 */
using System;

namespace PrilaDex.Database.Interfaces
{
    public interface IModuleDatabaseUpgrader2
    {
        void UpgradeDatabase(Version fromVersion, Version toVersion);
    }
}
