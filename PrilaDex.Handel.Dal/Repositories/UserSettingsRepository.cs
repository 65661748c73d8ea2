/*
 * Implements ISettingsRepository by throwing NotSupportedException from each member. Checking,
 * reading, removing or saving a named setting therefore always fails.
 */
using System;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class UserSettingsRepository : ISettingsRepository
    {
        bool ISettingsRepository.IsExist(string name)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The throw comes first, so the out value is never assigned and a caller receives no
        /// string, not even null.
        /// </summary>
        void ISettingsRepository.ReadSettings(string name, out string value)
        {
            throw new NotSupportedException();
        }

        void ISettingsRepository.RemoveSettings(string name)
        {
            throw new NotSupportedException();
        }

        void ISettingsRepository.SaveSettings(string name, string value)
        {
            throw new NotSupportedException();
        }
    }
}
