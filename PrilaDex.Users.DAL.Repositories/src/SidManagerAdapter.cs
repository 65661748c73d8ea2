/*
 * Wraps an ISidManager behind ISidManagerAdapter. The computer-domain lookup and the SID
 * population calls pass straight through to the manager. The domain user list is converted from
 * CUser objects into User DTOs by ToUser before it is returned.
 */
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Repositories;
using Lorvomex.Common.Users;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using User = PrilaDex.Users.Interfaces.DTO.User;
using ConvertedUsers = System.Collections.Generic.List<PrilaDex.Users.Interfaces.DTO.User>;

namespace PrilaDex.Users.DAL.Repositories
{
    public sealed class SidManagerAdapter : ISidManagerAdapter
    {
        private readonly ISidManager manager;
        /// <summary>
        /// Sentinel SID that UsersRepository.SaveUser gives a newly created user whose DTO carries
        /// no DomainSid.
        /// </summary>
        public const string NullSid = "S-1-0-0";

        public SidManagerAdapter(ISidManager manager)
        {
            this.manager = manager;
        }
        public Task<(bool success, bool? ComputerInDomain, string computerName, string domainName, string exException)> GetComputerDomainAsync() => manager.GetComputerDomainAsync();

        public async Task<(bool success, ConvertedUsers usersWithSidList, string exException)> GetDomainUsersAsync()
        {
            var (success, domainUsers, errorMessage) = await manager.GetDomainUsersAsync();
            // The success flag and error message pass through unchanged. domainUsers is projected
            // even when success is false, so the manager has to return a non-null sequence in that
            // case or Select throws.
            return (success, domainUsers.Select(ToUser).ToList(), errorMessage);
        }

        public Task<(bool success, IEnumerable<(bool success, string msg)> result, string exException)> PopulateSidForDomainUsersAsync(
            IEnumerable<string> loginNames) => manager.PopulateSidForDomainUsersAsync(loginNames);

        /// <summary>
        /// Authentication is cast by numeric value, so the two enums must keep matching underlying
        /// values. Person name fields are left unset here.
        /// </summary>
        private User ToUser(CUser user) => new User
        {
            ActiveFrom = user.ActiveFrom,
            ActiveTo = user.ActiveTo,
            Authentication = (AuthenticationMode)user.Authentication,
            Description = user.Description,
            Hidden = user.Hidden,
            Disabled = user.Disabled,
            Id = user.Id.IntId,
            Login = user.LoginName,
            Password = user.Password,
            UserType = user.UserType,
            DomainSid = user.DomainSid
        };
    }
}
