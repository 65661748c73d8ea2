/*
 * Finds a domain account by its SAM account name through the directory services API and checks its
 * SID against the DomainSid stored for the matching application user. IsSidInMatch first calls
 * RetrieveUserSidFromDirectoryService, then loads the user named "domain\account" through
 * FUsers.GetUser and compares the two SIDs. Both methods return a tuple with a validity flag and a
 * message instead of throwing; an exception becomes a message made of the outer and inner
 * exception text.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public sealed class IntegratedLoginManager
    {
        /// <summary>
        /// Returns true with the SID when the account exists, and false with an empty SID when
        /// FindByIdentity returns null or the query throws.
        /// </summary>
        public (bool Valid, String SID, String Message) RetrieveUserSidFromDirectoryService(string domainName, string samAccountName)
        {
            try
            {
                using (PrincipalContext principalContext = new PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain, domainName))
                {
                    using (UserPrincipal usr = UserPrincipal.FindByIdentity(principalContext, IdentityType.SamAccountName, samAccountName))
                    {
                        if (usr != null)
                        {
                            return (true, usr.Sid.Value, String.Format(Resource.UserFoundInDirectoryService, samAccountName));
                        }
                        else
                        {
                            return (false, String.Empty, String.Format(Resource.UserNotFoundInDirectoryService, samAccountName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // With no inner exception the text after the dash is Resource.ExceptionNotFound.
                String message = $"{ex.Message} - {(ex.InnerException?.Message ?? Resource.ExceptionNotFound)}";
                return (false, String.Empty, message);
            }
        }

        public (bool Valid, string Message) IsSidInMatch(string domainName, string samAccountName)
        {
            (bool IsValid, String SID, String Message) result = RetrieveUserSidFromDirectoryService(domainName, samAccountName);
            bool isValid = result.IsValid;
            string sid = result.SID;
            string message2 = result.Message;
            try
            {
                string login = $"{domainName}\\{samAccountName}";
                if (isValid)
                {
                    IResult res = FUsers.GetUser(login, out IUser user);
                    if (!res.Success)
                    {
                        return (false, res.GetTopLevelUserInfo());
                    }
                    else if (user.DomainSid != sid)
                    {
                        return (false, string.Format(Resource.SidNotMatch, login));
                    }
                    else
                    {
                        return (true, string.Format(Resource.SidInMatch, login));
                    }
                }
                else
                {
                    return (false, message2);
                }
            }
            catch (Exception ex)
            {
                String message = $"{ex.Message} - {(ex.InnerException?.Message ?? Resource.ExceptionNotFound)}";
                return (false, message);
            }
        }
    }
}
