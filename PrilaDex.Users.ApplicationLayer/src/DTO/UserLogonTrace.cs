using System;
using PrilaDex.Users.Interfaces.DTO;

namespace PrilaDex.Users.ApplicationLayer.DTO
{
    /// <summary>
    /// One record of a user's logon: the company, the module, the login used and its mode, and when.
    /// </summary>
    public class UserLogonTrace
    {
        public string ModuleCode { get; set; }

        public string JoinedCompanyUniqueName { get; set; }

        public AuthenticationMode AuthenticationMode { get; set; }

        public string UserName { get; set; }

        public DateTime LastLogonDateTime { get; set; }
    }
}
