/*
 * Declares internal enums for logon state and company-change state, each starting at zero.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    enum LogonState { DoesntMatter = 0, UserLoggedOn, UserLoggedOff }

    enum ChangeCompanyState{Active = 0, Canceled, NotActive}

    
}
