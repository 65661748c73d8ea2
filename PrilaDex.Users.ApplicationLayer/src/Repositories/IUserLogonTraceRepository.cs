using System.Collections.Generic;
using PrilaDex.Users.ApplicationLayer.DTO;

namespace PrilaDex.Users.ApplicationLayer.Repositories
{
    /// <summary>
    /// The users' logon traces: all of them, the last one, and adding one.
    /// </summary>
    public interface IUserLogonTraceRepository
    {
        IList<UserLogonTrace> GetUserLogonTraces();

        UserLogonTrace GetLastUserLogonTrace();

        void AddUserLogonTrace(UserLogonTrace userLogonTrace);
    }
}
