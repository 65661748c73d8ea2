/*
 * Turns a BadResultException into user-facing text by joining the user messages of its result. Any
 * other exception, or a result with no messages, falls back to the exception's Message.
 */
using PrilaDex.Common.Interfaces;
using Lorvomex.Common.Defs;
using System;
using System.Linq;

namespace PrilaDex.Common.SQL.DAL.Exceptions
{
    public class BadResultExceptionUserInfoResolver : IExceptionUserInfoResolver
    {
        /// <inheritdoc/>
        public bool CanResolve(Exception ex)
        {
            return ex is BadResultException;
        }

        /// <inheritdoc/>
        public string GetUserInfo(Exception ex)
        {
            BadResultException badResultException = ex as BadResultException;
            if (badResultException != null)
            {
                // The result is read as a CResult, and its user messages drive the output.
                string[] usersInfos = (badResultException.Result as CResult).GetUsersInfos();
                string resultUserInfo = "";
                int usersInfosCount = 0;

                if (usersInfos.Count() > 0)
                {
                    usersInfosCount = usersInfos.Count();
                    for (int usersInfoIndex = 0; usersInfoIndex < usersInfosCount; usersInfoIndex++)
                    {
                        // Every message but the last gets a period and a line break, so messages A
                        // and B give A.\r\nB.
                        if (usersInfoIndex != (usersInfosCount-1))
                        {
                            resultUserInfo += usersInfos[usersInfoIndex] + ".\r\n";
                        }
                        else
                        {
                            resultUserInfo += usersInfos[usersInfoIndex];
                        }
                    }
                    return resultUserInfo;
                }

                else if (string.IsNullOrEmpty(resultUserInfo))
                {
                    // Reached only when there are no messages, while resultUserInfo is still
                    // empty.
                    return ex.Message;
                }

                return resultUserInfo;
            }
            else
            {
                return ex.Message;
            }
        }
    }
}
