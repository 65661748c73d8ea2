/*
 * Runs a password change for one user identifier and returns a success flag.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public interface IPasswordChangeManager
    {
         bool Execute(IIdentifier userId);   
    }
}
