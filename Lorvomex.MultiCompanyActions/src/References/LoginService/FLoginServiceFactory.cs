using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace Lorvomex.MultiCompanyActions.References.LoginService
{
    /// <summary>
    /// The logged-on user of the company currently open, from FLoginService.
    /// </summary>
    public class FLoginServiceFactory
    {
        /// <summary>
        /// The int id of the user logged on to the open company; never asks for a logon. Throws
        /// when it cannot be read.
        /// </summary>
        public int GetCurrentLoggedUserId()
        {
            CResult.Verify(FLoginService.GetCurrentUserIdWithoutLogon(out IIdentifier userId));

            return userId.IntId;
        }
    }
}
