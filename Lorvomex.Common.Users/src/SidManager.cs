/*
 * Links the Windows domain with the stored user records. PopulateSidForDomainUsersAsync first
 * calls GetComputerDomainAsync for the NetBIOS name. It then looks up each login in the domain,
 * copies the domain SID into the stored user through FUsers, and finally calls
 * FUsers.SecureIntegratedLogon. GetDomainUsersAsync separately loads the stored users with
 * integrated logon. Blocking directory and data calls run inside Task.Run, and each method returns
 * a tuple of a success flag, details and a message.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Threading.Tasks;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public sealed class SidManager : ISidManager
    {
        public async Task<(bool success, bool? isJoined, string netBiosDomainName, string dnsDomainName, string failReason)> GetComputerDomainAsync()
        {
            // A computer joined to a domain yields isJoined true, the NetBIOS name from
            // Environment.UserDomainName and the DNS name from the domain. If no domain object is
            // found, success stays true, isJoined is null and the exception message is returned.
            // Any other exception sets success to false.
            return await Task.Run(() =>
            {
                try
                {
                    var domain = Domain.GetComputerDomain();
                    var netBiosDomainName = Environment.UserDomainName;
                    return (true, (bool?)true, netBiosDomainName, domain.Name, string.Empty);
                }
                catch (ActiveDirectoryObjectNotFoundException anfEx)
                {
                    return (true, (bool?)null, string.Empty, string.Empty, anfEx.Message);
                }
                catch (Exception ex)
                {
                    return (false, (bool?)null, string.Empty, string.Empty, ex.Message);
                }
            });
        }

        public async Task<(bool success, IEnumerable<(bool success, string failReason)> results, string message)> PopulateSidForDomainUsersAsync(IEnumerable<string> loginNames)
        {
            bool success;
            bool? isJoined;
            string netBiosDomainName, dnsDomainName, failReason;

            (success, isJoined, netBiosDomainName, dnsDomainName, failReason) = await GetComputerDomainAsync();
            // Stops with the domain query's failure reason when the query failed or membership is
            // reported as false.
            if (success == false || (isJoined.HasValue && isJoined.Value == false))
            {
                return (false, Enumerable.Empty<(bool, string)>(), failReason);
            }

            var response = await Task.Run(() =>
            {
                var resultsList = new List<(bool success, string failReason)>();
                string currentLoginName = string.Empty;
                try
                {
                    using (var principalContext = new PrincipalContext(System.DirectoryServices.AccountManagement.ContextType.Domain))
                    {
                        foreach (var loginName in loginNames)
                        {
                            currentLoginName = loginName;
                            var domainSamAccountName = loginName.Contains(netBiosDomainName)
                                ? loginName
                                : $"{netBiosDomainName}\\{loginName}";

                            // A login not found in the domain gets a failure entry, and processing
                            // moves on to the next login.
                            using (var searchedUser = UserPrincipal.FindByIdentity(principalContext, IdentityType.SamAccountName, domainSamAccountName))
                            {
                                if (searchedUser == null)
                                {
                                    resultsList.Add((false, string.Format(Resource.SamAccountNameNotFound, loginName, netBiosDomainName)));
                                    continue;
                                }

                                IUser userFromDb;
                                var userRetrivalResult = FUsers.GetUser(loginName, out userFromDb);
                                if (!userRetrivalResult.Success)
                                {
                                    resultsList.Add((false, string.Format(Resource.UserRetrievalFailed, loginName, userRetrivalResult.GetTopLevelUserInfo())));
                                    continue;
                                }

                                // If the stored SID already equals the directory SID, the user is
                                // reported as matching and is not saved again.
                                if (userFromDb.DomainSid == searchedUser.Sid.Value)
                                {
                                    resultsList.Add((true, string.Format(Resource.SidMatchForUser, loginName)));
                                    continue;
                                }

                                userFromDb.DomainSid = searchedUser.Sid.Value;
                                var userUpdateResult = FUsers.SaveUser(userFromDb);
                                if (!userUpdateResult.Success)
                                {
                                    resultsList.Add((false, string.Format(Resource.UserUpdateFailed, loginName, userUpdateResult.GetTopLevelUserInfo())));
                                    continue;
                                }

                                resultsList.Add((true, string.Format(Resource.SidUpdated, loginName)));
                            }
                        }

                        // Runs after all logins are handled. The extra success entry is appended
                        // once SecureIntegratedLogon has been checked through
                        // EVRIVIKUtility.Verify.
                        EVRIVIKUtility.Verify(FUsers.SecureIntegratedLogon(), true);
                        resultsList.Add((true, Resource.SID_VERIFICATION_ENABLED));
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the whole batch and returns the entries collected so far
                    // with success false. currentLoginName keeps its last value, so a failure
                    // after the loop is reported against the last login. A failure before the
                    // first login uses the no-login-name text.
                    var userInfo = !string.IsNullOrEmpty(currentLoginName) ? currentLoginName : Resource.NoLoginName;

                    var message = string.Format(
                          Resource.UserRetrievalFailed
                        , userInfo
                        , BuildErrorMessage(ex)
                    );
                    return (false, resultsList, message);
                }

                return (true, resultsList, Resource.UserRecordsProcessed);
            });

            return response;
        }

        public async Task<(bool success, IEnumerable<CUser> domainUsers, string message)> GetDomainUsersAsync()
        {
            var response = await Task.Run(() =>
            {
                var users = new DSUsers.UsersDataTable();
                var domainUsers = new List<CUser>();
                // Loads stored users that match GetUserQueryParameters. When the load fails, the
                // user list is returned as null and the message is built from the result's
                // exceptions.
                IResult result = FUsers.GetUsers(out var cusers, -1, DALMaker.MakeSelectItems(new[] { users }), null, GetUserQueryParameters(users), null, null);
                domainUsers.AddRange(cusers);
                if (result.Success)
                {
                    var message = domainUsers.Any() ? Resource.DomainUsersFound : Resource.DomainUsersNotFound;
                    return (true, domainUsers, message);
                }
                else
                {
                    var message = BuildErrorMessage(result.Exceptions);
                    return (false, null, message);
                }
            });
            return response;
        }

        private string BuildErrorMessage(params Exception[] exceptions)
        {
            // Example: an exception "Timeout" with inner exception "Socket closed" gives "Socket
            // closed - Timeout". Several exceptions are joined with semicolons. A null or empty
            // array gives the not-found text.
            string message = Resource.ExceptionNotFound;
            if (exceptions != null && exceptions.Any())
            {
                message = string.Join(";", exceptions.Select(
                    ex =>
                    {
                        return $"{ex.InnerException?.Message ?? Resource.InnerExceptionNotFound} - {ex.Message}";
                    }
                ));
            }
            return message;
        }

        private List<ICondition> GetUserQueryParameters(DSUsers.UsersDataTable table)
        {
            // A single AND condition that selects rows whose authentication column holds the
            // integer value of UsingIntegratedLogon, which is 2.
            return new List<ICondition>() {
                new CCondition(
                    SSLogic.And,
                    table.AuthenticationColumn,
                    SSOperationType.Equal,
                    (int)UserAuthenticationMode.UsingIntegratedLogon
                ),
            };
        }
    }
}
