/*
 * Answers every IProfileRepository call, whether reading or writing a value by section and key, by
 * throwing NotSupportedException, so no profile value is read or stored.
 */
using System;
using PrilaDex.Handel.Interfaces.Repositories;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ProfileRepository : IProfileRepository
    {
        string IProfileRepository.GetUserProfileString(string section, string key)
        {
            throw new NotSupportedException();
        }

        void IProfileRepository.WriteUserProfileString(string section, string key, string value)
        {
            throw new NotSupportedException();
        }
    }
}
