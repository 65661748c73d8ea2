/*
 * Async contract for domain lookups, each reporting a success flag and error text inside its
 * result tuple; ComputerInDomain may be null, and the SID population call also gives one success
 * and message pair per login.
 */
using PrilaDex.Users.Interfaces.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrilaDex.Users.Interfaces.Repositories
{
    public interface ISidManagerAdapter
    {
        Task<(bool success, bool? ComputerInDomain, string computerName, string domainName, string exException)> GetComputerDomainAsync();

        Task<(bool success, List<User> usersWithSidList, string exException)> GetDomainUsersAsync();

        Task<(bool success, IEnumerable<(bool success, string msg)> result, string exException)> PopulateSidForDomainUsersAsync(IEnumerable<string> loginNames);
    }
}
