/*
 * Declares asynchronous domain work: reading the computer's domain membership, loading stored
 * users, and storing domain SIDs for given logins. Each result is a tuple that starts with a
 * success flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.Common.Users
{
    public interface ISidManager
    {
        Task<(bool success, bool? isJoined, string netBiosDomainName, string dnsDomainName, string failReason)> GetComputerDomainAsync();
        Task<(bool success, IEnumerable<CUser> domainUsers, string message)> GetDomainUsersAsync();
        Task<(bool success, IEnumerable<(bool success, string failReason)> results, string message)> PopulateSidForDomainUsersAsync(IEnumerable<string> loginNames);
    }
}
